/*
 * Builds the attribute definitions for the two repeated parts of the SEM measurement
 * configuration: a list of carriers and a list of offsets. CreateRepeatedAttributesCollections
 * pairs a count attribute and an index attribute for each list with a factory delegate,
 * CreateCarrierInstance or CreateOffsetInstance. That delegate is later called with an index to
 * produce one instance's group of attributes. Each instance's attributes are built by
 * CreateCarrierAttributes or CreateOffsetAttributes, and carry a parent map that adds the instance
 * index to the signal index. Every call creates new attribute and dictionary objects, so nothing
 * is shared between calls except the two folder-name constants.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;
using Range = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Range;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    /// <summary>
    /// Stateless holder of factory methods; the only shared data are the two folder constants
    /// below, so the methods can be called in any order and any number of times.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Folder name used by the carrier count, the carrier index and every per-carrier
        /// attribute, so all of them appear under one group; changing it moves all of them
        /// together.
        /// </summary>
        const string CarrierMeasurementFolder = "SEM Carrier Configurations";
        /// <summary>
        /// Folder name used in the same way by the offset count, the offset index and every
        /// per-offset attribute.
        /// </summary>
        const string OffsetMeasurementFolder = "SEM Offset Configurations";
        /// <summary>
        /// Create all SEM repeated attribute collections
        /// </summary>
        /// Repeated Collections: semCarrier, semSegment
        /// <returns>
        /// An IEnumerable of IRepeatedAttributesCollection
        /// </returns>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // Receives exactly two collections, the carrier collection first and the offset
            // collection second, and that order is what the caller enumerates.
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

            #region semCarrier Configuration Collections
            // The count attribute lives at signal level, so its parent map holds only the signal
            // entry at index 0 and no per-carrier index.
            var carrierParentAttributes = new Dictionary<string, int> { { "SpecAnSignal", 0 } };

            // Number of carriers as a read-write coercible integer with default 1 and range 1 to
            // int.MaxValue, so a value below 1 is outside the range. Per-instance groups are
            // produced by the collection below for indices that this count governs.
            var semCarrierNumberAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
               RFmxSpecAnAttributeID.SemCarrierCount,
               parentAttributes: carrierParentAttributes,
               inactivityAffectsComputedValues: true,
               caching: false,
               "Number of Carriers",
               AttributeTag.SEM_Carrier_NumberofCarriers.ToString(),
               CarrierMeasurementFolder,
               new DefaultStateChecker(),
               1,
               new DefaultMetricUnitsChecker(Units.None),
               new Range(1, int.MaxValue),
               true);

            // Combines the carrier count, a carrier-index enum attribute and the
            // CreateCarrierInstance delegate into one repeated collection. The index attribute is
            // MonitorModeReadOnly with NoInvalidation, attribute ID 0, a choice map that holds
            // only the entry 0 labelled "0", and default 0. Its parent map is a separate
            // dictionary from carrierParentAttributes, built with the same single signal entry.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                semCarrierNumberAttribute,
                AttributeFactory.CreateEnumAttribute<Int64>(
                AttributeAccessBehavior.MonitorModeReadOnly,
                UpdateBehavior.NoInvalidation,
                0,
                parentAttributes: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                inactivityAffectsComputedValues: false,
                caching: false,
                "Carrier Index",
                AttributeTag.SEM_Carrier_CarrierIndex.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "0" } },
                0),
                CreateCarrierInstance));
            #endregion semCarrier Configuration Collections

            #region semSegment Configuration Collections
            // Same signal-level parent map as the carrier count uses, built as its own dictionary
            // so neither count shares an instance with the other.
            var offsetParentAttributes = new Dictionary<string, int> { { "SpecAnSignal", 0 } };

            // Number of offsets with default 1 but range 0 to int.MaxValue, so unlike the carrier
            // count a value of 0 offsets is inside the accepted range.
            var semOffsetNumberAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
               RFmxSpecAnAttributeID.SemOffsetCount,
               parentAttributes: offsetParentAttributes,
               inactivityAffectsComputedValues: true,
               caching: false,
               "Number of Offsets",
               AttributeTag.SEM_Offset_NumberofOffsets.ToString(),
               OffsetMeasurementFolder,
               new DefaultStateChecker(),
               1,
               new DefaultMetricUnitsChecker(Units.None),
               new Range(0, int.MaxValue),
               true);

            // Builds the offset collection from the offset count, an offset-index enum attribute
            // and the CreateOffsetInstance delegate. The index attribute has the same single 0
            // choice and default 0 as the carrier index. Its update behavior is
            // InvalidatesConfigurationForInactiveInstrument rather than NoInvalidation.
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                semOffsetNumberAttribute,
                AttributeFactory.CreateEnumAttribute<Int64>(
                AttributeAccessBehavior.MonitorModeReadOnly,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                0,
                parentAttributes: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                inactivityAffectsComputedValues: false,
                caching: false,
                "Offset Index",
                AttributeTag.SEM_Offset_OffsetIndex.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "0" } },
                0),
                CreateOffsetInstance));
            #endregion semSegment Configuration Collections

            // Returned as a freshly built list, so each call yields independent attribute objects
            // for both collections.
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Create instance for carrier configuration
        /// </summary>
        /// <param name="parent">Repeated Attribute Collection that this instance belongs to</param> 
        /// <param name="index"> Index of the instance</param>
        /// <returns>
        /// An IRepeatedAttributeGroup containing attributes for one instance of the SEM carrier configuration
        /// </returns>
        public static IRepeatedAttributeGroup CreateCarrierInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The instance's attributes come entirely from the index; the parent argument is not
            // read here, so two calls with the same index build equivalent but separate groups.
            List<IDriverAttribute> attributes = CreateCarrierAttributes(index);
            // Capacity 0 and no entries: a carrier instance has no nested repeated collections
            // beneath it.
            var children = new List<IRepeatedAttributesCollection>(0);
            // The group wraps the ten carrier attributes and the empty child list; the attributes
            // stay in the order CreateCarrierAttributes added them.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Create instance for offset configuration
        /// </summary>
        /// <param name="parent">Repeated Attribute Collection that this instance belongs to</param> 
        /// <param name="index"> Index of the instance</param>
        /// <returns>
        /// An IRepeatedAttributeGroup containing attributes for one instance of the SEM segment configuration
        /// </returns>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            // Same pattern as the carrier instance, using the offset attribute list for this index
            // and ignoring the parent argument.
            List<IDriverAttribute> attributes = CreateOffsetAttributes(index);
            // Offset instances also have no nested repeated collections, so the child list is
            // empty.
            var children = new List<IRepeatedAttributesCollection>(0);
            // Wraps the eighteen offset attributes, in the order CreateOffsetAttributes added
            // them, with no child collections.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, children);
        }

        /// <summary>
        /// Builds the ten attributes for the carrier at the given index, all placed in the carrier
        /// folder and addressed through one shared parent map.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(int index)
        {

            // Adds the "semCarrier" entry with this index to the signal entry, so every attribute
            // below addresses one specific carrier; for index 2 the map is { SpecAnSignal: 0,
            // semCarrier: 2 }. The same dictionary object is passed to every attribute and to the
            // RBW state checker, so changing it here changes all of them.
            var carrierParentAttributes = new Dictionary<string, int>
                        {
                            { "SpecAnSignal", 0 },
                            { "semCarrier", index }
                        };

            // Despite its name this list holds the individual driver attributes of one instance,
            // not collections.
            var repeatedAttributesCollection = new List<IDriverAttribute>();

            // Carrier enable flag as a boolean enum attribute; no default value argument is passed
            // here, unlike the RRC flag further down.
            repeatedAttributesCollection.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                1081347,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Carrier Enabled",
                AttributeTag.SEM_Carrier_Enabled.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker()));

            // Carrier frequency in hertz with default 0 and no bounds, since the range checker
            // runs from negative to positive infinity; FrequencyFormatter controls how the value
            // is shown.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierFrequency,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Frequency",
                AttributeTag.SEM_Carrier_Frequency.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                0,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter()));

            // Integration bandwidth defaults to 2e6 Hz, that is 2 MHz, and the range checker
            // rejects values below 1 Hz.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierIntegrationBandwidth,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Integration Bandwidth",
                AttributeTag.SEM_Carrier_IntegrationBandwidth.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                2e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity),
                new FrequencyFormatter()));

            // Channel bandwidth shares the 2 MHz default with the integration bandwidth, but its
            // range is unbounded in both directions.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierChannelBandwidth,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Channel Bandwidth",
                AttributeTag.SEM_Carrier_ChannelBandwidth.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                2e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter()));

            // Auto RBW switch for this carrier; the RBW attribute below reads it by tag through
            // its state checker.
            repeatedAttributesCollection.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierRbwFilterAutoBandwidth,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Auto RBW",
                AttributeTag.SEM_Carrier_RBWFilter_AutoBandwidth.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker()));

            // RBW in hertz, default 10000.0 Hz (10 kHz), minimum 1 Hz. Its state checker takes the
            // Auto RBW tag and the same carrierParentAttributes map, which ties the RBW state to
            // the Auto RBW flag of this same carrier index. If either the tag or the map changes,
            // the two attributes stop matching.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierRbwFilterBandwidth,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RBW",
                AttributeTag.SEM_Carrier_RBWFilter_Bandwidth.ToString(),
                CarrierMeasurementFolder,
                new AutoRepeatedAttributeStateChecker(AttributeTag.SEM_Carrier_RBWFilter_AutoBandwidth.ToString(), carrierParentAttributes),
                10000.0,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity),
                new FrequencyFormatter()));

            // Filter type choices map 0 to "FFT Based", 1 to "Gaussian" and 2 to "Flat"; the
            // default 1L selects "Gaussian".
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierRbwFilterType,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RBW Filter Type",
                AttributeTag.SEM_Carrier_RBWFilter_Type.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "FFT Based" }, { 1, "Gaussian" }, { 2, "Flat" } },
                1L));

            // The choice map has keys 0 and 2 only, with no entry for 1. The default is taken from
            // the RFmx RbwFilterBandwidthDefinition enum cast to long rather than written as a
            // literal.
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierRbwFilterBandwidthDefinition,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RBW Definition",
                AttributeTag.SEM_Carrier_RBWFilter_BandwidthDefinition.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "3dB" }, { 2, "Bin Width" } },
                (long)RbwFilterBandwidthDefinition.ThreeDecibels));

            // RRC filter enable, here given an explicit default of false.
            repeatedAttributesCollection.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierRrcFilterEnabled,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RRC Filter Enabled",
                AttributeTag.SEM_Carrier_RRCFilter_Enabled.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                false));

            // RRC roll-off alpha is unitless with default 0.1 and range 0.0 to 1.0. It is shown
            // with 2 fixed decimal places, so the default displays as 0.10.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemCarrierRrcFilterAlpha,
                parentAttributes: carrierParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RRC Alpha",
                AttributeTag.SEM_Carrier_RRCFilter_Alpha.ToString(),
                CarrierMeasurementFolder,
                new DefaultStateChecker(),
                0.1,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultDoubleRangeChecker(0.0, 1.0),
                2,
                DoubleFormattingMode.FixedDecimalPlaces));

            // Returns the ten attributes in insertion order: enable, frequency, integration
            // bandwidth, channel bandwidth, auto RBW, RBW, filter type, RBW definition, RRC
            // enable, RRC alpha.
            return repeatedAttributesCollection;
        }

        /// <summary>
        /// Builds the eighteen attributes for the offset at the given index, all placed in the
        /// offset folder and sharing one parent map.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(int index)
        {
            // The per-instance key is "semSegment", not an offset-named key, so each attribute
            // addresses one segment; for index 1 the map is { SpecAnSignal: 0, semSegment: 1 }. As
            // with carriers, one dictionary object is shared by every attribute and by the RBW
            // state checker.
            var offsetParentAttributes = new Dictionary<string, int>
                        {
                            { "SpecAnSignal", 0 },
                            { "semSegment", index }
                        };

            var repeatedAttributesCollection = new List<IDriverAttribute>();

            // Offset enable flag as a boolean enum attribute, with no default value argument
            // passed.
            repeatedAttributesCollection.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetEnabled,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Offset Enabled",
                AttributeTag.SEM_Offset_Enabled.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker()));

            // Start frequency defaults to 1e6 Hz (1 MHz), and its range checker rejects negative
            // values.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetStartFrequency,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Start Frequency",
                AttributeTag.SEM_Offset_StartFrequency.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                1e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(0, double.PositiveInfinity),
                new FrequencyFormatter()));

            // Stop frequency defaults to 2e6 Hz (2 MHz), so the default offset spans 1 MHz to 2
            // MHz; its own range is unbounded.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetStopFrequency,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Stop Frequency",
                AttributeTag.SEM_Offset_StopFrequency.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                2e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter()));

            // Sideband choices are 0 "Neg", 1 "Pos" and 2 "Both"; the default 2L selects "Both".
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetSideband,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Sideband",
                AttributeTag.SEM_Offset_Sideband.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "Neg" }, { 1, "Pos" }, { 2, "Both" } },
                2L));

            // Auto RBW switch for this offset, read by tag from the RBW attribute's state checker
            // below.
            repeatedAttributesCollection.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetRbwFilterAutoBandwidth,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Auto RBW",
                AttributeTag.SEM_Offset_RBWFilter_AutoBandwidth.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker()));

            // Offset RBW follows the carrier RBW pattern: default 10 kHz, minimum 1 Hz, and a
            // state checker tied to this offset's Auto RBW through the same offsetParentAttributes
            // map.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetRbwFilterBandwidth,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RBW",
                AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString(),
                OffsetMeasurementFolder,
                new AutoRepeatedAttributeStateChecker(AttributeTag.SEM_Offset_RBWFilter_AutoBandwidth.ToString(), offsetParentAttributes),
                10000.0,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity),
                new FrequencyFormatter()));

            // Same filter-type choices as the carrier, with default 1L ("Gaussian").
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetRbwFilterType,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RBW Filter Type",
                AttributeTag.SEM_Offset_RBWFilter_Type.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "FFT Based" }, { 1, "Gaussian" }, { 2, "Flat" } },
                1L));

            // Same two-entry definition map (keys 0 and 2) and enum-derived default as the carrier
            // RBW definition.
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetRbwFilterBandwidthDefinition,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "RBW Definition",
                AttributeTag.SEM_Offset_RBWFilter_BandwidthDefinition.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "3dB" }, { 2, "Bin Width" } },
                (long)RbwFilterBandwidthDefinition.ThreeDecibels));

            // Bandwidth integral is a plain integer rather than a double, with default 1 and range
            // 1 to int.MaxValue, so 0 and negative values fall outside the range.
            repeatedAttributesCollection.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetBandwidthIntegral,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Bandwidth Integral",
                AttributeTag.SEM_Offset_BandwidthIntegral.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1, int.MaxValue)));

            // Relative attenuation in decibels, default 0.0, unbounded, shown with 2 fixed decimal
            // places.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                1081358,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Relative Attenuation",
                AttributeTag.SEM_Offset_RelativeAttenuation.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                0.0,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.FixedDecimalPlaces));

            // Limit fail mask choices 0 "Abs AND Rel", 1 "Abs OR Rel", 2 "Absolute" and 3
            // "Relative"; the default 2L selects "Absolute".
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetLimitFailMask,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Limit Fail Mask",
                AttributeTag.SEM_Offset_LimitFailMask.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "Abs AND Rel" }, { 1, "Abs OR Rel" }, { 2, "Absolute" }, { 3, "Relative" } },
                2L));

            // Absolute limit mode choices are 0 "Manual" and 1 "Couple"; the default 1L selects
            // "Couple".
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetAbsoluteLimitMode,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Absolute Limit Mode",
                AttributeTag.SEM_Offset_AbsoluteLimit_Mode.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "Manual" }, { 1, "Couple" } },
                1L));

            // Absolute limit start in dBm, default -10, unbounded, two fixed decimals.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetAbsoluteLimitStart,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Absolute Limit Start",
                AttributeTag.SEM_Offset_AbsoluteLimit_Start.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                -10,
                new DefaultMetricUnitsChecker(Units.DecibelMilliWatts),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.FixedDecimalPlaces));

            // Absolute limit stop also defaults to -10 dBm, so the default absolute limit is flat
            // across the offset.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetAbsoluteLimitStop,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Absolute Limit Stop",
                AttributeTag.SEM_Offset_AbsoluteLimit_Stop.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                -10,
                new DefaultMetricUnitsChecker(Units.DecibelMilliWatts),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.FixedDecimalPlaces));

            // Relative limit mode uses the same two choices as the absolute mode, but its default
            // 0L selects "Manual".
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetRelativeLimitMode,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Relative Limit Mode",
                AttributeTag.SEM_Offset_RelativeLimit_Mode.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string> { { 0, "Manual" }, { 1, "Couple" } },
                0L));

            // Relative limit start in dB, default -20.0, two fixed decimals.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetRelativeLimitStart,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Relative Limit Start",
                AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                -20.0,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.FixedDecimalPlaces));

            // Relative limit stop defaults to -30 dB, so by default the relative limit falls by 10
            // dB from the start of the offset to its stop.
            repeatedAttributesCollection.Add(AttributeFactory.CreateDoubleAttribute(
               AttributeAccess.ReadWrite,
               UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
               RFmxSpecAnAttributeID.SemOffsetRelativeLimitStop,
               parentAttributes: offsetParentAttributes,
               inactivityAffectsComputedValues: true,
               caching: false,
               "Relative Limit Stop",
               AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString(),
               OffsetMeasurementFolder,
               new DefaultStateChecker(),
               -30,
               new DefaultMetricUnitsChecker(Units.Decibels),
               new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               2,
               DoubleFormattingMode.FixedDecimalPlaces));

            // Four frequency-definition choices, keyed 0 to 3, combine the carrier center or edge
            // with the measurement-bandwidth center or edge; the default 0L selects "Carrier
            // Center to Meas BW Center".
            repeatedAttributesCollection.Add(AttributeFactory.CreateEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InvalidatesConfigurationForInactiveInstrument,
                RFmxSpecAnAttributeID.SemOffsetFrequencyDefinition,
                parentAttributes: offsetParentAttributes,
                inactivityAffectsComputedValues: true,
                caching: false,
                "Frequency Definition",
                AttributeTag.SEM_Offset_FrequencyDefinition.ToString(),
                OffsetMeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<Int64, string>
                {
                    { 0, "Carrier Center to Meas BW Center" },
                    { 1, "Carrier Center to Meas BW Edge" },
                    { 2, "Carrier Edge to Meas BW Center" },
                    { 3, "Carrier Edge to Meas BW Edge" }
                },
                0L));

            // Returns the eighteen offset attributes in the order added, ending with the frequency
            // definition.
            return repeatedAttributesCollection;
        }
    }
}
