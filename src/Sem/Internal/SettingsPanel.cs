/*
 * Declares which SEM attributes appear in the tier-1 and tier-2 settings panels, and in what
 * order, as static tables of attribute tags. The Create* methods pass these tables to the
 * framework's tier-one and tier-two panel builders, which turn tags into view-model attributes
 * using the caller's attribute and repeated-collection dictionaries. Carrier and offset settings
 * come from indexed repeated collections. Each is split into plain tags before and after one
 * auto/value composite, so the RBW auto switch sits beside its bandwidth. The tier-2 list is built
 * lazily inside a delegate handed to a single list item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using static NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        /// <summary>
        /// Group and block titles passed to CreateGroupWithAttributes. Changing the text changes
        /// the heading the builder receives.
        /// </summary>
        const string CarrierBlock = "Carrier Settings";
        const string OffsetBlock = "Offset Settings";
        const string SweepTimeGroup = "Sweep Time";
        const string AveragingGroup = "Averaging";
        const string FFTGroup = "FFT";
        const string AdvancedGroup = "Advanced";

        /// <summary>
        /// A jagged array, so each inner array is one row of tags. CreateTier1ViewModelAttributes
        /// converts it to strings row by row before passing it to the builder.
        /// </summary>
        static readonly AttributeTag[][] _tier1AttributeTags = {
           new []
            {
                AttributeTag.SEM_Averaging_Enabled,
                AttributeTag.SEM_Averaging_Count
            }
        };

        /// <summary>
        /// Already held as strings, so CreateFrequencyTier1ViewModelAttributes passes it to the
        /// builder without conversion. The single row pairs CenterFrequency with an empty second
        /// entry.
        /// </summary>
        static readonly string[][] _tier1FrequencyAttributeTags = new[]
        {
            new[]
                {
                    AttributeTag.CenterFrequency.ToString(),
                    ""
                },
        };

        /// <summary>
        /// Same two averaging tags as _tier1AttributeTags. It is kept as its own table for the
        /// trace tier-1 method, which converts it with ToStringArray.
        /// </summary>
        static readonly AttributeTag[][] _tier1TraceAttributeTags = {
           new []
            {
                AttributeTag.SEM_Averaging_Enabled,
                AttributeTag.SEM_Averaging_Count
            }
        };

        #region Tier 2 Attributes

        static readonly AttributeTag[] _tier2FrequencyTags = { AttributeTag.CenterFrequency };
        /// <summary>
        /// No span tags, so Tier2SpanAttributeTags yields an empty array.
        /// </summary>
        static readonly AttributeTag[] _tier2SpanTags = Array.Empty<AttributeTag>();
        static readonly AttributeTag[] _tier2PowerUnitsTag = { AttributeTag.SEM_PowerUnits };

        /// <summary>
        /// Each tuple pairs an auto-switch tag with the value tag it controls. The builders take
        /// these pairs to make one composite attribute. This same list feeds both tier-1 methods
        /// and the tier-2 sweep-time group.
        /// </summary>
        static readonly List<(string Auto, string Value)> _sweepTimeTagsWithAutoSwitch = new ()
        {
            (AttributeTag.SEM_SweepTime_Auto.ToString(), AttributeTag.SEM_SweepTime_Interval.ToString())
        };


        /// <summary>
        /// Holds the FFT window and padding tags. It is exposed as
        /// Tier2BandwidthAdvancedAttributeTags and also placed under FFTGroup in
        /// _tier2TagsByGroupAfterSweepTime.
        /// </summary>
        static readonly AttributeTag[] _tier2BandwidthAdvancedTags = {
            AttributeTag.SEM_FFT_Window,
            AttributeTag.SEM_FFT_Padding
        };

        static readonly AttributeTag[] _tier2AveragingTags = {
            AttributeTag.SEM_Averaging_Enabled,
            AttributeTag.SEM_Averaging_Count,
            AttributeTag.SEM_Averaging_Type
        };

        /// <summary>
        /// SEM_AllTracesEnabled also appears in _tier2AdvancedTags, so it is reachable both through
        /// Tier2TraceAttributeTags and through the Advanced group.
        /// </summary>
        static readonly AttributeTag[] _tier2TraceTags = {
            AttributeTag.SEM_AllTracesEnabled
        };

        /// <summary>
        /// Goes into the tier-2 list under the empty-string key rather than under a named group.
        /// SEM_PowerUnits is also exposed separately through Tier2PowerUnitsAttributeTag.
        /// </summary>
        static readonly AttributeTag[] _tier2TagsWithEmptyGroupName = {
            AttributeTag.SEM_PowerUnits,
            AttributeTag.SEM_ReferenceType
        };

        static readonly AttributeTag[] _tier2AdvancedTags = {
            AttributeTag.SEM_AmplitudeCorrectionType,
            AttributeTag.SEM_AllTracesEnabled
        };

        /// <summary>
        /// Static field initializers run in textual order, so this must stay below
        /// _tier2TagsWithEmptyGroupName. If it moved above, Select would see a null array and throw
        /// ArgumentNullException during type initialization.
        /// </summary>
        static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeSweepTime = new ()
        {
            { string.Empty, _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList() }
        };

        /// <summary>
        /// Depends on the three tag arrays declared above it for the same textual-order reason. The
        /// names of both dictionaries reflect where CreateTierTwoListItems adds them relative to
        /// the sweep-time group.
        /// </summary>
        static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterSweepTime = new ()
        {
            { AveragingGroup, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
            { FFTGroup, _tier2BandwidthAdvancedTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };

        /// <summary>
        /// Each getter converts its static tag array through ToStringArray on every access.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();
        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();
        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();
        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();
        public string[] Tier2AveragingAttributeTags => _tier2AveragingTags.ToStringArray();
        public string[] Tier2TraceAttributeTags => _tier2TraceTags.ToStringArray();
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => RFSigAn.Constants.EmptyAttributeTagsByGroupDictionary;

        #endregion

        #region Carrier Repeated Configuration

        /// <summary>
        /// The order of entries here is the order passed to the builder for each carrier. The index
        /// tag SEM_Carrier_CarrierIndex is also the selector given to the collection calls.
        /// </summary>
        static readonly string[] _carrierRepeatedConfigTagsBeforeAutoComposite = {
            AttributeTag.SEM_Carrier_NumberofCarriers.ToString(),
            AttributeTag.SEM_Carrier_CarrierIndex.ToString(),
            AttributeTag.SEM_Carrier_Enabled.ToString(),
            AttributeTag.SEM_Carrier_Frequency.ToString(),
            AttributeTag.SEM_Carrier_IntegrationBandwidth.ToString(),
            AttributeTag.SEM_Carrier_ChannelBandwidth.ToString()
        };

        /// <summary>
        /// Pairs the carrier RBW auto-bandwidth switch with its bandwidth value.
        /// CreateTierTwoListItems inserts it between the before and after lists.
        /// </summary>
        static readonly List<(string Auto, string ValueTag)> _carrierRepeatedConfigTagsWithAutoComposite = new ()
        {
            (
                AttributeTag.SEM_Carrier_RBWFilter_AutoBandwidth.ToString(),
                AttributeTag.SEM_Carrier_RBWFilter_Bandwidth.ToString()
            )
        };

        /// <summary>
        /// Carrier tags the builder receives after the RBW composite, still keyed by
        /// SEM_Carrier_CarrierIndex.
        /// </summary>
        static readonly string[] _carrierRepeatedConfigTagsAfterAutoComposite = {
            AttributeTag.SEM_Carrier_RBWFilter_Type.ToString(),
            AttributeTag.SEM_Carrier_RBWFilter_BandwidthDefinition.ToString(),
            AttributeTag.SEM_Carrier_RRCFilter_Enabled.ToString(),
            AttributeTag.SEM_Carrier_RRCFilter_Alpha.ToString(),
        };

        #endregion

        #region Offset Repeated Configuration

        /// <summary>
        /// Offset tags before the RBW composite. They follow the same three-part layout as the
        /// carrier tables but use SEM_Offset_OffsetIndex as the selector.
        /// </summary>
        static readonly string[] _offsetRepeatedConfigTagsBeforeAutoComposite = {
            AttributeTag.SEM_Offset_NumberofOffsets.ToString(),
            AttributeTag.SEM_Offset_OffsetIndex.ToString(),
            AttributeTag.SEM_Offset_Enabled.ToString(),
            AttributeTag.SEM_Offset_StartFrequency.ToString(),
            AttributeTag.SEM_Offset_StopFrequency.ToString(),
            AttributeTag.SEM_Offset_Sideband.ToString(),
        };


        static readonly List<(string Auto, string Value)> _offsetRepeatedConfigTagsWithAutoComposite = new ()
        {
            (
                AttributeTag.SEM_Offset_RBWFilter_AutoBandwidth.ToString(),
                AttributeTag.SEM_Offset_RBWFilter_Bandwidth.ToString()
            )
        };

        /// <summary>
        /// Offset tags after the RBW composite: filter type and definition, integration,
        /// attenuation, the fail mask and the absolute and relative limit settings, in builder
        /// order.
        /// </summary>
        static readonly string[] _offsetRepeatedConfigTagsAfterAutoComposite = {
            AttributeTag.SEM_Offset_RBWFilter_Type.ToString(),
            AttributeTag.SEM_Offset_RBWFilter_BandwidthDefinition.ToString(),
            AttributeTag.SEM_Offset_BandwidthIntegral.ToString(),
            AttributeTag.SEM_Offset_RelativeAttenuation.ToString(),
            AttributeTag.SEM_Offset_LimitFailMask.ToString(),
            AttributeTag.SEM_Offset_AbsoluteLimit_Mode.ToString(),
            AttributeTag.SEM_Offset_AbsoluteLimit_Start.ToString(),
            AttributeTag.SEM_Offset_AbsoluteLimit_Stop.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Mode.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Start.ToString(),
            AttributeTag.SEM_Offset_RelativeLimit_Stop.ToString(),
            AttributeTag.SEM_Offset_FrequencyDefinition.ToString()
        };
        #endregion

        #region Techno Independent Methods

        /// <summary>
        /// Returns only the sweep-time auto composite. CreateTier1ViewModelAttributes adds the
        /// averaging tags on top of this same composite.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var tier1ViewModelAttributes = new List<IViewModelAttribute>();
            tier1ViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));

            return tier1ViewModelAttributes;
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        /// <summary>
        /// Contributes no tier-1 amplitude attributes.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Contributes no tier-1 bandwidth attributes. RBW settings live in the per-carrier and
        /// per-offset tier-2 collections instead.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        /// <summary>
        /// The sweep-time composite is added first and the averaging rows after it, so the returned
        /// list keeps that order.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var tier1ViewModelAttributes = new List<IViewModelAttribute>();
            tier1ViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch));
            tier1ViewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            return tier1ViewModelAttributes;
        }

        /// <summary>
        /// Returns a single list item whose attributes are built on demand by the delegate below.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The lambda captures the builder and both dictionaries and builds nothing until
            // invoked. Each invocation makes fresh lists, so the same item can rebuild its
            // attributes.
            ViewModelAttributeListCreatorDelegate attributeListCreator = () =>
            {
                var tier2ViewModelAttributes = new List<IViewModelAttribute>();

                var carrierRepeatedConfigAttributes = new List<IViewModelAttribute>();
                // CreateViewModelAttributesFromCollection takes the index tag first and the
                // dictionary second. The auto-composite call below takes them in the opposite
                // order, so check both when editing.
                carrierRepeatedConfigAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.SEM_Carrier_CarrierIndex.ToString(),
                        attributeCollectionDictionary,
                        _carrierRepeatedConfigTagsBeforeAutoComposite));

                // The composite goes between the two plain-tag calls, so the RBW auto switch and
                // bandwidth land after channel bandwidth and before RBW type.
                carrierRepeatedConfigAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributesFromCollection(
                    attributeCollectionDictionary,
                        AttributeTag.SEM_Carrier_CarrierIndex.ToString(),
                        _carrierRepeatedConfigTagsWithAutoComposite));

                carrierRepeatedConfigAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.SEM_Carrier_CarrierIndex.ToString(),
                        attributeCollectionDictionary,
                        _carrierRepeatedConfigTagsAfterAutoComposite));

                // All carrier attributes are wrapped in one group titled CarrierBlock before the
                // offset block is started.
                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                        CarrierBlock,
                        carrierRepeatedConfigAttributes));

                // Builds the offsets the same way as the carriers: plain tags, then the RBW
                // composite, then the remaining tags, all indexed by SEM_Offset_OffsetIndex.
                var offsetRepeatedConfigAttributes = new List<IViewModelAttribute>();
                offsetRepeatedConfigAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.SEM_Offset_OffsetIndex.ToString(),
                        attributeCollectionDictionary,
                        _offsetRepeatedConfigTagsBeforeAutoComposite));

                offsetRepeatedConfigAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributesFromCollection(
                    attributeCollectionDictionary,
                        AttributeTag.SEM_Offset_OffsetIndex.ToString(),
                        _offsetRepeatedConfigTagsWithAutoComposite));

                offsetRepeatedConfigAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.SEM_Offset_OffsetIndex.ToString(),
                        attributeCollectionDictionary,
                        _offsetRepeatedConfigTagsAfterAutoComposite));

                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                    OffsetBlock,
                    offsetRepeatedConfigAttributes));

                // Final tier-2 order is the carrier block, the offset block, the unnamed group
                // (power units and reference type), the sweep-time group, then the Averaging, FFT
                // and Advanced groups.
                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeSweepTime));
                tier2ViewModelAttributes.AddRange(CreateTier2SweepTimeGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterSweepTime));
                return tier2ViewModelAttributes;
            };

            // The item gets the SEM resource string and Measurement.MeasurementName along with the
            // creator delegate. The returned array always holds exactly one item.
            return new[]{InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.SEM, Measurement.MeasurementName, attributeListCreator)};
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Delegates unchanged, so both entry points return the same single item.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        #endregion

        #region Techno Specific

        /// <summary>
        /// Contributes no separate RBW group, since RBW settings already appear inside the carrier
        /// and offset blocks.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Contributes no VBW group.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Reuses the tier-1 auto-switch pair, so tier 1 and tier 2 show the same sweep-time
        /// auto/interval composite. Here it is wrapped in a group titled SweepTimeGroup.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var sweepTimeViewModelAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _sweepTimeTagsWithAutoSwitch);
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeViewModelAttributes);
        }

        #endregion
    }
}
