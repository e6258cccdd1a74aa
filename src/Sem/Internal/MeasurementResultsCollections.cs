/*
 * Builds the read-only driver-attribute descriptions for SEM measurement results as two repeated
 * collections, one for carriers and one for offsets. CreateResultsCollections pairs each
 * collection's count attribute and index attribute with a per-instance factory method.
 * CreateCarrierResultsInstance and CreateOffsetResultsInstance wrap the lists from
 * CreateCarrierResults and CreateOffsetResults into groups with no sub-collections. The only
 * per-instance input is the integer index, which goes into each result attribute's selector
 * dictionary under semCarrierResult or semSegmentResult, while SpecAnSignal and SpecAnResult stay
 * at 0. Every call allocates fresh attribute objects; the one static field is a tag string given
 * to each state checker.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    /// <summary>
    /// Stateless factory class: apart from the tag string and the constants, it holds no fields, so
    /// its methods can be called in any order and each call returns newly built objects.
    /// </summary>
    static class MeasurementResultsCollections
    {
        /// <summary>
        /// Computed once, when the type is initialized, from the SEM_MeasurementEnabled tag. Every
        /// MeasurementResultStateChecker built in this class gets this same string, so all carrier
        /// and offset result attributes, including the count and index attributes, are keyed on one
        /// shared tag.
        /// </summary>
        static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        /// <summary>
        /// Public so that other classes can use the same folder name. Because it is a const, its
        /// value is compiled into any assembly that reads it, so a change here only reaches other
        /// assemblies once they are rebuilt.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";
        /// <summary>
        /// Folder name passed to the carrier count, carrier index and all six carrier result
        /// attributes. It is private, unlike the offset folder name.
        /// </summary>
        const string CarrierMeasurementFolder = "Carrier";

        /// <summary>
        /// Attribute ids passed to the two count attributes in CreateResultsCollections. Each one
        /// is used exactly once.
        /// </summary>
        const int NumberOfCarriersAttributeId = 1081346;
        const int NumberOfOffsetsAttributeId = 1081355;
        /// <summary>
        /// Shared by both index attributes, the carrier index and the offset index. Both are built
        /// with UpdateBehavior.NoRefetch, unlike every other attribute here.
        /// </summary>
        const int IndexAttributeId = 0;

        /// <summary>
        /// Ids for the six carrier result attributes. Each one is used once in
        /// CreateCarrierResults, and the list follows that same order.
        /// </summary>
        const int SemCarrierFrequencyAttributeId = 1081387;
        const int SemCarrierIntegrationBandwidthAttributeId = 1081388;
        const int SemCarrierAbsolutePowerAttributeId = 1081389;
        const int SemCarrierTotalRelativePowerAttributeId = 1081390;
        const int SemCarrierPeakAbsolutePowerAttributeId = 1081391;
        const int SemCarrierPeakFrequencyAttributeId = 1081392;

        /// <summary>
        /// Thirteen lower-offset ids. Each one is used once in CreateOffsetResults, but the list
        /// order differs from this declaration order, so keep the pairing by name when editing
        /// either place.
        /// </summary>
        const int SemLowerOffsetStartFrequencyAttributeId = 1081393;
        const int SemLowerOffsetStopFrequencyAttributeId = 1081394;
        const int SemLowerOffsetPowerReferenceCarrierAttributeId = 1081395;
        const int SemLowerOffsetTotalAbsolutePowerAttributeId = 1081396;
        const int SemLowerOffsetTotalRelativePowerAttributeId = 1081397;
        const int SemLowerOffsetPeakAbsolutePowerAttributeId = 1081398;
        const int SemLowerOffsetPeakRelativePowerAttributeId = 1081399;
        const int SemLowerOffsetPeakFrequencyAttributeId = 1081400;
        const int SemLowerOffsetMarginAttributeId = 1081401;
        const int SemLowerOffsetMarginAbsolutePowerAttributeId = 1081402;
        const int SemLowerOffsetMarginRelativePowerAttributeId = 1081403;
        const int SemLowerOffsetMarginFrequencyAttributeId = 1081404;
        const int SemLowerOffsetMeasurementStatusAttributeId = 1081405;

        /// <summary>
        /// Thirteen upper-offset ids. They mirror the lower-offset set one for one, and each is
        /// used once in CreateOffsetResults.
        /// </summary>
        const int SemUpperOffsetStartFrequencyAttributeId = 1081406;
        const int SemUpperOffsetStopFrequencyAttributeId = 1081407;
        const int SemUpperOffsetPowerReferenceCarrierAttributeId = 1081408;
        const int SemUpperOffsetTotalAbsolutePowerAttributeId = 1081409;
        const int SemUpperOffsetTotalRelativePowerAttributeId = 1081410;
        const int SemUpperOffsetPeakAbsolutePowerAttributeId = 1081411;
        const int SemUpperOffsetPeakRelativePowerAttributeId = 1081412;
        const int SemUpperOffsetPeakFrequencyAttributeId = 1081413;
        const int SemUpperOffsetMarginAttributeId = 1081414;
        const int SemUpperOffsetMarginAbsolutePowerAttributeId = 1081415;
        const int SemUpperOffsetMarginRelativePowerAttributeId = 1081416;
        const int SemUpperOffsetMarginFrequencyAttributeId = 1081417;
        const int SemUpperOffsetMeasurementStatusAttributeId = 1081418;

        /// <summary>
        /// Returns a new list holding two repeated collections, carriers first and offsets second.
        /// Each collection is built from three parts: a count attribute, an index attribute and a
        /// method group whose (parent, index) signature matches the instance factories below. Both
        /// count attributes use RefetchOnRead, Units.None and a selector that holds only
        /// SpecAnSignal 0. Both index attributes add SpecAnResult 0 and list only the single entry
        /// 0 mapped to "0".
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // Built fresh on every call, so callers never share collection objects from one call
            // to the next.
            var result = new List<IRepeatedAttributesCollection>();

            // Carrier collection. The Range passed for the count starts at 1, so the carrier
            // count's lower bound is 1, whereas the offset count below starts at 0.
            // CreateCarrierResultsInstance is passed as a method group, so each carrier group it
            // produces comes from CreateCarrierResults with that group's index.
            result.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                    NumberOfCarriersAttributeId,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    true, true, "Number of Carriers", AttributeTag.SEM_Results_Carrier_NumberofCarriers.ToString(), CarrierMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag), 1L,
                    new DefaultMetricUnitsChecker(Units.None), new Range(1L, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly, UpdateBehavior.NoRefetch,
                    IndexAttributeId,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    false, true, "Carrier Index", AttributeTag.SEM_Result_Carrier_CarrierIndex.ToString(), CarrierMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string> { { 0L, "0" } },
                    0L, true, false),
                CreateCarrierResultsInstance));

            // Offset collection. It is built the same way as the carrier one, with three
            // differences: the offset count id, the OffsetMeasurementFolder folder and a Range
            // starting at 0 rather than 1. Its index attribute reuses IndexAttributeId and its
            // instances come from CreateOffsetResultsInstance.
            result.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                AttributeFactory.CreateIntegerCoercibleAttribute(
                    AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                    NumberOfOffsetsAttributeId,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    true, true, "Number of Offsets", AttributeTag.SEM_Results_Offset_NumberofOffsets.ToString(), OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag), 1L,
                    new DefaultMetricUnitsChecker(Units.None), new Range(0L, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly, UpdateBehavior.NoRefetch,
                    IndexAttributeId,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    false, true, "Offset Index", AttributeTag.SEM_Result_Offset_OffsetIndex.ToString(), OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string> { { 0L, "0" } },
                    0L, true, false),
                CreateOffsetResultsInstance));

            // The order in this list is fixed: the carrier collection sits at position 0 and the
            // offset collection at position 1.
            return result;
        }

        /// <summary>
        /// Builds one carrier group for the given index by wrapping the six attributes from
        /// CreateCarrierResults. The attributes are built only from index, so two calls with the
        /// same index give equivalent but separate groups.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // For example, index 2 makes each attribute's selector {SpecAnSignal: 0, SpecAnResult:
            // 0, semCarrierResult: 2}.
            var attributes = CreateCarrierResults(index);
            // Capacity 0 and nothing is added, so a carrier group never holds a nested repeated
            // collection.
            var subCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, subCollections);
        }

        /// <summary>
        /// Builds one offset group for the given index by wrapping the twenty-six attributes from
        /// CreateOffsetResults. Like the carrier group, it has an empty sub-collection list.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // For example, index 3 makes each attribute's selector {SpecAnSignal: 0, SpecAnResult:
            // 0, semSegmentResult: 3}. The key differs from the carrier key, semCarrierResult.
            var attributes = CreateOffsetResults(index);
            // Empty and never filled, so offset groups are always leaf groups.
            var subCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, subCollections);
        }

        /// <summary>
        /// Returns six ReadOnly, RefetchOnRead attributes that all share one selector shape. The
        /// selector key is semCarrierResult, with index as its value. The attributes differ in
        /// three ways: the units checker (Hertz, Decibel, or the PowerUnitsChecker tied to the
        /// SEM_PowerUnits tag), the formatting (6 SmartWidth, 2 FixedPoint, or FrequencyFormatter)
        /// and the display name and tag.
        /// </summary>
        static List<IDriverAttribute> CreateCarrierResults(int index)
        {
            // A new list on each call. No attribute object is shared between carrier instances.
            List<IDriverAttribute> result = new List<IDriverAttribute>();

            // Frequency-valued carrier attribute. It is formatted with 6 and SmartWidth rather
            // than FrequencyFormatter, which the peak frequency attribute at the end of this
            // method uses. The range checker runs from negative to positive infinity, so it sets
            // no finite limit.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemCarrierFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semCarrierResult", index}
                },
                true, true, "Frequency Offset", AttributeTag.SEM_Results_Carrier_Frequency.ToString(), CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                6, DoubleFormattingMode.SmartWidth,
                true));

            // Uses the same Hertz units and 6/SmartWidth formatting as the frequency attribute
            // above; only the id, the display name and the tag differ.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemCarrierIntegrationBandwidthAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semCarrierResult", index}
                },
                true, true, "Integration Bandwidth", AttributeTag.SEM_Results_Carrier_IntegrationBandwidth.ToString(), CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                6, DoubleFormattingMode.SmartWidth,
                true));

            // Power attributes take a PowerUnitsChecker built from the SEM_PowerUnits tag string
            // rather than a fixed Units value. So the unit reported for this attribute is tied to
            // that tag, while the relative-power attributes always use Units.Decibel.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemCarrierAbsolutePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semCarrierResult", index}
                },
                true, true, "Absolute Power", AttributeTag.SEM_Results_Carrier_AbsolutePower.ToString(), CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                 new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Relative power uses fixed Units.Decibel and the same 2-digit FixedPoint formatting
            // as the absolute power attributes.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemCarrierTotalRelativePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semCarrierResult", index}
                },
                true, true, "Relative Power", AttributeTag.SEM_Results_Carrier_TotalRelativePower.ToString(), CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibel),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Built the same way as the absolute power attribute, with the same PowerUnitsChecker
            // tag and 2/FixedPoint formatting; only the id, the display name and the tag differ.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemCarrierPeakAbsolutePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semCarrierResult", index}
                },
                true, true, "Peak Absolute Power", AttributeTag.SEM_Results_Carrier_PeakAbsolutePower.ToString(), CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // The only carrier attribute formatted by a FrequencyFormatter instance instead of a
            // digit count and mode. It is also the last of the six in the list.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemCarrierPeakFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semCarrierResult", index}
                },
                true, true, "Peak Frequency", AttributeTag.SEM_Results_Carrier_PeakFrequency.ToString(), CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Always exactly six entries, in the order frequency, integration bandwidth, absolute
            // power, relative power, peak absolute power, peak frequency.
            return result;
        }

        /// <summary>
        /// Returns twenty-six attributes in four blocks. First come seven lower-offset attributes
        /// (status, start, stop, margin, margin absolute power, margin relative power, margin
        /// frequency). Next come the same seven for the upper offset. Then six lower-offset
        /// attributes (total absolute power, total relative power, peak absolute power, peak
        /// relative power, peak frequency, power reference carrier), and finally the same six for
        /// the upper offset. Every attribute uses semSegmentResult with index as its selector key,
        /// along with SpecAnSignal 0 and SpecAnResult 0.
        /// </summary>
        static List<IDriverAttribute> CreateOffsetResults(int index)
        {
            // A new list on each call, so the offset groups share no attribute objects.
            List<IDriverAttribute> result = new List<IDriverAttribute>();

            // Enum attribute with two entries, where 0 maps to "Fail" and 1 maps to "Pass". Unlike
            // the double attributes, it takes no units checker, range checker or formatter. The
            // upper-offset status below uses the same map.
            result.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetMeasurementStatusAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Measurement Status", AttributeTag.SEM_Results_LowerOffset_MeasurementStatus.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                new Dictionary<long, string>
                {
                    {0L, "Fail" },
                    {1L, "Pass" }
                },
                0L, true, false));

            // Offset frequency attributes (start, stop, margin frequency and peak frequency, on
            // both sides) all use Hertz with a FrequencyFormatter, never the 6/SmartWidth pair
            // that the first two carrier attributes use.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetStartFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Start Frequency", AttributeTag.SEM_Results_LowerOffset_StartFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Same settings as the start frequency attribute above; only the id, the display name
            // and the tag differ.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetStopFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Stop Frequency", AttributeTag.SEM_Results_LowerOffset_StopFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Margin values use fixed Units.Decibel and 2/FixedPoint, unlike the margin absolute
            // power attribute, which follows the power units tag.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetMarginAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Margin", AttributeTag.SEM_Results_LowerOffset_Margin.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibel),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Follows SEM_PowerUnits through a PowerUnitsChecker, like the carrier absolute
            // powers. The margin relative power attribute that comes next is fixed to
            // Units.Decibel.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetMarginAbsolutePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Margin Absolute Power", AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Relative values in this method (margin, margin relative power, total relative power
            // and peak relative power) all share Units.Decibel and 2/FixedPoint.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetMarginRelativePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Margin Relative Power", AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibel),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Last of the seven-attribute lower block. The upper block that follows repeats it in
            // the same order with the SemUpper ids and UpperOffset tags.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetMarginFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Margin Frequency", AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Start of the upper-offset block. Its status map is identical to the lower status
            // map, with 0 meaning "Fail" and 1 meaning "Pass".
            result.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetMeasurementStatusAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Measurement Status", AttributeTag.SEM_Results_UpperOffset_MeasurementStatus.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                new Dictionary<long, string>
                {
                    {0L, "Fail" },
                    {1L, "Pass" }
                },
                0L, true, false));

            // Mirrors the lower start frequency attribute, with the upper id and the upper tag.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetStartFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Start Frequency", AttributeTag.SEM_Results_UpperOffset_StartFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetStopFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Stop Frequency", AttributeTag.SEM_Results_UpperOffset_StopFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               new FrequencyFormatter(),
                true));

            // Mirrors the lower margin: Decibel with 2/FixedPoint formatting.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetMarginAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Margin", AttributeTag.SEM_Results_UpperOffset_Margin.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibel),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Mirrors the lower margin absolute power and follows the same SEM_PowerUnits tag.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetMarginAbsolutePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Margin Absolute Power", AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetMarginRelativePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Margin Relative Power", AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibel),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Ends the upper seven-attribute block. The list then goes back to lower-offset totals
            // and peaks, so the two sides alternate as blocks rather than staying together as one
            // run per side.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetMarginFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Margin Frequency", AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Start of the six-attribute lower block, with totals, peaks and the reference
            // carrier. Absolute powers here also go through PowerUnitsChecker, and relative powers
            // use Decibel.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                 AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                 SemLowerOffsetTotalAbsolutePowerAttributeId,
                 new Dictionary<string, int>
                 {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                 },
                 true, true, "Lower Offset Total Absolute Power", AttributeTag.SEM_Results_LowerOffset_TotalAbsolutePower.ToString(), OffsetMeasurementFolder,
                 new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                 new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                 new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                 2, DoubleFormattingMode.FixedPoint,
                 true));

            // Relative counterpart of the total absolute power attribute above: fixed Decibel
            // units and 2/FixedPoint formatting.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                 AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                 SemLowerOffsetTotalRelativePowerAttributeId,
                 new Dictionary<string, int>
                 {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                 },
                 true, true, "Lower Offset Total Relative Power", AttributeTag.SEM_Results_LowerOffset_TotalRelativePower.ToString(), OffsetMeasurementFolder,
                 new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                 new DefaultMetricUnitsChecker(Units.Decibel),
                 new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                 2, DoubleFormattingMode.FixedPoint,
                 true));

            // Peak absolute power follows SEM_PowerUnits with 2/FixedPoint formatting, like every
            // absolute power attribute in this class.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetPeakAbsolutePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Peak Absolute Power", AttributeTag.SEM_Results_LowerOffset_PeakAbsolutePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetPeakRelativePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Peak Relative Power", AttributeTag.SEM_Results_LowerOffset_PeakRelativePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibel),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Peak frequency uses the same Hertz units and FrequencyFormatter as the other offset
            // frequency attributes.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetPeakFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Lower Offset Peak Frequency", AttributeTag.SEM_Results_LowerOffset_PeakFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // The only integer-valued result attribute on the lower side. It uses Units.None and a
            // DefaultIntegerRangeChecker spanning int.MinValue to int.MaxValue, so its range
            // imposes no limit beyond the range of int, and it takes no formatter arguments,
            // unlike the double attributes. It passes 0L where the double attributes pass
            // double.NaN.
            result.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemLowerOffsetPowerReferenceCarrierAttributeId,
                 new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                 true, true, "Lower Offset Power Reference Carrier", AttributeTag.SEM_Results_LowerOffset_PowerReferenceCarrier.ToString(), OffsetMeasurementFolder,
                 new MeasurementResultStateChecker(_measurementEnabledTag), 0L,
                 new DefaultMetricUnitsChecker(Units.None),
                 new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                 true));

            // Start of the six-attribute upper block. It mirrors the lower block in content and
            // order, ending with the upper power reference carrier.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                 AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                 SemUpperOffsetTotalAbsolutePowerAttributeId,
                 new Dictionary<string, int>
                 {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                 },
                 true, true, "Upper Offset Total Absolute Power", AttributeTag.SEM_Results_UpperOffset_TotalAbsolutePower.ToString(), OffsetMeasurementFolder,
                 new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                 new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                 new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                 2, DoubleFormattingMode.FixedPoint,
                 true));

            // Mirrors the lower total relative power: Decibel units with 2/FixedPoint formatting.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                 AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                 SemUpperOffsetTotalRelativePowerAttributeId,
                 new Dictionary<string, int>
                 {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                 },
                 true, true, "Upper Offset Total Relative Power", AttributeTag.SEM_Results_UpperOffset_TotalRelativePower.ToString(), OffsetMeasurementFolder,
                 new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                 new DefaultMetricUnitsChecker(Units.Decibel),
                 new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                 2, DoubleFormattingMode.FixedPoint,
                 true));

            // Mirrors the lower peak absolute power and uses the same SEM_PowerUnits tag.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetPeakAbsolutePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Peak Absolute Power", AttributeTag.SEM_Results_UpperOffset_PeakAbsolutePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetPeakRelativePowerAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Peak Relative Power", AttributeTag.SEM_Results_UpperOffset_PeakRelativePower.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibel),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2, DoubleFormattingMode.FixedPoint,
                true));

            // Mirrors the lower peak frequency: Hertz units with a FrequencyFormatter.
            result.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                SemUpperOffsetPeakFrequencyAttributeId,
                new Dictionary<string, int>
                {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                },
                true, true, "Upper Offset Peak Frequency", AttributeTag.SEM_Results_UpperOffset_PeakFrequency.ToString(), OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Integer attribute matching the lower power reference carrier: Units.None, the full
            // int range and 0L in the same argument position.
            result.Add(AttributeFactory.CreateIntegerAttribute(
                 AttributeAccess.ReadOnly, UpdateBehavior.RefetchOnRead,
                 SemUpperOffsetPowerReferenceCarrierAttributeId,
                 new Dictionary<string, int>
                 {
                    {"SpecAnSignal", 0},
                    {"SpecAnResult", 0},
                    {"semSegmentResult", index}
                 },
                 true, true, "Upper Offset Power Reference Carrier", AttributeTag.SEM_Results_UpperOffset_PowerReferenceCarrier.ToString(), OffsetMeasurementFolder,
                 new MeasurementResultStateChecker(_measurementEnabledTag),0L,
                 new DefaultMetricUnitsChecker(Units.None),
                 new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                 true));

            // Always twenty-six entries, thirteen per side. Each of the twenty-six offset id
            // constants is used exactly once in this list.
            return result;
        }
    }
}
