/*
 * Declares which IQ capture settings appear in a two-tier settings panel and in what layout, as
 * static tag tables handed to builder objects supplied by the caller. Tier one shows sample rate
 * and acquisition time, plus center frequency in the frequency section; the amplitude, bandwidth
 * and trace sections are empty. Tier two yields a single list item whose attributes are built on
 * demand by a delegate: ungrouped capture settings, then a Bandwidth group with an auto switch,
 * then an Advanced group. The other tier two tag lists are empty, and the VBW and sweep time
 * groups produce nothing.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IQ.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement
    {

        #region Constants

        private const string BandwidthGroup = "Bandwidth";
        private const string AdvancedGroup = "Advanced";
        private const string RBWGroup = "RBW";

        /// <summary>
        /// Each inner array is one row of tags, as CreateTier1ViewModelAttributes shows by
        /// converting rows and columns separately; here a single row holds sample rate and
        /// acquisition time.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags =
        {
            new[]
            {
                AttributeTag.IQ_SampleRate,
                AttributeTag.IQ_AcquisitionTime
            }
        };

        /// <summary>
        /// Same content as the measurement setup table but read by CreateTier1ViewModelAttributes
        /// instead, so either can be changed without touching the other.
        /// </summary>
        private static readonly AttributeTag[][] _tier1AttributeTags =
        {
            new[]
            {
                AttributeTag.IQ_SampleRate,
                AttributeTag.IQ_AcquisitionTime
            }
        };

        /// <summary>
        /// Stored as strings because the row's second cell is a string literal rather than an enum
        /// tag; the first cell is the center frequency tag name.
        /// </summary>
        private static readonly string[][] _tier1FrequencyAttributeTags =
        {
            new[]
            {
                AttributeTag.CenterFrequency.ToString(), string.Empty
            }
        };

        private static readonly AttributeTag[] _tier2FrequencyTags =
        {
            AttributeTag.CenterFrequency
        };

        // Span attributes do not apply to IQ measurement but we still need to expose these tag lists since it is necessary to implement the IMeasurementSettingsPanel interface.

        private static readonly AttributeTag[] _tier2SpanTags = new AttributeTag[]
        {
        };

        // Amplitude tier 1 attributes are currently not supported

        // Amplitude tier 2 attributes do not apply to IQ measurement but we still need to expose these tag lists
        // since it is necessary to implement the IMeasurementSettingsPanel interface.

        private static readonly AttributeTag[] _tier2PowerUnitsTag = new AttributeTag[]
        {
        };

        /// <summary>
        /// Each pair is an auto switch tag and the value tag it couples, here the IQ bandwidth auto
        /// flag and bandwidth value; read by the RBW group method.
        /// </summary>
        private static readonly List<(string Switch, string Coupling)> _tier2RBWTagsWithAutoSwitch = new List<(string Switch, string Coupling)>
        {
            (AttributeTag.IQ_Bandwidth_Auto.ToString(), AttributeTag.IQ_Bandwidth_Value.ToString())
        };

        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new AttributeTag[]
        {
        };

        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[]
        {
        };

        private static readonly AttributeTag[] _tier2TraceTags = new AttributeTag[]
        {
        };

        /// <summary>
        /// Must stay declared before _tier2TagsByGroupBeforeBandwidthGroup: static initializers run
        /// in textual order, and a still-null array here would make that initializer's Select
        /// throw.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName =
        {
            AttributeTag.IQ_SampleRate,
            AttributeTag.IQ_AcquisitionTime,
            AttributeTag.IQ_PretriggerTime
        };

        /// <summary>
        /// Same auto and value pair as the RBW list, used for the Bandwidth group of the tier two
        /// list item.
        /// </summary>
        private static readonly List<(string Switch, string Coupling)> _tier2BandwidthTagsWithAutoSwitch = new List<(string Switch, string Coupling)>
        {
            (AttributeTag.IQ_Bandwidth_Auto.ToString(), AttributeTag.IQ_Bandwidth_Value.ToString())
        };

        /// <summary>
        /// Declared before _tier2TagsByGroupAfterBandwidthGroup for the same initialization order
        /// reason.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.IQ_NumberofRecords,
            AttributeTag.IQ_DeleteRecordonFetch
        };

        /// <summary>
        /// Maps group name to tag names for CreateGroupViewModelAttributes; its only entry holds
        /// the sample rate, acquisition time and pretrigger time tags, converted to enum names when
        /// the class is initialized.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeBandwidthGroup = new Dictionary<string, IList<string>>
        {
            {string.Empty, _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList()}
        };

        /// <summary>
        /// Single entry mapping the Advanced group name to the number-of-records and
        /// delete-record-on-fetch tag names.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterBandwidthGroup = new Dictionary<string, IList<string>>
        {
            {AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList()}
        };

        #endregion

        /// <summary>
        /// Tier two tag lists required by the panel interface; all but the frequency list come from
        /// empty arrays.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();
        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();
        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();
        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();
        public string[] Tier2AveragingAttributeTags => _tier2AveragingTags.ToStringArray();
        public string[] Tier2TraceAttributeTags => _tier2TraceTags.ToStringArray();

        /// <summary>
        /// No amplitude groups for this measurement; returns the mapping held in Constants.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => Constants.EmptyAttributeTagsByGroupDictionary;

        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            // Converts the jagged tag table to strings and hands it to the tier one builder with
            // the driver attribute lookup; the result is copied into a new list.
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary));
            return attributes;
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Passed straight through because this table already holds strings.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        /// <summary>
        /// Amplitude, bandwidth and trace sections have no tier one controls here, so these three
        /// methods return empty sequences.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        #region ITierOneSettingsPanel Members
        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Converts the table row by row, keeping its row and column layout, instead of calling
            // ToStringArray as the measurement setup method does.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Deferred construction: the builder and attribute dictionary are captured, and the
            // list is built only when the delegate is invoked, each invocation producing a new
            // list.
            ViewModelAttributeListCreatorDelegate createViewModelAttributeList =
                () =>
                {
                    var attributes = new List<IViewModelAttribute>();
                    // The order of the three AddRange calls sets the order of the resulting list:
                    // ungrouped settings, then the Bandwidth group, then the Advanced group.
                    attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeBandwidthGroup));
                    // Builds the combined auto switch and value attribute from the pair, which is
                    // then wrapped in a group named Bandwidth.
                    IEnumerable<IViewModelAttribute> bandwidthAutoCompositeAttributes = tierTwoSettingsPanelBuilder
                        .CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2BandwidthTagsWithAutoSwitch);
                    attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(BandwidthGroup, bandwidthAutoCompositeAttributes));
                    attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterBandwidthGroup));
                    return attributes;
                };

            // Exactly one list item, titled from Strings.IQ and Measurement.MeasurementName,
            // carrying the delegate rather than ready-built attributes.
            return new[]
                {InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.IQ, Measurement.MeasurementName, createViewModelAttributeList)};
        }

        #endregion

        #region IMeasurementSettingsPanelSingleMeasurement Members
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The single measurement panel reuses the same tier two list that
            // CreateTierTwoListItems builds.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        #endregion

        #region IMeasurementSettingsPanel members

        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            // Builds the composite from the bandwidth auto and value pair and wraps it in a group
            // named RBW.
            IEnumerable<IViewModelAttribute> rbwAutoCompositeAttribute = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2RBWTagsWithAutoSwitch);
            attributes.AddRange(rbwAutoCompositeAttribute);
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, attributes);
        }

        /// <summary>
        /// The VBW and sweep time groups have no settings here, so both methods return empty
        /// sequences.
        /// </summary>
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
