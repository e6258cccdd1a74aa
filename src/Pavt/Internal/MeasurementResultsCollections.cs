/*
 * Defines the read-only PAVT results reported for each segment. It mirrors the configuration
 * collections, using ReadOnly access and committed-value tracking. CreateResultsCollections
 * returns one repeated collection, counted by a read-only segment-count attribute that reuses id
 * 1077251. It passes CreateSegmentResultsInstance as the per-index factory, which wraps the six
 * attributes from CreateSegmentResults in a group with no nested collections. Every result
 * attribute's state checker includes a MeasurementResultStateChecker built from the
 * measurement-enabled tag that the class computes once into a static field. The five measured
 * values default to NaN and are addressed by signal scope, result scope and a PAVT result-instance
 * scope set to the segment index.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Attributes;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder for every result attribute here. It differs from the "Segment Configurations"
        /// folder used by the configuration attributes.
        /// </summary>
        private const string SegmentMeasurementFolder = "Segment";

        /// <summary>
        /// The measurement-enabled tag, converted to a string once when the type initializes. Every
        /// MeasurementResultStateChecker created below receives this same string rather than
        /// calling ToString again.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.PAVT_MeasurementEnabled.ToString();

        /// <summary>
        /// Returns a list with a single repeated collection, built the same way as the
        /// configuration list but from result attributes.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var toReturn = new List<IRepeatedAttributesCollection>();

            #region  PAVT_NUMBER_OF_SEGMENTS
            {
                // Result segment count. It has the same id, 1077251, and the same 1..int.MaxValue
                // range as the configuration count, but it is ReadOnly, tracks the committed value
                // and carries its own results tag. Its state depends on whether the measurement is
                // enabled.
                IRFmxAttribute numberOfSegments = AttributeFactory.CreateIntegerCoercibleAttribute(
                                                                     access: AttributeAccess.ReadOnly,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077251,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 }  },
                                                                     isShared: true,
                                                                     tracksCommittedValue: true,
                                                                     name: PAVTStrings.NumberOfSegmentsAttributeName,
                                                                     tag: AttributeTag.PAVT_Results_NumberofSegments.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                     defaultValue: 1,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                                                                     rangeChecker: new Range(1, int.MaxValue));

                // The results selector adds InstrAnResultScope at 0 to the signal scope, while the
                // configuration selector uses only the signal scope. Like its counterpart, it maps
                // only 0 -> "0" and defaults to 0L, with Indirect update behaviour and no sharing.
                toReturn.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    numberOfSegments,
                    AttributeFactory.CreateEnumAttribute<long>(
                        access: AttributeAccess.ReadOnly,
                        updateBehavior: UpdateBehavior.Indirect,
                        id: 0,
                        scopesWithArrayDimensions: new Dictionary<string, int>()
                        { { RFmxSpecAnConstants.InstrAnSignalScope, 0 },
                          { RFmxSpecAnConstants.InstrAnResultScope, 0 }},
                        isShared: false,
                        tracksCommittedValue: true,
                        name: PAVTStrings.SegmentIndexAttributeName,
                        tag: AttributeTag.PAVT_Results_SegmentIndex.ToString(),
                        folder: SegmentMeasurementFolder,
                        stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                        nameToValueMap: new Dictionary<long, string>
                        {
                            { 0L, "0"},
                        },
                        defaultValue: 0L),
                    CreateSegmentResultsInstance));
            }
            #endregion

            return toReturn;
        }

        /// <summary>
        /// Per-index factory that matches the delegate parameter of
        /// CreateRepeatedAttributesCollection. The index only reaches the scopes of the created
        /// result attributes.
        /// </summary>
        public static IRepeatedAttributeGroup CreateSegmentResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> segmentResults = CreateSegmentResults(index);
            // Empty list with capacity 0, because result segments have no nested repeated
            // collections.
            var subRepeatedAttributeCollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(segmentResults, subRepeatedAttributeCollections);
        }

        /// <summary>
        /// Builds six read-only attributes for one segment, in this order: start time, mean
        /// relative phase, mean relative amplitude, mean absolute phase, mean absolute amplitude,
        /// mean frequency error. Start time uses the segment-instance scope; the other five use
        /// AttributeInstanceResultScopePAVT together with the result scope. For index 4, for
        /// example, a measured value's scopes are {InstrAnSignalScope: 0, InstrAnResultScope: 0,
        /// AttributeInstanceResultScopePAVT: 4}.
        /// </summary>
        private static List<IDriverAttribute> CreateSegmentResults(int index)
        {
            List<IDriverAttribute> toReturn = new List<IDriverAttribute>();

            #region  PAVT_LOCATION_MEASUREMENT_OFFSET
            {
                // Reported start time, with the same id (1077252) and the same segment-instance
                // scope as the configured start time, but a results tag. It combines the
                // location-type Time visibility check with the measurement-enabled check. It
                // defaults to NaN rather than the configuration default of 0.0, so a value never
                // read from a result does not look like a real time of zero.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.ReadOnly,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077252,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 }, { RFmxSpecAnConstants.AttributeInstanceSegmentScope, index} },
                                                                     isShared: true,
                                                                     tracksCommittedValue: true,
                                                                     name: "Start Time",
                                                                     tag: AttributeTag.PAVT_Results_MeasurementStartTime.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new VisibilityStateChecker(new List<IStateChecker>()
                                                                     {
                                                                       new PAVTMeasurementLocationTypeBasedVisibilityStateChecker(PAVTMeasurementLocationType.Time),
                                                                       new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                     }),
                                                                     defaultValue: double.NaN,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.Second),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                                                                     formatter: new SecondsFormatter());

                toReturn.Add(attribute);
            }
            #endregion

            #region  PAVT_MEAN_RELATIVE_PHASE
            {
                // Mean relative phase in degrees, id 1077258. It has no range limit in either
                // direction and is shown with 2 significant digits in Standard formatting mode,
                // not through a formatter object.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.ReadOnly,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077258,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 }, { RFmxSpecAnConstants.InstrAnResultScope, 0 }, { RFmxSpecAnConstants.AttributeInstanceResultScopePAVT, index} },
                                                                     isShared: true,
                                                                     tracksCommittedValue: true,
                                                                     name: PAVTStrings.MeanRelativePhaseAttributeName,
                                                                     tag: AttributeTag.PAVT_Results_MeanRelativePhase.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                     defaultValue: double.NaN,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.Degree),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                     significantDigits: 2,
                                                                     formattingMode: DoubleFormattingMode.Standard);

                toReturn.Add(attribute);
            }
            #endregion

            #region  PAVT_MEAN_RELATIVE_AMPLITUDE
            {
                // Mean relative amplitude in decibels, id 1077259, unbounded and displayed by
                // LogUnitsFormatter.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.ReadOnly,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077259,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 }, { RFmxSpecAnConstants.InstrAnResultScope, 0 }, { RFmxSpecAnConstants.AttributeInstanceResultScopePAVT, index} },
                                                                     isShared: true,
                                                                     tracksCommittedValue: true,
                                                                     name: PAVTStrings.MeanRelativeAmplitudeAttributeName,
                                                                     tag: AttributeTag.PAVT_Results_MeanRelativeAmplitude.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                     defaultValue: double.NaN,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                     formatter: new LogUnitsFormatter());

                toReturn.Add(attribute);
            }
            #endregion

            #region  PAVT_MEAN_ABSOLUTE_PHASE
            {
                // Mean absolute phase in degrees, id 1077263. Its display settings are the same as
                // the relative phase: 2 significant digits in Standard mode.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.ReadOnly,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077263,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 }, { RFmxSpecAnConstants.InstrAnResultScope, 0 }, { RFmxSpecAnConstants.AttributeInstanceResultScopePAVT, index} },
                                                                     isShared: true,
                                                                     tracksCommittedValue: true,
                                                                     name: PAVTStrings.MeanAbsolutePhaseAttributeName,
                                                                     tag: AttributeTag.PAVT_Results_MeanAbsolutePhase.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                     defaultValue: double.NaN,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.Degree),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                     significantDigits: 2,
                                                                     formattingMode: DoubleFormattingMode.Standard);

                toReturn.Add(attribute);
            }
            #endregion

            #region  PAVT_MEAN_ABSOLUTE_AMPLITUDE
            {
                // Mean absolute amplitude in dBm, id 1077262. It is unbounded and uses
                // LogUnitsFormatter, like the relative amplitude, but its units are
                // DecibelMilliWatt instead of Decibel.
                IRFmxAttribute attribute = AttributeFactory.CreateDoubleAttribute(
                                                                     access: AttributeAccess.ReadOnly,
                                                                     updateBehavior: UpdateBehavior.Lazy,
                                                                     id: 1077262,
                                                                     scopesWithArrayDimensions: new Dictionary<string, int>()
                                      { { RFmxSpecAnConstants.InstrAnSignalScope, 0 }, { RFmxSpecAnConstants.InstrAnResultScope, 0 }, { RFmxSpecAnConstants.AttributeInstanceResultScopePAVT, index} },
                                                                     isShared: true,
                                                                     tracksCommittedValue: true,
                                                                     name: PAVTStrings.MeanAbsoluteAmplitudeAttributeName,
                                                                     tag: AttributeTag.PAVT_Results_MeanAbsoluteAmplitude.ToString(),
                                                                     folder: SegmentMeasurementFolder,
                                                                     stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                     defaultValue: double.NaN,
                                                                     unitsChecker: new DefaultMetricUnitsChecker(Units.DecibelMilliWatt),
                                                                     rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                     formatter: new LogUnitsFormatter());

                toReturn.Add(attribute);
            }
            #endregion

            #region PAVT_FREQUENCY_ERROR_MEAN
            {
                // Mean frequency error in hertz, id 1077268, added straight to the list without a
                // local. It has the same three scopes as the other measured values, defaults to
                // NaN and is displayed by FrequencyFormatter.
                toReturn.Add(AttributeFactory.CreateDoubleAttribute(
                                 access: AttributeAccess.ReadOnly,
                                 updateBehavior: UpdateBehavior.Lazy,
                                 id: 1077268,
                                 scopesWithArrayDimensions: new Dictionary<string, int>()
                { { RFmxSpecAnConstants.InstrAnSignalScope, 0 }, { RFmxSpecAnConstants.InstrAnResultScope, 0 }, {RFmxSpecAnConstants.AttributeInstanceResultScopePAVT, index} },
                                 isShared: true,
                                 tracksCommittedValue: true,
                                 name: PAVTStrings.FrequencyErrorMeanAttributeName,
                                 tag: AttributeTag.PAVT_Results_FrequencyErrorMean.ToString(),
                                 folder: SegmentMeasurementFolder,
                                 stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                                 defaultValue: double.NaN,
                                 unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                                 rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                 formatter: new FrequencyFormatter()));
            }
            #endregion

            // The order of additions here fixes the order of attributes inside each result group.
            return toReturn;
        }
    }
}
