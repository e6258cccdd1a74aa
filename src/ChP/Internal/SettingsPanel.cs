/*
 * Lays out the ChP measurement's settings panel as static tables of attribute tags and passes them
 * to caller-supplied tier-one and tier-two panel builders, which turn them into view-model
 * attributes. Each tier-one method picks one or more tables and returns the builder's output.
 * Where several tables are used, the order of the calls sets the order of the result. Tier-two
 * content is built only on demand: CreateTierTwoListItems wraps a delegate that puts together an
 * ungrouped span entry, a carrier block from the repeated carrier collection, RBW and sweep-time
 * groups, and then the remaining named groups. The class keeps no per-instance state, so every
 * call reads the same static tables.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.ChP.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        /// <summary>
        /// Group titles below are passed to the builder as visible group names.
        /// </summary>
        private const string ChPCarrierBlock = "Carrier Settings";

        private const string RBWGroup = "RBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string DetectorGroup = "Detector";
        private const string AveragingGroup = "Averaging";
        private const string FFTGroup = "FFT";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Each inner array is one row handed as is to the tier-one builder.
        /// </summary>
        private static readonly string[][] _tier1MeasurementSetupAttributeTags = new string[][]
        {
            new[] { AttributeTag.ChP_Carrier_IntegrationBandwidthAtFirstCarrier.ToString(),"" }
        };

        /// <summary>
        /// Same content as the measurement-setup table, so both tier-one setup lists begin with the
        /// integration bandwidth entry.
        /// </summary>
        private static readonly string[][] _tier1AttributeTagsBeforeSweepTimeAutoGroup = new string[][]
        {
           new[] { AttributeTag.ChP_Carrier_IntegrationBandwidthAtFirstCarrier.ToString(),"" }
        };

        /// <summary>
        /// This row pairs the averaging enable flag with the averaging count.
        /// </summary>
        private static readonly string[][] _tier1AttributeTagsAfterSweepTimeAutoGroup = new string[][]
        {
           new[] { AttributeTag.ChP_Averaging_Enabled.ToString(), AttributeTag.ChP_Averaging_Count.ToString() }
        };
        private static readonly string[][] _tier1FrequencyAttributeTags = { new string[] { AttributeTag.CenterFrequency.ToString(), "" } };

        /// <summary>
        /// Held as enum values and turned into strings when CreateTraceTier1ViewModelAttributes
        /// runs.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TraceAttributeTags = {
            new AttributeTag[] {AttributeTag.ChP_Averaging_Enabled, AttributeTag.ChP_Averaging_Count}
        };

        private static readonly AttributeTag[] _tier2FrequencyTags = { AttributeTag.CenterFrequency };
        private static readonly AttributeTag[] _tier2SpanTags = { AttributeTag.ChP_Span };
        /// <summary>
        /// Empty, so Tier2PowerUnitsAttributeTag offers no tags for this measurement.
        /// </summary>
        private static readonly AttributeTag[] _tier2PowerUnitsTag = { };

        /// <summary>
        /// Each pair couples an auto-switch tag with the value tag it governs, as
        /// CreateAutoCompositeViewModelAttributes expects. Both the tier-one bandwidth list and the
        /// tier-two RBW group use it.
        /// </summary>
        private static readonly List<(string autoTag, string tag)> _rBWTagsWithAutoSwitch = new List<(string, string)> {
          (AttributeTag.ChP_AutoRBW.ToString(), AttributeTag.ChP_RBW.ToString()),
       };

        private static readonly AttributeTag[] _tier2RBWTags = { AttributeTag.ChP_RBWFilterType, AttributeTag.ChP_RBWDefinition };

        /// <summary>
        /// Used in three places: the measurement-setup tier-one list, the general tier-one list and
        /// the tier-two Sweep Time group.
        /// </summary>
        private static readonly List<(string autoTag, string tag)> _sweepTimeTagsWithAutoSwitch = new List<(string, string)>
        {
             (AttributeTag.ChP_Sweep_Time_Auto.ToString(),AttributeTag.ChP_Sweep_Time.ToString()),
        };

        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = { AttributeTag.ChP_FFT_Window, AttributeTag.ChP_FFT_Padding };
        private static readonly AttributeTag[] _tier2AveragingTags = { AttributeTag.ChP_Averaging_Enabled, AttributeTag.ChP_Averaging_Count, AttributeTag.ChP_Averaging_Type };

        /// <summary>
        /// ChP_AllTracesEnabled is also in _tier2AdvancedTags, so it appears both through
        /// Tier2TraceAttributeTags and in the Advanced group.
        /// </summary>
        private static readonly AttributeTag[] _tier2TraceTags = { AttributeTag.ChP_AllTracesEnabled };
        /// <summary>
        /// Span is placed first in the tier-two list without a group heading.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName = { AttributeTag.ChP_Span };

        private static readonly AttributeTag[] _tier2AdvancedTags = {AttributeTag.CHP_AmplitudeCorrectionType,
                                                                      AttributeTag.ChP_AllTracesEnabled };

        private static readonly AttributeTag[] _tier2DetectorTags = { AttributeTag.CHP_Detector_Type, AttributeTag.CHP_Detector_Points };

        /// <summary>
        /// Static initializers run in textual order, so every array used here must be declared
        /// above this field. If one were moved below it, it would still be null here and Select
        /// would throw when the type initializes. The FFT group reuses the bandwidth-advanced tags,
        /// and the Averaging group repeats tags that tier one also shows.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>
        {
            {DetectorGroup, _tier2DetectorTags.Select(x => x.ToString()).ToList()},
            {AveragingGroup,  _tier2AveragingTags.Select(x => x.ToString()).ToList()},
            {FFTGroup, _tier2BandwidthAdvancedTags.Select(x => x.ToString()).ToList()},
            {AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList()}
        };


        public SettingsPanel()
        {
        }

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
            get
            {
                return _tier2TraceTags.ToStringArray();
            }
        }

        /// <summary>
        /// There are no amplitude groups; the shared empty dictionary from Constants is returned.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup
        {
            get { return Constants.EmptyAttributeTagsByGroupDictionary; }
        }

        /// <summary>
        /// Returns the integration bandwidth row followed by the sweep-time auto composite, in that
        /// order.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes
        (ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute>
                                                                    attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags, attributeDictionary));
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            return attributes;
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // No amplitude settings are shown on tier one.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch);
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The two-dimensional enum table is converted to strings here because the builder
            // takes tag strings.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        /// <summary>
        /// Adds the integration bandwidth row, then the sweep-time auto composite, then the
        /// averaging row. Reordering the AddRange calls reorders the returned list.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes
        (ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTagsBeforeSweepTimeAutoGroup, attributeDictionary));
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTagsAfterSweepTimeAutoGroup, attributeDictionary));
            return attributes;
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
                                                                                    Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate postpones building until the list item calls it. Each call produces a
            // new list from the captured builder and dictionaries.
            ViewModelAttributeListCreatorDelegate createTier2ViewModelAttributesDelegate = () =>
            {
                var tierTwoList = new List<IViewModelAttribute>();
                tierTwoList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2TagsWithEmptyGroupName.Select(x => x.ToString()), attributeDictionary));

                // The carrier block is taken from the repeated collection keyed by the
                // carrier-index tag and wrapped in a group titled "Carrier Settings".
                var carrierSettingsBlock = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(ChPCarrierBlock,
                                                                                                 tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.ChP_Carrier_CarrierIndex.
                                                                                                                                                                      ToString(), attributeCollectionDictionary));
                tierTwoList.AddRange(carrierSettingsBlock);
                tierTwoList.AddRange(CreateTier2RBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                tierTwoList.AddRange(CreateTier2SweepTimeGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                // Adds the Detector, Averaging, FFT and Advanced groups from _tier2TagsByGroup.
                tierTwoList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));

                return tierTwoList;
            };
            // A single tier-two item is returned. It is titled with the CHP resource string and
            // the name from Measurement, and it carries the deferred builder delegate.
            return new[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.CHP, Measurement.MeasurementName, createTier2ViewModelAttributesDelegate) };
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
                                                                                             Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Produces the same items as CreateTierTwoListItems.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            // The auto RBW composite comes first, then filter type and definition, all placed
            // under the RBW group title.
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch));
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2RBWTags.ToStringArray(), attributeDictionary));
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, viewModelAttributes);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // This measurement has no VBW group, and the tier-two list above never calls this
            // method.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Wraps the sweep-time auto composite in a group titled "Sweep Time".
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, viewModelAttributes);
        }
    }
}
