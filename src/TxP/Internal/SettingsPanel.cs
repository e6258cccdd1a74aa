/*
 * Describes which TxP attributes appear on the instrument settings panels, in a compact tier-one
 * layout and in a grouped tier-two layout. Tag sets are kept as static AttributeTag arrays and
 * turned into name strings. They are then handed to builder objects from the caller, which create
 * the view-model attributes. Tier two produces one list item, and its contents are built only when
 * needed: first the before-VBW groups, then the VBW group, then the after-VBW groups. The class
 * holds no per-instance state, so each call depends only on its arguments.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.TxP.Internal
{
    /// <summary>
    /// Specifies settings on instrument panels for TxP.
    /// </summary>
    internal sealed class SettingsPanel: IMeasurementSettingsPanelSingleMeasurement
    {
        /// <summary>
        /// These group names are used as keys in the tier-two tag dictionaries and as the name
        /// given to CreateGroupWithAttributes.
        /// </summary>
        private const string RBWGroup = "RBW";
        private const string VBWGroup = "VBW";
        private const string ThresholdGroup = "Threshold";
        private const string AveragingGroup = "Averaging";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Each inner array is one row of tags. This row holds only the measurement interval, for
        /// the measurement-setup section.
        /// </summary>
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags = new AttributeTag[][]
        {
            new[] { AttributeTag.TxP_MeasurementInterval },
        };

        /// <summary>
        /// The general tier-one layout puts the measurement interval and RBW together in one row.
        /// </summary>
        private static readonly AttributeTag[][] _tier1AttributeTags = new AttributeTag[][]
        {
            new AttributeTag[] { AttributeTag.TxP_MeasurementInterval, AttributeTag.TxP_RBW },
        };

        /// <summary>
        /// These rows are already strings, so the frequency and bandwidth methods pass them
        /// straight to the builder with no ToString step.
        /// </summary>
        private static readonly string[][] _tier1FrequencyAttributeTags = new string[][]
        {
            new string[] { AttributeTag.CenterFrequency.ToString(), string.Empty },
        };

        private static readonly string[][] _tier1BandwidthAttributeTags = new string[][]
        {
            new string[] { AttributeTag.TxP_RBW.ToString(), string.Empty },
        };

        /// <summary>
        /// Averaging enable and averaging count share one tier-one row in the trace section.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TraceAttributeTags = new AttributeTag[][]
        {
            new[] { AttributeTag.TxP_AveragingEnabled, AttributeTag.TxP_AveragingCount },
        };

        private static readonly AttributeTag[] _tier2FrequencyTags =
        {
            AttributeTag.CenterFrequency,
        };

        /// <summary>
        /// This array is empty, so Tier2SpanAttributeTags has no tags to expose.
        /// </summary>
        private static readonly AttributeTag[] _tier2SpanTags =
        {
        };

        /// <summary>
        /// This array is empty, so Tier2PowerUnitsAttributeTag has no tags to expose.
        /// </summary>
        private static readonly AttributeTag[] _tier2PowerUnitsTag =
        {
        };

        /// <summary>
        /// Used both by the RBW entry of _tier2TagsByGroupBeforeVBW and by
        /// CreateTier2RBWGroupViewModelAttribute, so a change here affects both.
        /// </summary>
        private static readonly AttributeTag[] _tier2RBWTags =
        {
            AttributeTag.TxP_RBW,
            AttributeTag.TxP_RBWFilterType,
            AttributeTag.TxP_RRCAlpha,
        };

        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = { };

        private static readonly AttributeTag[] _tier2AveragingTags =
        {
            AttributeTag.TxP_AveragingEnabled,
            AttributeTag.TxP_AveragingCount,
            AttributeTag.TxP_AveragingType,
        };

        /// <summary>
        /// TxP_AllTracesEnabled is listed both here and in _tier2AdvancedTags. It is therefore
        /// exposed as a trace tag and also inside the Advanced group.
        /// </summary>
        private static readonly AttributeTag[] _tier2TraceTags =
        {
            AttributeTag.TxP_AllTracesEnabled,
        };

        /// <summary>
        /// Placed under the string.Empty key of _tier2TagsByGroupBeforeVBW, alongside the RBW
        /// group.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName =
        {
            AttributeTag.TxP_MeasurementInterval,
        };

        /// <summary>
        /// Each pair links an auto-bandwidth switch tag to the bandwidth attribute named with it.
        /// CreateAutoCompositeViewModelAttributes receives these pairs, which a plain tag list
        /// could not express.
        /// </summary>
        private static readonly List<(string autoSwitchTag, string attributeNameToSwitch)> _tier2VBWTagsWithAutoSwitch = new()
        {
            (AttributeTag.TXP_VBWFilter_AutoBandwidth.ToString(), AttributeTag.TXP_VBWFilter_Bandwidth.ToString()),
        };

        /// <summary>
        /// In the VBW group, the VBW-to-RBW ratio comes after the auto-switch composite and is
        /// built as a plain tag-driven attribute.
        /// </summary>
        private static readonly AttributeTag[] _tier2VBWTags =
        {
            AttributeTag.TXP_VBWFilter_VBWtoRBWRatio,
        };

        private static readonly AttributeTag[] _tier2ThresholdTags =
        {
            AttributeTag.TxP_ThresholdEnabled,
            AttributeTag.TxP_ThresholdType,
            AttributeTag.TxP_ThresholdLevel,
        };

        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.TxP_AllTracesEnabled,
        };

        /// <summary>
        /// Groups built before the VBW group. The tag lists are converted to strings once, when the
        /// type initializes, not on each call.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeVBW = new()
        {
            { string.Empty, _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList() },
            { RBWGroup, _tier2RBWTags.Select(x => x.ToString()).ToList() },
        };

        /// <summary>
        /// Groups built after the VBW group, so the VBW group's attributes come between these and
        /// the before-VBW groups.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterVBW = new()
        {
            { ThresholdGroup, _tier2ThresholdTags.Select(x => x.ToString()).ToList() },
            { AveragingGroup, _tier2AveragingTags.Select(x => x.ToString()).ToList() },
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() },
        };

        public SettingsPanel()
        { }

        #region IMeasurementSettingsPanel Members

        /// <inheritdoc/>
        public string[] Tier2FrequencyAttributeTags
            => _tier2FrequencyTags.ToStringArray();

        /// <inheritdoc/>
        public string[] Tier2SpanAttributeTags
            => _tier2SpanTags.ToStringArray();

        /// <inheritdoc/>
        public string[] Tier2PowerUnitsAttributeTag
            => _tier2PowerUnitsTag.ToStringArray();

        /// <inheritdoc/>
        public string[] Tier2BandwidthAdvancedAttributeTags
            => _tier2BandwidthAdvancedTags.ToStringArray();

        /// <inheritdoc/>
        public string[] Tier2AveragingAttributeTags
            => _tier2AveragingTags.ToStringArray();

        /// <inheritdoc/>
        public string[] Tier2TraceAttributeTags
            => _tier2TraceTags.ToStringArray();

        /// <inheritdoc/>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => Constants.EmptyAttributeTagsByGroupDictionary;

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();
            // Only the measurement-interval row is shown in the measurement-setup section.
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary));

            return attributes;
        }

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
            => tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
            => Enumerable.Empty<IViewModelAttribute>();

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
            => tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1BandwidthAttributeTags, attributeDictionary);

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Uses the averaging row defined in _tier1TraceAttributeTags.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        /// <inheritdoc/>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The nested Select turns each row of AttributeTag values into a sequence of names and
            // keeps the row structure. The result is produced lazily as it is enumerated.
            return tierOneSettingsPanelBuilder
                .CreateViewModelAttributesFromTags(_tier1AttributeTags
                    .Select(row => row
                        .Select(column => column.ToString())),
                        attributeDictionary);
        }

        /// <inheritdoc/>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The delegate captures the builder and attributeDictionary. The attribute list is
            // built only when the delegate is invoked, and it reflects the dictionary's contents
            // at that moment. Each invocation builds a new list.
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate = () =>
            {
                var attributes = new List<IViewModelAttribute>();
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeVBW));
                // The VBW group has its own method because it combines an auto-switch composite
                // with plain tags. Calling it between the two dictionary-driven steps fixes its
                // position.
                attributes.AddRange(CreateTier2VBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterVBW));

                return attributes;
            };

            // Returns a single list item, labelled with the TXP string and the measurement name.
            // The item carries the delegate rather than attributes that are already built.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    Resources.Strings.TXP,
                    Measurement.MeasurementName,
                    viewModelAttributeListCreatorDelegate),
            };
        }

        /// <inheritdoc/>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
            => CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        #endregion

        /// <summary>
        /// Creates the RBW group view model attribute.
        /// </summary>
        ///
        /// <param name="tierTwoSettingsPanelBuilder">The tier two settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        ///
        /// <returns>An enumerator that allows foreach to be used to process the RBW group view model attribute in this collection.</returns>
        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var groupAttributes = new List<IViewModelAttribute>();

            // Builds the RBW, filter type and RRC alpha attributes in that order, then wraps them
            // in a group named RBW.
            groupAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2RBWTags.Select(x => x.ToString()).ToList(), attributeDictionary));

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, groupAttributes);
        }

        /// <summary>
        /// Creates the VBW group view model attributes.
        /// </summary>
        ///
        /// <param name="tierTwoSettingsPanelBuilder">The tier two settings panel builder.</param>
        /// <param name="attributeDictionary">The collection of attribute.</param>
        ///
        /// <returns>An enumerator that allows foreach to be used to process the VBW group view model attribute in this collection.</returns>
        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var groupAttributes = new List<IViewModelAttribute>();

            // The auto-switch composites come first, then the VBW-to-RBW ratio, and all of them
            // are wrapped under the VBW group name.
            groupAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2VBWTagsWithAutoSwitch));
            groupAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2VBWTags.Select(x => x.ToString()).ToList(), attributeDictionary));

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(VBWGroup, groupAttributes);
        }

        /// <summary>
        /// Creates the Sweep Time group view model attribute.
        /// </summary>
        ///
        /// <param name="tierTwoSettingsPanelBuilder">The tier two settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        ///
        /// <returns>An empty collection, as this measurement has no Sweep Time group.</returns>
        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }
    }
}
