/*
 * Describes the phase-noise settings panel by mapping static AttributeTag lists to view-model
 * attributes through the builders passed in. Tier 1 methods turn row-and-column tag arrays into
 * attributes and, where a range count is needed, append one built from the repeated collection
 * keyed by PhaseNoise_Range_RangeIndex. Tier 2 work is deferred: CreateTierTwoListItems wraps a
 * delegate that, when invoked, assembles the range, dictionary-driven, integrated-noise,
 * spur-removal, cancellation and advanced groups in that order. Amplitude, VBW and sweep-time
 * requests return nothing. All tag lists are static read-only fields shared by every instance.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;
using static NationalInstruments.InstrumentFramework.RFSigAn.ListModeControlColumnParametersFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal
{
    /// <summary>
    /// Carries no instance fields, so one object serves all three panel interfaces and every member
    /// reads only the static tag lists below.
    /// </summary>
    internal sealed class SettingsPanel :
        IMeasurementSettingsPanelSingleMeasurement,
        IMeasurementSettingsPanel,
        IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Each Tier2 tag property converts its static AttributeTag array to strings on every read;
        /// the span and power-units properties are built from empty arrays.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags =>
                _tier2FrequencyTags.ToStringArray();

        public string[] Tier2SpanAttributeTags =>
            _tier2SpanTags.ToStringArray();

        public string[] Tier2PowerUnitsAttributeTag =>
            _tier2PowerUnitsTag.ToStringArray();

        public string[] Tier2BandwidthAdvancedAttributeTags =>
            _tier2BandwidthAdvancedTags.ToStringArray();

        public string[] Tier2AveragingAttributeTags =>
            _tier2AveragingTags.ToStringArray();

        public string[] Tier2TraceAttributeTags =>
            _tier2TraceTags.ToStringArray();

        /// <summary>
        /// Phase noise contributes no amplitude groups, so this returns the empty dictionary from
        /// Constants.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup =>
            Constants.EmptyAttributeTagsByGroupDictionary;

        #region Tier 1 View Model attributes creation methods
        /// <summary>
        /// Rows are start/stop frequency, then the spot-noise frequency list; the range count
        /// attribute is appended after those rows, so it is always the last element of the result.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            viewModelAttributes
                .AddRange(
                    tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                        _tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary));

            viewModelAttributes
                .Add(tierOneSettingsPanelBuilder
                    .CreateCountViewModelAttributeFromCollection(
                        AttributeTag.PhaseNoise_Range_RangeIndex.ToString(), attributeCollectionDictionary));

            return viewModelAttributes;
        }

        /// <summary>
        /// One row: center frequency, with string.Empty as the second column.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) =>
            tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);

        /// <summary>
        /// No Tier 1 amplitude controls exist for this measurement.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        /// <summary>
        /// One row: RBW percentage, with an empty second column.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) =>
            tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1BandwidthAttributeTags, attributeDictionary);

        /// <summary>
        /// One row: averaging multiplier, with an empty second column.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) =>
            tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags, attributeDictionary);

        /// <summary>
        /// Same shape as the setup variant, but the rows are range definition, then start/stop
        /// frequency; tags are converted with a nested Select instead of ToStringArray, so the
        /// builder receives nested string sequences.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            viewModelAttributes
                .AddRange(
                    tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                        _tier1AttributeTags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

            viewModelAttributes
                .Add(tierOneSettingsPanelBuilder
                    .CreateCountViewModelAttributeFromCollection(
                        AttributeTag.PhaseNoise_Range_RangeIndex.ToString(),
                        attributeCollectionDictionary));
            return viewModelAttributes;
        }
        #endregion

        #region Tier 2 View Model attributes creation methods

        /// <summary>
        /// Returns one item labelled Strings.PhaseNoise under Measurement.MeasurementName; its
        /// attributes are not built here but by the delegate, which captures the builder and both
        /// dictionaries and reads them only when invoked.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary) =>
            new[]
            {
                InstrumentPanelsTierTwoListItemFactory
                    .CreateInstrumentPanelsTierTwoListItem(
                        Strings.PhaseNoise,
                        Measurement.MeasurementName,
                        Tier2ViewModelAttributeListCreatorDelegate(
                            tierTwoSettingsPanelBuilder,
                            attributeDictionary,
                            attributeCollectionDictionary)),
            };

        /// <summary>
        /// Forwards to CreateTierTwoListItems, so each call yields a new item with its own
        /// delegate.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary) =>
           CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);

        /// <summary>
        /// Materializes the RBW-percentage attributes into a list, then wraps them in the group
        /// labelled by RBWTier2GroupLabel.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            viewModelAttributes
                .AddRange(tierTwoSettingsPanelBuilder
                    .CreateViewModelAttributesFromTags(
                        _tier2RBWTags.ToStringArray(), attributeDictionary!));

            return tierTwoSettingsPanelBuilder
                .CreateGroupWithAttributes(RBWTier2GroupLabel, viewModelAttributes);
        }

        /// <summary>
        /// This measurement has no VBW group, and the sweep-time method below likewise returns an
        /// empty sequence.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary) => Enumerable.Empty<IViewModelAttribute>();

        /// <summary>
        /// Each invocation builds a new list whose order is range group, the groups from
        /// _tier2GroupTagsAfterManualRangeAttributes, integrated noise, spur removal, cancellation,
        /// then advanced; reordering these calls reorders the panel list.
        /// </summary>
        private ViewModelAttributeListCreatorDelegate Tier2ViewModelAttributeListCreatorDelegate(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary) => () =>
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            // Only the range group needs the repeated-collection dictionary, for its per-range
            // attributes.
            viewModelAttributes.AddRange(CreateTier2RangeGroup(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary));

            // Keys of the static dictionary are group labels (one is string.Empty) and values are
            // the tag strings for each group: averaging multiplier and FFT window, smoothing, and
            // spot noise.
            viewModelAttributes
                .AddRange(
                    tierTwoSettingsPanelBuilder
                        .CreateGroupViewModelAttributes(
                            attributeDictionary, _tier2GroupTagsAfterManualRangeAttributes));

            viewModelAttributes
                .AddRange(CreateTier2IntegratedNoiseGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

            viewModelAttributes
                .AddRange(CreateTier2SpurRemovalGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

            viewModelAttributes
                .AddRange(CreateTier2CancellationGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

            viewModelAttributes
                .AddRange(CreateTier2AdvancedGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

            return viewModelAttributes;
        };

        /// <summary>
        /// Fixed tags come first (range definition, start, stop, RBW percentage), then the
        /// per-range attributes from the PhaseNoise_Range_RangeIndex collection, all under one
        /// range label.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2RangeGroup(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            // ToList forces the builder call once here rather than when the group is enumerated.
            var viewModelListModeParentAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateViewModelAttributesFromTags(
                        _tier2RangeTags.Select(x => x.ToString()), attributeDictionary).ToList();

            viewModelAttributes.AddRange(viewModelListModeParentAttributes);

            var viewModelListModeChildAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateViewModelAttributesFromCollection(
                        AttributeTag.PhaseNoise_Range_RangeIndex.ToString(),
                        attributeCollectionDictionary);

            viewModelAttributes.AddRange(viewModelListModeChildAttributes);

            return tierTwoSettingsPanelBuilder
                .CreateGroupWithAttributes(Strings.PhaseNoiseRangeGroupLabel, viewModelAttributes);
        }

        /// <summary>
        /// Puts the integrated-noise range definition first, then a list-mode control whose columns
        /// are the integrated-noise start and stop frequency.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2IntegratedNoiseGroup(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();

            var viewModelListModeParentAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateViewModelAttributesFromTags(
                        _tier2IntegratedNoiseTags.Select(x => x.ToString()), attributeDictionary);

            viewModelAttributes.AddRange(viewModelListModeParentAttributes);

            // CreateListModeControlColumnParameters comes from the static import of
            // ListModeControlColumnParametersFactory and reads the column tags from the same
            // attribute dictionary as the scalar tags.
            var listModeControlColumnParametersCollection =
                CreateListModeControlColumnParameters(
                    _tier2IntegratedNoiseListControlTags
                        .Select(x => x.ToString()), attributeDictionary);

            var viewModelListModeChildAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateListModeControlViewModelAttributes(listModeControlColumnParametersCollection);

            viewModelAttributes.AddRange(viewModelListModeChildAttributes);

            return tierTwoSettingsPanelBuilder
                .CreateGroupWithAttributes(
                    Strings.PhaseNoiseIntegratedNoiseGroupLabel, viewModelAttributes);
        }

        /// <summary>
        /// Two scalar tags (enabled and peak excursion) in one group, with no list control.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2SpurRemovalGroup(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateViewModelAttributesFromTags(
                        _tier2SpurRemovalTags.Select(x => x.ToString()), attributeDictionary);

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                Strings.PhaseNoiseSpurRemovalGroupLabel, viewModelAttributes);
        }

        /// <summary>
        /// Same shape as the integrated-noise group: scalar tags (enabled, threshold, set reference
        /// waveform) first, then a list control with frequency and reference phase noise columns.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2CancellationGroup(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes =
                new List<IViewModelAttribute>();

            var viewModelListModeParentAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateViewModelAttributesFromTags(
                        _tier2CancellationTags.Select(x => x.ToString()), attributeDictionary);

            viewModelAttributes.AddRange(viewModelListModeParentAttributes);

            var listModeControlColumnParametersCollection =
                CreateListModeControlColumnParameters(
                    _tier2CancellationListControlTags
                        .Select(x => x.ToString()), attributeDictionary);

            var viewModelListModeChildAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateListModeControlViewModelAttributes(listModeControlColumnParametersCollection);

            viewModelAttributes.AddRange(viewModelListModeChildAttributes);

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                Strings.PhaseNoiseCancellationGroupLabel, viewModelAttributes);
        }

        /// <summary>
        /// Holds PhaseNoise_AllTracesEnabled, the same tag MeasurementTraces uses to decide whether
        /// the phase-noise trace is available.
        /// </summary>
        private IEnumerable<IViewModelAttribute> CreateTier2AdvancedGroup(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes =
                tierTwoSettingsPanelBuilder
                    .CreateViewModelAttributesFromTags(
                        _tier2AdvancedTags.Select(x => x.ToString()), attributeDictionary);

            return tierTwoSettingsPanelBuilder
                .CreateGroupWithAttributes(AdvancedTier2GroupLabel, viewModelAttributes);
        }
        #endregion

        #region Attribute tag lists

        /// <summary>
        /// Jagged arrays: each inner array is one row, each element one column of that row.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags =
           new[] { new[] { AttributeTag.PhaseNoise_StartFrequency, AttributeTag.PhaseNoise_StopFrequency },
                   new[] { AttributeTag.PhaseNoise_SpotNoise_FrequencyList } };

        private static readonly AttributeTag[][] _tier1AttributeTags =
           new[] { new[] { AttributeTag.PhaseNoise_RangeDefinition },
                   new[] { AttributeTag.PhaseNoise_StartFrequency, AttributeTag.PhaseNoise_StopFrequency } };

        /// <summary>
        /// RBW percentage also appears in _tier2RBWTags and _tier1BandwidthAttributeTags, so the
        /// same driver attribute can be turned into view-model attributes by several builder calls.
        /// </summary>
        private static readonly AttributeTag[] _tier2RangeTags =
            new[] { AttributeTag.PhaseNoise_RangeDefinition,
                    AttributeTag.PhaseNoise_StartFrequency,
                    AttributeTag.PhaseNoise_StopFrequency,
                    AttributeTag.PhaseNoise_RBWPercentage };

        private static readonly AttributeTag[] _tier2AdvancedTags =
            new[] { AttributeTag.PhaseNoise_AllTracesEnabled };

        /// <summary>
        /// Smoothing tags, listed under the smoothing label in
        /// _tier2GroupTagsAfterManualRangeAttributes.
        /// </summary>
        private static readonly AttributeTag[] _tier2SmoothingTags =
            new[] { AttributeTag.PhaseNoise_Smoothing_Type,
                    AttributeTag.PhaseNoise_Smoothing_Percentage };

        /// <summary>
        /// Scalar tag shown above the integrated-noise list control; the next array supplies that
        /// control's two columns.
        /// </summary>
        private static readonly AttributeTag[] _tier2IntegratedNoiseTags = new[] { AttributeTag.PhaseNoise_IntegratedNoise_RangeDefinition };

        private static readonly AttributeTag[] _tier2IntegratedNoiseListControlTags = new[] { AttributeTag.PhaseNoise_IntegratedNoise_StartFrequency, AttributeTag.PhaseNoise_IntegratedNoise_StopFrequency };

        /// <summary>
        /// Averaging multiplier and FFT window, stored under the string.Empty key of the group
        /// dictionary.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsBeforeSmoothingGroup =
            new[] { AttributeTag.PhaseNoise_AveragingMultiplier, AttributeTag.PhaseNoise_FFTWindow };

        private static readonly AttributeTag[] _tier2SpotNoiseTags =
            new[] { AttributeTag.PhaseNoise_SpotNoise_FrequencyList };

        /// <summary>
        /// Spur removal: enabled flag, then peak excursion.
        /// </summary>
        private static readonly AttributeTag[] _tier2SpurRemovalTags =
            new[] { AttributeTag.PhaseNoise_SpurRemoval_Enabled,
                    AttributeTag.PhaseNoise_SpurRemoval_PeakExcursion };

        private static readonly AttributeTag[] _tier2CancellationTags =
            new[] { AttributeTag.PhaseNoise_Cancellation_Enabled,
                    AttributeTag.PhaseNoise_Cancellation_Threshold,
                    AttributeTag.PhaseNoise_Cancellation_SetReferenceWaveform };

        /// <summary>
        /// Columns of the cancellation list control, in this order.
        /// </summary>
        private static readonly AttributeTag[] _tier2CancellationListControlTags =
            new[] { AttributeTag.PhaseNoise_Cancellation_Frequency,
                    AttributeTag.PhaseNoise_Cancellation_ReferencePhaseNoise };

        /// <summary>
        /// Static initializers run in textual order, so the three arrays used here must stay
        /// declared above this field; if moved below, they would still be null when this runs and
        /// Select would throw during type initialization.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupTagsAfterManualRangeAttributes =
            new Dictionary<string, IList<string>>
            {
                { string.Empty, _tier2TagsBeforeSmoothingGroup.Select(x=>x.ToString()).ToList() },
                { Strings.PhaseNoiseSmoothingGroupLabel, _tier2SmoothingTags.Select(x=>x.ToString()).ToList() },
                { Strings.PhaseNoiseSpotNoiseGroupLabel, _tier2SpotNoiseTags.Select(x=>x.ToString()).ToList() }
            };

        /// <summary>
        /// Held as string arrays rather than AttributeTag arrays, so they go to the builder without
        /// conversion; each row's second entry is string.Empty.
        /// </summary>
        private static readonly string[][] _tier1FrequencyAttributeTags = new[]
        {
            new[] { AttributeTag.CenterFrequency.ToString(), string.Empty }
        };

        private static readonly string[][] _tier1BandwidthAttributeTags = new[]
        {
            new[] { AttributeTag.PhaseNoise_RBWPercentage.ToString(), string.Empty }
        };

        private static readonly string[][] _tier1TraceAttributeTags = new[]
        {
            new[] { AttributeTag.PhaseNoise_AveragingMultiplier.ToString(), string.Empty }
        };

        /// <summary>
        /// Sources for the Tier2 tag properties at the top of the class.
        /// </summary>
        private static readonly AttributeTag[] _tier2FrequencyTags = new[] { AttributeTag.CenterFrequency };

        /// <summary>
        /// Empty, so Tier2SpanAttributeTags exposes no tags; the power-units array below is empty
        /// the same way.
        /// </summary>
        private static readonly AttributeTag[] _tier2SpanTags = Array.Empty<AttributeTag>();

        private static readonly AttributeTag[] _tier2PowerUnitsTag = Array.Empty<AttributeTag>();

        /// <summary>
        /// The RBW group lists only RBW percentage, and the bandwidth-advanced array below lists
        /// only FFT window.
        /// </summary>
        private static readonly AttributeTag[] _tier2RBWTags = new[] { AttributeTag.PhaseNoise_RBWPercentage };

        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new[] { AttributeTag.PhaseNoise_FFTWindow };

        /// <summary>
        /// The averaging list holds only the averaging multiplier; the trace tags below repeat the
        /// advanced group's all-traces-enabled tag.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags = new[] { AttributeTag.PhaseNoise_AveragingMultiplier };

        private static readonly AttributeTag[] _tier2TraceTags = new[] { AttributeTag.PhaseNoise_AllTracesEnabled };
        #endregion
        #region Constant strings
        /// <summary>
        /// Labels for the advanced and RBW Tier 2 groups, written as literals, while the other
        /// group labels come from Strings.
        /// </summary>
        private const string AdvancedTier2GroupLabel = "Advanced";
        private const string RBWTier2GroupLabel = "RBW";
        #endregion
    }
}
