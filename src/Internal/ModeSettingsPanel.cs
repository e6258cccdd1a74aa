/*
 * Supplies the spectrum analyzer mode's settings panel content by turning attribute tags into
 * view-model attributes through the tier-one and tier-two panel builders. Static tag tables hold
 * the mode's own rows and lists. Most sections also take tags or ready-made groups from the
 * enabled measurement panel passed in, and from helper groups on the base panel. Tier-one methods
 * build their lists immediately. Tier-two methods instead return delegates that capture the
 * builder and dictionaries and build a fresh list each time they are invoked. Lookups in the
 * attribute dictionary are keyed by the tags' string form, so enum tags are converted with
 * ToString before they reach a builder.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.FeatureToggles;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal;

internal sealed class ModeSettingsPanel :
  BaseRFSigAnModeSettingsPanel,
  IModeSettingsPanelSingleMeasurement
{
  /// <summary>
  /// Group title under which the base panel's instrument-level amplitude and bandwidth attributes
  /// are placed in tier two.
  /// </summary>
  private const string AdvancedBlock = "Advanced";
  private const string ThresholdBlock = "Threshold";
  private const string RBWBlock = "RBW";
  private const string VBWBlock = "VBW";
  private const string SweepTimeBlock = "Sweep Time";
  /// <summary>
  /// Group key for the measurement's advanced bandwidth tags in the single-measurement bandwidth
  /// section.
  /// </summary>
  private const string FFTBlock = "FFT";

  /// <summary>
  /// The mode has no frequency rows of its own in tier one, so that section holds only what the
  /// enabled measurement panel adds.
  /// </summary>
  private static readonly AttributeTag[][] _frequencyTier1Tags =
  {
  };

  /// <summary>
  /// Already stored as string rows, so it goes straight to the tier-one builder with no
  /// enum-to-string projection.
  /// </summary>
  private static readonly string[][] _amplitudeTier1Tags =
  {
    new [] { AttributeTag.ReferenceLevel.ToString(), "" },
  };

  /// <summary>
  /// Evaluated once during type initialization, so the feature toggle is read a single time and
  /// later toggle changes do not alter these rows for the lifetime of this type.
  /// </summary>
  private static readonly AttributeTag[][] _personalityTier1Tags = GetPersonalityTier1Tags();
  /// <summary>
  /// One row of trigger attributes that is added inside the tier-one trigger header section; its
  /// tags are already strings.
  /// </summary>
  private static readonly string[][] _triggerSectionTier1Tags =
  {
    new [] { AttributeTag.IQ_Power_Edge_Trigger_Level.ToString(), AttributeTag.Trigger_Delay.ToString(), AttributeTag.Trigger_Minimum_Quiet_Time_Duration.ToString(), AttributeTag.Digital_Edge_Trigger_Source.ToString() },
  };

  /// <summary>
  /// Mode-level tier-two frequency tags used by the general frequency section; the
  /// single-measurement variant builds its tag list from the measurement panel instead.
  /// </summary>
  private static readonly IEnumerable<string> _frequencyTier2Tags = new List<string>
  {
    AttributeTag.CenterFrequency.ToString(),
    InstrAttributeTag.ExternalPreSelectorCenterFrequency.ToString(),
  };

  private static readonly AttributeTag[] _spanTier2Tags = new AttributeTag[] { };

  /// <summary>
  /// Shared by both tier-two amplitude variants and always placed first in their lists.
  /// </summary>
  private static readonly IEnumerable<string> _amplitudeTier2Tags = new List<string>
  {
    AttributeTag.ReferenceLevel.ToString(),
    AttributeTag.ExternalAttenuation.ToString(),
    AttributeTag.ReferenceLevelHeadroom.ToString(),
  };

  /// <summary>
  /// The order here is the order in which the builder receives the trigger tags, ahead of the
  /// instrument start and advance trigger groups.
  /// </summary>
  private static readonly IEnumerable<string> _triggerTier2Tags = new List<string>
  {
    AttributeTag.TriggerType.ToString(),
    AttributeTag.IQ_Power_Edge_Trigger_Source.ToString(),
    AttributeTag.IQ_Power_Edge_Trigger_Level_Type.ToString(),
    AttributeTag.IQ_Power_Edge_Trigger_Level.ToString(),
    AttributeTag.IQ_Power_Edge_Trigger_Slope.ToString(),
    AttributeTag.Digital_Edge_Trigger_Source.ToString(),
    AttributeTag.Digital_Edge_Trigger_Edge.ToString(),
    AttributeTag.Trigger_Delay.ToString(),
    AttributeTag.Trigger_Minimum_Quiet_Time_Mode.ToString(),
    AttributeTag.Trigger_Minimum_Quiet_Time_Duration.ToString(),
    InstrAttributeTag.TriggerEventHoldoffEnabled.ToString(),
  };

  /// <summary>
  /// A single row used for the common tier-one section.
  /// </summary>
  private static readonly string[][] _selectedPathTag =
  {
    new [] { AttributeTag.SelectedPath.ToString() },
  };

  /// <summary>
  /// Both attribute infos are passed unchanged to the base panel.
  /// </summary>
  public ModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo)
      : base(selectedPortAttributeInfo, deembeddingFilePathAttributeInfo)
  {
  }

  /// <summary>
  /// Fixed display name for this mode.
  /// </summary>
  public override string ModeName
  {
    get { return "Spectrum Analyzer"; }
  }

  /// <summary>
  /// Always null; this mode supplies no personality tier-two panel identifier.
  /// </summary>
  public string PersonalityTier2PanelIdentifier
  {
    get { return null; }
  }

  /// <summary>
  /// When the RFmx SM2 features toggle is on, a selected-path row is placed above the center
  /// frequency and reference level row; otherwise only that second row is returned.
  /// </summary>
  private static AttributeTag[][] GetPersonalityTier1Tags()
  {
    if (IFRFSigAnFeatureToggles.AreRFmxSM2FeaturesEnabled)
    {
      return new[]
      {
        new [] { AttributeTag.SelectedPath },
        new [] { AttributeTag.CenterFrequency, AttributeTag.ReferenceLevel },
      };
    }
    else
    {
      return new[]
      {
        new [] { AttributeTag.CenterFrequency, AttributeTag.ReferenceLevel },
      };
    }
  }

  #region Tier 1

  /// <summary>
  /// Projects each row of enum tags to strings while keeping the row structure, then hands the rows
  /// to the tier-one builder; no measurement-panel attributes are added here.
  /// </summary>
  public IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
  {
    List<IViewModelAttribute> viewModelAttributeList = new List<IViewModelAttribute>();

    viewModelAttributeList.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_personalityTier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary));

    return viewModelAttributeList;
  }

  public IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    List<IViewModelAttribute> viewModelAttributeList = new List<IViewModelAttribute>();
    // The mode's rows come first, but the table is empty, so this adds nothing and the measurement
    // panel's items form the whole result.
    IEnumerable<IViewModelAttribute> viewModelAttributes = tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_frequencyTier1Tags.Select(row => row.Select(column => column.ToString())), attributeDictionary);
    viewModelAttributeList.AddRange(viewModelAttributes);
    // Measurement attributes are appended after the mode's own, so they follow them in the
    // section.
    IEnumerable<IViewModelAttribute> measurementSettingsPanelAttributes = enabledMeasurementSettingsPanel.CreateFrequencyTier1ViewModelAttributes(tierOneSettingsPanelBuilder, attributeDictionary);
    viewModelAttributeList.AddRange(measurementSettingsPanelAttributes);
    return viewModelAttributeList;
  }

  public IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    List<IViewModelAttribute> viewModelAttributeList = new List<IViewModelAttribute>();
    // The reference level row from the mode table comes first, followed by the measurement panel's
    // amplitude items.
    IEnumerable<IViewModelAttribute> viewModelAttributes = tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_amplitudeTier1Tags, attributeDictionary);
    viewModelAttributeList.AddRange(viewModelAttributes);
    IEnumerable<IViewModelAttribute> measurementSettingsPanelAttributes = enabledMeasurementSettingsPanel.CreateAmplitudeTier1ViewModelAttributes(tierOneSettingsPanelBuilder, attributeDictionary);
    viewModelAttributeList.AddRange(measurementSettingsPanelAttributes);
    return viewModelAttributeList;
  }

  /// <summary>
  /// Bandwidth section content comes entirely from the enabled measurement panel.
  /// </summary>
  public IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    return enabledMeasurementSettingsPanel.CreateBandwidthTier1ViewModelAttributes(tierOneSettingsPanelBuilder, attributeDictionary);
  }

  /// <summary>
  /// Trace section content comes entirely from the enabled measurement panel.
  /// </summary>
  public IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    return enabledMeasurementSettingsPanel.CreateTraceTier1ViewModelAttributes(tierOneSettingsPanelBuilder, attributeDictionary);
  }

  /// <summary>
  /// Built from the selected-path row only, without consulting any measurement panel.
  /// </summary>
  public IEnumerable<IViewModelAttribute> CreateCommonTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
  {
    return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_selectedPathTag, attributeDictionary);
  }

  /// <summary>
  /// Collects the trigger rows first, then opens the header section and adds the rows inside it.
  /// </summary>
  public override void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, System.Func<IEnumAttribute<long>, IBooleanAttribute, System.IDisposable> createTriggerHeaderSectionAction)
  {
    var viewModelAttributeList = new List<IViewModelAttribute>();

    viewModelAttributeList.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerSectionTier1Tags, attributeDictionary));
    // Trigger type and force trigger are looked up through the dictionary indexer, so a missing
    // key throws. An entry of the wrong type reaches the header delegate as null through the as
    // cast. Items are added while the disposable returned by the delegate is still undisposed; it
    // is disposed once the loop ends.
    using (createTriggerHeaderSectionAction(attributeDictionary[AttributeTag.TriggerType.ToString()] as IEnumAttribute<long>, attributeDictionary[ForceTriggerAttribute.ForceTriggerAttributeTag] as IBooleanAttribute))
    {
      foreach (var viewModelAttribute in viewModelAttributeList)
      {
        builder.AddItem(viewModelAttribute);
      }
    }
  }
  #endregion

  #region Tier 2

  /// <summary>
  /// Returns a deferred builder: nothing is created until the delegate runs, and each run builds a
  /// new list from the dictionaries captured here.
  /// </summary>
  public ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();

      // Mode frequency tags come first, followed in fixed order by the base panel's reference, LO,
      // repeated LO and settling groups. The repeated LO group reads the collection dictionary
      // rather than the attribute dictionary.
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_frequencyTier2Tags.Select(x => x.ToString()), attributeDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2FrequencyReferenceGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2LOGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2RepeatedLOGroup(tierTwoSettingsPanelBuilder, attributeCollectionDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2FrequencySettlingGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

      return viewModelAttributeList;
    };
  }

  public ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();

      // Starts from the measurement's own tier-two frequency tags and appends the external
      // preselector center frequency, so that tag always follows the measurement's list. The tags
      // are read when the delegate runs, not when it is created.
      var attributeTags = new List<string>();
      attributeTags.AddRange(enabledMeasurementSettingsPanel.Tier2FrequencyAttributeTags);
      attributeTags.Add(InstrAttributeTag.ExternalPreSelectorCenterFrequency.ToString());
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(attributeTags, attributeDictionary));
      // Uses the same sequence of instrument groups as the general frequency section.
      viewModelAttributeList.AddRange(CreateInstrumentTier2FrequencyReferenceGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2LOGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2RepeatedLOGroup(tierTwoSettingsPanelBuilder, attributeCollectionDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2FrequencySettlingGroup(tierTwoSettingsPanelBuilder, attributeDictionary));

      return viewModelAttributeList;
    };
  }

  /// <summary>
  /// Span content comes only from the measurement panel's tier-two span tags; the collection
  /// dictionary is not used.
  /// </summary>
  public ViewModelAttributeListCreatorDelegate CreateSpanTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(enabledMeasurementSettingsPanel.Tier2SpanAttributeTags, attributeDictionary));
      return viewModelAttributeList;
    };
  }

  public ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();
      // Order is the plain amplitude tags, then the base panel's de-embedding attributes, then the
      // Advanced group.
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_amplitudeTier2Tags, attributeDictionary));
      viewModelAttributeList.AddRange(CreateDeembeddingViewModelAttributeList(tierTwoSettingsPanelBuilder, attributeDictionary));
      // The base panel's GetAmplitudeTier2Attributes supplies the attributes that are wrapped into
      // the Advanced group.
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(AdvancedBlock, GetAmplitudeTier2Attributes(tierTwoSettingsPanelBuilder, attributeDictionary)));

      return viewModelAttributeList;
    };
  }

  public ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_amplitudeTier2Tags, attributeDictionary));
      // The measurement's power-units tags come right after the mode amplitude tags and before
      // de-embedding.
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(enabledMeasurementSettingsPanel.Tier2PowerUnitsAttributeTag, attributeDictionary));
      viewModelAttributeList.AddRange(CreateDeembeddingViewModelAttributeList(tierTwoSettingsPanelBuilder, attributeDictionary));
      // Measurement groups, keyed by group name, are inserted between de-embedding and the
      // Advanced group.
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, enabledMeasurementSettingsPanel.Tier2AmplitudeAttributeTagsByGroup));
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(AdvancedBlock, GetAmplitudeTier2Attributes(tierTwoSettingsPanelBuilder, attributeDictionary)));

      return viewModelAttributeList;
    };
  }

  /// <summary>
  /// The general case produces only the instrument bandwidth group under the Advanced title.
  /// </summary>
  public ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
  {
    return () => CreateInstrumentTier2BandwidthGroup(tierTwoSettingsPanelBuilder, attributeDictionary, AdvancedBlock);
  }

  public ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();
      // When the delegate runs, the measurement's advanced bandwidth tags are copied into a list
      // under the FFT key, giving the group builder a map with a single entry.
      Dictionary<string, IList<string>> group = new Dictionary<string, IList<string>>
      {
        { FFTBlock, enabledMeasurementSettingsPanel.Tier2BandwidthAdvancedAttributeTags.ToList() },
      };

      // The measurement panel builds its own RBW, VBW and sweep-time groups, which come before the
      // FFT group; the instrument Advanced group comes last.
      viewModelAttributeList.AddRange(enabledMeasurementSettingsPanel.CreateTier2RBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(enabledMeasurementSettingsPanel.CreateTier2VBWGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(enabledMeasurementSettingsPanel.CreateTier2SweepTimeGroupViewModelAttribute(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, group));
      viewModelAttributeList.AddRange(CreateInstrumentTier2BandwidthGroup(tierTwoSettingsPanelBuilder, attributeDictionary, AdvancedBlock));

      return viewModelAttributeList;
    };
  }

  public ViewModelAttributeListCreatorDelegate CreateTraceTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();
      // Averaging tags come before trace tags; both are taken from the measurement panel.
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(enabledMeasurementSettingsPanel.Tier2AveragingAttributeTags, attributeDictionary));
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(enabledMeasurementSettingsPanel.Tier2TraceAttributeTags, attributeDictionary));
      return viewModelAttributeList;
    };
  }

  public override ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, System.Collections.Generic.Dictionary<string, IDriverAttribute> attributeDictionary)
  {
    return () =>
    {
      var viewModelAttributeList = new List<IViewModelAttribute>();
      // The entries are already strings, so ToString returns them unchanged.
      viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(_triggerTier2Tags.Select(x => x.ToString()), attributeDictionary));
      // The start trigger group comes before the advance trigger group, and both follow the mode's
      // trigger tags.
      viewModelAttributeList.AddRange(CreateInstrumentTier2StartTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
      viewModelAttributeList.AddRange(CreateInstrumentTier2AdvanceTriggerGroup(tierTwoSettingsPanelBuilder, attributeDictionary));
      return viewModelAttributeList;
    };
  }

  /// <summary>
  /// This mode contributes no extra tier-two list items.
  /// </summary>
  public override IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
  {
    return Enumerable.Empty<IInstrumentPanelsTierTwoListItem>();
  }
  #endregion
}
