/*
 * Defines the configurable per-segment settings of the PAVT measurement.
 * CreateRepeatedAttributesCollections builds one repeated collection from three parts: an integer
 * segment-count attribute, an enum segment-index selector, and CreateSegmentInstance as the
 * factory for the group at a given index. CreateSegmentInstance gets its attributes from
 * CreateSegmentAttributes, which creates start time, segment type, measurement offset and
 * measurement length for that index. Each of these is addressed by the signal scope plus a
 * segment-instance scope set to the index. Segment groups are built with an empty list of nested
 * collections, so segments carry no further repetition.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Attributes;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt.Internal
{
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder name given to every attribute created in this class, the count and selector
        /// included. The results class uses "Segment" instead, so configuration and result
        /// attributes are filed under different folders.
        /// </summary>
        private const string SegmentMeasurementFolder = "Segment Configurations";

        /// <summary>
        /// Returns a list holding exactly one repeated collection, the segment list. The count
        /// attribute, the selector and the factory delegate are combined by
        /// RepeatedAttributesCollectionFactory.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            var toReturn = new List<IRepeatedAttributesCollection>();

            #region PAVT_NUMBER_OF_SEGMENTS
            {
                // Segment count, id 1077251, scoped only by the signal scope at 0 because it
                // describes the whole list, not one segment. The range runs from 1 to
                // int.MaxValue, so a count of zero or a negative count falls outside it; the
                // default of 1 is the lowest allowed value. It is Configurable and shared, and
                // unlike the results counterpart it does not track the committed value.
                IRFmxAttribute numSegments = AttributeFactory.CreateIntegerCoercibleAttribute(
                                                                     access: AttributeAccess.Configurable,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077251,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 } },
                                                                     isShared: true,
                                                                     tracksCommittedValue: false,
                                                                     name: PAVTStrings.NumberOfSegmentsAttributeName,
                                                                     tag: AttributeTag.PAVT_NumberofSegments.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new DefaultStateChecker(),
                                                                     defaultValue: 1,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                                                                     rangeChecker: new Range(1, int.MaxValue));

                // Passes CreateSegmentInstance as a method group, so the collection itself decides
                // which indices to build. The segment-index selector has id 0, Indirect update
                // behaviour and is not shared. As written, its name map holds only the entry 0 ->
                // "0" and it defaults to 0L. Its scope is the signal scope alone, without the
                // result scope the results selector adds.
                toReturn.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    numSegments,
                    AttributeFactory.CreateEnumAttribute<long>(
                        access: AttributeAccess.Configurable,
                        updateBehavior: UpdateBehavior.Indirect,
                        id: 0,
                        scopesWithArrayDimensions: new Dictionary<string, int>()
                        { { RFmxSpecAnConstants.InstrAnSignalScope, 0 } },
                        isShared: false,
                        tracksCommittedValue: false,
                        name: PAVTStrings.SegmentIndexAttributeName,
                        tag: AttributeTag.PAVT_SegmentIndex.ToString(),
                        folder: SegmentMeasurementFolder,
                        stateChecker: new DefaultStateChecker(),
                        nameToValueMap: new Dictionary<long, string>
                        {
                            { 0L, "0"},
                        },
                        defaultValue: 0L),
                    CreateSegmentInstance));
            }
            #endregion

            // The caller receives the list as an IEnumerable and sees one collection per region
            // above.
            return toReturn;
        }

        /// <summary>
        /// Per-index factory whose signature fits the delegate slot of
        /// CreateRepeatedAttributesCollection. The index is used only to scope the attributes. A
        /// call with index 2, for example, gives attributes whose segment-instance scope is 2.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSegmentInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> segmentAttributes = CreateSegmentAttributes(index);
            // An empty list with capacity 0, because a segment has no nested repeated collections.
            var subRepeatedAttributeCollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(segmentAttributes, subRepeatedAttributeCollections);
        }

        /// <summary>
        /// Creates a new list of four attribute objects on each call, in this order: start time,
        /// segment type, measurement offset, measurement length. Each one uses the scopes
        /// {InstrAnSignalScope: 0, AttributeInstanceSegmentScope: index}, so calls with different
        /// indices give distinct attributes that share ids but differ in scope.
        /// </summary>
        private static List<IDriverAttribute> CreateSegmentAttributes(int index)
        {
            List<IDriverAttribute> toReturn = new List<IDriverAttribute>();

            #region  PAVT_LOCATION_MEASUREMENT_OFFSET
            {
                // Start time of the segment, id 1077252. Its visibility checker combines two
                // conditions: measurement location type Time and segment list mode List. The value
                // is in seconds, formatted by SecondsFormatter, defaults to 0.0 and ranges from 0
                // to positive infinity. Its display name is the literal "Start Time" rather than a
                // PAVTStrings entry.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.Configurable,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077252,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 },
                                        { RFmxSpecAnConstants.AttributeInstanceSegmentScope, index }},
                                                                     isShared: true,
                                                                     tracksCommittedValue: false,
                                                                     name: "Start Time",
                                                                     tag: AttributeTag.PAVT_MeasurementStartTime.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new VisibilityStateChecker(new List<IStateChecker>()
                                                                     {
                                                                       new PAVTMeasurementLocationTypeBasedVisibilityStateChecker(PAVTMeasurementLocationType.Time),
                                                                       new PAVTSegmentListModeBasedVisibilityStateChecker(PAVTSegmentListMode.List),
                                                                     }),
                                                                     defaultValue: 0.0,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.Second),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                                                                     formatter: new SecondsFormatter());

                toReturn.Add(attribute);
            }
            #endregion

            #region  PAVT_SEGEMENT_TYPE
            {
                // Segment type enum, id 1077264. The PAVTSegmentType members are cast to long
                // because the attribute is created as CreateEnumAttribute<long>, and the map pairs
                // each of the three values with its display string. The default is
                // PhaseAndAmplitude. It uses DefaultStateChecker, so no visibility condition is
                // attached.
                IRFmxAttribute attribute = AttributeFactory.CreateEnumAttribute<long>(
                                                                     access: AttributeAccess.Configurable,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077264,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 },
                                        { RFmxSpecAnConstants.AttributeInstanceSegmentScope, index }},
                                                                     isShared: true,
                                                                     tracksCommittedValue: false,
                                                                     name: PAVTStrings.SegmentTypeAttributeName,
                                                                     tag: AttributeTag.PAVT_SegmentType.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new DefaultStateChecker(),
                                                                     nameToValueMap: new Dictionary<long, string>
                                                                     {
                                                                       { (long)PAVTSegmentType.PhaseAndAmplitude, PAVTStrings.PhaseAndAmplitude},
                                                                       { (long)PAVTSegmentType.Amplitude, PAVTStrings.Amplitude},
                                                                       { (long)PAVTSegmentType.FrequencyErrorMeasurement, PAVTStrings.FrequencyErrorMeasurement},
                                                                     },
                                                                     defaultValue: (long)PAVTSegmentType.PhaseAndAmplitude);

                toReturn.Add(attribute);
            }
            #endregion

            #region  PAVT_MEASUREMENT_OFFSET_PERIODIC
            {
                // Measurement offset inside the segment, id 1077265. It is tied to measurement
                // interval mode Variable through
                // PAVTMeasurementIntervalModeBasedVisibilityStateChecker. The value is in seconds
                // from 0 upward and defaults to 0.0.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.Configurable,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077265,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 },
                                        { RFmxSpecAnConstants.AttributeInstanceSegmentScope, index }},
                                                                     isShared: true,
                                                                     tracksCommittedValue: false,
                                                                     name: PAVTStrings.MeasurementOffsetAttributeName,
                                                                     tag: AttributeTag.PAVT_SegmentMeasurementOffset.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new PAVTMeasurementIntervalModeBasedVisibilityStateChecker(
                                                                         PAVTMeasurementIntervalMode.Variable),
                                                                     defaultValue: 0.0,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.Second),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                                                                     formatter: new SecondsFormatter());

                toReturn.Add(attribute);
            }
            #endregion

            #region  PAVT_MEASUREMENT_LENGTH
            {
                // Measurement length of the segment, id 1077266. It uses the same Variable
                // interval-mode checker as the offset. The default of 0.001 s is 1 ms, and the
                // range checker's lower bound is 0.0.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.Configurable,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077266,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 },
                                        { RFmxSpecAnConstants.AttributeInstanceSegmentScope, index }},
                                                                     isShared: true,
                                                                     tracksCommittedValue: false,
                                                                     name: PAVTStrings.MeasurementLengthAttributeName,
                                                                     tag: AttributeTag.PAVT_SegmentMeasurementLength.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new PAVTMeasurementIntervalModeBasedVisibilityStateChecker(
                                                                         PAVTMeasurementIntervalMode.Variable),
                                                                     defaultValue: 0.001,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.Second),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                                                                     formatter: new SecondsFormatter());

                toReturn.Add(attribute);
            }
            #endregion

            // The order of additions here is the order of attributes inside each segment group.
            return toReturn;
        }
    }
}
