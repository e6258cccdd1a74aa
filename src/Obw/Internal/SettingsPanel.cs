/*
 * Supplies the occupied bandwidth settings panel, where static tables of attribute tags decide
 * which driver attributes appear on the tier-one panels and the tier-two list, and in what order.
 * Each Create method turns its tags into strings and passes them, with the caller's attribute
 * dictionary, to the tier-one or tier-two builder, which produces the view-model attributes. Plain
 * tag rows, auto-composite pairs and named groups are appended in a fixed sequence, so the layout
 * follows the order of the AddRange calls. The class holds no instance state: every table is
 * static and read-only.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using static System.Linq.Enumerable;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Obw.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        /// <summary>
        /// Tag rows for the tier-one measurement setup panel, where each inner array is handed to
        /// the builder as one row. Here the only row holds the bandwidth percentage.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags =
        {
            new[]
            {
                AttributeTag.OBW_BandwidthPercentage
            }
        };

        /// <summary>
        /// Appended ahead of the RBW auto composite in CreateTier1ViewModelAttributes, so span and
        /// bandwidth percentage come before the RBW control.
        /// </summary>
        private static readonly AttributeTag[][] _tier1AttributeTagsBeforeRBWAutoGroup =
        {
            new[]
            {
                AttributeTag.OBW_Span,
                AttributeTag.OBW_BandwidthPercentage
            }
        };

        /// <summary>
        /// Appended after the RBW auto composite, so averaging enable and count close the combined
        /// tier-one panel. The same two tags also form _tier1TraceAttributeTags.
        /// </summary>
        private static readonly AttributeTag[][] _tier1AttributeTagsAfterRBWAutoGroup =
        {
            new[]
            {
                AttributeTag.OBW_Averaging_Enabled,
                AttributeTag.OBW_Averaging_Count
            }
        };

        /// <summary>
        /// Frequency panel layout, with center frequency and span sharing one row.
        /// </summary>
        private static readonly AttributeTag[][] _tier1FrequencyAttributeTags =
        {
            new[]
            {
                AttributeTag.CenterFrequency,
                AttributeTag.OBW_Span
            }
        };

        private static readonly AttributeTag[][] _tier1TraceAttributeTags =
        {
            new[]
            {
                AttributeTag.OBW_Averaging_Enabled,
                AttributeTag.OBW_Averaging_Count
            }
        };

        /// <summary>
        /// Single-tag tables read only through the Tier2 string-array properties below; no Create
        /// method in this class uses them.
        /// </summary>
        private static readonly AttributeTag[] _tier2FrequencyTags =
        {
            AttributeTag.CenterFrequency
        };

        private static readonly AttributeTag[] _tier2SpanTags =
        {
            AttributeTag.OBW_Span
        };

        private static readonly AttributeTag[] _tier2PowerUnitsTag =
        {
            AttributeTag.OBW_PowerUnits
        };

        /// <summary>
        /// Each tuple pairs the auto flag tag with the tag of the value beside it, both as strings,
        /// for CreateAutoCompositeViewModelAttributes. This pair is shared by the tier-one
        /// bandwidth panel, the combined tier-one panel and the tier-two RBW group.
        /// </summary>
        private static readonly List<(string, string)> _rBWTagsWithAutoSwitch =
            new List<(string, string)>
            {
                (AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(), AttributeTag.OBW_RBWFilter_Bandwidth.ToString())
            };

        /// <summary>
        /// Further RBW settings that the tier-two RBW group appends after its auto composite.
        /// </summary>
        private static readonly AttributeTag[] _tier2RBWTags =
        {
            AttributeTag.OBW_RBWFilter_Type,
            AttributeTag.OBW_RBWFilter_BandwidthDefinition
        };

        /// <summary>
        /// Sweep time auto flag and interval pair, used by the tier-one measurement setup panel and
        /// the tier-two Sweep Time group.
        /// </summary>
        private static readonly List<(string, string)> _sweepTimeTagsWithAutoSwitch =
            new List<(string, string)>
            {
                (AttributeTag.OBW_SweepTime_Auto.ToString(), AttributeTag.OBW_SweepTime_Interval.ToString())
            };

        /// <summary>
        /// FFT window and padding, which appear in the tier-two FFT group and are also exposed as
        /// Tier2BandwidthAdvancedAttributeTags.
        /// </summary>
        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags =
        {
            AttributeTag.OBW_FFT_Window,
            AttributeTag.OBW_FFT_Padding
        };

        /// <summary>
        /// Tier-two averaging also offers the averaging type, which tier one leaves out.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags =
        {
            AttributeTag.OBW_Averaging_Enabled,
            AttributeTag.OBW_Averaging_Count,
            AttributeTag.OBW_Averaging_Type
        };

        private static readonly AttributeTag[] _tier2TraceTags =
        {
            AttributeTag.OBW_AllTracesEnabled
        };

        /// <summary>
        /// Ungrouped tier-two tags, keyed by string.Empty in _tier2TagsByGroupBeforeAutoComposite
        /// so that they are produced before the RBW and Sweep Time groups.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName =
        {
            AttributeTag.OBW_Span,
            AttributeTag.OBW_BandwidthPercentage,
            AttributeTag.OBW_PowerUnits
        };

        /// <summary>
        /// Tags for the tier-two Advanced group.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.OBW_AmplitudeCorrectionType,
            AttributeTag.OBW_AllTracesEnabled
        };

        /// <summary>
        /// Group names passed to the tier-two builder, either as dictionary keys or in
        /// CreateGroupWithAttributes calls.
        /// </summary>
        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string AveragingGroup = "Averaging";
        private const string FFTGroup = "FFT";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// The tag strings are computed once, when the type is initialized. This dictionary feeds
        /// the first CreateGroupViewModelAttributes call in CreateTierTwoListItems.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeAutoComposite =
            new Dictionary<string, IList<string>>
            {
                {string.Empty, _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList()}
            };

        /// <summary>
        /// One entry per group name, each holding the string form of that group's tags, produced
        /// after the RBW and Sweep Time groups.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterAutoComposite =
            new Dictionary<string, IList<string>>
            {
                {AveragingGroup, _tier2AveragingTags.Select(x => x.ToString()).ToList()},
                {FFTGroup, _tier2BandwidthAdvancedTags.Select(x => x.ToString()).ToList()},
                {AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList()}
            };

        public SettingsPanel()
        {
        }

        /// <summary>
        /// Each access converts the static tag table with ToStringArray again, so callers do not
        /// share one array through these properties.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();
        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();
        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();
        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();
        public string[] Tier2AveragingAttributeTags => _tier2AveragingTags.ToStringArray();
        public string[] Tier2TraceAttributeTags => _tier2TraceTags.ToStringArray();

        /// <summary>
        /// Uses the shared dictionary from Constants, since this panel defines no amplitude
        /// grouping of its own.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup =>
            Constants.EmptyAttributeTagsByGroupDictionary;

        /// <summary>
        /// Builds the bandwidth percentage row first and then the sweep time auto composite.
        /// attributeCollectionDictionary is not read.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary));
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                attributeDictionary,
                _sweepTimeTagsWithAutoSwitch));
            return viewModelAttributes;
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Builds a single row holding center frequency and span.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1FrequencyAttributeTags.ToStringArray(), attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // No amplitude attributes are placed on tier one, so the amplitude panel gets an empty
            // sequence.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The bandwidth panel holds only the RBW auto/value composite.
            return tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary,
                _rBWTagsWithAutoSwitch);
        }

        /// <summary>
        /// Builds the averaging enable and count row for the trace panel.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        /// <summary>
        /// Combined tier-one panel, built in three steps: the span and percentage row, then the RBW
        /// composite, then the averaging row. Moving a step reorders the controls.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            // The nested Select hands the builder lazy rows of tag strings in place of a
            // ToStringArray result, keeping the row and column structure.
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1AttributeTagsBeforeRBWAutoGroup.Select(row => row.Select(column => column.ToString())),
                attributeDictionary));
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                attributeDictionary,
                _rBWTagsWithAutoSwitch));
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1AttributeTagsAfterRBWAutoGroup.Select(row => row.Select(column => column.ToString())),
                attributeDictionary));
            return viewModelAttributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate defers the work, so attributes are built only when it is invoked, using
            // the builder and dictionary captured here.
            ViewModelAttributeListCreatorDelegate obwSettingsCreator = () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();

                // Order is the ungrouped span, percentage and power units first, then the RBW
                // group, the Sweep Time group, and finally the Averaging, FFT and Advanced groups.
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(
                    attributeDictionary,
                    _tier2TagsByGroupBeforeAutoComposite));
                viewModelAttributes.AddRange(CreateTier2RBWGroupViewModelAttribute(
                    tierTwoSettingsPanelBuilder,
                    attributeDictionary));
                viewModelAttributes.AddRange(CreateTier2SweepTimeGroupViewModelAttribute(
                    tierTwoSettingsPanelBuilder,
                    attributeDictionary));
                viewModelAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary,
                        _tier2TagsByGroupAfterAutoComposite));

                return viewModelAttributes;
            };

            // Returns exactly one list item, titled with the localized OBW string and keyed by
            // Measurement.MeasurementName.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    global::NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.OBW,
                    Measurement.MeasurementName,
                    obwSettingsCreator)
            };
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Gives the same single OBW item as CreateTierTwoListItems.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The RBW group holds the auto composite first and then the filter type and bandwidth
            // definition, all wrapped under the "RBW" group name.
            var groupModelAttributes = new List<IViewModelAttribute>();
            groupModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                attributeDictionary,
                _rBWTagsWithAutoSwitch));
            groupModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier2RBWTags.ToStringArray(),
                attributeDictionary));
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, groupModelAttributes);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // There are no VBW settings, so this returns an empty sequence.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The Sweep Time group holds only the auto flag and interval composite.
            var groupModelAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                attributeDictionary,
                _sweepTimeTagsWithAutoSwitch);
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, groupModelAttributes);
        }
    }
}
