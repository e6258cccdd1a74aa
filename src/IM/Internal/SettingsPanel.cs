/*
 * Lays out the settings panel for the intermod measurement. Static tag tables sort driver
 * attribute tag names into tier-one rows and tier-two groups. Each method passes one of these
 * tables, with the caller's attribute dictionaries, to a tier-one or tier-two builder, which turns
 * them into view-model attributes. The tier-two list item wraps its whole layout in a delegate
 * that builds the groups in a fixed order: ungrouped and Fundamental, then the intermod block,
 * RBW, Sweep Time, and finally Averaging, FFT and Advanced. The class keeps no state besides these
 * read-only tables, so repeated calls build the same layout.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    /// <summary>
    /// Implements the single-measurement panel contract. The amplitude and VBW sections produce
    /// nothing, and the span and power-unit tag sets are empty.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        // Tier2 Group Names
        private const string IntermodBlock = "Intermod Settings";
        /// <summary>
        /// These names serve as dictionary keys in the grouped tag maps below and as titles passed
        /// to CreateGroupWithAttributes, so renaming one changes the group heading shown for it.
        /// </summary>
        private const string FundamentalGroup = "Fundamental";
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string FFTGroup = "FFT";
        private const string AdvancedGroup = "Advanced";

        // Tier1 Attributes for Measurement Setup
        private static readonly string[][] _tier1MeasurementSetupAttributeTags = new[]
        {
            new[]
            {
                AttributeTag.IM_Fundamental_LowerToneFrequency.ToString(),
                AttributeTag.IM_Fundamental_UpperToneFrequency.ToString()
            },
            new[]
            {
                AttributeTag.IM_MaximumIntermodOrder.ToString(),
                ""
            }
        };
        // Tier1 Attributes
        private static readonly string[][] _tier1AttributeTags = new[]
        {
            new[]
            {
                AttributeTag.IM_Fundamental_LowerToneFrequency.ToString(),
                AttributeTag.IM_Fundamental_UpperToneFrequency.ToString()
            },
            new[]
            {
                AttributeTag.IM_MaximumIntermodOrder.ToString(),
                ""
            }
        };
        /// <summary>
        /// Tier-one frequency row, which holds only the center frequency.
        /// </summary>
        private static readonly string[][] _tier1FrequencyAttributeTags = new[]
        {
            new[]
            {
                AttributeTag.CenterFrequency.ToString(),
                ""
            }
        };
        /// <summary>
        /// Unlike the string tables above, this row is kept as enum tags and converted with
        /// ToStringArray when CreateTraceTier1ViewModelAttributes uses it.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TraceAttributeTags = new AttributeTag[][]
        {
            new[]
            {
                AttributeTag.IM_Averaging_Enabled, AttributeTag.IM_Averaging_Count
            }
        };
        /// <summary>
        /// Tier-two frequency shows only the center frequency. The span and power-unit sets that
        /// follow are deliberately empty arrays, so their properties yield empty arrays rather than
        /// null.
        /// </summary>
        private static readonly AttributeTag[] _tier2FrequencyTags = new[] {AttributeTag.CenterFrequency};
        private static readonly AttributeTag[] _tier2SpanTags = new AttributeTag[] {};
        private static readonly AttributeTag[] _tier2PowerUnitsTag = new AttributeTag[] {};
        /// <summary>
        /// Each pair links an auto switch to the value it controls: RBW auto bandwidth governs RBW
        /// bandwidth. The same list feeds the tier-one bandwidth row, the combined tier-one row and
        /// the tier-two RBW group.
        /// </summary>
        private static readonly List<(string autoTag, string tag)> _rBWTagsWithAutoSwitch =
            new List<(string autoTag, string tag)> {(AttributeTag.IM_RBWFilter_AutoBandwidth.ToString(), AttributeTag.IM_RBWFilter_Bandwidth.ToString())};
        /// <summary>
        /// Filter type is added as a plain control after the auto-composite RBW pair in the RBW
        /// group.
        /// </summary>
        private static readonly AttributeTag[] _tier2RBWTags = new[] {AttributeTag.IM_RBWFilter_Type};
        private static readonly List<(string autoTag, string tag)> _tier2SweepTimeTagsWithAutoSwitch =
            new List<(string autoTag, string tag)> {(AttributeTag.IM_SweepTime_Auto.ToString(), AttributeTag.IM_SweepTime_Interval.ToString())};
        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new[]
            {AttributeTag.IM_FFT_Window, AttributeTag.IM_FFT_Padding};
        private static readonly AttributeTag[] _tier2AveragingTags = new[]
        {
            AttributeTag.IM_Averaging_Enabled, AttributeTag.IM_Averaging_Count, AttributeTag.IM_Averaging_Type
        };

        /// <summary>
        /// IM_AllTracesEnabled also appears in _tier2AdvancedTags, so it is reachable both from the
        /// trace tags and from the Advanced group.
        /// </summary>
        private static readonly AttributeTag[] _tier2TraceTags = new[] {AttributeTag.IM_AllTracesEnabled};

        /// <summary>
        /// These tags go under the string.Empty key in _tier2TagsByGroupBeforeIntermodBlock, so the
        /// builder receives them without a group name.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName = new[]
            {AttributeTag.IM_FrequencyDefinition, AttributeTag.IM_MeasurementMethod};

        private static readonly AttributeTag[] _tier2FundamentalTags = new[]
            {AttributeTag.IM_Fundamental_LowerToneFrequency, AttributeTag.IM_Fundamental_UpperToneFrequency};

        /// <summary>
        /// Auto setup and maximum order open the intermod block, ahead of the repeated per-intermod
        /// controls.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsInIntermodBlock = new[]
        {
            AttributeTag.IM_AutoIntermodsSetupEnabled, AttributeTag.IM_MaximumIntermodOrder
        };

        private static readonly AttributeTag[] _tier2AdvancedTags = new[]
        {
            AttributeTag.IM_Advanced_IFOutputPowerOffsetAuto,
            AttributeTag.IM_Advanced_NearIFOutputPowerOffset,
            AttributeTag.IM_Advanced_FarIFOutputPowerOffset,
            AttributeTag.IM_LocalPeakSearchEnabled,
            AttributeTag.IM_AmplitudeCorrectionType,
            AttributeTag.IM_AllTracesEnabled
        };

        /// <summary>
        /// Groups built before the intermod block. Tags are converted to strings once, when the
        /// class is initialized.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeIntermodBlock = new Dictionary<string, IList<string>>
        {
            {string.Empty, _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList()},
            {FundamentalGroup, _tier2FundamentalTags.Select(x => x.ToString()).ToList()}
        };

        /// <summary>
        /// Groups built after the RBW and Sweep Time auto-composite groups. The FFT group reuses
        /// _tier2BandwidthAdvancedTags.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterAutoCompositeControls =
            new Dictionary<string, IList<string>>
        {
            { AveragingGroup, _tier2AveragingTags.Select(x => x.ToString()).ToList()},
            { FFTGroup, _tier2BandwidthAdvancedTags.Select(x => x.ToString()).ToList()},
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList()}
        };

        /// <summary>
        /// Each property converts its enum tag array to strings with ToStringArray.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();

        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();

        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();

        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();

        public string[] Tier2AveragingAttributeTags => _tier2AveragingTags.ToStringArray();

        public string[] Tier2TraceAttributeTags => _tier2TraceTags.ToStringArray();

        /// <summary>
        /// Amplitude has no tier-two groups, so the shared empty map from Constants is returned.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => Constants.EmptyAttributeTagsByGroupDictionary;

        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Measurement setup shows only the tone frequency and maximum order rows. Unlike
            // CreateTier1ViewModelAttributes, the RBW pair is not appended here.
            var items = new List<IViewModelAttribute>();
            items.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags, attributeDictionary));
            return items;
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // This measurement has no tier-one amplitude controls.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The tier-one bandwidth section is the RBW auto/value pair alone.
            return tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch);
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The single trace row holds averaging enabled and averaging count.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The combined tier-one list is the same rows as measurement setup, followed by the
            // RBW auto-composite pair.
            var items = new List<IViewModelAttribute>();
            items.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTags, attributeDictionary));
            items.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch));
            return items;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate captures the builder and both dictionaries. It is not run here but
            // handed to the list-item factory, and each run builds a new list.
            ViewModelAttributeListCreatorDelegate creatorFunc = delegate ()
            {
                var viewModelAttributeList = new List<IViewModelAttribute>();
                viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeIntermodBlock));

                // Create intermod block attributes.
                var intermodBlockItems = new List<IViewModelAttribute>();
                // Enum tags are turned into strings inline here, with no ToStringArray call.
                intermodBlockItems.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2TagsInIntermodBlock.Select(x => x.ToString()), attributeDictionary));
                // Adds controls for the repeated collection found under the
                // IM_Intermod_IntermodIndex tag in attributeCollectionDictionary, placing them
                // after auto setup and maximum order.
                intermodBlockItems.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.IM_Intermod_IntermodIndex.ToString(), attributeCollectionDictionary));
                // Wraps the collected intermod items in one group titled IntermodBlock, so they
                // appear as a single block in the list.
                viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(IntermodBlock, intermodBlockItems));

                // Create Measurement Specific Group.
                viewModelAttributeList.AddRange(CreateTier2RBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Create Measurement Specific Group.
                viewModelAttributeList.AddRange(CreateTier2SweepTimeGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Averaging, FFT and Advanced come last, after the RBW and Sweep Time groups.
                viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterAutoCompositeControls));
                return viewModelAttributeList;
            };

            // Returns exactly one list item, titled with Strings.IM and this namespace's
            // Measurement.MeasurementName, whose contents come from creatorFunc.
            return new IInstrumentPanelsTierTwoListItem[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    Strings.IM, Measurement.MeasurementName, creatorFunc)
            };
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The measurement-level tier-two list is the same single item as
            // CreateTierTwoListItems.
            return this.CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The RBW group holds the auto/bandwidth pair first and the filter type after it.
            var items = new List<IViewModelAttribute>();
            items.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch));
            items.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2RBWTags.ToStringArray(), attributeDictionary));
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, items);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // This measurement has no VBW controls, so the VBW group is empty.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The sweep-time auto switch is paired with the sweep interval, and the pair forms the
            // Sweep Time group.
            var items = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2SweepTimeTagsWithAutoSwitch);
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, items);
        }
    }
}
