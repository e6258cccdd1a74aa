// Stand-in for the device driver, not the real product: a plain stand-in that lets the
// plug-in's code run. It keeps attribute values in a store and simulates one tone over a
// noise floor as its input.
using System;
using System.Collections.Generic;
using NationalInstruments.RFmx.SpecAnMX;

namespace NationalInstruments.RFmx.InstrMX
{
    /// <summary>
    /// The instrument session: signal configurations by name, the attribute store and the
    /// simulated input.
    /// </summary>
    public sealed class RFmxInstrMX
    {
        /// <summary>
        /// Power of every spectrum bin, and of the input wherever the tone is not, in dBm.
        /// </summary>
        internal const double NoiseFloor = -100.0;

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly Dictionary<string, RFmxSpecAnMX> _signals = new Dictionary<string, RFmxSpecAnMX>();
        private double? _toneFrequency;

        public RFmxInstrMX(string resourceName, string optionString)
        {
        }

        /// <summary>
        /// Power of the simulated tone in dBm.
        /// </summary>
        internal double TonePower { get; private set; } = -10.0;

        /// <summary>
        /// Gives the signal configuration of the default (unnamed) signal.
        /// </summary>
        public RFmxSpecAnMX GetSpecAnSignalConfiguration()
        {
            return GetSpecAnSignalConfiguration(string.Empty);
        }

        /// <summary>
        /// Gives the signal configuration of that name, made on first use; it shares this
        /// session's store.
        /// </summary>
        public RFmxSpecAnMX GetSpecAnSignalConfiguration(string signalName)
        {
            signalName = signalName ?? string.Empty;
            if (!_signals.TryGetValue(signalName, out var signal))
            {
                signal = new RFmxSpecAnMX(this, signalName);
                _signals.Add(signalName, signal);
            }

            return signal;
        }

        public int GetActiveResultName(string selectorString, RFmxInstrMXPersonalities personality, out string resultName, out int signalConfigurationState)
        {
            var signal = FindSignal(selectorString);
            resultName = signal.ActiveResultName;
            signalConfigurationState = (int)signal.State;
            return 0;
        }

        public int GetSignalConfigurationState(string selectorString, RFmxInstrMXPersonalities personality, out RFmxInstrMXSignalConfigurationState signalConfigurationState, out ulong numberOfResults)
        {
            var signal = FindSignal(selectorString);
            signalConfigurationState = signal.State;
            numberOfResults = (ulong)signal.ResultCount;
            return 0;
        }

        /// <summary>
        /// Stand-in only: stores a value as given under the selector's signal and path.
        /// </summary>
        public void SetAttributeValue(string selectorString, int attributeId, object value)
        {
            SelectorString.Split(selectorString, out var signal, out var path);
            Set(signal ?? string.Empty, path, attributeId, value);
        }

        /// <summary>
        /// Stand-in only: reads what the store holds under the selector's signal and path.
        /// </summary>
        public bool TryGetAttributeValue(string selectorString, int attributeId, out object value)
        {
            SelectorString.Split(selectorString, out var signal, out var path);
            return TryGet(signal ?? string.Empty, path, attributeId, out value);
        }

        /// <summary>
        /// Stand-in only: puts the simulated tone at a fixed frequency (Hz) and power (dBm).
        /// Until then it follows the configured centre frequency at -10 dBm.
        /// </summary>
        public void SetSimulatedTone(double frequency, double power)
        {
            _toneFrequency = frequency;
            TonePower = power;
        }

        /// <summary>
        /// The tone's frequency: the one set, else the given centre frequency.
        /// </summary>
        internal double ToneFrequency(double centreFrequency)
        {
            return _toneFrequency ?? centreFrequency;
        }

        internal bool TryGet(string signal, string path, int attributeId, out object value)
        {
            return _values.TryGetValue(Key(signal, path, attributeId), out value);
        }

        internal void Set(string signal, string path, int attributeId, object value)
        {
            _values[Key(signal, path, attributeId)] = value;
        }

        internal void Remove(string signal, string path, int attributeId)
        {
            _values.Remove(Key(signal, path, attributeId));
        }

        private static string Key(string signal, string path, int attributeId)
        {
            return signal + "\n" + path + "\n" + attributeId;
        }

        private RFmxSpecAnMX FindSignal(string selectorString)
        {
            SelectorString.Split(selectorString, out var signal, out _);
            if (!_signals.TryGetValue(signal ?? string.Empty, out var found))
            {
                throw new InvalidOperationException("The signal configuration '" + signal + "' does not exist.");
            }

            return found;
        }
    }

    /// <summary>
    /// Selector strings: components joined with '/', such as "signal::s/result::r/carrier0".
    /// </summary>
    internal static class SelectorString
    {
        internal const string SignalPrefix = "signal::";
        internal const string ResultPrefix = "result::";

        /// <summary>
        /// Splits a selector into its signal name (null when it names none) and the path of its
        /// other components; a result component is dropped.
        /// </summary>
        internal static void Split(string selectorString, out string signal, out string path)
        {
            signal = null;
            var parts = new List<string>();
            foreach (var component in (selectorString ?? string.Empty).Split('/'))
            {
                if (component.StartsWith(SignalPrefix, StringComparison.Ordinal))
                {
                    signal = component.Substring(SignalPrefix.Length);
                }
                else if (component.Length > 0 && !component.StartsWith(ResultPrefix, StringComparison.Ordinal))
                {
                    parts.Add(component);
                }
            }

            path = string.Join("/", parts);
        }

        /// <summary>
        /// Gives the name of the selector's result component, or "" when it has none.
        /// </summary>
        internal static string ResultName(string selectorString)
        {
            foreach (var component in (selectorString ?? string.Empty).Split('/'))
            {
                if (component.StartsWith(ResultPrefix, StringComparison.Ordinal))
                {
                    return component.Substring(ResultPrefix.Length);
                }
            }

            return string.Empty;
        }

        internal static string Append(string selectorString, string component)
        {
            return string.IsNullOrEmpty(selectorString) ? component : selectorString + "/" + component;
        }

        /// <summary>
        /// Gives the index of a component such as "harmonic2" (here 2), or -1 when there is none.
        /// </summary>
        internal static int Index(string selectorString, string name)
        {
            foreach (var component in (selectorString ?? string.Empty).Split('/'))
            {
                if (component.StartsWith(name, StringComparison.Ordinal)
                    && int.TryParse(component.Substring(name.Length), out var index))
                {
                    return index;
                }
            }

            return -1;
        }
    }

    public enum RFmxInstrMXPersonalities
    {
        SpecAn = 1
    }

    public enum RFmxInstrMXSignalConfigurationState
    {
        Invalid = 0,
        Committed = 1
    }

    public enum RFmxInstrMXAttributeAuthor
    {
        ValueWasUnset = 0,
        RFmx = 1
    }
}
