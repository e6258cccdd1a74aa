/*
 * Supplies the AMPM measurement's settings-panel content by turning static, read-only tables of
 * attribute tags into view-model attributes through builder objects the caller passes in. Tier 1
 * methods hand the builder nested tag collections, where each inner array is a row of tags. The
 * tier 2 path returns one list item whose attribute list is built inside a delegate given to the
 * item factory. Both the common tier 1 path and that delegate first give the
 * load-reference-waveform button's custom visual strategy the attribute dictionary and builder,
 * and only then turn tags into attributes. Categories with no tags, such as amplitude, bandwidth,
 * RBW, VBW and sweep time, return empty collections; the class holds no instance state.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        public SettingsPanel()
        {
        }

        /// <summary>
        /// Exposes the tier 2 frequency tags as strings; the other Tier2*Tags properties below
        /// follow the same pattern, and those backed by empty arrays (span, power units, bandwidth
        /// advanced) yield empty string arrays.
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

        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup
        {
            // Returns a shared empty dictionary constant, so no amplitude groups are offered for
            // this measurement.
            get { return Constants.EmptyAttributeTagsByGroupDictionary; }
        }

        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Goes through the common path so the reference-waveform strategy is prepared before
            // the load button's attribute is created from its tag.
            return CreateCommonTier1ViewModelAttributes(tierOneSettingsPanelBuilder, _tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The frequency table is already declared as strings, so it is passed straight to the
            // builder without conversion and without the reference-waveform preparation.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Averaging enable and count sit together in a single row of the trace section.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Converts each row's tags to strings column by column; the result has the same rows
            // as the measurement-setup table, and it also goes through the common path with its
            // reference-waveform preparation.
            return CreateCommonTier1ViewModelAttributes(tierOneSettingsPanelBuilder, _tier1AttributeTags.Select(row => row.Select(column => column.ToString())), attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Attributes are appended in this order: measurement tags, the named groups from the
            // group dictionary, the carrier group, then the advanced group.
            ViewModelAttributeListCreatorDelegate attributeCreator = () =>
            {
                var attributes = new List<IViewModelAttribute>();
                // Must run before the tags below are turned into attributes, because the
                // load-reference-waveform button is the first of the measurement tags.
                InitializeReferenceWaveformCustomVisualStrategy(tierTwoSettingsPanelBuilder, attributeDictionary);
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2MeasurementTags.Select(x => x.ToString()), attributeDictionary));
                // Creates one group per entry of the label-to-tag dictionary, each holding the
                // attributes whose tag names are listed for that label.
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionary));

                var carrierGroupAttributes = new List<IViewModelAttribute>();
                // The carrier group mixes a single-tag attribute for auto carrier detection with
                // attributes drawn from the repeated carrier-index collection, which is looked up
                // in the collection dictionary rather than the attribute dictionary.
                carrierGroupAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new string[] { AttributeTag.AMPM_Carrier_Auto_Carrier_Detection_Enabled.ToString()}, attributeDictionary));
                carrierGroupAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.AMPM_Carrier_CarrierIndex.ToString(), attributeCollectionDictionary));
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(CarrierBlock, carrierGroupAttributes));

                // The advanced group is labelled from the resource strings and wraps the
                // attributes created from the advanced tag table.
                var advancedAttributes = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(Strings.AMPMAdvancedGroupLabel, tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2AdvancedTags.Select(x => x.ToString()), attributeDictionary));
                attributes.AddRange(advancedAttributes);
                return attributes;
            };

            // A one-element array: AMPM contributes a single tier 2 list item, labelled with the
            // resource string and keyed by the measurement name.
            return new[]
                {
                    InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                        global::NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.AMPM, Measurement.MeasurementName, attributeCreator)
                };
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Forwards to CreateTierTwoListItems, so both entry points yield the same single item.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        private void InitializeReferenceWaveformCustomVisualStrategy(ISettingsPanelBuilder settingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The dictionary indexer throws if the button's tag is absent; the as-cast yields null
            // if the entry is not an ActionAttribute.
            var loadReferenceWaveformActionButton = attributeDictionary[AttributeTag.AMPM_LoadReferenceWaveformActionButton.ToString()] as ActionAttribute;
            var referenceWaveformCustomVisualStrategy = loadReferenceWaveformActionButton?.CustomVisualStrategy as ReferenceWaveformCustomVisualStrategy;
            // Because of the null-conditional chain, nothing happens when the button is not an
            // ActionAttribute or its strategy is not a ReferenceWaveformCustomVisualStrategy.
            referenceWaveformCustomVisualStrategy?.SetPreRequisites(attributeDictionary, settingsPanelBuilder);
        }

        #region Tier1

        /// <summary>
        /// Three rows: the load button, the sample-rate mode, then sample rate and measurement
        /// interval together in one row.
        /// </summary>
        private readonly static AttributeTag[][] _tier1MeasurementSetupAttributeTags =
            {
                new[] { AttributeTag.AMPM_LoadReferenceWaveformActionButton },
                new[] { AttributeTag.AMPM_MeasurementSampleRate_Mode },
                new[] { AttributeTag.AMPM_MeasurementSampleRate_SampleRate, AttributeTag.AMPM_MeasurementInterval }
            };

        private readonly static AttributeTag[][] _tier1AttributeTags =
            {
                new[] { AttributeTag.AMPM_LoadReferenceWaveformActionButton },
                new[] { AttributeTag.AMPM_MeasurementSampleRate_Mode },
                new[] { AttributeTag.AMPM_MeasurementSampleRate_SampleRate, AttributeTag.AMPM_MeasurementInterval }
            };

        private readonly static string[][] _tier1FrequencyAttributeTags =
            {
                new[] { AttributeTag.CenterFrequency.ToString(), "" }
            };

        private readonly static AttributeTag[][] _tier1TraceAttributeTags =
            {
                new[] { AttributeTag.AMPM_Averaging_Enabled, AttributeTag.AMPM_Averaging_Count }
            };

        #endregion Tier1

        #region Tier2

        private readonly static AttributeTag[] _tier2FrequencyTags = { AttributeTag.CenterFrequency };
        private readonly static AttributeTag[] _tier2SpanTags = { };
        private readonly static AttributeTag[] _tier2PowerUnitsTag = { };
        private readonly static AttributeTag[] _tier2BandwidthAdvancedTags = { };
        private readonly static AttributeTag[] _tier2AveragingTags = { AttributeTag.AMPM_Averaging_Enabled, AttributeTag.AMPM_Averaging_Count };
        /// <summary>
        /// Used only through the compression-point group in the group dictionary below, not through
        /// any public property.
        /// </summary>
        private readonly static AttributeTag[] _tier2CompressionPointTags = { AttributeTag.AMPM_CompressionPoint_Enabled, AttributeTag.AMPM_CompressionPoint_Level, AttributeTag.AMPM_CompressionPoint_Gain_Reference, AttributeTag.AMPM_CompressionPoint_Gain_UserDefined, AttributeTag.AMPM_CompressionPoint_Gain_ReferencePower };
        private readonly static AttributeTag[] _tier2SynchronizationMethodTags = { AttributeTag.AMPM_SynchronizationMethod };
        private readonly static AttributeTag[] _tier2TraceTags = { AttributeTag.AMPM_AllTracesEnabled };

        /// <summary>
        /// The measurement tags lead the tier 2 attribute list.
        /// </summary>
        private readonly static AttributeTag[] _tier2MeasurementTags =
        {
            AttributeTag.AMPM_LoadReferenceWaveformActionButton,
            AttributeTag.AMPM_MeasurementSampleRate_Mode,
            AttributeTag.AMPM_MeasurementSampleRate_SampleRate,
            AttributeTag.AMPM_MeasurementInterval
        };
        private readonly static AttributeTag[] _tier2AMtoAMCurveFitTags = { AttributeTag.AMPM_AMtoAMCurveFit_Order, AttributeTag.AMPM_AMtoAMCurveFit_Type };
        private readonly static AttributeTag[] _tier2AMtoPMCurveFitTags = { AttributeTag.AMPM_AMtoPMCurveFit_Order, AttributeTag.AMPM_AMtoPMCurveFit_Type };
        private readonly static AttributeTag[] _tier2ThresholdTags = { AttributeTag.AMPM_Threshold_Enabled, AttributeTag.AMPM_Threshold_Type, AttributeTag.AMPM_Threshold_Level };
        private readonly static AttributeTag[] _tier2EqualizerTags = { AttributeTag.AMPM_Equalizer_Mode, AttributeTag.AMPM_Equalizer_FilterLength };
        /// <summary>
        /// AMPM_AllTracesEnabled appears both here and in the trace tag table exposed by
        /// Tier2TraceAttributeTags.
        /// </summary>
        private readonly static AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.AMPM_DUTAverageInputPower,
            AttributeTag.AMPM_FrequencyOffsetCorrectionEnabled,
            AttributeTag.AMPM_IQOriginOffsetCorrectionEnabled,
            AttributeTag.AMPM_AMtoAM_Enabled,
            AttributeTag.AMPM_AMtoPM_Enabled,
            AttributeTag.AMPM_EVM_Enabled,
            AttributeTag.AMPM_MaxTimingError,
            AttributeTag.AMPM_ReferencePowerType,
            AttributeTag.AMPM_AllTracesEnabled
        };

        /// <summary>
        /// Maps each group label to the string names of its tags for
        /// CreateGroupViewModelAttributes. Static initializers run in textual order, so each array
        /// referenced here must be declared above it, or it would still be null. The collection
        /// initializer calls Add, so two equal labels would throw when the type is initialized. The
        /// AM-to-PM key is formed by prefixing a literal to the resource label.
        /// </summary>
        private readonly static Dictionary<string, IList<string>> _tier2GroupAttributesDictionary = new Dictionary<string, IList<string>>
        {
            { Strings.AMAMCurveFitGroupLabel, _tier2AMtoAMCurveFitTags.Select(x => x.ToString()).ToList() },
            { "AM to PM " + Strings.AMPMCurveFitGroupLabel, _tier2AMtoPMCurveFitTags.Select(x => x.ToString()).ToList() },
            { Strings.AMPMThresholdGroupLabel, _tier2ThresholdTags.Select(x => x.ToString()).ToList() },
            { Strings.AMPMEqualizerGroupLabel, _tier2EqualizerTags.Select(x => x.ToString()).ToList() },
            { Strings.AMPMAveragingGroupLabel, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
            { Strings.AMPMCompressionPointGroupLabel, _tier2CompressionPointTags.Select(x => x.ToString()).ToList() },
            { string.Empty, _tier2SynchronizationMethodTags.Select(x => x.ToString()).ToList() }
        };
        #endregion Tier2

        /// <summary>
        /// Label of the carrier group created in the tier 2 delegate; unlike the other group
        /// labels, it is a literal rather than a resource string.
        /// </summary>
        private const string CarrierBlock = "Carrier Settings";

        #region CommonTier1

        /// <summary>
        /// Shared by both tier 1 entry points: it prepares the reference-waveform strategy first
        /// and then creates attributes from the given tag rows. The collection dictionary is
        /// accepted but not consulted here.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateCommonTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, IEnumerable<IEnumerable<string>> attributeTags, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            InitializeReferenceWaveformCustomVisualStrategy(tierOneSettingsPanelBuilder, attributeDictionary);
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(attributeTags, attributeDictionary));
            return attributes;
        }
        #endregion CommonTier1
    }
}
