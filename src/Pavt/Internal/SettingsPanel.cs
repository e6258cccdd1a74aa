using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt.Internal
{
    /// <summary>
    /// Settings panel for PAVT. Tier 1 shows setup, segment count and interval; tier 2 shows a
    /// single list item. Sections this measurement does not use return empty sets.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling", Justification = CustomSuppressionMessages.SchemaDocument)]
    internal sealed class SettingsPanel : NationalInstruments.InstrumentFramework.RFSigAn.IMeasurementSettingsPanelSingleMeasurement
    {
        /// <summary>
        /// Create a new instance of SpecAn.Pavt.SettingsPanel.
        /// </summary>
        public SettingsPanel()
        {
        }

        /// <summary>
        /// Label of the tier 2 group that holds the segment list settings followed by the
        /// per-segment collection.
        /// </summary>
        private const string SegmentSettingsTier2GroupLabel = "Segment";

        private const string MeasurementIntervalTier2GroupLabel = "Measurement Interval";

        private const string AdvancedTier2GroupLabel = "Advanced";

        /// <summary>
        /// Each inner array is one row in tier 1. Location type and interval mode get a row each.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags = new[]
        {
            new[] { AttributeTag.PAVT_MeasurementLocationType },
            new[] { AttributeTag.PAVT_MeasurementIntervalMode },
        };

        /// <summary>
        /// Offset and length share one tier 1 row.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementIntervalAttributeTags = new[]
        {
            new[] { AttributeTag.PAVT_MeasurementOffset, AttributeTag.PAVT_MeasurementLength },
        };

        /// <summary>
        /// Uses the string form so the second cell of the row can be left blank, leaving center
        /// frequency alone on its row.
        /// </summary>
        private static readonly string[][] _tier1FrequencyAttributeTags = new[]
        {
            new[] { AttributeTag.CenterFrequency.ToString(), string.Empty },
        };

        private static readonly AttributeTag[] _tier2FrequencyTags = new[]
        {
            AttributeTag.CenterFrequency,
        };

        /// <summary>
        /// Empty tag sets hide these common tier 2 sections for this measurement.
        /// </summary>
        private static readonly AttributeTag[] _tier2SpanTags = new AttributeTag[] { };

        private static readonly AttributeTag[] _tier2PowerUnitsTag = new AttributeTag[] { };

        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new AttributeTag[] { };

        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[] { };

        private static readonly AttributeTag[] _tier2TraceTags = new AttributeTag[] { };

        /// <summary>
        /// These go under the empty-string group key, so the builder places them first without a
        /// header.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithNoGroupHeader =
        {
            AttributeTag.PAVT_MeasurementLocationType,
            AttributeTag.PAVT_MeasurementBandwidth,
            AttributeTag.PAVT_MeasurementIntervalMode,
        };

        /// <summary>
        /// These are shown in the Segment group ahead of the per-segment attributes. Order matters:
        /// the list mode and spacing settings come before the individual segments.
        /// </summary>
        private static readonly string[] _tier2SegmentTagsBeforePerSegmentCollection =
        {
            AttributeTag.PAVT_SegmentListMode.ToString(),
            AttributeTag.PAVT_SegmentZeroMeasurementStartTime.ToString(),
            AttributeTag.PAVT_SegmentInterval.ToString(),
        };

        private static readonly AttributeTag[] _tier2MeasurementIntervalTags =
        {
            AttributeTag.PAVT_MeasurementOffset,
            AttributeTag.PAVT_MeasurementLength,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.PAVT_PhaseUnwrapEnabled,
            AttributeTag.PAVT_FrequencyOffsetCorrectionEnabled,
            AttributeTag.PAVT_FrequencyTrackingEnabled,
            AttributeTag.PAVT_AllTracesEnabled,
        };

        /// <summary>
        /// Groups shown before the Segment group. A dictionary is used because the Segment group is
        /// built separately and placed between the two dictionaries.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> _tier2TagsByGroupBeforeSegmentSettings = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>()
        {
            {
                string.Empty, _tier2TagsWithNoGroupHeader.Select(x => x.ToString()).ToList()
            },
        };

        /// <summary>
        /// Groups shown after the Segment group, in the order Measurement Interval, then Advanced.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> _tier2TagsByGroupAfterSegmentSettings = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>()
        {
            {
                MeasurementIntervalTier2GroupLabel, _tier2MeasurementIntervalTags.Select(x => x.ToString()).ToList()
            },
            {
                AdvancedTier2GroupLabel, _tier2AdvancedTags.Select(x => x.ToString()).ToList()
            },
        };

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
        /// Returns a shared empty dictionary, so there is no amplitude section in tier 2.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> Tier2AmplitudeAttributeTagsByGroup
        {
            get { return RFmx.RFSigAn.Constants.EmptyAttributeTagsByGroupDictionary; }
        }

        /// <summary>
        /// Builds the Tier 1 view model attributes for the measurement setup section.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The builder for building Tier 1 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 1 section.</param>
        /// <param name="attributeCollectionDictionary">The <see cref="IRepeatedAttributesCollection"/>s in the Tier 1 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(NationalInstruments.InstrumentFramework.RFSigAn.ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Order is fixed: setup rows, then segment count, then the interval row. The count
            // comes from the segment index collection and not from a plain attribute.
            var viewModelAttributes = new System.Collections.Generic.List<IViewModelAttribute>();
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary));
            viewModelAttributes.Add(tierOneSettingsPanelBuilder.CreateCountViewModelAttributeFromCollection(AttributeTag.PAVT_SegmentIndex.ToString(), attributeCollectionDictionary));
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementIntervalAttributeTags.ToStringArray(), attributeDictionary));
            return viewModelAttributes;
        }

        /// <summary>
        /// Builds the Tier 1 view model attributes for the frequency section.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The builder for building Tier 1 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 1 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(NationalInstruments.InstrumentFramework.RFSigAn.ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary)
        {
            // Only center frequency is shown. Its blank companion cell comes from
            // _tier1FrequencyAttributeTags.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        /// <summary>
        /// Builds the Tier 1 view model attributes for the amplitude section.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The builder for building Tier 1 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 1 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(NationalInstruments.InstrumentFramework.RFSigAn.ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary)
        {
            return System.Linq.Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Builds the Tier 1 view model attributes for the bandwidth section.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The builder for building Tier 1 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 1 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(NationalInstruments.InstrumentFramework.RFSigAn.ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary)
        {
            return System.Linq.Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Builds the Tier 1 view model attributes for the trace section.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The builder for building Tier 1 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 1 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(NationalInstruments.InstrumentFramework.RFSigAn.ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary)
        {
            return System.Linq.Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Builds the Tier 1 view model attributes for all the settings that do not need to be in a tab.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The builder for building Tier 1 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 1 section.</param>
        /// <param name="attributeCollectionDictionary">The <see cref="IRepeatedAttributesCollection"/>s in the Tier 1 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(NationalInstruments.InstrumentFramework.RFSigAn.ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return System.Linq.Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Builds a list of Instrument Panels TierTwo List items.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The builder for building Tier 2 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 2 section.</param>
        /// <param name="attributeCollectionDictionary">The <see cref="IRepeatedAttributesCollection"/>s in the Tier 2 section.</param>
        public System.Collections.Generic.IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(NationalInstruments.InstrumentFramework.RFSigAn.ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Attributes are built lazily by the delegate, so dictionary entries are read when the
            // list item asks for them and not when this method runs. The order is ungrouped tags,
            // Segment group, Interval, then Advanced.
            ViewModelAttributeListCreatorDelegate createTier2ViewModelAttributes = new ViewModelAttributeListCreatorDelegate(() =>
            {
                var viewModelAttributes = new System.Collections.Generic.List<IViewModelAttribute>();
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeSegmentSettings));
                var segmentAttributes = new System.Collections.Generic.List<IViewModelAttribute>();
                segmentAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2SegmentTagsBeforePerSegmentCollection, attributeDictionary));
                // Adds one set of view model attributes per segment after the segment-wide
                // settings, inside the same group.
                segmentAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.PAVT_SegmentIndex.ToString(), attributeCollectionDictionary));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SegmentSettingsTier2GroupLabel, segmentAttributes));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterSegmentSettings));
                return viewModelAttributes;
            });

            // Only one list item is returned, labelled PAVT and keyed by the measurement name.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(SpecAn.Resources.Strings.PAVT, Measurement.MeasurementName, createTier2ViewModelAttributes),
            };
        }

        /// <summary>
        /// Builds a list of Measurement-specific Tier 2 List Items.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The builder for building Tier 2 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 2 section.</param>
        /// <param name="attributeCollectionDictionary">The <see cref="IRepeatedAttributesCollection"/>s in the Tier 2 section.</param>
        public System.Collections.Generic.IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(NationalInstruments.InstrumentFramework.RFSigAn.ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Measurement-specific tier 2 items are the same as the general tier 2 list items.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        /// <summary>
        /// Builds the Tier 2 RBW Group View Model Attributes.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The builder for building Tier 2 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 2 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(NationalInstruments.InstrumentFramework.RFSigAn.ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary)
        {
            return System.Linq.Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Builds the Tier 2 VBW Group View Model Attributes.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The builder for building Tier 2 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 2 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(NationalInstruments.InstrumentFramework.RFSigAn.ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary)
        {
            return System.Linq.Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Builds the Tier 2 Sweep Time Group View Model Attributes.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The builder for building Tier 2 view model attributes.</param>
        /// <param name="attributeDictionary">The <see cref="IDriverAttribute"/>s in the Tier 2 section.</param>
        public System.Collections.Generic.IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(NationalInstruments.InstrumentFramework.RFSigAn.ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> attributeDictionary)
        {
            return System.Linq.Enumerable.Empty<IViewModelAttribute>();
        }
    }
}
