// Stand-in for the instrument host's framework (not the real product): settings-panel contracts
// and builders. The builders only record what the panels hand them (tier-1 rows, tier-2 groups of
// attributes) so that the example can print it; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>One entry of a panel: a row of attributes, or a named group of entries.</summary>
    public interface IViewModelAttribute
    {
        /// <summary>Stand-in: the group name, or empty for a row.</summary>
        string Label { get; }

        /// <summary>Stand-in: the attributes of a row (a null stands for an empty cell).</summary>
        IReadOnlyList<IDriverAttribute> Attributes { get; }

        /// <summary>Stand-in: the entries of a group.</summary>
        IReadOnlyList<IViewModelAttribute> Children { get; }
    }

    internal sealed class ViewModelAttribute : IViewModelAttribute
    {
        public ViewModelAttribute(string label, IEnumerable<IDriverAttribute> attributes, IEnumerable<IViewModelAttribute> children)
        {
            Label = label ?? string.Empty;
            Attributes = (attributes ?? Enumerable.Empty<IDriverAttribute>()).ToList();
            Children = (children ?? Enumerable.Empty<IViewModelAttribute>()).ToList();
        }

        public string Label { get; }
        public IReadOnlyList<IDriverAttribute> Attributes { get; }
        public IReadOnlyList<IViewModelAttribute> Children { get; }
    }

    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    /// <summary>An item of the tier-2 list: a label and the entries it opens.</summary>
    public interface IInstrumentPanelsTierTwoListItem
    {
        string Label { get; }
        string Identifier { get; }
        ViewModelAttributeListCreatorDelegate Creator { get; }
    }

    internal sealed class InstrumentPanelsTierTwoListItem : IInstrumentPanelsTierTwoListItem
    {
        public InstrumentPanelsTierTwoListItem(string label, string identifier, ViewModelAttributeListCreatorDelegate creator)
        {
            Label = label;
            Identifier = identifier;
            Creator = creator;
        }

        public string Label { get; }
        public string Identifier { get; }
        public ViewModelAttributeListCreatorDelegate Creator { get; }
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string label, string identifier, ViewModelAttributeListCreatorDelegate tierTwoCreator)
            => new InstrumentPanelsTierTwoListItem(label, identifier, tierTwoCreator);
    }

    /// <summary>The columns of a list-mode table.</summary>
    public sealed class ListModeControlColumnParameters
    {
        public ListModeControlColumnParameters(IDriverAttribute attribute)
        {
            Attribute = attribute;
        }

        public IDriverAttribute Attribute { get; }
    }

    public static class ListModeControlColumnParametersFactory
    {
        public static IList<ListModeControlColumnParameters> CreateListModeControlColumnParameters(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
            => tags.Where(attributeDictionary.ContainsKey).Select(tag => new ListModeControlColumnParameters(attributeDictionary[tag])).ToList();
    }

    /// <summary>What the panels may ask of any builder.</summary>
    public interface ISettingsPanelBuilder
    {
        void CreateReferenceWaveformPopup(IDriverAttribute fileNameAttribute, IDriverAttribute idleDurationPresentAttribute, IDriverAttribute signalTypeAttribute, IDriverAttribute downloadWaveformAttribute);
    }

    public interface ITierOneSettingsPanelBuilder : ISettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> attributeTags, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, List<(string, string)> tagsWithAutoSwitch);
        IViewModelAttribute CreateCountViewModelAttributeFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface ITierTwoSettingsPanelBuilder : ISettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> attributeTags, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> tagsByGroup);
        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> attributes);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, List<(string, string)> tagsWithAutoSwitch);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributesFromCollection(Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string indexTag, List<(string, string)> tagsWithAutoSwitch);
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string[] attributeTags = null);
        IEnumerable<IViewModelAttribute> CreateListModeControlViewModelAttributes(IList<ListModeControlColumnParameters> listModeControlColumnParameters);
    }

    /// <summary>Takes the entries of a section such as the trigger header.</summary>
    public interface ISettingsPanelViewModelAttributeBuilder
    {
        void AddItem(IViewModelAttribute viewModelAttribute);
    }

    /// <summary>Stand-in: the recording builder of both tiers; tags the dictionary lacks are left out.</summary>
    public class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder, ISettingsPanelViewModelAttributeBuilder
    {
        /// <summary>Entries handed to AddItem (a section such as the trigger header).</summary>
        public List<IViewModelAttribute> Items { get; } = new List<IViewModelAttribute>();

        /// <summary>The reference-waveform pop-ups the panels opened, as the four attributes they show.</summary>
        public List<IDriverAttribute[]> Popups { get; } = new List<IDriverAttribute[]>();

        public void AddItem(IViewModelAttribute viewModelAttribute) => Items.Add(viewModelAttribute);

        public void CreateReferenceWaveformPopup(IDriverAttribute fileNameAttribute, IDriverAttribute idleDurationPresentAttribute, IDriverAttribute signalTypeAttribute, IDriverAttribute downloadWaveformAttribute)
            => Popups.Add(new[] { fileNameAttribute, idleDurationPresentAttribute, signalTypeAttribute, downloadWaveformAttribute });

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> attributeTags, Dictionary<string, IDriverAttribute> attributeDictionary)
            => attributeTags.Select(row => Row(row, attributeDictionary)).Where(row => row.Attributes.Any(a => a != null)).ToList();

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> attributeTags, Dictionary<string, IDriverAttribute> attributeDictionary)
            => attributeTags.Where(tag => tag != null && attributeDictionary.ContainsKey(tag)).Select(tag => Row(new[] { tag }, attributeDictionary)).ToList();

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, List<(string, string)> tagsWithAutoSwitch)
            => tagsWithAutoSwitch.Select(pair => Row(new[] { pair.Item1, pair.Item2 }, attributeDictionary)).Where(row => row.Attributes.Any(a => a != null)).ToList();

        public IViewModelAttribute CreateCountViewModelAttributeFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
            => attributeCollectionDictionary.TryGetValue(indexTag, out var collection) ? new ViewModelAttribute(string.Empty, new[] { collection.CountAttribute }, null) : null;

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> tagsByGroup)
            => tagsByGroup.SelectMany(group => CreateGroupWithAttributes(group.Key, CreateViewModelAttributesFromTags(group.Value, attributeDictionary))).ToList();

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> attributes)
        {
            var children = attributes.Where(a => a != null).ToList();
            return children.Count == 0 ? Enumerable.Empty<IViewModelAttribute>() : new[] { new ViewModelAttribute(groupName, null, children) };
        }

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributesFromCollection(Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string indexTag, List<(string, string)> tagsWithAutoSwitch)
            => InstanceGroups(attributeCollectionDictionary, indexTag, group => tagsWithAutoSwitch.Select(pair => Row(new[] { pair.Item1, pair.Item2 }, ByTag(group))));

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string indexTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string[] attributeTags = null)
            => InstanceGroups(attributeCollectionDictionary, indexTag,
                group => (attributeTags ?? group.Attributes.Select(a => a.Tag)).Select(tag => Row(new[] { tag }, ByTag(group))));

        public IEnumerable<IViewModelAttribute> CreateListModeControlViewModelAttributes(IList<ListModeControlColumnParameters> listModeControlColumnParameters)
            => new[] { new ViewModelAttribute("List", listModeControlColumnParameters.Select(p => p.Attribute), null) };

        private static ViewModelAttribute Row(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
            => new ViewModelAttribute(string.Empty, tags.Select(tag => !string.IsNullOrEmpty(tag) && attributeDictionary.TryGetValue(tag, out var a) ? a : null), null);

        private static Dictionary<string, IDriverAttribute> ByTag(IRepeatedAttributeGroup group)
            => group.Attributes.GroupBy(a => a.Tag).ToDictionary(g => g.Key, g => g.First());

        private static IEnumerable<IViewModelAttribute> InstanceGroups(Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string indexTag,
            Func<IRepeatedAttributeGroup, IEnumerable<ViewModelAttribute>> rows)
        {
            if (!attributeCollectionDictionary.TryGetValue(indexTag, out var collection))
            {
                return Enumerable.Empty<IViewModelAttribute>();
            }

            return collection.Instances
                .Select((group, index) => (IViewModelAttribute)new ViewModelAttribute(indexTag + "[" + index + "]", null, rows(group).Where(r => r.Attributes.Any(a => a != null))))
                .ToList();
        }
    }

    /// <summary>Custom look of an action button: what pressing it opens.</summary>
    public abstract class ActionAttributeCustomVisualStrategy
    {
        public abstract Action ToExecute { get; }
    }

    /// <summary>A measurement's settings panel.</summary>
    public interface IMeasurementSettingsPanel
    {
        string[] Tier2FrequencyAttributeTags { get; }
        string[] Tier2SpanAttributeTags { get; }
        string[] Tier2PowerUnitsAttributeTag { get; }
        string[] Tier2BandwidthAdvancedAttributeTags { get; }
        string[] Tier2AveragingAttributeTags { get; }
        string[] Tier2TraceAttributeTags { get; }
        Dictionary<string, IList<string>> Tier2AmplitudeAttributeTagsByGroup { get; }
        IEnumerable<IViewModelAttribute> CreateMeasurementSetupTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateMeasurementTier2ListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
        IEnumerable<IViewModelAttribute> CreateTier2RBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateTier2VBWGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateTier2SweepTimeGroupViewModelAttribute(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
    }

    /// <summary>A measurement panel shown when the measurement runs alone.</summary>
    public interface IMeasurementSettingsPanelSingleMeasurement : IMeasurementSettingsPanel
    {
    }

    /// <summary>A measurement panel shown beside others.</summary>
    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>The mode panel when one measurement is enabled.</summary>
    public interface IModeSettingsPanelSingleMeasurement : IModeSettingsPanel
    {
        string PersonalityTier2PanelIdentifier { get; }
        IEnumerable<IViewModelAttribute> CreatePersonalityTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateFrequencyTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        IEnumerable<IViewModelAttribute> CreateAmplitudeTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        IEnumerable<IViewModelAttribute> CreateBandwidthTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        IEnumerable<IViewModelAttribute> CreateTraceTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        IEnumerable<IViewModelAttribute> CreateCommonTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        ViewModelAttributeListCreatorDelegate CreateFrequencyTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        ViewModelAttributeListCreatorDelegate CreateSpanTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        ViewModelAttributeListCreatorDelegate CreateAmplitudeTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        ViewModelAttributeListCreatorDelegate CreateBandwidthTier2ViewModelAttributeListCreatorDelegateForSingleMeasurement(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        ViewModelAttributeListCreatorDelegate CreateTraceTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IMeasurementSettingsPanelSingleMeasurement enabledMeasurementSettingsPanel);
        ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);
        void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction);
    }

    /// <summary>
    /// Base of a mode's settings panel. The instrument-level groups (frequency reference, LO,
    /// triggers...) belong to the host's instrument attributes, which the stand-in host does not
    /// have, so they come out empty.
    /// </summary>
    public abstract class BaseRFSigAnModeSettingsPanel
    {
        private readonly RFmxAttributeInfo _selectedPortAttributeInfo;
        private readonly RFmxAttributeInfo _deembeddingFilePathAttributeInfo;

        protected BaseRFSigAnModeSettingsPanel(RFmxAttributeInfo selectedPortAttributeInfo, RFmxAttributeInfo deembeddingFilePathAttributeInfo)
        {
            _selectedPortAttributeInfo = selectedPortAttributeInfo;
            _deembeddingFilePathAttributeInfo = deembeddingFilePathAttributeInfo;
        }

        public abstract string ModeName { get; }

        public abstract void CreateTriggerSection(ISettingsPanelViewModelAttributeBuilder builder, ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Func<IEnumAttribute<long>, IBooleanAttribute, IDisposable> createTriggerHeaderSectionAction);

        public abstract ViewModelAttributeListCreatorDelegate CreateTriggerTier2ViewModelAttributeListCreatorDelegate(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary);

        public abstract IEnumerable<IInstrumentPanelsTierTwoListItem> CreateAdditionalModeTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        protected IEnumerable<IViewModelAttribute> CreateDeembeddingViewModelAttributeList(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new[] { _deembeddingFilePathAttributeInfo.Tag }, attributeDictionary);

        protected IEnumerable<IViewModelAttribute> GetAmplitudeTier2Attributes(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(new[] { _selectedPortAttributeInfo.Tag }, attributeDictionary);

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencyReferenceGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2LOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2RepeatedLOGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
            => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2FrequencySettlingGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2BandwidthGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, string groupName)
            => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2StartTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => Enumerable.Empty<IViewModelAttribute>();

        protected IEnumerable<IViewModelAttribute> CreateInstrumentTier2AdvanceTriggerGroup(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary)
            => Enumerable.Empty<IViewModelAttribute>();
    }
}
