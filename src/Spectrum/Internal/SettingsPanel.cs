/*
 * Decides which spectrum settings appear on the instrument panels and how they are grouped, using
 * static tables of attribute tags that it hands to panel builder objects. Tier-one methods return
 * flat view-model attributes for the frequency, bandwidth and trace sections. Tier-two methods
 * return one list item whose contents are built on demand from grouped tags. Auto/manual pairs
 * such as RBW, VBW and sweep time go through the builder's auto-composite calls, while plain
 * groups go through dictionaries keyed by group name. The class holds no instance state, so every
 * call depends only on the builder and dictionaries passed in.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum.Internal
{
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement, IMeasurementSettingsPanelMultipleMeasurements
    {
        #region Private Constants Values

        /// <summary>
        /// These group names serve as keys in the tier-two tag dictionaries and as titles passed to
        /// CreateGroupWithAttributes.
        /// </summary>
        private const string SpanGroup = "Span";
        private const string RBWGroup = "RBW";
        private const string VBWGroup = "VBW";
        private const string SweepTimeGroup = "Sweep Time";
        private const string DetectorGroup = "Detector";
        private const string AveragingGroup = "Averaging";
        private const string FFTGroup = "FFT";
        private const string AdvancedGroup = "Advanced";

        #endregion

        #region Private Static Fields

        /// <summary>
        /// This table already holds strings, unlike the others, so CreateTier1ViewModelAttributes
        /// passes it to the builder without ToStringArray.
        /// </summary>
        private static readonly string[][] _tier1AttributeTags =
        {
            new[] { AttributeTag.Spectrum_Span.ToString(), "" }
        };

        /// <summary>
        /// Each inner array is one way to set the band. Both arrays go to
        /// CreateFrequencyTier1ViewModelAttributes through ToStringArray.
        /// </summary>
        private static readonly AttributeTag[][] _tier1FrequencyAttributeTags =
        {
            new[] //Center freq and span
            {
                AttributeTag.CenterFrequency,
                AttributeTag.Spectrum_Span
            },
            new[] //Start freq and stop freq
            {
                AttributeTag.Spectrum_Start_Frequency,
                AttributeTag.Spectrum_Stop_Frequency
            }
        };

        /// <summary>
        /// Averaging on/off and count make up the tier-one trace section, while averaging type is
        /// offered only at tier two.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TraceAttributeTags =
        {
            new[]
            {
                AttributeTag.Spectrum_Averaging_Enabled,
                AttributeTag.Spectrum_Averaging_Count,
            }
        };

        /// <summary>
        /// Center, start and stop frequency form the tier-two frequency list. The span tags are
        /// kept apart in _tier2SpanTags and shown in the Span group.
        /// </summary>
        private static readonly AttributeTag[] _tier2FrequencyTags =
            {
            AttributeTag.CenterFrequency,
            AttributeTag.Spectrum_Start_Frequency,
            AttributeTag.Spectrum_Stop_Frequency
            };

        private static readonly AttributeTag[] _tier2SpanTags =
        {
            AttributeTag.Spectrum_Span,
            AttributeTag.Spectrum_Zero_Span
        };

        private static readonly AttributeTag[] _tier2PowerUnitsTag =
        {
            AttributeTag.Spectrum_Power_Units
        };

        private static readonly AttributeTag[] _tier2SpecAnInputTag =
        {
            AttributeTag.Spectrum_Analysis_Input
        };

        /// <summary>
        /// Power units and analysis input sit under the string.Empty key of
        /// _tier2TagsByGroupBeforeAutoComposite, so they are built ahead of the RBW group.
        /// </summary>
        private static readonly AttributeTag[] _tier2TagsWithEmptyGroupName =
        {
            AttributeTag.Spectrum_Power_Units,
            AttributeTag.Spectrum_Analysis_Input
        };

        /// <summary>
        /// Each tuple pairs an auto switch (first) with the value it controls (second). This RBW
        /// pair feeds the tier-one bandwidth section, the combined tier-one list and the tier-two
        /// RBW group.
        /// </summary>
        private static readonly List<(string, string)> _rBWTagsWithAutoSwitch = new List<(string, string)>
        {
            ( AttributeTag.Spectrum_AutoRBW.ToString(), AttributeTag.Spectrum_RBW.ToString() )
        };

        /// <summary>
        /// Filter type and definition follow the auto RBW pair inside the RBW group.
        /// </summary>
        private static readonly AttributeTag[] _tier2RBWTags =
        {
            AttributeTag.Spectrum_RBWFilterType,
            AttributeTag.Spectrum_RBWDefinition,
        };

        private static readonly List<(string, string)> _tier2SweepTimeTagsWithAutoSwitch = new List<(string, string)>
        {
            ( AttributeTag.Spectrum_Sweep_Time_Auto.ToString(), AttributeTag.Spectrum_Sweep_Time.ToString() )
        };

        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags =
        {
            AttributeTag.Spectrum_FFT_Window,
            AttributeTag.Spectrum_FFT_Padding
        };


        private static readonly AttributeTag[] _tier2AveragingTags =
        {
            AttributeTag.Spectrum_Averaging_Enabled,
            AttributeTag.Spectrum_Averaging_Count,
            AttributeTag.Spectrum_Averaging_Type
        };


        /// <summary>
        /// This array is empty, so Tier2TraceAttributeTags offers no trace tags.
        /// </summary>
        private static readonly AttributeTag[] _tier2TraceTags = { };

        private static readonly List<(string, string)> _tier2VBWTagsWithAutoSwitch = new List<(string, string)>
        {
            ( AttributeTag.Spectrum_VBWFilter_AutoBandwidth.ToString(), AttributeTag.Spectrum_VBWFilter_Bandwidth.ToString() )
        };

        private static readonly AttributeTag[] _tier2VBWTags  =
        {
            AttributeTag.Spectrum_VBWFilter_VBWtoRBWRatio,
        };

        private static readonly AttributeTag[] _tier2DetectorTags =
        {
            AttributeTag.Spectrum_Detector_Type,
            AttributeTag.Spectrum_Detector_Points,

        };

        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.Spectrum_Noise_Comp_Enabled,
            AttributeTag.Spectrum_Noise_Comp_Type,
            AttributeTag.Spectrum_AmplitudeCorrectionType
        };

        /// <summary>
        /// This initializer reads arrays declared above it, and static initializers run in text
        /// order, so moving those arrays below it would leave them null here. The tags are turned
        /// into strings once, when the class is initialized.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupBeforeAutoComposite = new Dictionary<string, IList<string>>
        {
            {
                string.Empty,
                _tier2TagsWithEmptyGroupName.Select(x => x.ToString()).ToList()
            },
            {
                SpanGroup,
                _tier2SpanTags.Select(x => x.ToString()).ToList()
            },
        };

        /// <summary>
        /// These groups are built after sweep time. The FFT group reuses
        /// _tier2BandwidthAdvancedTags, which Tier2BandwidthAdvancedAttributeTags also exposes.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2TagsByGroupAfterAutoComposite = new Dictionary<string, IList<string>>
        {
            {
                DetectorGroup,
                _tier2DetectorTags.Select(x => x.ToString()).ToList()
            },
            {
                AveragingGroup,
                _tier2AveragingTags.Select(x => x.ToString()).ToList()
            },
            {
                FFTGroup,
                _tier2BandwidthAdvancedTags.Select(x => x.ToString()).ToList()
            },
            {
                AdvancedGroup,
                _tier2AdvancedTags.Select(x => x.ToString()).ToList()
            },
        };

        #endregion

        #region IMeasurementSettingsPanel  Tier Two Attribute Tags

        /// <summary>
        /// Each of these properties converts its enum table through ToStringArray on every read.
        /// </summary>
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();

        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();

        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();

        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();

        public string[] Tier2AveragingAttributeTags => _tier2AveragingTags.ToStringArray();

        public string[] Tier2TraceAttributeTags => _tier2TraceTags.ToStringArray();

        /// <summary>
        /// No amplitude tags are set up here, and the group dictionary comes from Constants.
        /// </summary>
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => Constants.EmptyAttributeTagsByGroupDictionary;

        #endregion

        #region IMeasurementSettingsPanel  Tier One View Model Attributes

        /// <summary>
        /// Tier one has no measurement-setup entries for this measurement, so an empty sequence is
        /// returned.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1FrequencyAttributeTags.ToStringArray(), attributeDictionary);
        }

        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Tier one has no amplitude entries for this measurement.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // RBW is the only tier-one bandwidth entry, shown as its auto/manual pair.
            return tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch);
        }

        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        /// <summary>
        /// The single-measurement tier-one list is span from the string table, then the RBW auto
        /// pair, in that order.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var attributes = new List<IViewModelAttribute>();

            attributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AttributeTags, attributeDictionary));
            attributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch));

            return attributes;
        }

        #endregion

        #region IMeasurementSettingsPanel Tier Two ViewModelAttributes

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The build is deferred, so the list item makes its attributes only when it invokes
            // the delegate. The lambda captures the builder and dictionary from this call.
            ViewModelAttributeListCreatorDelegate viewModelBuilderMethod = () =>
            {
                var attributes = new List<IViewModelAttribute>();

                // The order of these calls sets the panel order. It runs the unnamed and Span
                // groups, then RBW, VBW and sweep time, then detector, averaging, FFT and
                // advanced.
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupBeforeAutoComposite));
                attributes.AddRange(CreateTier2RBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(CreateTier2VBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(CreateTier2SweepTimeGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
                attributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2TagsByGroupAfterAutoComposite));

                return attributes;
            };

            // Returns exactly one list item, titled with Strings.Spectrum and
            // Measurement.MeasurementName.
            return new[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(Strings.Spectrum, Measurement.MeasurementName, viewModelBuilderMethod) };
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The multiple-measurements interface gets the same single item as the
            // single-measurement one.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        #endregion

        #region Other attribute creation methods

        /// <summary>
        /// The RBW group holds the auto RBW pair first, then filter type and definition, all
        /// wrapped in one group.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var rbwTagsAttributes = new List<IViewModelAttribute>();

            rbwTagsAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _rBWTagsWithAutoSwitch));
            rbwTagsAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2RBWTags.ToStringArray(), attributeDictionary));

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(RBWGroup, rbwTagsAttributes);
        }

        /// <summary>
        /// This group has the same layout as RBW: the auto VBW pair, then the VBW to RBW ratio,
        /// under the VBW title.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            var vbwTagsAttributes = new List<IViewModelAttribute>();

            vbwTagsAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2VBWTagsWithAutoSwitch));
            vbwTagsAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2VBWTags.ToStringArray(), attributeDictionary));

            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(VBWGroup, vbwTagsAttributes);
        }
        
        #endregion 
        #region Tier<AttributeTags>

        #region Sweep Time

        /// <summary>
        /// Sweep time has only its auto/manual pair, so no plain tags are added before grouping.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            IEnumerable<IViewModelAttribute> sweepTimeAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2SweepTimeTagsWithAutoSwitch);
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeAttributes);
        }

        #endregion

        #endregion
    }
}
