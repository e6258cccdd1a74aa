/*
 * Builds the nested, read-only result tree for the Spur measurement. The tree is a collection of
 * ranges, where each range holds its own status and detected-spur count plus a collection of
 * spurs, and each spur holds four numeric results. Both levels follow one pattern: a count
 * attribute and an index attribute are paired in a repeated collection with a factory delegate,
 * which the collection calls with itself and an item index. CreateResultsCollections starts the
 * tree and passes CreateRangeResultsInstance, which in turn builds the spur collection with
 * CreateSpurInstance as its delegate. The index handed to each delegate is written into the
 * selectors of the attributes it creates, which ties every value to its range and spur.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    /// <summary>
    /// Provides methods to create MeasurementResultsCollections.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder names that group the range-level and spur-level attributes. Number of Detected
        /// Spurs is created per range but is filed under the Spur folder.
        /// </summary>
        private const string RangeMeasurementFolder = "Range";
        private const string SpurMeasurementFolder = "Spur";
        /// <summary>
        /// Tag of the measurement-enabled attribute, converted to a string once. Every result state
        /// checker in this class receives it.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.Spur_MeasurementEnabled.ToString();

        /// <summary>
        /// Create driver attributes for the root element of the measurement results.
        /// </summary>
        /// <returns>Returns a list of driver attributes.</returns>
        public static IEnumerable<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // Holds a single entry, the top-level range collection.
            var measurementResultsCollections = new List<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection>();

            // Create attributes
            var numberOfRangesAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                driverAccess: AttributeAccess.Read,
                updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                nativeID: 1089540,
                selectorStringDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                storedInSoftwareEditableTemplate: true,
                visibleInUserInterface: true,
                description: "Number of Ranges",
                name: AttributeTag.Spur_Results_Range_NumberofRanges.ToString(),
                measurementFolder: RangeMeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new Range(1, 100),
                useTenBasedTimeOffset: true);
            // The range count attribute sizes this collection. Its range checker allows 1 to 100
            // and its default is 1. The Range Index attribute is read from the driver and is not
            // stored in the template, and its value map names only index 0.
            // CreateRangeResultsInstance is passed as the delegate that builds the content of each
            // range.
            measurementResultsCollections.Add(InstrumentFramework.RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfRangesAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                driverAccess: AttributeAccess.Read,
                updateBehavior: UpdateBehavior.GetFromDriver,
                nativeID: 0,
                selectorStringDictionary: new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                },
                storedInSoftwareEditableTemplate: false,
                visibleInUserInterface: true,
                description: "Range Index",
                name: AttributeTag.Spur_Results_Spur_Range_RangeIndex.ToString(),
                measurementFolder: RangeMeasurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                selectorValueToStringMap:
                  new Dictionary<long, string>
                  {
                        { 0L, 0L.ToString() },
                  }),
                CreateRangeResultsInstance));
            // The caller receives the one range collection inside this enumerable.
            return measurementResultsCollections;
        }

        /// <summary>
        /// Builds the content of one range: its own result attributes and its nested spur
        /// collection. It has the (parent, index) shape the range collection expects. For range 2,
        /// both the status attributes and the spur collection put 2 into their selectors.
        /// </summary>
        public static InstrumentFramework.RFSigAn.IRepeatedAttributeGroup CreateRangeResultsInstance(InstrumentFramework.RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateRangeResults(index);
            // A new spur collection is built for every range instance, so no spur collection is
            // shared between ranges.
            var collections = CreateRangeResultsCollections(parent, index);

            // Combines the attributes and child collections into the one group that stands for
            // this range.
            return InstrumentFramework.RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Create repeated attribute group for spur instance
        /// </summary>
        /// <returns>Return a IRepeatedAttribute group.</returns>
        public static InstrumentFramework.RFSigAn.IRepeatedAttributeGroup CreateSpurInstance(InstrumentFramework.RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            // The selector comes from the parent collection's index attribute instead of a fresh
            // dictionary. For example, spur 3 of range 2 appends spurList 3 to the Spur Index
            // selector {SpecAnSignal 0, SpecAnResult 0, spurRangeResult 2}.
            var attributes = CreateSpurAttributes(parent.IndexAttribute, index);
            // Spurs are the leaf level, so their group gets an empty child list.
            var collections = new List<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection>();
            return InstrumentFramework.RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Builds the two per-range results. Both select with spurRangeResult set to the range
        /// index, so range 0 reads {SpecAnSignal 0, SpecAnResult 0, spurRangeResult 0}.
        /// </summary>
        private static List<InstrumentFramework.RFSigAn.IDriverAttribute> CreateRangeResults(int index)
        {
            var measurementAttributes = new List<InstrumentFramework.RFSigAn.IDriverAttribute>();
            // Measurement Status is an enum whose value map shows 0 as Fail and 1 as Pass.
            measurementAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                   driverAccess: AttributeAccess.Read,
                   updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                   nativeID: 1089566,
                   selectorStringDictionary: new Dictionary<string, int>
                   {
                            { "SpecAnSignal", 0 },
                            { "SpecAnResult", 0 },
                            { "spurRangeResult", index },
                   },
                    storedInSoftwareEditableTemplate: true,
                    visibleInUserInterface: true,
                    description: "Measurement Status",
                    name: AttributeTag.Spur_Results_Range_MeasurementStatus.ToString(),
                    measurementFolder: RangeMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    selectorValueToStringMap: new Dictionary<long, string>
                    {
                                        { 0L, "Fail" },
                                        { 1L, "Pass" },
                    }));
            // Number of Detected Spurs defaults to 0 and accepts any non-negative int. Its tag is
            // also handed to every spur's state checker in CreateSpurAttributes.
            measurementAttributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    driverAccess: AttributeAccess.Read,
                    updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                    nativeID: 1089567,
                    selectorStringDictionary: new Dictionary<string, int>
                    {
                            { "SpecAnSignal", 0 },
                            { "SpecAnResult", 0 },
                            { "spurRangeResult", index },
                    },
                    storedInSoftwareEditableTemplate: true,
                    visibleInUserInterface: true,
                    description: "Number of Detected Spurs",
                    name: AttributeTag.Spur_Results_Range_Spur_NumberofDetectedSpurs.ToString(),
                    measurementFolder: SpurMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: 0L,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                    rangeChecker: new DefaultIntegerRangeChecker(minimum: 0, maximum: int.MaxValue)));
            return measurementAttributes;
        }

        /// <summary>
        /// Builds Frequency, Margin, Amplitude and Absolute Limit for one spur.
        /// parentIndexAttribute must implement IRFmxAttribute, because its selector dictionary is
        /// taken through a cast that throws InvalidCastException otherwise. Each state checker
        /// receives the measurement-enabled tag, the detected-spur count tag, that dictionary and
        /// the spur index.
        /// </summary>
        private static List<InstrumentFramework.RFSigAn.IDriverAttribute> CreateSpurAttributes(InstrumentFramework.RFSigAn.IDriverAttribute parentIndexAttribute, int index)
        {
            // All four attributes default to NaN and have a range checker with no bounds. They
            // differ in native ID, unit and formatting. Frequency uses Hertz with a
            // FrequencyFormatter, and the other three use decibel units shown with two significant
            // digits.
            var attrs = new List<InstrumentFramework.RFSigAn.IDriverAttribute>();

            // Frequency
            attrs.Add(AttributeFactory.CreateDoubleAttribute(
                    driverAccess: AttributeAccess.Read,
                    updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                    nativeID: 1089562,
                    selectorString: RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "spurList", index),
                    storedInSoftwareEditableTemplate: true,
                    visibleInUserInterface: true,
                    description: "Frequency",
                    name: AttributeTag.Spur_Results_Range_Spur_Frequency.ToString(),
                    measurementFolder: SpurMeasurementFolder,
                    stateChecker: new RangeSpurResultsStateChecker(_measurementEnabledTag, AttributeTag.Spur_Results_Range_Spur_NumberofDetectedSpurs.ToString(), ((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary, index),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    doubleFormatter: new FrequencyFormatter()));

            // Margin
            attrs.Add(AttributeFactory.CreateDoubleAttribute(
                    driverAccess: AttributeAccess.Read,
                    updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                    nativeID: 1089565,
                    selectorString: RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "spurList", index),
                    storedInSoftwareEditableTemplate: true,
                    visibleInUserInterface: true,
                    description: "Margin",
                    name: AttributeTag.Spur_Results_Range_Spur_Margin.ToString(),
                    measurementFolder: SpurMeasurementFolder,
                    stateChecker: new RangeSpurResultsStateChecker(_measurementEnabledTag, AttributeTag.Spur_Results_Range_Spur_NumberofDetectedSpurs.ToString(), ((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary, index),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibels),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    displayFormattingSignificantDigits: 2,
                    doubleFormattingMode: DoubleFormattingMode.UseAmbientSignificantDigitsAndUnit));

            // Amplitude
            attrs.Add(AttributeFactory.CreateDoubleAttribute(
                    driverAccess: AttributeAccess.Read,
                    updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                    nativeID: 1089563,
                    selectorString: RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "spurList", index),
                    storedInSoftwareEditableTemplate: true,
                    visibleInUserInterface: true,
                    description: "Amplitude",
                    name: AttributeTag.Spur_Results_Range_Spur_Amplitude.ToString(),
                    measurementFolder: SpurMeasurementFolder,
                    stateChecker: new RangeSpurResultsStateChecker(_measurementEnabledTag, AttributeTag.Spur_Results_Range_Spur_NumberofDetectedSpurs.ToString(), ((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary, index),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.DecibelsAmbient),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    displayFormattingSignificantDigits: 2,
                    doubleFormattingMode: DoubleFormattingMode.UseAmbientSignificantDigitsAndUnit));

            // Absolute Limit
            attrs.Add(AttributeFactory.CreateDoubleAttribute(
                    driverAccess: AttributeAccess.Read,
                    updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                    nativeID: 1089564,
                    selectorString: RFmx.RFSigAn.AttributeUtility.AppendSelectorString(parentIndexAttribute, "spurList", index),
                    storedInSoftwareEditableTemplate: true,
                    visibleInUserInterface: true,
                    description: "Absolute Limit",
                    name: AttributeTag.Spur_Results_Range_Spur_Absolute_Limit.ToString(),
                    measurementFolder: SpurMeasurementFolder,
                    stateChecker: new RangeSpurResultsStateChecker(_measurementEnabledTag, AttributeTag.Spur_Results_Range_Spur_NumberofDetectedSpurs.ToString(), ((IRFmxAttribute)parentIndexAttribute).SelectorStringDictionary, index),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.DecibelsAmbient),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    displayFormattingSignificantDigits: 2,
                    doubleFormattingMode: DoubleFormattingMode.UseAmbientSignificantDigitsAndUnit));

            return attrs;
        }

        /// <summary>
        /// Wraps the spur collection for one range. The list it returns becomes the child
        /// collections of that range's group.
        /// </summary>
        private static List<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> CreateRangeResultsCollections(InstrumentFramework.RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            var collections = new List<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection>();
            // Adds the single-entry list built for this range index.
            collections.AddRange(CreateSpurRepeatedAttributesGroup(index));
            return collections;
        }

        /// <summary>
        /// Create spur repeated attributes groups.
        /// </summary>
        private static List<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> CreateSpurRepeatedAttributesGroup(int index)
        {
            // The one collection built here holds the spurs of the range given by index.
            var measurementResultsCollections = new List<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection>();

            // Create RepeatedAttribute collection.
            var numberOfSpursToReportAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                driverAccess: AttributeAccess.Read,
                updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                nativeID: 1089543,
                selectorStringDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "spurRange", index } },
                storedInSoftwareEditableTemplate: true,
                visibleInUserInterface: true,
                description: "Number of Spurs to Report",
                name: AttributeTag.Spur_Results_Range_NumberofSpurstoReport.ToString(),
                measurementFolder: SpurMeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 10L,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new Range(minimum: 0, maximum: int.MaxValue),
                useTenBasedTimeOffset: true);

            // The count attribute, Number of Spurs to Report, defaults to 10 and accepts 0 up to
            // int.MaxValue. Its selector keys the range under spurRange, while the Spur Index
            // attribute keys it under spurRangeResult. The index value map names 0 through 9,
            // which covers the default count of 10. CreateSpurInstance is the per-spur delegate.
            measurementResultsCollections.Add(InstrumentFramework.RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfSpursToReportAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                driverAccess: AttributeAccess.Read,
                updateBehavior: UpdateBehavior.GetFromDriver,
                nativeID: 0,
                selectorStringDictionary: new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "spurRangeResult", index },
                },
                storedInSoftwareEditableTemplate: false,
                visibleInUserInterface: true,
                description: "Spur Index",
                name: AttributeTag.Spur_Results_Range_Spur_SpurIndex.ToString(),
                measurementFolder: SpurMeasurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                selectorValueToStringMap:
                  new Dictionary<long, string>
                  {
                        { 0L, 0L.ToString() },
                        { 1L, 1L.ToString() },
                        { 2L, 2L.ToString() },
                        { 3L, 3L.ToString() },
                        { 4L, 4L.ToString() },
                        { 5L, 5L.ToString() },
                        { 6L, 6L.ToString() },
                        { 7L, 7L.ToString() },
                        { 8L, 8L.ToString() },
                        { 9L, 9L.ToString() },
                  }),
                CreateSpurInstance));

            // Returns exactly one collection per call.
            return measurementResultsCollections;
        }
    }
}
