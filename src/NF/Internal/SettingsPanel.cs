/*
 * Builds the settings-panel content for the NF measurement from static tables of attribute tags.
 * Tier-one sections pass a tag table and the caller's attribute dictionary to a tier-one builder.
 * Sections with no NF settings return empty sequences. Tier two is a single list item whose
 * delegate, each time it runs, asks the tier-two builder for groups in a fixed order: general and
 * named groups, list-control groups, cold source S-parameters, an SMU group that depends on the
 * noise source type, and the advanced group. The only state is the static readonly tables, so
 * every call works from the same tag sets.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.NF.Internal
{
    // using statements
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    // National Instruments references
    using NationalInstruments;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using InstrAttributeTag = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.InstrAttributeTag;

    // Associated Header
    using NationalInstruments.InstrumentFramework.RFmx.SpecAn.NF.Internal;

    // Implements RFmx NF measurement specific settings panel
    internal sealed class SettingsPanel : IMeasurementSettingsPanelSingleMeasurement, IMeasurementSettingsPanel, IMeasurementSettingsPanelMultipleMeasurements
    {
        // Groups for tier 2 settings
        private const string FrequencyConverterGroup = "Frequency Converter";
        /// <summary>
        /// Each group name constant is used in one of two ways: as a key in the group dictionaries
        /// below, where the builder turns each key into a group, or as the name passed to
        /// CreateGroupWithAttributes by the hand-built group methods.
        /// </summary>
        private const string FrequencyListGroup = "Frequency List";
        /// <summary>
        /// This name is a key in two dictionaries, the general tier-two one and the amplitude one
        /// exposed through Tier2AmplitudeAttributeTagsByGroup, so the same reference level tags are
        /// reachable from both.
        /// </summary>
        private const string RecommendReferenceLevelGroup = "Recommend Reference Level";
        private const string AveragingGroup = "Averaging";
        /// <summary>
        /// This name and the ones for input, output and calibration loss, noise source loss and
        /// cold source termination are not dictionary keys. Each is passed to
        /// CreateGroupWithAttributes by its own method, because those groups mix plain controls
        /// with a list control.
        /// </summary>
        private const string ExternalPreampGroup = "External Preamp";
        private const string DUTInputLossGroup = "DUT Input Loss";
        private const string DUTOutputLossGroup = "DUT Output Loss";
        private const string DUTCalibrationLossGroup = "Calibration Loss";
        private const string YFactorNoiseSourceGroup = "Y Factor Noise Source";
        private const string YFactorNoiseSourceLossGroup = "Y Factor Noise Source Loss";
        private const string ColdSourceInputTerminationGroup = "Cold Source Input Termination";
        private const string ColdSourceDUTSParametersGroup = "Cold Source DUT S-Parameters";
        private const string CalibrationGroup = "Calibration";
        /// <summary>
        /// The SMU group is the only group added conditionally; it is left out when the noise
        /// source type attribute is available and equals 1.
        /// </summary>
        private const string SMUGroup = "SMU";
        /// <summary>
        /// The advanced group is placed last, after the optional SMU group.
        /// </summary>
        private const string AdvancedGroup = "Advanced";

        // Tier one attribute tags array to create the corresponding VM attributes
        private static readonly string[][] _tier1MeasurementSetupAttributeTags =
        { 
            new string[] { AttributeTag.NF_MeasurementMethod.ToString(), "" },
            new string[] { AttributeTag.NF_MeasurementBandwidth.ToString(), AttributeTag.NF_MeasurementInterval.ToString() },
            new string[] { AttributeTag.NF_FrequencyList_Mode.ToString(), AttributeTag.NF_FrequencyList_StepSize.ToString(), AttributeTag.NF_FrequencyList_Points.ToString() },
            new string[] { AttributeTag.NF_FrequencyList_StartFrequency.ToString(), AttributeTag.NF_FrequencyList_StopFrequency.ToString() },
            new string[] { AttributeTag.NF_FrequencyList.ToString() }
        };

        // tier2 attribute tags considered for the VM creation
        private static readonly IEnumerable<string> _tier2Tags = new List<string>() { { AttributeTag.NF_MeasurementMethod.ToString() }, { AttributeTag.NF_MeasurementBandwidth.ToString() }, { AttributeTag.NF_MeasurementInterval.ToString() }, { AttributeTag.NF_CalibrationSetupID.ToString() }, { AttributeTag.NF_DUTType.ToString() },  };

        // TIER ONE PANEL ATTRIBUTES
        private static readonly AttributeTag[][] _tier1AmplitudeAttributeTags =
        {
            new AttributeTag[] { AttributeTag.NF_RecommendReferenceLevel_DUTMaxGain, AttributeTag.NF_RecommendReferenceLevel_DUTMaxNoiseFigure },
            new AttributeTag[] { AttributeTag.NF_ApplyRecommendReferenceLevel_ActionButton }
        };

        /// <summary>
        /// A single row holding both averaging tags. It is converted with ToStringArray before it
        /// reaches the tier-one builder. The same two tags also form the tier-two Averaging group.
        /// </summary>
        private static readonly AttributeTag[][] _tier1TraceAttributeTags =
        {
            new AttributeTag[] { AttributeTag.NF_Averaging_Enabled, AttributeTag.NF_Averaging_Count }
        };

        // TIER TWO ATTRIBUTES PANEL
        // frequency
        private static readonly AttributeTag[] _tier2FrequencyTags =
        {
        };

        // span
        private static readonly AttributeTag[] _tier2SpanTags =
        {
        };

        // Absolute/Relative
        private static readonly AttributeTag[] _tier2PowerUnitsTag =
        {
        };

        // BW Advanced
        private static readonly AttributeTag[] _tier2BandwidthAdvancedTags =
        {
        };

        // Averaging
        private static readonly AttributeTag[] _tier2AveragingTags =
        {
            AttributeTag.NF_Averaging_Enabled, AttributeTag.NF_Averaging_Count
        };

        // Trace
        private static readonly AttributeTag[] _tier2TraceTags =
        {
        };

        // Frequency Converter
        private static readonly AttributeTag[] _tier2FrequencyConverterTags =
        {
            AttributeTag.NF_FrequencyConverter_LOFrequency, AttributeTag.NF_FrequencyConverter_FrequencyContext, AttributeTag.NF_FrequencyConverter_Sideband, AttributeTag.NF_FrequencyConverter_ImageRejection
        };
        /// <summary>
        /// These are the same six frequency list tags that tier one spreads over three rows, here
        /// in a different order: start and stop come before step size and points.
        /// </summary>
        private static readonly AttributeTag[] _tier2FrequencyListTags =
        {
            AttributeTag.NF_FrequencyList_Mode, AttributeTag.NF_FrequencyList_StartFrequency, AttributeTag.NF_FrequencyList_StopFrequency, AttributeTag.NF_FrequencyList_StepSize, AttributeTag.NF_FrequencyList_Points, AttributeTag.NF_FrequencyList
        };

        // External Preamp
        private static readonly AttributeTag[] _tier2ExternalPreampTagsBeforeListControl =
        {
            AttributeTag.NF_ExternalPreamp_Present
        };
        /// <summary>
        /// Frequency and gain are passed in this order to the column-parameter factory to build the
        /// preamp list control. The present flag above comes before it, and the group has no tags
        /// after the list.
        /// </summary>
        private static readonly AttributeTag[] _tier2ExternalPreampListControlTags =
        {
            AttributeTag.NF_ExternalPreamp_Frequency, AttributeTag.NF_ExternalPreamp_Gain
        };

        // DUT Input Loss
        private static readonly AttributeTag[] _tier2DUTInputLossTagsBeforeListControl =
        {
            AttributeTag.NF_Loss_DUTInput_CompensationEnabled
        };
        /// <summary>
        /// Frequency and loss columns for the DUT input loss list control, built after the
        /// compensation flag and before the temperature tag below.
        /// </summary>
        private static readonly AttributeTag[] _tier2DUTInputLossListControlTags =
        {
            AttributeTag.NF_Loss_DUTInput_Frequency, AttributeTag.NF_Loss_DUTInput_Loss
        };
        /// <summary>
        /// Placed after the list control in the DUT input loss group. The same before, list, after
        /// layout repeats for the output, calibration and noise source loss groups.
        /// </summary>
        private static readonly AttributeTag[] _tier2DUTInputLossTagsAfterListControl =
        {
            AttributeTag.NF_Loss_DUTInput_Temperature
        };

        // DUT Output Loss
        private static readonly AttributeTag[] _tier2DUTOutputLossTagsBeforeListControl =
        {
            AttributeTag.NF_Loss_DUTOutput_CompensationEnabled
        };
        /// <summary>
        /// Frequency and loss columns for the DUT output loss list control, placed between the
        /// compensation flag and the temperature below.
        /// </summary>
        private static readonly AttributeTag[] _tier2DUTOutputLossListControlTags =
        {
            AttributeTag.NF_Loss_DUTOutput_Frequency, AttributeTag.NF_Loss_DUTOutput_Loss
        };
        /// <summary>
        /// The temperature control follows the output loss list control in its group.
        /// </summary>
        private static readonly AttributeTag[] _tier2DUTOutputLossTagsAfterListControl =
        {
            AttributeTag.NF_Loss_DUTOutput_Temperature
        };

        // DUT Calibration Loss
        private static readonly AttributeTag[] _tier2DUTCalibrationLossTagsBeforeListControl =
        {
            AttributeTag.NF_Loss_Calibration_CompensationEnabled
        };
        /// <summary>
        /// Frequency and loss columns for the calibration loss list control, placed between its
        /// compensation flag and temperature.
        /// </summary>
        private static readonly AttributeTag[] _tier2DUTCalibrationLossListControlTags =
        {
            AttributeTag.NF_Loss_Calibration_Frequency, AttributeTag.NF_Loss_Calibration_Loss
        };
        /// <summary>
        /// The temperature control follows the calibration loss list control in its group.
        /// </summary>
        private static readonly AttributeTag[] _tier2DUTCalibrationLossTagsAfterListControl =
        {
            AttributeTag.NF_Loss_Calibration_Temperature
        };

        // YFactor Noise Source
        private static readonly AttributeTag[] _tier2YFactorNoiseSourceListControlTags =
        {
            AttributeTag.NF_YFactor_NoiseSource_ENRFrequency, AttributeTag.NF_YFactor_NoiseSource_ENR
        };
        /// <summary>
        /// These five controls follow the ENR list control; the noise source group has no tags
        /// before the list. The type tag here is also the one read when deciding whether the SMU
        /// group appears.
        /// </summary>
        private static readonly AttributeTag[] _tier2YFactorNoiseSourceTagsAfterListControl =
        {
            AttributeTag.NF_YFactor_NoiseSource_Type, AttributeTag.NF_YFactor_NoiseSource_RFSignalGeneratorPort, AttributeTag.NF_YFactor_NoiseSource_ColdTemperature,
            AttributeTag.NF_YFactor_NoiseSource_OffTemperature, AttributeTag.NF_YFactor_NoiseSource_SettlingTime
        };

        // YFactor Noise Source Loss
        private static readonly AttributeTag[] _tier2YFactorNoiseSourceLossTagsBeforeListControl =
        {
            AttributeTag.NF_YFactor_NoiseSource_Loss_CompensationEnabled
        };
        /// <summary>
        /// Frequency and loss columns for the noise source loss list control, placed between its
        /// compensation flag and temperature.
        /// </summary>
        private static readonly AttributeTag[] _tier2YFactorNoiseSourceLossListControlTags =
        {
            AttributeTag.NF_YFactor_NoiseSource_Loss_Frequency, AttributeTag.NF_YFactor_NoiseSource_Loss_Loss
        };
        /// <summary>
        /// The temperature control follows the noise source loss list control in its group.
        /// </summary>
        private static readonly AttributeTag[] _tier2YFactorNoiseSourceLossTagsAfterListControl =
        {
            AttributeTag.NF_YFactor_NoiseSource_Loss_Temperature
        };

        // Cold Source Input Termination
        private static readonly AttributeTag[] _tier2ColdSourceInputTerminationListControlTags =
        {
            AttributeTag.NF_ColdSource_InputTermination_VSWR, AttributeTag.NF_ColdSource_InputTermination_VSWRFrequency
        };
        /// <summary>
        /// The temperature control follows the termination list control. Its column tags list the
        /// VSWR before its frequency, the reverse of the frequency-first order in the other lists.
        /// </summary>
        private static readonly AttributeTag[] _tier2ColdSourceInputTerminationTagsAfterListControl =
        {
            AttributeTag.NF_ColdSource_InputTermination_Temperature
        };
        /// <summary>
        /// These S-parameter tags are not made into a list control. They go through the builder's
        /// dictionary-based group creation as a plain group.
        /// </summary>
        private static readonly AttributeTag[] _tier2ColdSourceDUTSParametersTags =
        {
            AttributeTag.NF_ColdSource_DUT_SParametersFrequency, AttributeTag.NF_ColdSource_DUT_S11, AttributeTag.NF_ColdSource_DUT_S21, AttributeTag.NF_ColdSource_DUT_S12, AttributeTag.NF_ColdSource_DUT_S22
        };

        // Calibration
        private static readonly AttributeTag[] _tier2CalibrationTags =
        {
            AttributeTag.NF_CalibrationSetupID, AttributeTag.NF_Calibrate_ActionButton
        };

        // Recommend Reference Level
        private static readonly AttributeTag[] _tier2RecommendReferenceLevelTags = 
        { 
            AttributeTag.NF_RecommendReferenceLevel_DUTMaxGain, AttributeTag.NF_RecommendReferenceLevel_DUTMaxNoiseFigure,
            AttributeTag.NF_ApplyRecommendReferenceLevel_ActionButton, AttributeTag.ReferenceLevel
        };

        // Supported tags for creating AutoComposite VM controls for SMU - psu_smu_switch and psu_smu_ps_on
        private static readonly List<(string Switch, string PsOn)> _tier2SMUTagsWithAutoSwitch = new List<(string Switch, string PsOn)>
        {
            ( InstrAttributeTag.PsuSmu2Switch.ToString(),
            InstrAttributeTag.PsuSmu2PsOn.ToString()),
            ( InstrAttributeTag.PsuSmu1Switch.ToString(),
            InstrAttributeTag.PsuSmu1PsOn.ToString()),
        };

        // Advanced
        private static readonly AttributeTag[] _tier2AdvancedTags =
        {
            AttributeTag.NF_Advanced_DeviceTemperature_Tolerance
        };

        // The string is blank for UI indicates, that the settings will be placed directly in the panel.
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionaryBeforeExternalPreamp = new Dictionary<string, IList<string>>()
        {
            { string.Empty, _tier2Tags.Select(x => x.ToString()).ToList() },
            { FrequencyConverterGroup, _tier2FrequencyConverterTags.Select(x => x.ToString()).ToList() },
            { FrequencyListGroup, _tier2FrequencyListTags.Select(x => x.ToString()).ToList() },
            { RecommendReferenceLevelGroup, _tier2RecommendReferenceLevelTags.Select(x => x.ToString()).ToList() },
            { CalibrationGroup, _tier2CalibrationTags.Select(x => x.ToString()).ToList() },
            { AveragingGroup, _tier2AveragingTags.Select(x => x.ToString()).ToList() }
        };

        /// <summary>
        /// Holds only the advanced group. It is kept apart from the other dictionaries so that it
        /// is added after the SMU group.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionaryAfterSMUGroup = new Dictionary<string, IList<string>>()
        {
            { AdvancedGroup, _tier2AdvancedTags.Select(x => x.ToString()).ToList() }
        };

        /// <summary>
        /// Returned by reference from Tier2AmplitudeAttributeTagsByGroup, so any change a caller
        /// makes to this dictionary changes the shared static instance. Besides the recommendation
        /// tags it carries the reference level tag.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2AmplitudeTagsByGroup = new Dictionary<string, IList<string>>()
        {
            { RecommendReferenceLevelGroup, _tier2RecommendReferenceLevelTags.Select(x => x.ToString()).ToList() },
        };

        /// <summary>
        /// Kept as a separate dictionary so that the cold source S-parameter group comes after the
        /// hand-built list-control groups and before the SMU group.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> _tier2GroupAttributesDictionaryBeforeSMUGroup = new Dictionary<string, IList<string>>()
        {
            { ColdSourceDUTSParametersGroup, _tier2ColdSourceDUTSParametersTags.Select(x => x.ToString()).ToList() },
        };

        // Returns an array of strings, with the attribute tags of the tags in the Tier2 Frequency group.
        public string[] Tier2FrequencyAttributeTags => _tier2FrequencyTags.ToStringArray();

        // Returns an array of strings, with the attribute tags of the tags in the Tier2 Span group.
        public string[] Tier2SpanAttributeTags => _tier2SpanTags.ToStringArray();

        // Returns an array of strings, with the attribute tags of the tags in the Tier2 Power Units tag.
        public string[] Tier2PowerUnitsAttributeTag => _tier2PowerUnitsTag.ToStringArray();

        // Returns an array of strings, with the attribute tags of the tags in the Tier2 Bandwidth Advanced tags group.
        public string[] Tier2BandwidthAdvancedAttributeTags => _tier2BandwidthAdvancedTags.ToStringArray();

        // Returns an array of strings, with the attribute tags of the tags in the Tier2 Averaging tags group.
        public string[] Tier2AveragingAttributeTags => _tier2AveragingTags.ToStringArray();

        // Returns an array of strings, with the attribute tags of the tags in the Tier2 Trace tags group.
        public string[] Tier2TraceAttributeTags => _tier2TraceTags.ToStringArray();

        // Returns an dictionary , with the AttributeTags required by the Amplitude and its respective groups
        public Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup => _tier2AmplitudeTagsByGroup;

        // Creates the ViewModelAttributes for Tier1 Measurement Setup.
        public IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            List<IViewModelAttribute> viewModelAttributeList = new List<IViewModelAttribute>();
            // The measurement setup table already holds strings, so it needs no ToStringArray
            // step. Each inner array is one row of tags handed to the builder.
            viewModelAttributeList.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1MeasurementSetupAttributeTags, attributeDictionary));
            // A new list is returned on each call, so callers do not share the result.
            return viewModelAttributeList;
        }

        // Creates the ViewModelAttributes for Tier 1 Frequency.
        public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // NF adds no tier-one frequency controls, so this section is empty.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        // Creates the ViewModelAttributes for Tier 1 Amplitude.
        public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Produces two rows: the maximum gain and maximum noise figure inputs, then the
            // apply-recommendation action button on a row of its own.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1AmplitudeAttributeTags.ToStringArray(), attributeDictionary);
        }

        // Creates the ViewModelAttributes for Tier 1 Bandwidth.
        public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // NF adds no tier-one bandwidth controls.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        // Creates the ViewModelAttributes for Tier 1 Trace.
        public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Produces one row holding the averaging enable and count controls.
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier1TraceAttributeTags.ToStringArray(), attributeDictionary);
        }

        // Creates the ViewModelAttributes for TIER 1.
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The combined tier-one entry point yields nothing here. This class produces tier-one
            // content only through the section-specific methods above.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        // Creates the tier two list items for the panel.
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // Returns exactly one list item, titled with the NF resource string and the
            // measurement name. It carries a delegate instead of a finished attribute list, so its
            // controls are built whenever that delegate runs.
            return new[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.NF, Measurement.MeasurementName, Tier2ViewModelAttributeListCreatorDelegate(tierTwoSettingsPanelBuilder, attributeDictionary)),
            };
        }

        // Creates the tier two list items for the panel.
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary) 
        {
            // Both tier-two entry points yield the same single NF list item.
            return CreateTierTwoListItems(tierTwoSettingsPanelBuilder, attributeDictionary, attributeCollectionDictionary);
        }

        // Creates the tier 2 RBW group ViewModel attribute.
        public IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // NF has no RBW group, so this is empty.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        // Creates the tier 2 VBW group ViewModel attribute.
        public IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // NF has no VBW group, so this is empty.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        // Creates the tier 2 sweep time group ViewModel attribute.
        public IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // NF has no sweep time group, so this is empty.
            return Enumerable.Empty<IViewModelAttribute>();
        }

        // logic to create tier two viewmodel attribute list.
        private ViewModelAttributeListCreatorDelegate Tier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // The lambda captures the builder and the attribute dictionary. Each time it is
            // invoked it rebuilds the whole list and reads the noise source type at that moment,
            // so a changed type is picked up on the next invocation.
            return () =>
            {
                // Groups are appended in call order, so the order of the AddRange calls below sets
                // the order of the list's entries.
                List<IViewModelAttribute> tier2ViewModelAttributes = new List<IViewModelAttribute>();

                // The SMU auto-composite attributes are built from the two switch and power-on
                // pairs on every invocation. They are added to the result further down only when
                // the SMU condition holds.
                IEnumerable<IViewModelAttribute> SMUAttributes = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, _tier2SMUTagsWithAutoSwitch);

                // The first dictionary adds the unnamed entry, whose controls are not grouped,
                // plus frequency converter, frequency list, recommend reference level, calibration
                // and averaging.
                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionaryBeforeExternalPreamp));

                // The external preamp group is the first of the hand-built groups that combine
                // plain controls with a list control.
                tier2ViewModelAttributes.AddRange(CreateTier2ExternalPreampGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Adds the DUT input loss group: compensation flag, frequency and loss list, then
                // temperature.
                tier2ViewModelAttributes.AddRange(CreateTier2DUTInputLossGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Adds the DUT output loss group, built the same way as the input loss group.
                tier2ViewModelAttributes.AddRange(CreateTier2DUTOutputLossGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Adds the calibration loss group, again flag, list, then temperature.
                tier2ViewModelAttributes.AddRange(CreateTier2DUTCalibrationLossGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Adds the noise source group, which starts directly with the ENR list control.
                tier2ViewModelAttributes.AddRange(CreateTier2YFactorNoiseSourceGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Adds the noise source loss group with its flag, list and temperature.
                tier2ViewModelAttributes.AddRange(CreateTier2YFactorNoiseSourceLossGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // Adds the cold source input termination group, which also starts directly with
                // its list control.
                tier2ViewModelAttributes.AddRange(CreateTier2ColdSourceInputTerminationGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

                // The S-parameter group goes after the list-control groups and before the
                // conditional SMU group.
                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionaryBeforeSMUGroup));

                // Show the SMU group unless the noise source type is available and set to 1.
                EnumAttribute<long> noiseSourceTypeAttribute = attributeDictionary[AttributeTag.NF_YFactor_NoiseSource_Type.ToString()] as EnumAttribute<long>;
                // The dictionary must hold the noise source type tag as an EnumAttribute<long>. A
                // missing key makes the indexer throw, and any other attribute type makes the cast
                // yield null. Worked cases: Available false gives SMU shown; Available true with
                // value 1 gives SMU hidden; Available true with value 0 or 2 gives SMU shown.
                if (!noiseSourceTypeAttribute.Available || noiseSourceTypeAttribute.CurrentValue != 1L)
                {
                    // Wraps the SMU attributes built earlier in a group named SMU.
                    tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SMUGroup, SMUAttributes));
                }

                // The advanced group is always appended last, whether or not the SMU group was
                // added.
                tier2ViewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, _tier2GroupAttributesDictionaryAfterSMUGroup));

                // Returns the list built by this invocation. Later invocations build new lists.
                return tier2ViewModelAttributes;
            };
        }

        // External Preamp Functions
        private IEnumerable<IViewModelAttribute> CreateTier2ExternalPreampGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> externalPreampAttributes = new List<IViewModelAttribute>();
            // The present flag is built first so that it sits above the preamp list control inside
            // the group.
            IEnumerable<IViewModelAttribute> viewModelAttributesBeforeListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2ExternalPreampTagsBeforeListControl.Select(x => x.ToString()), attributeDictionary);
            externalPreampAttributes.AddRange(viewModelAttributesBeforeListControl);
            // The factory turns the frequency and gain tags, looked up in the same attribute
            // dictionary, into the column parameters for one list control.
            IList<ListModeControlColumnParameters> listModeControlColumnParameters = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2ExternalPreampListControlTags.Select(x => x.ToString()), attributeDictionary);
            // The builder turns the column parameters into the view model attributes that make up
            // the list control.
            IEnumerable<IViewModelAttribute> viewModelAttributesForListControl = tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(listModeControlColumnParameters);
            externalPreampAttributes.AddRange(viewModelAttributesForListControl);

            // All collected attributes are wrapped in one group named External Preamp, and that
            // group sequence is what the caller appends.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(ExternalPreampGroup, externalPreampAttributes);
        }

        // DUT Input Loss Functions
        private IEnumerable<IViewModelAttribute> CreateTier2DUTInputLossGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> DUTInputLossAttributes = new List<IViewModelAttribute>();
            // The compensation flag comes first in the group.
            IEnumerable<IViewModelAttribute> viewModelAttributesBeforeListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2DUTInputLossTagsBeforeListControl.Select(x => x.ToString()), attributeDictionary);
            DUTInputLossAttributes.AddRange(viewModelAttributesBeforeListControl);
            // Frequency and loss columns form the input loss list control, built from the same
            // attribute dictionary.
            IList<ListModeControlColumnParameters> listModeControlColumnParameters = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2DUTInputLossListControlTags.Select(x => x.ToString()), attributeDictionary);
            IEnumerable<IViewModelAttribute> viewModelAttributesForListControl = tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(listModeControlColumnParameters);
            DUTInputLossAttributes.AddRange(viewModelAttributesForListControl);
            // The temperature control is built last, so it appears below the list.
            IEnumerable<IViewModelAttribute> viewModelAttributesAfterListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2DUTInputLossTagsAfterListControl.Select(x => x.ToString()), attributeDictionary);
            DUTInputLossAttributes.AddRange(viewModelAttributesAfterListControl);

            // Flag, list and temperature are wrapped together in the DUT Input Loss group.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(DUTInputLossGroup, DUTInputLossAttributes);
        }

        // DUT Output Loss Functions
        private IEnumerable<IViewModelAttribute> CreateTier2DUTOutputLossGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> DUTOutputLossAttributes = new List<IViewModelAttribute>();
            // Same three-stage layout as the input loss group, starting with the output
            // compensation flag.
            IEnumerable<IViewModelAttribute> viewModelAttributesBeforeListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2DUTOutputLossTagsBeforeListControl.Select(x => x.ToString()), attributeDictionary);
            DUTOutputLossAttributes.AddRange(viewModelAttributesBeforeListControl);
            // Builds the output loss frequency and loss list control.
            IList<ListModeControlColumnParameters> listModeControlColumnParameters = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2DUTOutputLossListControlTags.Select(x => x.ToString()), attributeDictionary);
            IEnumerable<IViewModelAttribute> viewModelAttributesForListControl = tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(listModeControlColumnParameters);
            DUTOutputLossAttributes.AddRange(viewModelAttributesForListControl);
            // Output loss temperature goes below its list.
            IEnumerable<IViewModelAttribute> viewModelAttributesAfterListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2DUTOutputLossTagsAfterListControl.Select(x => x.ToString()), attributeDictionary);
            DUTOutputLossAttributes.AddRange(viewModelAttributesAfterListControl);

            // Everything is wrapped in the DUT Output Loss group.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(DUTOutputLossGroup, DUTOutputLossAttributes);
        }

        // DUT Calibration Loss Functions
        private IEnumerable<IViewModelAttribute> CreateTier2DUTCalibrationLossGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> DUTCalibrationLossAttributes = new List<IViewModelAttribute>();
            // Same layout again, starting with the calibration compensation flag.
            IEnumerable<IViewModelAttribute> viewModelAttributesBeforeListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2DUTCalibrationLossTagsBeforeListControl.Select(x => x.ToString()), attributeDictionary);
            DUTCalibrationLossAttributes.AddRange(viewModelAttributesBeforeListControl);
            // Builds the calibration loss frequency and loss list control.
            IList<ListModeControlColumnParameters> listModeControlColumnParameters = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2DUTCalibrationLossListControlTags.Select(x => x.ToString()), attributeDictionary);
            IEnumerable<IViewModelAttribute> viewModelAttributesForListControl = tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(listModeControlColumnParameters);
            DUTCalibrationLossAttributes.AddRange(viewModelAttributesForListControl);
            // Calibration loss temperature goes below its list.
            IEnumerable<IViewModelAttribute> viewModelAttributesAfterListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2DUTCalibrationLossTagsAfterListControl.Select(x => x.ToString()), attributeDictionary);
            DUTCalibrationLossAttributes.AddRange(viewModelAttributesAfterListControl);

            // The group is titled with the Calibration Loss name held by DUTCalibrationLossGroup.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(DUTCalibrationLossGroup, DUTCalibrationLossAttributes);
        }

        // YFactor Noise Source Functions
        private IEnumerable<IViewModelAttribute> CreateTier2YFactorNoiseSourceGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> yFactorAttributes = new List<IViewModelAttribute>();

            // There is no before-list stage here, so the ENR frequency and ENR list control is the
            // group's first entry.
            IList<ListModeControlColumnParameters> listModeControlColumnParameters = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2YFactorNoiseSourceListControlTags.Select(x => x.ToString()), attributeDictionary);
            IEnumerable<IViewModelAttribute> viewModelAttributesForListControl = tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(listModeControlColumnParameters);
            yFactorAttributes.AddRange(viewModelAttributesForListControl);

            // Type, generator port, cold and off temperature and settling time follow the list, in
            // the order of their tag array.
            IEnumerable<IViewModelAttribute> viewModelAttributesAfterListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2YFactorNoiseSourceTagsAfterListControl.Select(x => x.ToString()), attributeDictionary);
            yFactorAttributes.AddRange(viewModelAttributesAfterListControl);

            // Wrapped in the Y Factor Noise Source group.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(YFactorNoiseSourceGroup, yFactorAttributes);
        }

        // YFactor Noise Source Loss Functions
        private IEnumerable<IViewModelAttribute> CreateTier2YFactorNoiseSourceLossGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            List<IViewModelAttribute> YFactorNoiseSourceLossAttributes = new List<IViewModelAttribute>();
            // Starts with the noise source loss compensation flag, matching the other loss groups.
            IEnumerable<IViewModelAttribute> viewModelAttributesBeforeListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2YFactorNoiseSourceLossTagsBeforeListControl.Select(x => x.ToString()), attributeDictionary);
            YFactorNoiseSourceLossAttributes.AddRange(viewModelAttributesBeforeListControl);
            // Builds the noise source loss frequency and loss list control.
            IList<ListModeControlColumnParameters> listModeControlColumnParameters = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2YFactorNoiseSourceLossListControlTags.Select(x => x.ToString()), attributeDictionary);
            IEnumerable<IViewModelAttribute> viewModelAttributesForListControl = tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(listModeControlColumnParameters);
            YFactorNoiseSourceLossAttributes.AddRange(viewModelAttributesForListControl);
            // Noise source loss temperature goes below its list.
            IEnumerable<IViewModelAttribute> viewModelAttributesAfterListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2YFactorNoiseSourceLossTagsAfterListControl.Select(x => x.ToString()), attributeDictionary);
            YFactorNoiseSourceLossAttributes.AddRange(viewModelAttributesAfterListControl);

            // Wrapped in the Y Factor Noise Source Loss group.
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(YFactorNoiseSourceLossGroup, YFactorNoiseSourceLossAttributes);
        }

        // Cold Source Input Termination Functions
        private IEnumerable<IViewModelAttribute> CreateTier2ColdSourceInputTerminationGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            // Follows the noise source group's pattern: a list control first, then plain controls,
            // with no before-list stage.
            List<IViewModelAttribute> coldSourceAttributes = new List<IViewModelAttribute>();

            // Create list control VM attributes from the tags
            IList<ListModeControlColumnParameters> listModeControlColumnParameters = ListModeControlColumnParametersFactory.CreateListModeControlColumnParameters(_tier2ColdSourceInputTerminationListControlTags.Select(x => x.ToString()), attributeDictionary);
            // Column parameters come from the VSWR tag and then its frequency tag, in the order of
            // their array.
            IEnumerable<IViewModelAttribute> viewModelAttributesForListControl = tierTwoSettingsPanelBuilder.CreateListModeControlViewModelAttributes(listModeControlColumnParameters);
            coldSourceAttributes.AddRange(viewModelAttributesForListControl);

            // Create VM attributes from tags after the list control attributes
            IEnumerable<IViewModelAttribute> viewModelAttributesAfterListControl = tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_tier2ColdSourceInputTerminationTagsAfterListControl.Select(x => x.ToString()), attributeDictionary);
            // Only the termination temperature follows the list.
            coldSourceAttributes.AddRange(viewModelAttributesAfterListControl);

            // Add all of these attributes to the group and return
            return tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(ColdSourceInputTerminationGroup, coldSourceAttributes);
        }
    }
}
