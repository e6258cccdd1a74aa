// Stand-in for the device driver, not the real product: a plain stand-in that lets the
// plug-in's code run. Every fetch computes its data from the session's simulated tone.
using System;
using System.Collections.Generic;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.SpecAnMX
{
    /// <summary>
    /// One SpecAn signal configuration of a session, with its measurement sub-objects.
    /// </summary>
    public sealed partial class RFmxSpecAnMX : IDisposable
    {
        private const int SelectedPortsId = 1052669;
        private const int SpectrumEnabledId = 1085440;
        private const int TriggerTypeId = 1048580;
        private const int SoftwareTrigger = 3;

        private readonly List<string> _resultNames = new List<string>();
        private readonly List<string> _cachedNames = new List<string>();

        internal RFmxSpecAnMX(RFmxInstrMX session, string signalName)
        {
            Session = session;
            SignalName = signalName;
            Acp = new RFmxSpecAnMXAcp(this);
            Ampm = new RFmxSpecAnMXAmpm(this);
            Ccdf = new RFmxSpecAnMXCcdf(this);
            Chp = new RFmxSpecAnMXChp(this);
            Harm = new RFmxSpecAnMXHarm(this);
            IM = new RFmxSpecAnMXIM(this);
            IQ = new RFmxSpecAnMXIQ(this);
            Marker = new RFmxSpecAnMXMarker(this);
            NF = new RFmxSpecAnMXNF(this);
            Obw = new RFmxSpecAnMXObw(this);
            Pavt = new RFmxSpecAnMXPavt(this);
            PhaseNoise = new RFmxSpecAnMXPhaseNoise(this);
            Sem = new RFmxSpecAnMXSem(this);
            Spectrum = new RFmxSpecAnMXSpectrum(this);
            Spur = new RFmxSpecAnMXSpur(this);
            Txp = new RFmxSpecAnMXTxp(this);
        }

        public RFmxSpecAnMXAcp Acp { get; }

        public RFmxSpecAnMXAmpm Ampm { get; }

        public RFmxSpecAnMXCcdf Ccdf { get; }

        public RFmxSpecAnMXChp Chp { get; }

        public RFmxSpecAnMXHarm Harm { get; }

        public RFmxSpecAnMXIM IM { get; }

        public RFmxSpecAnMXIQ IQ { get; }

        public RFmxSpecAnMXMarker Marker { get; }

        public RFmxSpecAnMXNF NF { get; }

        public RFmxSpecAnMXObw Obw { get; }

        public RFmxSpecAnMXPavt Pavt { get; }

        public RFmxSpecAnMXPhaseNoise PhaseNoise { get; }

        public RFmxSpecAnMXSem Sem { get; }

        public RFmxSpecAnMXSpectrum Spectrum { get; }

        public RFmxSpecAnMXSpur Spur { get; }

        public RFmxSpecAnMXTxp Txp { get; }

        internal RFmxInstrMX Session { get; }

        internal string SignalName { get; }

        internal RFmxInstrMXSignalConfigurationState State { get; private set; } = RFmxInstrMXSignalConfigurationState.Invalid;

        internal string ActiveResultName { get; private set; } = string.Empty;

        internal int ResultCount => _resultNames.Count;

        /// <summary>
        /// The result of a measurement initiated with a software trigger that has not come yet.
        /// </summary>
        internal string PendingResultName { get; private set; }

        /// <summary>
        /// An I/Q waveform handed to AnalyzeIQ1Waveform, fetched by the next I/Q fetch in place
        /// of an acquisition.
        /// </summary>
        internal ComplexWaveform<ComplexSingle> AnalyzedIQ { get; private set; }

        /// <summary>
        /// A spectrum handed to AnalyzeSpectrum1Waveform, fetched by the next spectrum fetch in
        /// place of an acquisition.
        /// </summary>
        internal Spectrum<float> AnalyzedSpectrum { get; private set; }

        #region Selector strings

        /// <summary>
        /// Gives "result::NAME", "" for an empty name, and a result selector unchanged.
        /// </summary>
        public static string BuildResultString(string resultName)
        {
            if (string.IsNullOrEmpty(resultName) || resultName.StartsWith(SelectorString.ResultPrefix, StringComparison.Ordinal))
            {
                return resultName ?? string.Empty;
            }

            return SelectorString.ResultPrefix + resultName;
        }

        public static string BuildCarrierString2(string selectorString, int carrierNumber)
        {
            return SelectorString.Append(selectorString, "carrier" + carrierNumber);
        }

        public static string BuildOffsetString2(string selectorString, int offsetNumber)
        {
            return SelectorString.Append(selectorString, "offset" + offsetNumber);
        }

        public static string BuildHarmonicString2(string selectorString, int harmonicNumber)
        {
            return SelectorString.Append(selectorString, "harmonic" + harmonicNumber);
        }

        public static string BuildMarkerString2(string selectorString, int markerNumber)
        {
            return SelectorString.Append(selectorString, "marker" + markerNumber);
        }

        public static string BuildRangeString2(string selectorString, int rangeNumber)
        {
            return SelectorString.Append(selectorString, "range" + rangeNumber);
        }

        public static string BuildSpurString2(string selectorString, int spurNumber)
        {
            return SelectorString.Append(selectorString, "spur" + spurNumber);
        }

        public static string BuildIntermodString(string selectorString, int intermodNumber)
        {
            return SelectorString.Append(selectorString, "intermod" + intermodNumber);
        }

        public static string BuildSegmentString(string selectorString, int segmentNumber)
        {
            return SelectorString.Append(selectorString, "segment" + segmentNumber);
        }

        #endregion

        #region Measurement control

        public int SelectMeasurements(string selectorString, RFmxSpecAnMXMeasurementTypes measurements, bool enableAllTraces)
        {
            if ((measurements & RFmxSpecAnMXMeasurementTypes.Spectrum) != 0)
            {
                Store(selectorString, SpectrumEnabledId, true);
            }

            return 0;
        }

        public int Commit(string selectorString)
        {
            State = RFmxInstrMXSignalConfigurationState.Committed;
            return 0;
        }

        /// <summary>
        /// Commits, records the result name as the active one and marks it done: the simulated
        /// input needs no acquisition time. With a software trigger it waits for the trigger.
        /// </summary>
        public int Initiate(string selectorString, string resultName)
        {
            AnalyzedIQ = null;
            AnalyzedSpectrum = null;
            PendingResultName = null;
            if (Config(TriggerTypeId, 0) == SoftwareTrigger)
            {
                State = RFmxInstrMXSignalConfigurationState.Committed;
                PendingResultName = resultName ?? string.Empty;
                return 0;
            }

            Complete(resultName);
            return 0;
        }

        public int AnalyzeIQ1Waveform(string selectorString, string resultName, ComplexWaveform<ComplexSingle> iq, bool reset, long reserved)
        {
            Complete(resultName);
            AnalyzedIQ = iq;
            return 0;
        }

        public int AnalyzeSpectrum1Waveform(string selectorString, string resultName, Spectrum<float> spectrum, bool reset, long reserved)
        {
            Complete(resultName);
            AnalyzedSpectrum = spectrum;
            return 0;
        }

        public int WaitForMeasurementComplete(string selectorString, double timeout)
        {
            return 0;
        }

        public int CheckMeasurementStatus(string selectorString, out bool isDone)
        {
            var name = SelectorString.ResultName(selectorString);
            isDone = name != PendingResultName && (_resultNames.Contains(name) || _cachedNames.Contains(name));
            return 0;
        }

        /// <summary>
        /// Drops a measurement still waiting for its trigger.
        /// </summary>
        public int AbortMeasurements(string selectorString)
        {
            PendingResultName = null;
            return 0;
        }

        /// <summary>
        /// Completes the measurement waiting for a software trigger.
        /// </summary>
        public int SendSoftwareEdgeTrigger()
        {
            if (PendingResultName != null)
            {
                Complete(PendingResultName);
                PendingResultName = null;
            }

            return 0;
        }

        /// <summary>
        /// Lists the named results initiated so far; the default result ("") is only reported
        /// through defaultResultExists.
        /// </summary>
        public int GetAllNamedResultNames(string selectorString, out string[] resultNames, out bool defaultResultExists)
        {
            resultNames = _resultNames.FindAll(name => name.Length > 0).ToArray();
            defaultResultExists = _resultNames.Contains(string.Empty);
            return 0;
        }

        /// <summary>
        /// Keeps the result under a new cache name and answers its selector string.
        /// </summary>
        public int CacheResult(string selectorString, out string cachedResultName)
        {
            var name = "cache" + _cachedNames.Count;
            _cachedNames.Add(name);
            cachedResultName = SignalName.Length > 0
                ? SelectorString.SignalPrefix + SignalName + "/" + SelectorString.ResultPrefix + name
                : SelectorString.ResultPrefix + name;
            return 0;
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Answers a reference level a little above the power found within the bandwidth around
        /// the centre frequency (anywhere when the bandwidth is not positive), and stores it.
        /// </summary>
        public int AutoLevel(string selectorString, double bandwidth, double measurementInterval, out double referenceLevel)
        {
            var inBand = bandwidth <= 0 || InBand(CentreFrequency, bandwidth);
            referenceLevel = Math.Ceiling((inBand ? TonePower : RFmxInstrMX.NoiseFloor) + 1.0);
            Store(string.Empty, ReferenceLevelId, referenceLevel);
            return 0;
        }

        public int GetSelectedPorts(string selectorString, out string selectedPorts)
        {
            selectedPorts = Read(selectorString, SelectedPortsId) as string ?? string.Empty;
            return 0;
        }

        public int ResetAttribute(string selectorString, RFmxSpecAnMXPropertyId attributeId)
        {
            SelectorString.Split(selectorString, out var signal, out var path);
            Session.Remove(signal ?? SignalName, path, (int)attributeId);
            return 0;
        }

        /// <summary>
        /// Does nothing: the configuration belongs to the session, which keeps it for the next
        /// request of this signal name.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        private void Complete(string resultName)
        {
            resultName = resultName ?? string.Empty;
            State = RFmxInstrMXSignalConfigurationState.Committed;
            ActiveResultName = resultName;
            if (!_resultNames.Contains(resultName))
            {
                _resultNames.Add(resultName);
            }
        }
    }
}
