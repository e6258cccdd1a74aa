/*
 * Describes which ACP driver attributes the settings panel shows and how they are arranged. Static
 * tag tables are built from AttributeTag values turned into strings. The caller supplies tier-one
 * or tier-two panel builders, and those builders turn the tables, together with the caller's
 * attribute dictionaries, into view-model attributes. Tier-one methods return flat lists. The
 * tier-two entry point returns one list item whose delegate assembles, in a fixed order, ungrouped
 * power units, carrier and offset blocks from repeated collections, then RBW, sweep time and the
 * remaining named groups. The class keeps no instance state, so every call reads the same static
 * tables.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        /// <summary>
        /// Titles for the two tier-two blocks that are built from repeated attribute collections
        /// rather than from single tags.
        /// </summary>
        const string CarrierBlock = "Carrier Settings";
        const string OffsetBlock = "Offset Settings";

        /// <summary>
        /// Tier-two group titles: RBW and Sweep Time are wrapped by their own methods, while the
        /// other four serve as keys of _tier2TagsByGroup.
        /// </summary>
        const string RBWGroup = "RBW";
        const string SweepTimeGroup = "Sweep Time";
        const string DetectorGroup = "Detector";
        const string AveragingGroup = "Averaging";
        const string FFTGroup = "FFT";
        const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Tier-one tables are jagged, and each inner array is one row of two strings passed as it
        /// stands to CreateViewModelAttributesFromTags.
        /// </summary>
        private static readonly string[][] _tier1MeasurementSetupAttributeTags = new string[][] {
                new string[] { AttributeTag.ACP_Carrier_IntegrationBandwidthAtFirstCarrier.ToString(), "" }
            };

        /// <summary>
        /// Same content as the measurement-setup table, so CreateTier1ViewModelAttributes and
        /// CreateMeasurementSetupTier1ViewModelAttributes produce matching lists.
        /// </summary>
        private static readonly string[][] _tier1AttributeTags = new string[][] {
                new string[] { AttributeTag.ACP_Carrier_IntegrationBandwidthAtFirstCarrier.ToString(), "" }
            };

        private static readonly string[][] _tier1FrequencyTags = new string[][] {
                new string[] { AttributeTag.CenterFrequency.ToString(), "" },
               };

        /// <summary>
        /// Kept as enum values; CreateTraceTier1ViewModelAttributes converts each cell to its name,
        /// which keeps averaging enable and count together in a single row.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TraceTags = new AttributeTag[][] {
                new AttributeTag[] { AttributeTag.ACP_Averaging_Enabled, AttributeTag.ACP_Averaging_Count },
               };

        private static readonly AttributeTag[] _tier2FrequencyTags = new AttributeTag[]{
            AttributeTag.CenterFrequency
        };

        /// <summary>
        /// Empty, so Tier2SpanAttributeTags exposes no span attributes.
        /// </summary>
        private static readonly AttributeTag[] _tier2SpanTags = new AttributeTag[]{};

        private static readonly AttributeTag[] _tier2PowerUnitsTag = new AttributeTag[] { AttributeTag.ACP_PowerUnits };

        /// <summary>
        /// Each tuple pairs the Auto switch tag (first) with the value tag beside it (second); both
        /// tiers pass this list to the builder's auto-composite method.
        /// </summary>
        private static readonly List<(string, string)> _rBWTagsWithAutoSwitch = new List<(string, string)>()
        {
            {(AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(), AttributeTag.ACP_RBWFilter_Bandwidth.ToString()) },
        };

        private static readonly AttributeTag[] _tier2RBWTags = new AttributeTag[] {
                AttributeTag.ACP_RBWFilter_Type,
                AttributeTag.ACP_RBWFilter_BandwidthDefinition
            };

        /// <summary>
        /// Sweep-time pair, reused by both tier-one lists and by the tier-two Sweep Time group.
        /// </summary>
        private static readonly List<(string, string)> _sweepTimeTagsWithAutoSwitch = new List<(string, string)>()
        {
            {(AttributeTag.ACP_SweepTime_Auto.ToString(), AttributeTag.ACP_SweepTime_Interval.ToString()) },
        };

        /// <summary>
        /// Appears under the FFT title in _tier2TagsByGroup and is also exposed through
        /// Tier2BandwidthAdvancedAttributeTags.
        /// </summary>
        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new AttributeTag[] {
            AttributeTag.ACP_FFT_Window,
            AttributeTag.ACP_FFT_Padding,
            AttributeTag.ACP_FFT_OverlapMode,
            AttributeTag.ACP_FFT_Overlap
        };

        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[] {
            AttributeTag.ACP_Averaging_Enabled,
            AttributeTag.ACP_Averaging_Count,
            AttributeTag.ACP_Averaging_Type
        };

        private static readonly AttributeTag[] _tier2TraceTags = new AttributeTag[] {
            AttributeTag.ACP_AllTracesEnabled,
        };

        /// <summary>
        /// These tags are added first and outside any group, at the top of the tier-two list.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName = new AttributeTag[]
        {
            AttributeTag.ACP_PowerUnits,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[] {
            AttributeTag.ACP_MeasurementMethod,
            AttributeTag.ACP_Advanced_SequentialFFTSize,
            AttributeTag.ACP_NoiseCompensationEnabled,
            AttributeTag.ACP_NoiseCompensationType,
            AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto,
            AttributeTag.ACP_Advanced_NearIFOutputPowerOffset,
            AttributeTag.ACP_Advanced_FarIFOutputPowerOffset,
            AttributeTag.ACP_AmplitudeCorrectionType,
            AttributeTag.ACP_AllTracesEnabled
        };

        private static readonly AttributeTag[] _tier2DetectorTags = new AttributeTag[] {
            AttributeTag.ACP_Detector_Type,
            AttributeTag.ACP_Detector_Points,
        };

        /// <summary>
        /// Built once when the type is initialized. Static initializers run in declaration order,
        /// so the tag arrays above must stay declared before this field; otherwise Select would
        /// receive null and throw. Keys are group titles, and values are tag names in array order.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>()
        {
            { DetectorGroup, _tier2DetectorTags.Select(x => x.ToString()).ToList() },
            { AveragingGroup, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
            { FFTGroup, _tier2BandwidthAdvancedTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };

        public SettingsPanel()
        {
        }

        /// <summary>
        /// Each Tier2 property converts its static enum array to names through ToStringArray on
        /// every get.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags
        {
            get { return _tier2FrequencyTags.ToStringArray(); }
        }

        public string[] Tier2SpanAttributeTags
        {
            get { return _tier2SpanTags.ToStringArray(); }
        }

        public string[] Tier2PowerUnitsAttributeTag
        {
            get { return _tier2PowerUnitsTag.ToStringArray(); }
        }

        public string[] Tier2BandwidthAdvancedAttributeTags
        {
            get { return _tier2BandwidthAdvancedTags.ToStringArray(); }
        }

        public string[] Tier2AveragingAttributeTags
        {
            get { return _tier2AveragingTags.ToStringArray(); }
        }

        public string[] Tier2TraceAttributeTags
        {
            get { return _tier2TraceTags.ToStringArray(); }
        }

        /// <summary>
        /// Amplitude groups come from a value on Constants; this class has no amplitude tag table
        /// of its own.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup
        {
            get { return Constants.EmptyAttributeTagsByGroupDictionary; }
        }

        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            List<IViewModelAttribute> attributes = new List<IViewModelAttribute>();
            // Tag rows come first, then the sweep-time auto composite;
            // attributeCollectionDictionary is never read here.
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags, attributeDictionary));
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            return attributes;
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The inner Select turns each string[] row into a sequence, giving the nested-sequence
            // shape the builder takes.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyTags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // ACP adds no tier-one amplitude controls.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Tier-one bandwidth holds only the RBW auto/value composite; filter type and
            // definition appear in tier two.
            return tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch);
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceTags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            List<IViewModelAttribute> attributes = new List<IViewModelAttribute>();
            // Same order as the measurement-setup list: tag rows first, then the sweep-time
            // composite.
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTags, attributeDictionary));
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            return attributes;
        }
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Nothing inside the lambda runs until the delegate is invoked. It captures the
            // builder and both dictionaries and reads them at that time, not when this method
            // returns.
            var tierTwoCreator = new ViewModelAttributeListCreatorDelegate(() =>
            {
                var tierTwoAttributes = new List<IViewModelAttribute>();
                // AddRange order fixes the list order: power units, carrier block, offset block,
                // RBW group, sweep-time group, then the groups from _tier2TagsByGroup.
                tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2TagsWithEmptyGroupName.Select(x => x.ToString()), attributeDictionary));
                // Carrier and offset blocks are built from repeated collections looked up by their
                // index tag name, and each is wrapped under its block title.
                tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(CarrierBlock, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.ACP_Carrier_CarrierIndex.ToString(), attributeCollectionDictionary)));
                tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetBlock, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.ACP_Offset_OffsetIndex.ToString(), attributeCollectionDictionary)));
                tierTwoAttributes.AddRange(CreateTier2RBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                tierTwoAttributes.AddRange(CreateTier2SweepTimeGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                tierTwoAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));
                return tierTwoAttributes;
            });
            // Returns exactly one item, titled from the ACP resource string and the measurement
            // name, carrying the deferred creator.
            return new IInstrumentPanelsTierTwoListItem[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.ACP, Measurement.MeasurementName, tierTwoCreator) };
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Forwards unchanged, so both interface entry points give the same kind of list item.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            // The auto composite comes first, then filter type and bandwidth definition, and all
            // three go into a single RBW group.
            attributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch));
            attributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2RBWTags.ToStringArray(), attributeDictionary));
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, attributes);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // This measurement has no VBW group, and CreateTierTwoListItems does not call this
            // method.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Only the auto/interval composite goes into the Sweep Time group.
            var attributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, attributes);
        }
    }
}
