/*
 * Builds the attribute definitions for ACP measurement results as two repeated collections, one
 * for carriers and one for offsets. CreateResultsCollections pairs each collection's count
 * attribute and index attribute with a per-index factory, CreateCarrierResultsInstance or
 * CreateOffsetResultsInstance. That factory calls the matching private helper to build the result
 * attributes for one index and wraps them in a group with no child collections. The index goes
 * into each result attribute's selector dictionary under acpCarrierResult or acpOffsetResult,
 * beside fixed SpecAnSignal and SpecAnResult entries of 0. Every attribute here is built with
 * AttributeAccess.Read and a MeasurementResultStateChecker on the same tag, and nothing is cached:
 * each call builds new objects.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    /// <summary>
    /// Contains the definitions (collections) of the attributes used for ACP measurements.
    /// </summary>
    static class MeasurementResultsCollections
    {
        #region Constants
        
        /// <summary>
        /// Folder name given to every offset attribute built below. It is public, unlike the
        /// carrier folder, so code outside this class can refer to it.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";
        /// <summary>
        /// Folder name given to every carrier attribute, including the carrier count and carrier
        /// index attributes.
        /// </summary>
        const string CarrierMeasurementFolder = "Carrier";
        /// <summary>
        /// The enum tag's string form is computed once at type initialization. Every
        /// MeasurementResultStateChecker in this class receives this same string, so each result
        /// attribute's state is tied to one measurement-enabled attribute.
        /// </summary>
        static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();

        #endregion

        #region Static Factory Methods
        
        /// <summary>
        /// Returns a new list holding two collections, carriers first and offsets second, and
        /// callers that index into the result depend on that order. Each collection gets a count
        /// attribute, an index attribute and a method-group factory. The factory is called with an
        /// index and builds that index's result group through the helpers further down.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // A List backs the IEnumerable return value, so each call yields a fresh, fully built
            // sequence rather than a lazy one.
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            #region Carrier
            // Carrier collection. Its count attribute passes a range of 1 to 100, so a carrier
            // count of zero lies outside it. The index attribute is an enum over long with a
            // single entry mapping 0 to "0" and 0L as its value argument. Unlike the count
            // attribute, its selector dictionary also carries SpecAnResult.
            repeatedAttributesCollections.Add((

                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(

                    // Carrier.Count
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        AttributeAccess.Read,
                        UpdateBehavior.AutoComputeOnly,
                        1052674,
                        new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                        true,
                        true,
                        "Number of Carriers",
                        AttributeTag.ACP_Results_Carrier_NumberofCarriers.ToString(),
                        CarrierMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        1,
                        new DefaultMetricUnitsChecker(),
                        new Range(1, 100),
                        true),

                    // Carrier.Carrier{index}
                    AttributeFactory.CreateEnumAttribute<long>(
                        AttributeAccess.Read,
                        UpdateBehavior.Static,
                        0,
                        new Dictionary<string, int>
                        {
                            { "SpecAnSignal", 0 },
                            { "SpecAnResult", 0 }
                        },
                        false,
                        true,
                        "Carrier Index",
                        AttributeTag.ACP_Result_Carrier_CarrierIndex.ToString(),
                        CarrierMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        new Dictionary<long, string>() { { 0, "0" } },
                        0L,
                        true,
                        false),
                    CreateCarrierResultsInstance)));
            #endregion

            #region Offset
            // Offset collection, built the same way as the carrier one except for three points:
            // its count range runs from 0 to 100, so zero offsets are within range; the offset
            // tags are used; and the Offset folder is used. The per-index factory is
            // CreateOffsetResultsInstance.
            repeatedAttributesCollections.Add((

                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(

                    // Offset.Count
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        AttributeAccess.Read,
                        UpdateBehavior.AutoComputeOnly,
                        1052680,
                        new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                        true,
                        true,
                        "Number of Offsets",
                        AttributeTag.ACP_Results_Offset_NumberofOffsets.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        1,
                        new DefaultMetricUnitsChecker(),
                        new Range(0, 100),
                        true),

                    // Offset.Offset{index}
                    AttributeFactory.CreateEnumAttribute<long>(
                        AttributeAccess.Read,
                        UpdateBehavior.Static,
                        0,
                        new Dictionary<string, int>
                        {
                            { "SpecAnSignal", 0 },
                            { "SpecAnResult", 0 }
                        },
                        false,
                        true,
                        "Offset Index",
                        AttributeTag.ACP_Result_Offset_OffsetIndex.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(_measurementEnabledTag),
                        new Dictionary<long, string>() { { 0, "0" } },
                        0L,
                        true,
                        false),
                    CreateOffsetResultsInstance)));
            #endregion

            // The declared type is IEnumerable, but the object is the List built above, in
            // carrier-then-offset order.
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Per-index factory passed to the carrier collection. The parent argument is not used in
        /// the body; only the index shapes the result. For example, index 2 yields a group of four
        /// attributes whose selector dictionaries all hold acpCarrierResult = 2.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Builds the four carrier result attributes for this index: frequency, integration
            // bandwidth, absolute power and relative power.
            List<IDriverAttribute> attributes = CreateCarrierResults(index);
            // Capacity 0 and never filled, so the carrier group is a leaf with no nested repeated
            // collections.
            List<IRepeatedAttributesCollection> childRepeatedCollections = new List<IRepeatedAttributesCollection>(0);
            // Combines the attributes and the empty child list into the group the collection
            // stores for this index.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, childRepeatedCollections);
        }

        /// <summary>
        /// Per-index factory passed to the offset collection, mirroring the carrier one. It yields
        /// twelve attributes, each keyed by acpOffsetResult set to the given index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The helper appends lower-offset and upper-offset results for this one index into a
            // single flat list.
            List<IDriverAttribute> attributes = CreateOffsetResults(index);
            // Offsets also have no nested collections, so each offset group is a leaf.
            List<IRepeatedAttributesCollection> childRepeatedCollections = new List<IRepeatedAttributesCollection>(0);
            // Returns the group for one offset index, built the same way as the carrier group.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, childRepeatedCollections);
        }

        #endregion

        #region AttributeGroup Factory Helpers

        /// <summary>
        /// Produces the four carrier result attributes for a given carrier index. Each one is
        /// read-only, uses UpdateBehavior.AutoComputeOnly and passes double.NaN as its value
        /// argument. They differ only in tag, units checker and formatting.
        /// </summary>
        static List<IDriverAttribute> CreateCarrierResults(int index)
        {
            // A new list is built on every call, so groups for different indices never share
            // attribute instances.
            var attributes = new List<IDriverAttribute>();

            // Carrier frequency: checked in Hertz and shown through FrequencyFormatter, the only
            // attribute in this class that uses a dedicated formatter rather than a precision and
            // mode pair. The index argument lands in the acpCarrierResult selector key.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052708,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpCarrierResult", index }
                },
                true,
                true,
                "Frequency",
                AttributeTag.ACP_Results_Carrier_Frequency.ToString(),
                CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                new FrequencyFormatter(),
                true));

            // Carrier integration bandwidth: also in Hertz, but formatted with 6 digits in
            // GeneralWithPrefix mode, the same style as the offset frequencies and bandwidths.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052709,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpCarrierResult", index }
                },
                true,
                true,
                "Integration Bandwidth",
                AttributeTag.ACP_Results_Carrier_IntegrationBandwidth.ToString(),
                CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                6,
                DoubleFormattingMode.GeneralWithPrefix,
                true));

            // Absolute power: units come from PowerUnitsChecker, which is given the ACP_PowerUnits
            // tag string. Absolute-power units therefore follow that other attribute rather than a
            // fixed unit, and are displayed with 2 digits in Decibels mode.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052710,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpCarrierResult", index }
                },
                true,
                true,
                "Absolute Power",
                AttributeTag.ACP_Results_Carrier_AbsolutePower.ToString(),
                CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.Decibels,
                true));

            // Relative power is fixed to Units.Decibels rather than following ACP_PowerUnits. Its
            // tag is ACP_Results_Carrier_TotalRelativePower even though the display name is
            // "Relative Power", so lookups by tag must use the TotalRelativePower name.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052711,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpCarrierResult", index }
                },
                true,
                true,
                "Relative Power",
                AttributeTag.ACP_Results_Carrier_TotalRelativePower.ToString(),
                CarrierMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.Decibels,
                true));
            // The list order (frequency, bandwidth, absolute power, relative power) is the order
            // the group receives.
            return attributes;
        }

        /// <summary>
        /// Produces the twelve offset result attributes for one offset index, covering the lower
        /// and upper sides with the same pattern. Eight are doubles that pass double.NaN and four
        /// are integers that pass 0L with DefaultIntegerRangeChecker. Every one is keyed by
        /// acpOffsetResult = index.
        /// </summary>
        static List<IDriverAttribute> CreateOffsetResults(int index)
        {
            // Attributes are appended in a fixed order. The two frequency-reference-carrier
            // attributes come last rather than beside the other entries for their side.
            var attributes = new List<IDriverAttribute>();

            // Lower offset frequency, in Hertz, with 6-digit GeneralWithPrefix formatting.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052713,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Lower Offset Frequency",
                AttributeTag.ACP_Results_LowerOffset_Frequency.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                6,
                DoubleFormattingMode.GeneralWithPrefix,
                true));

            // Lower offset integration bandwidth, checked and formatted exactly like the frequency
            // above.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052714,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Lower Offset Integration Bandwidth",
                AttributeTag.ACP_Results_LowerOffset_IntegrationBandwidth.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                6,
                DoubleFormattingMode.GeneralWithPrefix,
                true));

            // Lower offset power reference carrier: an integer result with no unit argument to
            // DefaultMetricUnitsChecker, so it is a plain count-like value rather than a frequency
            // or power.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052715,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Lower Offset Power Reference Carrier",
                AttributeTag.ACP_Results_LowerOffset_PowerReferenceCarrier.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                0L,
                new DefaultMetricUnitsChecker(),
                new DefaultIntegerRangeChecker(),
                true));

            // Lower offset absolute power follows ACP_PowerUnits through PowerUnitsChecker,
            // matching the carrier absolute power.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052716,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Lower Offset Absolute Power",
                AttributeTag.ACP_Results_LowerOffset_AbsolutePower.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.Decibels,
                true));

            // Lower offset relative power is fixed to decibels, like the carrier relative power.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052717,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Lower Offset Relative Power",
                AttributeTag.ACP_Results_LowerOffset_RelativePower.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.Decibels,
                true));

            // The upper-offset block starts here and repeats the lower-offset sequence with the
            // UpperOffset tags: frequency, bandwidth, power reference carrier, absolute power,
            // relative power.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052719,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Upper Offset Frequency",
                AttributeTag.ACP_Results_UpperOffset_Frequency.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                6,
                DoubleFormattingMode.GeneralWithPrefix,
                true));

            // Upper offset integration bandwidth, in Hertz, with 6-digit GeneralWithPrefix
            // formatting.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052720,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Upper Offset Integration Bandwidth",
                AttributeTag.ACP_Results_UpperOffset_IntegrationBandwidth.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(),
                6,
                DoubleFormattingMode.GeneralWithPrefix,
                true));

            // Upper offset power reference carrier: an integer result, set up like its
            // lower-offset counterpart.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052721,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Upper Offset Power Reference Carrier",
                AttributeTag.ACP_Results_UpperOffset_PowerReferenceCarrier.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                0L,
                new DefaultMetricUnitsChecker(),
                new DefaultIntegerRangeChecker(),
                true));

            // Upper offset absolute power; its units track the ACP_PowerUnits attribute.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052722,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Upper Offset Absolute Power",
                AttributeTag.ACP_Results_UpperOffset_AbsolutePower.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.Decibels,
                true));

            // Upper offset relative power, fixed to decibels with 2-digit Decibels formatting.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052723,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Upper Offset Relative Power",
                AttributeTag.ACP_Results_UpperOffset_RelativePower.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(),
                2,
                DoubleFormattingMode.Decibels,
                true));

            // Lower offset frequency reference carrier: an integer result placed after the whole
            // upper block. Code that reads the group's attributes by position must account for
            // this order.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052712,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Lower Offset Frequency Reference Carrier",
                AttributeTag.ACP_Results_LowerOffset_FrequencyReferenceCarrier.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                0L,
                new DefaultMetricUnitsChecker(),
                new DefaultIntegerRangeChecker(),
                true));

            // Upper offset frequency reference carrier: the last of the twelve entries, set up
            // like the lower one.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Read,
                UpdateBehavior.AutoComputeOnly,
                1052718,
                new Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                    { "SpecAnResult", 0 },
                    { "acpOffsetResult", index }
                },
                true,
                true,
                "Upper Offset Frequency Reference Carrier",
                AttributeTag.ACP_Results_UpperOffset_FrequencyReferenceCarrier.ToString(),
                OffsetMeasurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                0L,
                new DefaultMetricUnitsChecker(),
                new DefaultIntegerRangeChecker(),
                true));
            // Returns the twelve attributes in the order appended above, for
            // CreateOffsetResultsInstance to wrap into a group.
            return attributes;
        }
        #endregion
    }
}
