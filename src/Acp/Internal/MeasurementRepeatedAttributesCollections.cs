/*
 * Describes the ACP carrier and offset settings as two repeated attribute collections. Each
 * collection is built from a count attribute, an index attribute and a factory delegate that
 * builds one group of per-instance attributes for a given index.
 * CreateRepeatedAttributesCollections is the entry point. It hands CreateCarrierInstance and
 * CreateOffsetInstance to the collection factory, and those call the private builders. The
 * builders address every attribute by a selector dictionary holding signal 0 and the instance
 * index. Nothing is cached, so every call creates new attribute objects.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// The carrier count, the carrier index and every per-carrier attribute share this folder
        /// string, so changing it moves all of them together.
        /// </summary>
        private const string CarrierMeasurementFolder = "ACP Carrier Configurations";
        /// <summary>
        /// Plays the same role for the offset count, the offset index and the per-offset
        /// attributes.
        /// </summary>
        private const string OffsetMeasurementFolder = "ACP Offset Configurations";

        /// <summary>
        /// Returns a new list of exactly two collections, carriers first and offsets second.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            // The carrier count is a read-write integer with default 1 and range 1 to
            // int.MaxValue, so at least one carrier is required. Its selector names only the
            // signal, with no carrier index, because it counts carriers rather than belonging to
            // one.
            IRFmxAttribute numberOfCarriers = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052674 /* RFMX_SPECAN_ATTR_ACP_NUMBER_OF_CARRIERS */, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Number of Carriers", Convert.ToString(AttributeTag.ACP_Carrier_NumberofCarriers), CarrierMeasurementFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.Unitless), new Range(1L, 2147483647L), true);
            // The index attribute is an enum that is read-only in monitor mode, with a single
            // choice 0 and default 0. CreateCarrierInstance is passed as the factory that takes an
            // index and returns that carrier's group.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfCarriers, AttributeFactory.CreateEnumAttribute(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.SynchronousNowRead, 0, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, false, false, "Index", Convert.ToString(AttributeTag.ACP_Carrier_CarrierIndex), CarrierMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false), CreateCarrierInstance));

            // Differs from the carrier count only in its lower bound: the range 0 to int.MaxValue
            // allows a configuration with no offsets, while the default stays 1.
            IRFmxAttribute numberOfOffsets = AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052680 /* RFMX_SPECAN_ATTR_ACP_NUMBER_OF_OFFSETS */, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Number of Offsets", Convert.ToString(AttributeTag.ACP_Offset_NumberofOffsets), OffsetMeasurementFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.Unitless), new Range(0L, 2147483647L), true);
            // Mirrors the carrier index but uses the offset tag and folder, with
            // CreateOffsetInstance as the group factory.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfOffsets, AttributeFactory.CreateEnumAttribute(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.SynchronousNowRead, 0, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, false, false, "Index", Convert.ToString(AttributeTag.ACP_Offset_OffsetIndex), OffsetMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "0" } }, 0L, true, false), CreateOffsetInstance));

            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Builds one carrier group for the given index from CreateCarrierAttributes, with no
        /// nested collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateCarrierAttributes(index);

            // The empty child list means a carrier owns only the flat attribute list above.
            var childCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, childCollections);
        }

        /// <summary>
        /// Offset counterpart of CreateCarrierInstance, which likewise returns a group with no
        /// child collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateOffsetAttributes(index);

            var childCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, childCollections);
        }

        /// <summary>
        /// Returns five carrier attributes in a fixed order. For index 2, every selector is {
        /// SpecAnSignal: 0, acpCarrier: 2 }.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(int index)
        {
            var attributes = new List<IDriverAttribute>();
            // Mode enum where 0 is Passive and 1 is Active, with Active as the default.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052675 /* RFMX_SPECAN_ATTR_ACP_CARRIER_MODE */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpCarrier", index } }, true, false, "Mode", AttributeTag.ACP_Carrier_Mode.ToString(), CarrierMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "Passive" }, { 1L, "Active" } }, 1L, true, false));
            // Carrier frequency in hertz, default 0.0, with both range limits infinite so negative
            // values fall within range. It is displayed through FrequencyFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052676 /* RFMX_SPECAN_ATTR_ACP_CARRIER_FREQUENCY */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpCarrier", index } }, true, false, "Frequency", AttributeTag.ACP_Carrier_Frequency.ToString(), CarrierMeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Integration bandwidth defaults to 1e6 Hz, with a lower range limit of 1.0 Hz and no
            // upper limit.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052677 /* RFMX_SPECAN_ATTR_ACP_CARRIER_INTEGRATION_BANDWIDTH */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpCarrier", index } }, true, false, "Integration Bandwidth", AttributeTag.ACP_Carrier_IntegrationBandwidth.ToString(), CarrierMeasurementFolder, new DefaultStateChecker(), 1e6, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), new FrequencyFormatter(), true));
            // The RRC switch is off by default, and the alpha below is added whatever this flag
            // holds.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052678 /* RFMX_SPECAN_ATTR_ACP_CARRIER_RRC_FILTER_ENABLED */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpCarrier", index } }, true, false, "RRC Filter Enabled", AttributeTag.ACP_Carrier_RRCFilter_Enabled.ToString(), CarrierMeasurementFolder, new DefaultStateChecker(), false, true));
            // Roll-off alpha is unitless, default 0.1, limited to 0.0 through 1.0 and shown in
            // fixed precision with two decimals, for example 0.10.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052679 /* RFMX_SPECAN_ATTR_ACP_CARRIER_RRC_FILTER_ALPHA */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpCarrier", index } }, true, false, "RRC Alpha", AttributeTag.ACP_Carrier_RRCFilter_Alpha.ToString(), CarrierMeasurementFolder, new DefaultStateChecker(), 0.1, new DefaultMetricUnitsChecker(Units.Unitless), new DefaultDoubleRangeChecker(0.0, 1.0), 2, DoubleFormattingMode.FixedPrecision, true));

            return attributes;
        }

        /// <summary>
        /// Returns ten offset attributes keyed by SpecAnSignal 0 and acpOffset set to the index,
        /// listed in the order they are added.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(int index)
        {

            var attributes = new List<IDriverAttribute>();
            // The enable flag defaults to true, so each newly built offset group starts enabled.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052681 /* RFMX_SPECAN_ATTR_ACP_OFFSET_ENABLED */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Enabled", AttributeTag.ACP_Offset_Enabled.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), true, true));
            // Offset frequency in hertz, default 1e6 and unbounded, whereas the carrier frequency
            // defaults to 0.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052682 /* RFMX_SPECAN_ATTR_ACP_OFFSET_FREQUENCY */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Frequency", AttributeTag.ACP_Offset_Frequency.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 1e6, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Sideband choices are 0 Neg, 1 Pos and 2 Both, and the default 2 selects Both.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052683 /* RFMX_SPECAN_ATTR_ACP_OFFSET_SIDEBAND */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Sideband", AttributeTag.ACP_Offset_Sideband.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "Neg" }, { 1L, "Pos" }, { 2L, "Both" } }, 2L, true, false));
            // Power reference choices are 0 Closest, 1 Highest, 2 Composite and 3 Specific, with
            // Closest as the default.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052684 /* RFMX_SPECAN_ATTR_ACP_OFFSET_POWER_REFERENCE_CARRIER */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Power Reference Carrier", AttributeTag.ACP_Offset_PowerReference_Carrier.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "Closest" }, { 1L, "Highest" }, { 2L, "Composite" }, { 3L, "Specific" } }, 0L, true, false));
            // Integer defaulting to 0, whose range checker spans the full Int32 range from
            // -2147483648 to 2147483647.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052685 /* RFMX_SPECAN_ATTR_ACP_OFFSET_POWER_REFERENCE_SPECIFIC */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Power Reference Specific", AttributeTag.ACP_Offset_PowerReference_Specific.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 0L, new DefaultMetricUnitsChecker(Units.Unitless), new DefaultIntegerRangeChecker(-2147483648L, 2147483647L), true));
            // Uses the same default of 1e6 Hz and lower limit of 1.0 Hz as the carrier integration
            // bandwidth.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052686 /* RFMX_SPECAN_ATTR_ACP_OFFSET_INTEGRATION_BANDWIDTH */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Integration Bandwidth", AttributeTag.ACP_Offset_IntegrationBandwidth.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 1e6, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Relative attenuation in dB, default 0.0 and unbounded, shown with two fixed decimals
            // so that 3 displays as 3.00.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052687 /* RFMX_SPECAN_ATTR_ACP_OFFSET_RELATIVE_ATTENUATION */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Relative Attenuation", AttributeTag.ACP_Offset_RelativeAttenuation.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.dB), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.FixedPrecision, true));
            // A per-offset RRC switch, separate from the carrier's own flag and likewise off by
            // default.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052688 /* RFMX_SPECAN_ATTR_ACP_OFFSET_RRC_FILTER_ENABLED */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "RRC Filter Enabled", AttributeTag.ACP_Offset_RRCFilter_Enabled.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), false, true));
            // Same default 0.1, range 0.0 to 1.0 and two-decimal format as the carrier alpha.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052689 /* RFMX_SPECAN_ATTR_ACP_OFFSET_RRC_FILTER_ALPHA */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "RRC Alpha", AttributeTag.ACP_Offset_RRCFilter_Alpha.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), 0.1, new DefaultMetricUnitsChecker(Units.Unitless), new DefaultDoubleRangeChecker(0.0, 1.0), 2, DoubleFormattingMode.FixedPrecision, true));
            // Frequency definition choices are 0 Carrier Center to Offset Center and 1 Carrier
            // Center to Offset Edge, with 0 as the default.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052727 /* RFMX_SPECAN_ATTR_ACP_OFFSET_FREQUENCY_DEFINITION */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "acpOffset", index } }, true, false, "Frequency Definition", AttributeTag.ACP_Offset_FrequencyDefinition.ToString(), OffsetMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0L, "Carrier Center to Offset Center" }, { 1L, "Carrier Center to Offset Edge" } }, 0L, true, false));

            return attributes;
        }
    }
}
