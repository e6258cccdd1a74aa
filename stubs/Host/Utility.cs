// Stand-in for the instrument host's framework (not the real product): selector strings, attribute
// lookups, extension methods, constants and feature toggles the plug-in calls.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Extra steps the mode runs while it builds a selector string (e.g. for snapshot results).</summary>
    public class SelectorStringActionBuilder
    {
        public delegate void ModeSelectorStringBuilderDelegate(IModeOperations modeOperations, IDictionary<string, int> selectorStringDictionary, ref string selectorString);

        public SelectorStringActionBuilder(params ModeSelectorStringBuilderDelegate[] actions)
        {
            ModeSelectorStringAppendActions = actions.ToList();
        }

        public IEnumerable<ModeSelectorStringBuilderDelegate> ModeSelectorStringAppendActions { get; }
    }

    /// <summary>Selector strings of the form "signal::name/result::name/carrier0".</summary>
    public static class SelectorStringUtility
    {
        private const string SignalPrefix = "signal::";

        /// <summary>Fetches address a snapshot result when one is chosen.</summary>
        public static SelectorStringActionBuilder FetchActions { get; } = new SelectorStringActionBuilder(
            (IModeOperations modeOperations, IDictionary<string, int> dictionary, ref string selectorString) => modeOperations.GetSnapshotStringSpecifiers(dictionary, ref selectorString));

        public static SelectorStringActionBuilder ConfigureActions { get; } = new SelectorStringActionBuilder();

        public static SelectorStringActionBuilder AuthorshipActions { get; } = new SelectorStringActionBuilder();

        public static string BuildSignalString(string signalName) => string.IsNullOrEmpty(signalName) ? string.Empty : SignalPrefix + signalName;

        public static string AppendSelectorString(string selectorString, string appended)
        {
            if (string.IsNullOrEmpty(selectorString))
            {
                return appended ?? string.Empty;
            }

            return string.IsNullOrEmpty(appended) ? selectorString : selectorString + "/" + appended;
        }

        public static string RemoveSignalSpecifierFromSelectorString(string selectorString)
            => string.Join("/", (selectorString ?? string.Empty).Split('/').Where(part => part.Length > 0 && !part.StartsWith(SignalPrefix, StringComparison.Ordinal)));
    }

    /// <summary>Builds an attribute's selector string from its selector dictionary through the mode.</summary>
    public class DefaultSelectorStringBuilder : ISelectorStringBuilder
    {
        public DefaultSelectorStringBuilder(IDictionary<string, int> selectorString)
        {
            BaseSelectorStringDictionary = selectorString ?? new Dictionary<string, int>();
        }

        public IDictionary<string, int> BaseSelectorStringDictionary { get; }

        public string GetSelectorString(IDriverOperations driverOperations, SelectorStringActionBuilder actions)
        {
            driverOperations.ModeOperations.GetSelectorString(BaseSelectorStringDictionary, out var selectorString, actions);
            return selectorString;
        }
    }

    /// <summary>Attribute lookups and helpers.</summary>
    public static class AttributeUtility
    {
        /// <summary>The first attribute with the tag, or null.</summary>
        public static IDriverAttribute GetAttributeFromTag(this IEnumerable<IDriverAttribute> attributes, string tag)
            => attributes?.FirstOrDefault(attribute => attribute != null && attribute.Tag == tag);

        public static IEnumerable<IDriverAttribute> ToEnumerable(this IDriverAttribute attribute) => new[] { attribute };

        /// <summary>The parent's selector dictionary with one more key for an index.</summary>
        public static IDictionary<string, int> AppendSelectorString(IDriverAttribute parentIndexAttribute, string specifierName, int index)
            => new Dictionary<string, int>((parentIndexAttribute as IRFmxAttribute)?.SelectorStringDictionary ?? new Dictionary<string, int>()) { [specifierName] = index };

        /// <summary>The access an attribute gets: the second applies in monitor mode, which never runs here.</summary>
        public static AttributeAccess GetAttributeAccessBehavior(AttributeAccess access, AttributeAccess monitorModeAccess)
            => access;
    }

    /// <summary>State and trace helpers for the plug-in's own attribute classes.</summary>
    public static class RFmxAttributeExtensions
    {
        public static void UpdateState(this IRFmxAttribute attribute, bool visible, bool enabled)
        {
            if (attribute is DriverAttribute driverAttribute)
            {
                driverAttribute.Visible = visible;
                driverAttribute.Enabled = enabled;
            }
        }

        public static void UpdateAvailability(this IRFmxAttribute attribute, bool isAvailable)
        {
            if (attribute is DriverAttribute driverAttribute)
            {
                driverAttribute.Available = isAvailable;
            }
        }

        /// <summary>Runs a trace query; a driver error leaves the old trace and answers false.</summary>
        public static bool TryQueryTrace(this IRFmxAttribute attribute, Action query)
        {
            try
            {
                query();
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
    }

    /// <summary>Small collection helpers the plug-in calls as extension methods.</summary>
    public static class CollectionExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source.ToList())
            {
                action(item);
            }
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
            => dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }

    /// <summary>Shared constants of the host.</summary>
    public static class Constants
    {
        /// <summary>The digital-edge trigger sources of the stand-in device.</summary>
        public static IDictionary<string, string> DigitalEdgeSourceValuesDictionary { get; } = new Dictionary<string, string>
        {
            { "PXI_Trig0", "PXI Trigger Line 0" },
            { "PXI_Trig1", "PXI Trigger Line 1" },
            { "PFI0", "PFI 0" },
        };

        public static Dictionary<string, IList<string>> EmptyAttributeTagsByGroupDictionary => new Dictionary<string, IList<string>>();

        /// <summary>The limited-configuration-change choices a mode offers by default.</summary>
        public static IDictionary<long, string> DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs { get; } = new Dictionary<long, string>
        {
            { 0, "Disabled" },
            { 1, "No Change" },
            { 2, "Frequency" },
            { 3, "Reference Level" },
            { 4, "Frequency and Reference Level" },
            { 5, "Selected Ports, Frequency and Reference Level" },
        };
    }

    public static class MonitorModeUtility
    {
        public static Debug.InstrumentDebugState GetInstrumentDebugState(bool monitorMode, Debug.InstrumentDebugState debugStatus)
            => monitorMode ? debugStatus : Debug.InstrumentDebugState.None;
    }
}

namespace NationalInstruments.FeatureToggles
{
    /// <summary>Feature toggles of the host; the stand-in turns the newer features off.</summary>
    public static class IFRFSigAnFeatureToggles
    {
        public static bool AreRFmxSM2FeaturesEnabled { get; set; }

        public static bool IsFixedMarkerEnabled { get; set; }
    }
}
