// Stand-in for the instrument host's framework (not the real product): the interfaces through which
// the host and the plug-in talk about attributes, checkers and the driver. Written from the
// plug-in's calls; members marked "stand-in" are the host's own, used by the example program.
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>One setting, result or trace that the host shows and moves to and from the driver.</summary>
    public interface IDriverAttribute
    {
        int Identifier { get; }
        string Tag { get; }
        string Label { get; }
        void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null);
        void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null);
        void QueryUnvalidated(IDriverOperations driverOperations);
        bool IsAuthored { get; }
        void QueryAuthorship(IDriverOperations driverOperations);
        void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities);
        void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations);
        IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes);
        void ResetAttribute();
        IDriverAttribute Duplicate();

        /// <summary>Stand-in: whether the checkers last found the attribute visible.</summary>
        bool Visible { get; }

        /// <summary>Stand-in: whether the checkers last found the attribute enabled.</summary>
        bool Enabled { get; }

        /// <summary>Stand-in: the value as an object (a waveform for a trace).</summary>
        object Value { get; }

        /// <summary>Stand-in: the value as the panels show it, with its units.</summary>
        string FormattedValue { get; }

        /// <summary>Stand-in: whether the value changed since the host last configured it.</summary>
        bool IsDirty { get; }

        /// <summary>
        /// Stand-in: sets the value from text, as a user would. Returns null when the value was
        /// taken, else why it was refused (the old value stays).
        /// </summary>
        string SetValueFromText(string text, IEnumerable<IDriverAttribute> attributes);

        /// <summary>Puts the default value back.</summary>
        void ResetValueToDefault();

        /// <summary>Stand-in: forgets the pending change, as after a configure.</summary>
        void MarkClean();
    }

    /// <summary>Opaque information the host hands to attribute creation.</summary>
    public class AttributeCreationInfo
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>An attribute that maps to a driver attribute through a selector string.</summary>
    public interface IRFmxAttribute : IDriverAttribute
    {
        string Grouping { get; }
        IDictionary<string, int> SelectorStringDictionary { get; }
        bool ConfigureToRFmx { get; }
        string SerializationKey { get; }
    }

    /// <summary>An attribute whose value is a trace fetched from the driver.</summary>
    public interface IRFmxTraceAttribute : IRFmxAttribute
    {
        IUnits YAxisUnits { get; }
        IUnits XAxisUnits { get; }
        bool SamplesAvailable { get; }
        double GetInitialMarkerXLocation();
        double GetInitialMarkerYLocation();
    }

    public interface IDoubleAttribute : IDriverAttribute
    {
        double CurrentValue { get; set; }
    }

    public interface IBooleanAttribute : IDriverAttribute
    {
        bool CurrentValue { get; set; }
    }

    public interface IEnumAttribute<T> : IDriverAttribute
    {
        T CurrentValue { get; set; }
    }

    /// <summary>The driver side the host hands to attributes and to the plug-in's fetch delegates.</summary>
    public interface IDriverOperations
    {
        IModeOperations ModeOperations { get; }
        bool MonitorMode { get; }
        Debug.InstrumentDebugState DebugStatus { get; }
        bool TryGetAttributeAuthorship(string selectorString, int attributeIdentifier, out RFmxInstrMXAttributeAuthor author);
        void AutoLevel(double measurementInterval, double measurementBandwidth);

        /// <summary>Stand-in: writes a value to the device under a selector string and identifier.</summary>
        void SetAttributeValue(string selectorString, int identifier, object value);

        /// <summary>Stand-in: reads what the device holds under a selector string and identifier.</summary>
        bool TryGetAttributeValue(string selectorString, int identifier, out object value);
    }

    /// <summary>What the connected device can do; the stand-in device can do everything.</summary>
    public interface IDeviceCapabilities
    {
    }

    /// <summary>Channel parameters of a configure or query; unused by the stand-in.</summary>
    public interface IChannelParameters
    {
    }

    /// <summary>Decides whether an attribute is visible, enabled and available.</summary>
    public interface IStateChecker
    {
        void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled);
        void CheckAvailability(IDeviceCapabilities deviceCapabilities, out bool isAvailable);
        IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes);
        bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities);
    }

    /// <summary>Decides the units of an attribute from the other attributes.</summary>
    public interface IUnitsChecker
    {
        void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits derivedUnits);
    }

    /// <summary>Decides the allowed range of a value from the other attributes.</summary>
    public interface IRangeChecker<T>
    {
        void CheckRange(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out T minimum, out T maximum);
    }

    /// <summary>Units with the symbol the panels write after a value.</summary>
    public interface IUnits
    {
        Units Unit { get; }
        string Symbol { get; }
    }

    /// <summary>Builds the one selector string of an attribute.</summary>
    public interface ISelectorStringBuilder
    {
        IDictionary<string, int> BaseSelectorStringDictionary { get; }
        string GetSelectorString(IDriverOperations driverOperations, SelectorStringActionBuilder actions);
    }

    /// <summary>Builds the selector strings of a trace made of several driver traces.</summary>
    public interface ISelectorStringsBuilder
    {
        void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes);
        string[] GetSelectorStrings(IDriverOperations driverOperations);
    }

    /// <summary>Debug states of an instrument.</summary>
    public static class Debug
    {
        public enum InstrumentDebugState
        {
            None = 0,
            Tx = 1,
            Rx = 2,
        }
    }
}
