/*
 * Describes which harmonic-measurement settings appear on the tier-one and tier-two settings
 * panels, and how they are grouped. Static arrays of attribute tags are converted to strings and
 * handed to an ITierOneSettingsPanelBuilder or ITierTwoSettingsPanelBuilder. The caller's
 * dictionaries, keyed by those strings, supply the driver attributes and repeated collections.
 * Tier one exposes RBW bandwidth with measurement interval, a harmonic count, center frequency,
 * RBW bandwidth and averaging, while its amplitude and general lists are empty. Tier two yields
 * one list item whose contents are assembled only when its delegate runs, in a fixed order: auto
 * setup, Fundamental Settings, Harmonics Settings from the repeated collection, Averaging and
 * Advanced.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    /// <summary>
    /// One class serves the single-measurement, multiple-measurement and base panel interfaces.
    /// CreateMeasurementTier2ListItems forwards to CreateTierTwoListItems, so both tier-two paths
    /// produce identical content.
    /// </summary>
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement, IMeasurementSettingsPanel, IMeasurementSettingsPanelMultipleMeasurements
    {
        // Tier 1  Attributes
        private static readonly AttributeTag[][] _tier1MeasurementSetupAttributeTags = new AttributeTag[][] { 
                                                                                    new AttributeTag[]{ AttributeTag.Harm_Fundamental_RBWFilter_Bandwidth, AttributeTag.Harm_Fundamental_MeasurementInterval},
                                                                                  };

        // Tier 2 Attributes  (Order as in Modular Instrument)
        private static readonly AttributeTag[] _tier2TagsFundamentalSettings = new AttributeTag[] { AttributeTag.Harm_Fundamental_RBWFilter_Bandwidth, AttributeTag.Harm_Fundamental_MeasurementInterval, AttributeTag.Harm_Fundamental_RBWFilter_Type, AttributeTag.Harm_Fundamental_RBWFilter_Alpha};
        /// <summary>
        /// Advanced group content: measurement method, noise compensation and the
        /// all-traces-enabled switch. That switch also appears in _tier2TraceTags.
        /// </summary>
        private static readonly AttributeTag[] _tier2AdvancedTags = new AttributeTag[] { AttributeTag.Harm_MeasurementMethod, AttributeTag.Harm_NoiseCompensation_Enabled, AttributeTag.Harm_AllTracesEnabled};

        #region ConfigurationPanel API
        /// <summary>
        /// Group names used as dictionary keys and passed to CreateGroupWithAttributes; editing one
        /// changes the group name the builder receives.
        /// </summary>
        private const string FundamentalBlock = "Fundamental Settings";
        private const string RBWBlock = "RBW";
        private const string HarmonicsBlock = "Harmonics Settings";
        private const string AveragingBlock = "Averaging";
        private const string AdvancedBlock = "Advanced";

        /// <summary>
        /// Each inner array is one row passed to CreateViewModelAttributesFromTags. The frequency
        /// row and the bandwidth row below carry a single tag followed by an empty string. The
        /// trace row pairs averaging enabled with averaging count.
        /// </summary>
        private static readonly string[][] _tier1FrequencyAttributeTags = new string[][]
        {
            new string[] { AttributeTag.CenterFrequency.ToString(), string.Empty}
        };

        private static readonly string[][] _tier1BandwidthAttributeTags = new string[][]
        {
            new string[] { AttributeTag.Harm_Fundamental_RBWFilter_Bandwidth.ToString(), string.Empty}
        };
        private static readonly string[][] _tier1TraceAttributeTags = new string[][]
        {
            new string[] { AttributeTag.Harm_Averaging_Enabled.ToString(), AttributeTag.Harm_Averaging_Count.ToString() }
        };

        /// <summary>
        /// These expression-bodied properties read the static arrays below only when called, so
        /// declaring those arrays after them is harmless. Span, power units and bandwidth-advanced
        /// are backed by empty tag arrays.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();

        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();

        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();

        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();

        public string[] Tier2AveragingAttributeTags => _tier2AveragingTags.ToStringArray();

        public string[] Tier2TraceAttributeTags => _tier2TraceTags.ToStringArray();
        private static readonly AttributeTag[] _tier2FrequencyTags = new AttributeTag[] { AttributeTag.CenterFrequency };
        private static readonly AttributeTag[] _tier2SpanTags = new AttributeTag[] { };
        private static readonly AttributeTag[] _tier2PowerUnitsTag = new AttributeTag[] { };
        /// <summary>
        /// Harm_Fundamental_RBWFilter_Bandwidth is listed here, in _tier2TagsFundamentalSettings,
        /// in _tier1BandwidthAttributeTags and in _tier1MeasurementSetupAttributeTags. Replacing or
        /// renaming it needs all four places updated.
        /// </summary>
        private static readonly AttributeTag[] _tier2RBWTags = new AttributeTag[] { AttributeTag.Harm_Fundamental_RBWFilter_Bandwidth, AttributeTag.Harm_Fundamental_RBWFilter_Type, AttributeTag.Harm_Fundamental_RBWFilter_Alpha };
        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags = new AttributeTag[] { };
        /// <summary>
        /// Feeds both Tier2AveragingAttributeTags and the Averaging group below. The tier-one trace
        /// row uses only the first two of these tags and leaves out the averaging type.
        /// </summary>
        private static readonly AttributeTag[] _tier2AveragingTags = new AttributeTag[] { AttributeTag.Harm_Averaging_Enabled, AttributeTag.Harm_Averaging_Count, AttributeTag.Harm_Averaging_Type};
        private static readonly AttributeTag[] _tier2TraceTags = new AttributeTag[] { AttributeTag.Harm_AllTracesEnabled };
       
        /// <summary>
        /// Amplitude has no tier-two groups for this measurement.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => Constants.EmptyAttributeTagsByGroupDictionary;

        private static readonly AttributeTag[] _tier2TagsWithoutHeader = new AttributeTag[] { AttributeTag.Harm_AutoSetupEnabled };

        /// <summary>
        /// Static initializers run in declaration order, so _tier2TagsWithoutHeader and
        /// _tier2TagsFundamentalSettings must stay declared above this dictionary. If they were
        /// moved below it, they would still be null here and Select would throw during type
        /// initialization. The auto-setup tag sits under the empty-string key, apart from the
        /// Fundamental Settings block.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsBeforeHarmonicsSettingsByGroup = new Dictionary<string, IList<string>>
        {
            [string.Empty] = _tier2TagsWithoutHeader.Select(x => x.ToString()).ToList(),
            [FundamentalBlock] = _tier2TagsFundamentalSettings.Select(x => x.ToString()).ToList()
        };

        /// <summary>
        /// Same ordering rule applies: _tier2AveragingTags and _tier2AdvancedTags are declared
        /// earlier in the class. These groups are appended after Harmonics Settings in
        /// CreateTierTwoListItems.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsAfterHarmonicsSettingsByGroup = new Dictionary<string, IList<string>>
        {
            [AveragingBlock] = _tier2AveragingTags.Select(x => x.ToString()).ToList(),
            [AdvancedBlock] = _tier2AdvancedTags.Select(x => x.ToString()).ToList()
        };
        #endregion

        #region IMeasurementSettingsPanelSingleMeasurement - Methods

        /// <summary>
        /// Creates a collection of attributes for Measurement setup tier 1.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <param name="attributeCollectionDictionary">The attribute collection dictionary.</param>
        /// <returns>{IViewModelAttribute}.</returns>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            List<IViewModelAttribute> viewModelAttributes = new List<IViewModelAttribute>();
            // RBW bandwidth and measurement interval form one row, converted from tags to strings
            // before the builder resolves them against attributeDictionary.
            viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags.ToStringArray(), attributeDictionary));
            // The count entry comes from the repeated collection keyed by Harm_HarmonicIndex and
            // is appended after the setup row.
            viewModelAttributes.Add(tierOneSettingsPanelBuilder.CreateCountViewModelAttributeFromCollection(AttributeTag.Harm_HarmonicIndex.ToString(), attributeCollectionDictionary));

            return viewModelAttributes;
        }

        /// <summary>
        /// Creates a collection of attributes for the frequency tier 1.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <returns>{IViewModelAttribute}.</returns>
        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Single row holding only the center-frequency tag.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags, attributeDictionary);
        }

        /// <summary>
        /// Creates a collection of attributes for the Amplitude tier 1.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <returns>{IViewModelAttribute}.</returns>
        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // No amplitude settings at tier one; returns an empty sequence without calling the
            // builder.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Creates a collection of attributes for the Bandwidth tier 1.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <returns>{IViewModelAttribute}.</returns>
        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Single row holding only the fundamental RBW bandwidth tag.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1BandwidthAttributeTags, attributeDictionary);
        }

        /// <summary>
        /// Creates a collection of attributes for the Trace tier 1.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <returns>{IViewModelAttribute}.</returns>
        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Averaging enabled and averaging count are resolved together as one row.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags, attributeDictionary);
        }

        /// <summary>
        /// Creates a collection of attributes for the Tier 1.
        /// </summary>
        /// <param name="tierOneSettingsPanelBuilder">The tier one settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <param name="attributeCollectionDictionary">The attribute collection dictionary.</param>
        /// <returns>{IViewModelAttribute}.</returns>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The general tier-one list is empty; the per-category methods above carry this
            // measurement's tier-one content.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Creates a collection of tier two attributes.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The tier two settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <param name="attributeCollectionDictionary">The attribute collection dictionary.</param>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Deferred builder: nothing is created until the delegate runs. It captures the
            // builder and both dictionaries, so at that time they must still hold the needed tags
            // and the Harm_HarmonicIndex collection. The three AddRange steps fix the order of the
            // result: groups before harmonics, then Harmonics Settings, then Averaging and
            // Advanced.
            ViewModelAttributeListCreatorDelegate viewModelAttributeList = () =>
            {
                List<IViewModelAttribute> viewModelAttributes = new List<IViewModelAttribute>();
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsBeforeHarmonicsSettingsByGroup));

                List<IViewModelAttribute> harmonicsAttributes = new List<IViewModelAttribute>();
                // The per-harmonic attributes come from the repeated collection keyed by
                // Harm_HarmonicIndex, and the next line wraps them in the Harmonics Settings
                // group.
                harmonicsAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.Harm_HarmonicIndex.ToString(), attributeCollectionDictionary));
                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(HarmonicsBlock, harmonicsAttributes));

                viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsAfterHarmonicsSettingsByGroup));

                return viewModelAttributes;
            };

            // A single list item, labelled with Strings.Harmonics and tied to
            // Measurement.MeasurementName, carries the deferred builder.
            return new IInstrumentPanelsTierTwoListItem[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.Harmonics, Measurement.MeasurementName, viewModelAttributeList)
            };
        }

        /// <summary>
        /// Creates a collection of measurement tier 2 attributes.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The tier two settings panel builder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        /// <param name="attributeCollectionDictionary">The attribute collection dictionary.</param>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        /// <summary>
        /// Creates a collection of attributes for the Tier2 RBW block.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The TierTwoSettingsPanelBuilder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> viewModelAttributes = new List<IViewModelAttribute>();
            // Bandwidth, filter type and alpha are resolved in that order.
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2RBWTags.ToStringArray(), attributeDictionary));
            // Wraps the three attributes in the RBW group and returns the builder's result rather
            // than the list itself.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWBlock, viewModelAttributes);
        }

        /// <summary>
        /// Creates a collection of attributes for the Tier2 VBW block.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The TierTwoSettingsPanelBuilder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // No VBW settings for this measurement, so the result is an empty sequence.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        /// <summary>
        /// Creates a collection of attributes for the Tier2 Sweep Time block.
        /// </summary>
        /// <param name="tierTwoSettingsPanelBuilder">The TierTwoSettingsPanelBuilder.</param>
        /// <param name="attributeDictionary">The attribute dictionary.</param>
        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // No sweep-time settings for this measurement, so the result is an empty sequence.
            return Enumerable.Empty<IViewModelAttribute>();
        }
        #endregion
    }
}
