/*
 * Lays out the CCDF measurement's settings panel. Static tag tables choose which driver attributes
 * appear in each tier-one section and in tier two. Each Create method hands the matching tags and
 * the caller's attribute dictionary to the supplied panel builder, which produces the view-model
 * attributes. Sections that CCDF does not use get empty tag arrays or empty sequences. Tier two is
 * a single list item whose attributes are built on demand from the grouped tag table.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.CCDF.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {
        /// <summary>
        /// Group names used as keys of _tier2TagsByGroup; RBWGroup is also the heading passed to
        /// CreateGroupWithAttributes.
        /// </summary>
        private const string RBWGroup = "RBW";
        private const string ThresholdGroup = "Threshold";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Tier-one measurement setup shows only the measurement interval; each inner array is one
        /// row of tags.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags =
        {
            new[] { AttributeTag.CCDF_MeasurementInterval },
        };
        /// <summary>
        /// Used by CreateTier1ViewModelAttributes: a single row holding the measurement interval
        /// and the RBW bandwidth.
        /// </summary>
        private static readonly AttributeTag[][] _tier1AttributeTags =
        {
            new[] { AttributeTag.CCDF_MeasurementInterval,
            AttributeTag.CCDF_RBWFilter_Bandwidth},
        };
        /// <summary>
        /// Already strings, so they go to the builder without conversion. The row holds the tag
        /// followed by an empty second entry.
        /// </summary>
        private static readonly string[][] _tier1FrequencyAttributeTags =
        {
            new[]
            {
                AttributeTag.CenterFrequency.ToString(), string.Empty,
            },
        };
        private static readonly string[][] _tier1BandwidthAttributeTags =
        {
            new[]
            {
                AttributeTag.CCDF_RBWFilter_Bandwidth.ToString(), string.Empty,
            },
        };

        /// <summary>
        /// Tier-two section tables. The empty ones leave the span, power units, bandwidth advanced
        /// and averaging sections with no attributes.
        /// </summary>
        private static readonly AttributeTag[] _tier2FrequencyTags = { AttributeTag.CenterFrequency };
        private static readonly AttributeTag[] _tier2SpanTags = new AttributeTag[0];
        private static readonly AttributeTag[] _tier2PowerUnitsTag = new AttributeTag[0];
        private static readonly AttributeTag[] _tier2RBWTags =
        {
            AttributeTag.CCDF_RBWFilter_Bandwidth,
            AttributeTag.CCDF_RBWFilter_Type,
            AttributeTag.CCDF_RBWFilter_RRCAlpha,
        };
        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new AttributeTag[0];
        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[0];
        /// <summary>
        /// The all-traces flag is listed here and also in _tier2AdvancedTags, so it is offered in
        /// both places.
        /// </summary>
        private static readonly AttributeTag[] _tier2TraceTags = new[] { AttributeTag.CCDF_AllTracesEnabled };

        /// <summary>
        /// Tags stored under the empty-string key of _tier2TagsByGroup.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName =
        {
            AttributeTag.CCDF_MeasurementInterval,
            AttributeTag.CCDF_NumberofRecords,
        };

        private static readonly AttributeTag[] _tier2ThresholdTags =
        {
          AttributeTag.CCDF_Threshold_Enabled,
          AttributeTag.CCDF_Threshold_Type,
          AttributeTag.CCDF_Threshold_Level,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.CCDF_AllTracesEnabled,
        };

        /// <summary>
        /// Static fields initialize in textual order, so this dictionary must stay below the arrays
        /// it reads. If it were moved above them, those arrays would still be null and type
        /// initialization would fail. For example, the RBW key maps to three strings, from the
        /// bandwidth, type and RRC alpha tags.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroup = new Dictionary<string, IList<string>>
        {
            { string.Empty, _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList() },
            { RBWGroup, _tier2RBWTags.Select(x => x.ToString()).ToList() },
            { ThresholdGroup, _tier2ThresholdTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() },
        };

        public SettingsPanel()
        {
        }

        public string[] Tier2FrequencyAttributeTags
        {
            // Converted from the enum tags on every read.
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
            // CCDF groups no amplitude attributes, so a shared empty dictionary is returned.
            get { return Constants.EmptyAttributeTagsByGroupDictionary; }
        }

        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            // The setup rows are converted to strings before the builder resolves them in
            // attributeDictionary; attributeCollectionDictionary is not read.
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary));

            return viewModelAttributes;
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string,
            IDriverAttribute> attributeDictionary)
        {
            // CCDF has no tier-one amplitude or trace settings, so this method and
            // CreateTraceTier1ViewModelAttributes return empty sequences.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string,
            IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1BandwidthAttributeTags, attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string,
            IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Converts each row of tags with nested Select, giving the builder one row of two tag
            // names.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Deferred: the attributes are built from _tier2TagsByGroup only when this delegate is
            // invoked, using the builder and dictionary captured here.
            ViewModelAttributeListCreatorDelegate getViewModelAttributes = () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroup));
                return viewModelAttributes;
            };
            // Returns exactly one list item, built from the CCDF display string, the measurement
            // name and the delegate.
            return new[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.CCDF, Measurement.MeasurementName, getViewModelAttributes) };
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Same result as CreateTierTwoListItems, with a new item and delegate on each call.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var viewModelAttributes = new List<IViewModelAttribute>();
            // Builds the RBW attributes straight from _tier2RBWTags rather than from
            // _tier2TagsByGroup, then wraps them under the RBW group name.
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2RBWTags.ToStringArray(), attributeDictionary));
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, viewModelAttributes);
        }

        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // CCDF has no VBW or sweep-time settings, so this group and the sweep-time group below
            // are empty.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }
    }
}
