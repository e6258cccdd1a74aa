/*
 * Builds the driver attributes that a spectrum-analysis mode exposes, and answers which of them
 * belong to special groups. CreateModeAttributes creates each attribute through
 * RFSigAn.AttributeFactory. It links the auto-level attributes to one another and shares
 * trigger-type state checkers, so that the trigger settings depend on the selected trigger type.
 * Three read-only tag arrays name subsets of attributes. The lookup methods turn each tag into its
 * string name and fetch the matching attribute from a caller-supplied dictionary keyed by that
 * name. No other state is held, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RFmx.SpecAnMX;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using RFSigAn = NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using RFSigAnCore = NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal
{
    /// <summary>
    /// Holds no instance state: only a folder-name constant and three fixed tag arrays, so every
    /// public method gives the same grouping each time for the same input.
    /// </summary>
    internal static class ModeAttributes
    {
        /// <summary>
        /// Folder label given to most attributes built below. External Attenuation, the two
        /// peak-enable attributes and Measurement Bandwidth pass string.Empty instead, so they are
        /// not placed under this folder.
        /// </summary>
        private const string ModeFolder = "SpecAn Personality";

        #region Attribute Tags That Override Driver Default

        /// <summary>
        /// Tags read only by GetAttributesThatOverrideDriverDefault, which returns the attributes
        /// in this array's order. Most of these tags, such as Spectrum_Enabled and the
        /// per-measurement AllTracesEnabled tags, are not created by CreateModeAttributes, so the
        /// dictionary the caller passes must also hold attributes built elsewhere. SelectedPort
        /// also appears in the data-capture list below.
        /// </summary>
        private static readonly AttributeTag[] _attributeTagsThatOverrideDriverDefault = new[]
        {
            AttributeTag.Spectrum_Enabled,
            AttributeTag.ChP_AllTracesEnabled,
            AttributeTag.TxP_AllTracesEnabled,
            AttributeTag.IM_AllTracesEnabled,
            AttributeTag.Spur_AllTracesEnabled,
            AttributeTag.SEM_AllTracesEnabled,
            AttributeTag.ACP_AllTracesEnabled,
            AttributeTag.OBW_AllTracesEnabled,
            AttributeTag.CCDF_AllTracesEnabled,
            AttributeTag.Harm_AllTracesEnabled,
            AttributeTag.AMPM_AllTracesEnabled,
            AttributeTag.PAVT_AllTracesEnabled,
            AttributeTag.Marker_Peak_Excursion_Enabled,
            AttributeTag.Marker_Peak_Threshold_Enabled,
            AttributeTag.SelectedPort
        };

        #endregion

        #region Attribute Tags For Data Capture Configuration

        /// <summary>
        /// Tags handed out as plain strings by GetDataCaptureConfigurationAttributesTag. Reference
        /// level, external attenuation, trigger type and the trigger source, level and delay
        /// settings are all in it, so a change to any of these counts as a data-capture
        /// configuration change for whoever consumes the list.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.SelectedPort,
            AttributeTag.ReferenceLevel,
            AttributeTag.ExternalAttenuation,
            AttributeTag.TriggerType,
            AttributeTag.Digital_Edge_Trigger_Source,
            AttributeTag.IQ_Power_Edge_Trigger_Level,
            AttributeTag.Trigger_Delay
        };

        #endregion

        #region Attribute Tags that need to be queried in Errored state

        /// <summary>
        /// Tags resolved by GetAttributesThatNeedTobeQueriedInErroredState. Neither tag is created
        /// in this file, so the lookup dictionary must get them from another source.
        /// </summary>
        private static readonly AttributeTag[] _attributeTagsThatNeedToBeQueriedInErroredState = new[]
        {
            AttributeTag.DeembeddingFilePath,
            AttributeTag.NF_YFactor_NoiseSource_RFSignalGeneratorPort
        };

        #endregion

        /// <summary>
        /// Builds a new list on every call, so two calls never share attribute instances or their
        /// current values. Each attribute gets a numeric ID, a selector map of { "SpecAnSignal", 0
        /// }, a tag string taken from AttributeTag.X.ToString(), and checkers for state, units and
        /// range. That tag string is the key the lookup methods below use to find it again.
        /// </summary>
        public static IEnumerable<RFSigAnCore.IDriverAttribute> CreateModeAttributes(RFSigAnCore.AttributeCreationInfo attributeCreationInfo)
        {
            // Created first because CreateAutoLevelAttribute takes both of them as inputs. The
            // same instances are also added to the returned list, so the auto-level attribute and
            // the list refer to the same objects.
            var autoLevelMeasurementIntervalAttribute = CreateMeasurementIntervalAttribute();
            var autoLevelMeasurementBandwidthAttribute = CreateMeasurementBandwidthAttribute();

            // The auto-level attribute must exist before the action attribute, because the
            // action's button handler sets this exact instance to true.
            var autoLevelAttribute = CreateAutoLevelAttribute(autoLevelMeasurementIntervalAttribute, autoLevelMeasurementBandwidthAttribute);
            var autoLevelActionAttribute = CreateAutoLevelActionAttribute(autoLevelAttribute);

            // One checker instance is shared by the digital-edge Source and Edge attributes. Both
            // checkers are keyed to the TriggerType tag, so these settings are tied to the trigger
            // type: the digital-edge checker is built for DigitalEdge and the IQ-power checker for
            // IQPowerEdge.
            var digitalEdgeTriggerStateChecker = new RFSigAn.TriggerTypeStateChecker(AttributeTag.TriggerType.ToString(), new[] { RFSigAn.RFmxTriggerType.DigitalEdge });
            // Shared by the IQ power edge Source, Level, Level Type and Slope attributes and by
            // Auto Min Quiet Time. It is also wrapped by the MinQuietTimeStateChecker of Min Quiet
            // Time, which in addition checks the Trigger_Minimum_Quiet_Time_Mode attribute.
            var iqPowerEdgeTriggerStateChecker = new RFSigAn.TriggerTypeStateChecker(AttributeTag.TriggerType.ToString(), new[] { RFSigAn.RFmxTriggerType.IQPowerEdge });

            // Several numeric IDs link entries to one another. The trigger type attribute is
            // passed 1048581 and 1048583, which are the IDs of the digital-edge Source and IQ
            // power edge Source entries. CreateReferenceLevelInDbmUnitAttribute is passed 1048578,
            // the Reference Level ID. These pairs must stay the same if either side changes.
            // Trigger Delay uses TriggerEnabledStateChecker rather than a type-specific checker.
            // The IQ Level gets its units from the Level Type attribute through
            // LevelTypeUnitsChecker. The two peak-enable attributes default to true. The list ends
            // with the four auto-level attributes and a ForceTriggerAttribute keyed to the
            // TriggerType tag.
            var attributes = new List<RFSigAnCore.IDriverAttribute>
            {
                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048577,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Center Frequency",
                    tag: AttributeTag.CenterFrequency.ToString(),
                    folder: ModeFolder,
                    stateChecker: new RFSigAn.DefaultStateChecker(),
                    defaultValue: 1e+9,
                    units: new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    formatter: new RFSigAn.FrequencyFormatter(),
                    visible: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048578,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Reference Level",
                    tag: AttributeTag.ReferenceLevel.ToString(),
                    folder: ModeFolder,
                    stateChecker: new RFSigAn.DefaultStateChecker(),
                    defaultValue: 0,
                    units: new RFSigAn.ReferenceLevelUnitsChecker(),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    formatter: new RFSigAn.PowerLevelFormatter(),
                    visible: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048579,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "External Attenuation",
                    tag: AttributeTag.ExternalAttenuation.ToString(),
                    folder: string.Empty,
                    stateChecker: new RFSigAn.DefaultStateChecker(),
                    defaultValue: 0,
                    units: new RFSigAn.DefaultMetricUnitsChecker(Units.Decibels),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.FixedPoint,
                    visible: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1052668,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Reference Level Headroom",
                    tag: AttributeTag.ReferenceLevelHeadroom.ToString(),
                    folder: ModeFolder,
                    stateChecker: new RFSigAn.ReferenceLevelHeadroomStateChecker(),
                    defaultValue: 0,
                    units: new RFSigAn.DefaultMetricUnitsChecker(Units.Decibels),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    formatter: new RFSigAn.LogUnitsFormatter(),
                    visible: true),

                RFSigAn.AttributeFactory.CreateTriggerTypeAttribute(
                    1048580,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    tag: AttributeTag.TriggerType.ToString(),
                    folder: ModeFolder,
                    defaultValue: 0,
                    digitalEdgeTriggerSourceAttribute: 1048581,
                    iqPowerEdgeTriggerLevelAttribute: 1048583),

                RFSigAn.AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048581,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Source",
                    tag: AttributeTag.Digital_Edge_Trigger_Source.ToString(),
                    folder: ModeFolder,
                    stateChecker: digitalEdgeTriggerStateChecker,
                    enumStrings: RFSigAn.Constants.DigitalEdgeSourceValuesDictionary,
                    defaultValue: "PXI_Trig0",
                    requiresCapabilityResolution: true,
                    isRuntimeEnum: true),

                RFSigAn.AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048582,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Edge",
                    tag: AttributeTag.Digital_Edge_Trigger_Edge.ToString(),
                    folder: ModeFolder,
                    stateChecker: digitalEdgeTriggerStateChecker,
                    enumStrings: new Dictionary<long, string>
                                 {
                                     { (long)RFmxSpecAnMXDigitalEdgeTriggerEdge.Rising, "Rising Edge" },
                                     { (long)RFmxSpecAnMXDigitalEdgeTriggerEdge.Falling, "Falling Edge" },
                                 },
                    defaultValue: (long)RFmxSpecAnMXDigitalEdgeTriggerEdge.Rising,
                    requiresCapabilityResolution: true,
                    isRuntimeEnum: false),

                RFSigAn.AttributeFactory.CreateStringAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048583,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Source",
                    tag: AttributeTag.IQ_Power_Edge_Trigger_Source.ToString(),
                    folder: ModeFolder,
                    stateChecker: iqPowerEdgeTriggerStateChecker,
                    defaultValue: "0",
                    requiresCapabilityResolution: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048584,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Level",
                    tag: AttributeTag.IQ_Power_Edge_Trigger_Level.ToString(),
                    folder: ModeFolder,
                    stateChecker: iqPowerEdgeTriggerStateChecker,
                    defaultValue: -20d,
                    units: new RFSigAn.LevelTypeUnitsChecker(AttributeTag.IQ_Power_Edge_Trigger_Level_Type.ToString()),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    formatter: new RFSigAn.LogUnitsFormatter(),
                    visible: true),

                RFSigAn.AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1052671,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Level Type",
                    tag: AttributeTag.IQ_Power_Edge_Trigger_Level_Type.ToString(),
                    folder: ModeFolder,
                    stateChecker: iqPowerEdgeTriggerStateChecker,
                    enumStrings: new Dictionary<long, string>
                                 {
                                     { (long)RFmxSpecAnMXIQPowerEdgeTriggerLevelType.Relative, "Relative" },
                                     { (long)RFmxSpecAnMXIQPowerEdgeTriggerLevelType.Absolute,  "Absolute" },
                                 },
                    defaultValue: (long)RFmxSpecAnMXIQPowerEdgeTriggerLevelType.Absolute,
                    requiresCapabilityResolution: true,
                    isRuntimeEnum: false),

                RFSigAn.AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048585,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Slope",
                    tag: AttributeTag.IQ_Power_Edge_Trigger_Slope.ToString(),
                    folder: ModeFolder,
                    stateChecker: iqPowerEdgeTriggerStateChecker,
                    enumStrings: new Dictionary<long, string>
                                 {
                                     { (long) RFmxSpecAnMXIQPowerEdgeTriggerSlope.Rising, "Rising Slope" },
                                     { (long) RFmxSpecAnMXIQPowerEdgeTriggerSlope.Falling, "Falling Slope" }
                                 },
                    defaultValue: (long)RFmxSpecAnMXIQPowerEdgeTriggerSlope.Rising,
                    requiresCapabilityResolution: true,
                    isRuntimeEnum: false),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048586,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Delay",
                    tag: AttributeTag.Trigger_Delay.ToString(),
                    folder: ModeFolder,
                    stateChecker: new RFSigAn.TriggerEnabledStateChecker(AttributeTag.TriggerType.ToString()),
                    defaultValue: 0,
                    units: new RFSigAn.DefaultMetricUnitsChecker(Units.Seconds),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    formatter: new RFSigAn.SecondsFormatter(),
                    visible: true),

                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048587,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Auto Min Quiet Time",
                    tag: AttributeTag.Trigger_Minimum_Quiet_Time_Mode.ToString(),
                    folder: ModeFolder,
                    stateChecker: iqPowerEdgeTriggerStateChecker,
                    defaultValue: false,
                    visible: true,
                    isRuntimeEnum: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048588,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Min Quiet Time",
                    tag: AttributeTag.Trigger_Minimum_Quiet_Time_Duration.ToString(),
                    folder: ModeFolder,
                    stateChecker: new RFSigAn.MinQuietTimeStateChecker(AttributeTag.Trigger_Minimum_Quiet_Time_Mode.ToString(), iqPowerEdgeTriggerStateChecker),
                    defaultValue: 0,
                    units: new RFSigAn.DefaultMetricUnitsChecker(Units.Seconds),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    formatter: new RFSigAn.SecondsFormatter(),
                    visible: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1048589,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Initial Reference Level",
                    tag: AttributeTag.Auto_Level_Initial_Reference_Level.ToString(),
                    folder: ModeFolder,
                    stateChecker: new RFSigAn.DefaultStateChecker(),
                    defaultValue: 30,
                    units: new RFSigAn.DefaultMetricUnitsChecker(Units.DecibelMilliwatts),
                    rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.FixedPoint,
                    visible: true),

                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1101835,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Peak Excursion Enabled",
                    tag: AttributeTag.Marker_Peak_Excursion_Enabled.ToString(),
                    folder: string.Empty,
                    stateChecker: new RFSigAn.DefaultStateChecker(),
                    defaultValue: true,
                    visible: true,
                    isRuntimeEnum: true),

                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.B | UpdateBehavior.C,
                    1101833,
                    new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    repeatedCapability: true,
                    instrument: false,
                    name: "Peak Threshold Enabled",
                    tag: AttributeTag.Marker_Peak_Threshold_Enabled.ToString(),
                    folder: string.Empty,
                    stateChecker: new RFSigAn.DefaultStateChecker(),
                    defaultValue: true,
                    visible: true,
                    isRuntimeEnum: true),

                RFSigAn.AttributeFactory.CreateReferenceLevelInDbmUnitAttribute(
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    AttributeTag.ReferenceLevelInDbmUnit.ToString(),
                    ModeFolder,
                    1048578),

                autoLevelActionAttribute,
                autoLevelAttribute,
                autoLevelMeasurementIntervalAttribute,
                autoLevelMeasurementBandwidthAttribute,

                new RFSigAn.ForceTriggerAttribute(AttributeTag.TriggerType.ToString())
            };

            // Selected Path is added only when this feature toggle is on. When it is off, the
            // returned list has no SelectedPath attribute, and any lookup by that tag must handle
            // its absence.
            if (NationalInstruments.FeatureToggles.IFRFSigAnFeatureToggles.AreRFmxSM2FeaturesEnabled)
            {
                // Appended after the initializer, so when it is present it is always the last
                // element of the list.
                attributes.Add(RFSigAn.AttributeFactory.CreateSelectedPathAttribute(
                    1048591,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    AttributeTag.SelectedPath.ToString(),
                    "Selected Path",
                    new RFSigAn.SelectedPathStateChecker()));
            }

            // The concrete List is returned as IEnumerable. Its order is the order the attributes
            // were added above, with Selected Path last when it is present.
            return attributes;
        }

        /// <summary>
        /// Resolves every tag in _attributeTagsThatOverrideDriverDefault right away, so the result
        /// is a fresh list of fixed length in the same order as that array.
        /// </summary>
        public static IEnumerable<RFSigAnCore.IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, RFSigAnCore.IDriverAttribute> modeAttributesByTag)
        {
            // Filled eagerly rather than lazily, so all lookups happen during this call, and a
            // missing tag throws here and not later during enumeration.
            var attributes = new List<RFSigAnCore.IDriverAttribute>();

            foreach (var tag in _attributeTagsThatOverrideDriverDefault)
            {
                // The dictionary indexer throws KeyNotFoundException for a tag that is not a key,
                // so the caller must supply an entry for each of the fifteen tags. The key is the
                // enum member name, the same string CreateModeAttributes used as each attribute's
                // tag.
                attributes.Add(modeAttributesByTag[tag.ToString()]);
            }

            // Duplicate values in the dictionary are not collapsed: if two tags map to the same
            // attribute, it appears twice.
            return attributes;
        }

        /// <summary>
        /// Resolves the two errored-state tags against modeAttributesByTag and gives back the
        /// matching attributes in array order.
        /// </summary>
        public static IEnumerable<RFSigAnCore.IDriverAttribute> GetAttributesThatNeedTobeQueriedInErroredState(
            IDictionary<string, RFSigAnCore.IDriverAttribute> modeAttributesByTag,
            IEnumerable<RFSigAnCore.IDriverAttribute> attributes)
        {
            // Select is deferred: nothing is looked up until the result is enumerated. A missing
            // tag throws KeyNotFoundException at enumeration time, and each new enumeration reads
            // the dictionary again as it stands then.
            return _attributeTagsThatNeedToBeQueriedInErroredState.Select(tag => modeAttributesByTag[tag.ToString()]);
        }

        /// <summary>
        /// Exposes the data-capture tags as strings, so callers can compare them with attribute tag
        /// strings without depending on the AttributeTag enum.
        /// </summary>
        public static IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Also deferred, so each enumeration yields names such as "SelectedPort" and
            // "ReferenceLevel" in array order. Because the array is never changed, the sequence
            // never changes.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        #region Specific Attributes Creation Logic

        /// <summary>
        /// Pairs the AutoLevel_ActionButton tag with an action that writes to the given auto-level
        /// attribute. The button's effect depends entirely on which attribute instance is passed
        /// in.
        /// </summary>
        private static RFSigAnCore.IDriverAttribute CreateAutoLevelActionAttribute(RFSigAnCore.IDriverAttribute autoLevelAttribute)
        {
            // The action is built here and handed to the factory, so the button carries its
            // reference to autoLevelAttribute for as long as the action attribute exists.
            return RFSigAn.AttributeFactory.CreateAutoLevelActionAttribute(AttributeTag.AutoLevel_ActionButton.ToString(), CreateAutoLevelAction(autoLevelAttribute));
        }

        /// <summary>
        /// Builds the auto-level measurement interval attribute through the factory, with the
        /// selector map shared by every attribute in this mode.
        /// </summary>
        private static RFSigAn.DoubleAttribute CreateMeasurementIntervalAttribute()
        {
            // Default interval of 0.01, in whatever units the factory attribute uses for it.
            const Double defaultMeasurementInterval = 0.01;
            // Lower bound for the range checker. A value of 0 or any negative interval falls below
            // it, while the upper bound is Double.MaxValue.
            const Double minimumMeasurementInterval = 1E-12;

            // Returned as RFSigAn.DoubleAttribute, so CreateAutoLevelAttribute can take it as an
            // IDoubleAttribute.
            return RFSigAn.AttributeFactory.CreateAutoLevelMeasurementIntervalAttribute(
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                AttributeTag.AutoLevel_Measurement_Interval.ToString(),
                defaultMeasurementInterval,
                new RFSigAn.DefaultDoubleRangeChecker(minimumMeasurementInterval, Double.MaxValue));
        }

        /// <summary>
        /// Built directly with the DoubleAttribute constructor instead of a factory method. That
        /// lets it carry its own update behavior, ID, folder and formatter, which differ from the
        /// attributes in the main list.
        /// </summary>
        private static RFSigAn.DoubleAttribute CreateMeasurementBandwidthAttribute()
        {
            // Default of 200000 Hz. The FrequencyFormatter below displays it, and the
            // DefaultMetricUnitsChecker with Units.Hertz gives its units.
            const Double defaultMeasurementBandwidth = 200000;  // 200 kHz
            // Range lower bound of 1 Hz. The range checker pairs it with Double.MaxValue, so 0 and
            // negative bandwidths are below the bound.
            const Double minimumMeasurementBandwidth = 1;       // 1 Hz
            const AttributeAccess access = AttributeAccess.ReadWrite;
            // SelfCalibratePort, unlike the UpdateBehavior.B | UpdateBehavior.C combination that
            // every attribute created in the main list's initializer uses.
            const UpdateBehavior updateBehavior = UpdateBehavior.SelfCalibratePort;
            // Instrument attribute ID 0, where the attributes in the main list use nonzero IDs
            // such as 1048577.
            const int instrumentAttributeId = 0;
            // Same { "SpecAnSignal", 0 } map that the other attributes pass to the factory,
            // wrapped here in the selector builder that the constructor requires.
            var selectorStringBuilder = new RFSigAn.DefaultSelectorStringBuilder(new Dictionary<string, int>() { { "SpecAnSignal", 0 } });

            // Unlike the main list's attributes, repeatedCapability is false, and folder is
            // string.Empty rather than ModeFolder.
            return new RFSigAn.DoubleAttribute(
                access,
                updateBehavior,
                instrumentAttributeId,
                selectorStringBuilder,
                repeatedCapability: false,
                instrument: false,
                name: "Measurement Bandwidth",
                tag: AttributeTag.AutoLevel_Measurement_Bandwidth.ToString(),
                folder: string.Empty,
                stateChecker: new RFSigAn.DefaultStateChecker(),
                defaultValue: defaultMeasurementBandwidth,
                units: new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new RFSigAn.DefaultDoubleRangeChecker(minimumMeasurementBandwidth, Double.MaxValue),
                formatter: new RFSigAn.FrequencyFormatter(),
                visible: true);
        }

        /// <summary>
        /// Binds the auto-level attribute to the interval and bandwidth instances passed in.
        /// CreateModeAttributes passes the same objects it adds to the returned list, so the values
        /// in that list are the ones this attribute is given.
        /// </summary>
        private static RFSigAnCore.IDriverAttribute CreateAutoLevelAttribute(
            IDoubleAttribute measurementIntervalAttribute,
            IDoubleAttribute measurementBandwidthAttribute)
        {
            // Uses the factory variant that takes a bandwidth attribute, with a
            // DefaultStateChecker and the AutoLevel tag string.
            return RFSigAn.AttributeFactory.CreateAutoLevelAttributeWithBandwidth(
                AttributeTag.AutoLevel.ToString(),
                new RFSigAn.DefaultStateChecker(),
                measurementIntervalAttribute,
                measurementBandwidthAttribute);
        }

        /// <summary>
        /// Returns a closure that captures autoLevelAttribute. The cast and the assignment run each
        /// time the action is invoked, not when the closure is created, so building the action has
        /// no effect on the attribute.
        /// </summary>
        private static Action CreateAutoLevelAction(RFSigAnCore.IDriverAttribute autoLevelAttribute)
        {
            // The attribute is typed as the driver interface, so it is cast to reach the boolean
            // value; the action fails with an InvalidCastException if the
            // auto-level attribute ever stops implementing IBooleanAttribute. Setting the value to
            // true is the only thing the action does, so pressing the button always requests
            // auto-levelling, never turns it off.
            return () => ((IBooleanAttribute)autoLevelAttribute).CurrentValue = true;
        }
        #endregion
    }
}
