/*
 * Declares which spur measurement driver attributes appear in the settings panels and in what
 * layout, then hands those tag lists to tier-one and tier-two builders that turn them into
 * view-model attributes. Tags are stored as AttributeTag arrays and turned into strings with
 * ToString or ToStringArray before they reach a builder. Tier one gets a measurement setup section
 * and a trace section, while its frequency, amplitude and bandwidth sections stay empty. Tier two
 * gets one list item whose content is built lazily: the trace range index under an empty group
 * name, then a Spur Range Settings group built per range from the repeated-attribute collection,
 * then the Averaging, FFT and Advanced groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        #region Constants

        /// <summary>
        /// SpurRangeBlock is the header of the group that wraps every per-range attribute in
        /// CreateTierTwoListItems. The other three names are the keys of
        /// _tier2TagsByGroupAfterSpurRangeBlock.
        /// </summary>
        private const string SpurRangeBlock = "Spur Range Settings";
        private const string AveragingGroup = "Averaging";
        private const string FFTGroup = "FFT";
        private const string AdvancedGroup = "Advanced";

        #endregion

        #region Driver Tags

        #region Tier 1

        /// <summary>
        /// Jagged layout for the tier-one measurement setup section. The first inner array keeps
        /// the first range's start and stop frequency together, and the second holds the trace
        /// range index alone. CreateMeasurementSetupTier1ViewModelAttributes adds the first range's
        /// RBW after these as an auto composite.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags = new[]
        {
            new[] { AttributeTag.Spur_Range_StartFrequencyAtFirstRange, AttributeTag.Spur_Range_StopFrequencyAtFirstRange },
            new[] { AttributeTag.Spur_TraceRangeIndex }
        };

        /// <summary>
        /// The frequency, span and power-units properties are backed by the empty arrays declared
        /// below, so the spur panel supplies no tags through them.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();

        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();

        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();

        /// <summary>
        /// CreateTier1ViewModelAttributes converts each inner array separately, which keeps the
        /// trace range index and the FFT window in distinct rows.
        /// </summary>
        private static readonly AttributeTag[][] _tier1AttributeTags = new[]
        {
            new[] { AttributeTag.Spur_TraceRangeIndex },
            new[] { AttributeTag.Spur_FFT_Window }
        };

        /// <summary>
        /// Holds only the FFT window tag. The same array also fills the FFT group of the tier-two
        /// panel.
        /// </summary>
        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();

        #endregion

        #region Tier 2

        /// <summary>
        /// Averaging enable and count share one inner array, used by
        /// CreateTraceTier1ViewModelAttributes. The tier-two Averaging group also lists the
        /// averaging type, which is absent here.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TraceAttributeTags = new[]
        {
            new[] { AttributeTag.Spur_Averaging_Enabled, AttributeTag.Spur_Averaging_Count }
        };

        public string[] Tier2AveragingAttributeTags
        {
            get => _tier2AveragingTags.ToStringArray();
        }

        public string[] Tier2TraceAttributeTags
        {
            get => _tier2TraceTags.ToStringArray();
        }

        /// <summary>
        /// The amplitude groups come from Constants rather than from a dictionary built in this
        /// class.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => Constants.EmptyAttributeTagsByGroupDictionary;

        #endregion

        #region Driver Tags by Tier 2 Group

        #region Tier 2 Group Block Before Spur Range Block

        /// <summary>
        /// Listed under the empty-string key so that CreateTierTwoListItems emits the trace range
        /// index ahead of the Spur Range block, through its own CreateGroupViewModelAttributes
        /// call.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName = new[]
        {
            AttributeTag.Spur_TraceRangeIndex
        };

        /// <summary>
        /// Static initialisers run once per type, so these string lists are built once and every
        /// panel build passes the same list objects.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeSpurRangeBlock = new()
        {
            { string.Empty, _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList() }
        };

        #endregion

        #region Tier 2 Group Block

        /// <summary>
        /// Array.Empty returns one cached instance per element type, so these three fields refer to
        /// the same empty array.
        /// </summary>
        private static readonly AttributeTag[] _tier2SpanTags = Array.Empty<AttributeTag>();

        private static readonly AttributeTag[] _tier2FrequencyTags = Array.Empty<AttributeTag>();

        private static readonly AttributeTag[] _tier2PowerUnitsTag = Array.Empty<AttributeTag>();

        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new[]
        {
            AttributeTag.Spur_FFT_Window
        };

        /// <summary>
        /// Averaging type appears only in this tier-two list and not in the tier-one trace row.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags = new[]
        {
            AttributeTag.Spur_Averaging_Enabled,
            AttributeTag.Spur_Averaging_Count,
            AttributeTag.Spur_Averaging_Type
        };

        /// <summary>
        /// Spur_AllTracesEnabled is also listed in _tier2AdvancedTags, which feeds the Advanced
        /// group.
        /// </summary>
        private static readonly AttributeTag[] _tier2TraceTags = new[]
        {
            AttributeTag.Spur_AllTracesEnabled
        };

        #region Advanced Block

        private static readonly AttributeTag[] _tier2AdvancedTags = new[]
        {
            AttributeTag.Spur_AmplitudeCorrectionType,
            AttributeTag.Spur_AllTracesEnabled,
        };

        #endregion

        #region Tier 2 Group Block After Spur Range Block

        /// <summary>
        /// Entries are added in the order Averaging, FFT, Advanced. Each value is derived from a
        /// tag array above, so a tag added there also shows up in its group here.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterSpurRangeBlock = new()
        {
            { AveragingGroup, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
            { FFTGroup, _tier2BandwidthAdvancedTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };

        #endregion

        #endregion

        #region Range

        #region Range Block

        /// <summary>
        /// Per-range tags shown before the RBW composite, led by the number of ranges and the range
        /// index. CreateTierTwoListItems uses this array and the lists below in declaration order,
        /// alternating plain tags with auto composites.
        /// </summary>
        private static readonly string[] _rangeRepeatedConfigTagsBeforeRBW = new[]
        {
            AttributeTag.Spur_Range_NumberofRanges.ToString(),
            AttributeTag.Spur_Range_RangeIndex.ToString(),
            AttributeTag.Spur_Range_Enabled.ToString(),
            AttributeTag.Spur_Range_StartFrequency.ToString(),
            AttributeTag.Spur_Range_StopFrequency.ToString()
        };

        /// <summary>
        /// Each tuple pairs an auto tag with its value tag and is passed as one item to a composite
        /// builder. This list uses the first-range attributes for tier one. The later lists use
        /// per-range attributes looked up through Spur_Range_RangeIndex.
        /// </summary>
        private static readonly List<(string, string)> _rBWTagsForFirstRangeWithAutoComposite = new()
        {
            (AttributeTag.Spur_Range_RBWFilter_AutoBandwidthAtFirstRange.ToString(), AttributeTag.Spur_Range_RBWFilter_BandwidthAtFirstRange.ToString())
        };

        private static readonly List<(string, string)> _rangeRepeatedRBWTagsWithAutoComposite = new()
        {
            (AttributeTag.Spur_Range_RBWFilter_AutoBandwidth.ToString(), AttributeTag.Spur_Range_RBWFilter_Bandwidth.ToString())
        };

        /// <summary>
        /// The filter type and bandwidth definition sit between the RBW and VBW composites.
        /// </summary>
        private static readonly string[] _rangeRepeatedConfigTagsAfterRBW = new[]
        {
            AttributeTag.Spur_Range_RBWFilter_Type.ToString(),
            AttributeTag.Spur_Range_RBWFilter_BandwidthDefinition.ToString()
        };

        private static readonly List<(string, string)> _rangeRepeatedVBWTagsWithAutoComposite = new()
        {
            (AttributeTag.Spur_Range_VBWFilter_AutoBandwidth.ToString(), AttributeTag.Spur_Range_VBWFilter_Bandwidth.ToString())
        };

        /// <summary>
        /// The VBW-to-RBW ratio comes directly after the VBW composite.
        /// </summary>
        private static readonly string[] _rangeRepeatedConfigTagsAfterVBW = new[]
        {
            AttributeTag.Spur_Range_VBWFilter_VBWtoRBWRatio.ToString()
        };

        /// <summary>
        /// Sweep time auto and interval form the last composite in the range block.
        /// </summary>
        private static readonly List<(string, string)> _rangeRepeatedSweepTimeTagsWithAutoComposite = new()
        {
            (AttributeTag.Spur_Range_SweepTime_Auto.ToString(), AttributeTag.Spur_Range_SweepTime_Interval.ToString())
        };

        /// <summary>
        /// Detector, absolute limit, relative attenuation, peak threshold, peak excursion and the
        /// number of spurs to report close each range's settings.
        /// </summary>
        private static readonly string[] _rangeRepeatedConfigTagsAfterSweepTime = new[]
        {
            AttributeTag.Spur_Range_Detector_Type.ToString(),
            AttributeTag.Spur_Range_Detector_Points.ToString(),
            AttributeTag.Spur_Range_AbsoluteLimit_Mode.ToString(),
            AttributeTag.Spur_Range_AbsoluteLimit_Start.ToString(),
            AttributeTag.Spur_Range_AbsoluteLimit_Stop.ToString(),
            AttributeTag.Spur_Range_RelativeAttenuation.ToString(),
            AttributeTag.Spur_Range_PeakThreshold.ToString(),
            AttributeTag.Spur_Range_PeakExcursion.ToString(),
            AttributeTag.Spur_Range_NumberofSpurstoReport.ToString()
        };

        #endregion

        #endregion
        #endregion
        #endregion

        #region Create ViewModel Attributes

        /// <summary>
        /// Builds the measurement setup section: first the jagged tag rows, then the first range's
        /// RBW auto composite, in that order. The attributeCollectionDictionary parameter is not
        /// read.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();

            attributes.AddRange(
                tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                    _tier1MeasurementSetupAttributeTags.ToStringArray(),
                    attributeDictionary
                )
            );

            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(
                attributeDictionary,
                _rBWTagsForFirstRangeWithAutoComposite));

            return attributes;
        }

        /// <summary>
        /// Returns nothing for this measurement. The first range's frequencies and RBW are shown in
        /// the measurement setup section instead.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }
        /// <summary>
        /// Passes the single averaging row through ToStringArray to the builder.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1TraceAttributeTags.ToStringArray(),
                attributeDictionary);
        }

        /// <summary>
        /// Calls ToString on each AttributeTag while keeping the inner arrays as separate
        /// sequences. The collection dictionary is not used.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                _tier1AttributeTags
                    .Select(row => row.Select(column => column.ToString())),
                attributeDictionary
            );
        }

        /// <summary>
        /// Returns a one-element array. The list item is labelled with Strings.Spur and
        /// Measurement.MeasurementName and receives a delegate rather than ready-built attributes.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The lambda captures the builder and both dictionaries, so it reads their contents
            // whenever it runs, not when this method returns. Each run produces a new list.
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator = () =>
            {
                var attributes = new List<IViewModelAttribute>();

                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeSpurRangeBlock));

                // Per-range attributes are collected separately so they can be wrapped into one
                // Spur Range Settings group before being appended.
                var attributesInsidePanel = new List<IViewModelAttribute>();
                // Every collection call is keyed on Spur_Range_RangeIndex. The argument order
                // differs between the two overloads: the plain-tag call takes the index tag first,
                // while the auto-composite call takes the dictionary first.
                attributesInsidePanel.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.Spur_Range_RangeIndex.ToString(),
                        attributeCollectionDictionary,
                        _rangeRepeatedConfigTagsBeforeRBW));

                attributesInsidePanel.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributesFromCollection(
                    attributeCollectionDictionary,
                    AttributeTag.Spur_Range_RangeIndex.ToString(),
                    _rangeRepeatedRBWTagsWithAutoComposite));

                attributesInsidePanel.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.Spur_Range_RangeIndex.ToString(),
                        attributeCollectionDictionary,
                        _rangeRepeatedConfigTagsAfterRBW));

                attributesInsidePanel.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributesFromCollection(
                    attributeCollectionDictionary,
                    AttributeTag.Spur_Range_RangeIndex.ToString(),
                    _rangeRepeatedVBWTagsWithAutoComposite));

                attributesInsidePanel.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.Spur_Range_RangeIndex.ToString(),
                        attributeCollectionDictionary,
                        _rangeRepeatedConfigTagsAfterVBW));

                attributesInsidePanel.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributesFromCollection(
                    attributeCollectionDictionary,
                    AttributeTag.Spur_Range_RangeIndex.ToString(),
                    _rangeRepeatedSweepTimeTagsWithAutoComposite));

                attributesInsidePanel.AddRange(
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.Spur_Range_RangeIndex.ToString(),
                        attributeCollectionDictionary,
                        _rangeRepeatedConfigTagsAfterSweepTime));

                // Wraps everything gathered for the ranges under SpurRangeBlock. The trace range
                // index is already in attributes ahead of this group.
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SpurRangeBlock, attributesInsidePanel));

                // The Averaging, FFT and Advanced groups are appended last, below the range block.
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterSpurRangeBlock));

                return attributes;
            };

            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.Spur, Measurement.MeasurementName, viewModelAttributeListCreator)
            };
        }

        /// <summary>
        /// Gives the same result as CreateTierTwoListItems, and each call creates a fresh item and
        /// delegate.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        /// <summary>
        /// RBW, VBW and sweep time are built per range inside the Spur Range Settings group, so
        /// these three group methods return nothing.
        /// </summary>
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

        #endregion
    }
}
