/*
 * Drives the mode's operations object, host.ModeOperations, against a simulated session as a host
 * would. The tests cover marker peak searches over a tone, the result list and selector strings
 * for named and snapshot results, and auto-level. They also cover acquisition control with a
 * software trigger and abort, and feeding spectrum and IQ waveforms back for analysis. The last
 * test covers configuration calls such as port selection, attribute reset, enabling the default
 * measurement and switching the signal name. Settings go in with Apply, which returns null when
 * accepted, and reach the device on Configure or Measure.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>The mode's markers, results and other operations, called as a host calls them.</summary>
    public class ModeOperationsTests
    {
        /// <summary>
        /// Selector indices for signal and result, both 0, shared by the selector-string calls.
        /// </summary>
        private static readonly Dictionary<string, int> SignalAndResult = new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } };

        private static HostSession Start(RFmxInstrMX session) => new HostSession(HostSession.LoadModeFactory(), "Spectrum", session);

        /// <summary>
        /// Reads the current value of a double attribute, optionally at a collection index.
        /// </summary>
        private static double Number(HostSession host, string tag, int? index = null) => ((DoubleAttribute)host.Find(tag, index)).CurrentValue;

        [Fact]
        public void MarkersSearchTheSpectrumForPeaksAndNextPeaks()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Start(session);
            session.SetSimulatedTone(1.002e9, -30);
            host.Apply("Spectrum_Span", null, "10e6");
            // Each marker gets a type, a peak search and, where the third field is non-empty, an X
            // location. Marker 0 seeks the peak and marker 1 is a delta marker placed at −1e6.
            // Markers 2 to 4 search left, right and for the next minimum left, all starting from
            // 1.004e9, and marker 5 seeks the peak.
            var markers = new[] { ("Normal", "Peak", ""), ("Delta", "Do Nothing", "-1e6"), ("Normal", "Next Left", "1.004e9"), ("Normal", "Next Right", "1.004e9"), ("Normal", "Next Minimum Left", "1.004e9"), ("Normal", "Peak", "") };
            foreach (var (marker, index) in markers.Select((m, i) => (m, i)))
            {
                Assert.Null(host.Apply("Marker_Type", index, marker.Item1));
                Assert.Null(host.Apply("Marker_Peak_Search", index, marker.Item2));
                // An empty location skips the Apply; otherwise the Apply must succeed.
                Assert.True(marker.Item3.Length == 0 || host.Apply("Marker_X_Location", index, marker.Item3) == null);
            }

            // Marker 1 may not reference itself, so 1 is refused and 0 is accepted.
            Assert.NotNull(host.Apply("Marker_Reference_Marker", 1, "1"));
            Assert.Null(host.Apply("Marker_Reference_Marker", 1, "0"));
            // Pointing marker 5 at trace 8 leaves its type control disabled, as asserted below.
            Assert.Null(host.Apply("Marker_Trace", 5, "8"));
            host.Measure();

            Assert.Equal(1.002e9, Number(host, "Marker_X_Location", 0), 0);
            Assert.Equal(-30, Number(host, "Marker_Y_Location", 0), 1);
            // Delta marker 1 reports relative to marker 0. X stays −1e6, and Y is the −100 floor
            // minus marker 0's −30, giving −70.
            Assert.Equal(-1e6, Number(host, "Marker_X_Location", 1), 0);
            Assert.Equal(-70, Number(host, "Marker_Y_Location", 1), 1);
            // Searching left from 1.004e9 finds the tone at 1.002e9. Nothing lies to the right, so
            // marker 3 stays at 1.004e9, and the next-minimum search also leaves marker 4 there.
            Assert.Equal(1.002e9, Number(host, "Marker_X_Location", 2), 0);
            Assert.Equal(1.004e9, Number(host, "Marker_X_Location", 3), 0);
            Assert.Equal(1.004e9, Number(host, "Marker_X_Location", 4), 0);
            Assert.True(host.Find("Marker_Type", 0).Enabled);
            Assert.False(host.Find("Marker_Type", 5).Enabled);

            // Above the tone, the threshold leaves no peak: the marker stays where it was put.
            Assert.Null(host.Apply("Marker_Peak_Threshold", null, "-20"));
            // The marker is moved off the tone, so an unchanged position after Measure shows that
            // the search found nothing.
            Assert.Null(host.Apply("Marker_X_Location", 0, "1.004e9"));
            host.Measure();
            Assert.Equal(1.004e9, Number(host, "Marker_X_Location", 0), 0);
            // Y is read at 1.004e9, on the −100 floor.
            Assert.Equal(-100, Number(host, "Marker_Y_Location", 0), 1);
        }

        [Fact]
        public void ResultsListTheActiveResultFirstAndInitiateCachesTheDoneOne()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Start(session);
            var operations = host.ModeOperations;
            // The first Measure leaves no cached result, while a second one does.
            host.Measure();
            Assert.False(operations.CachedResultAvailable);
            host.Measure();
            Assert.True(operations.CachedResultAvailable);

            operations.ChangeResult(new Result("A", ResultType.NamedResult));
            Assert.Equal("A", operations.CurrentResultName);
            // Initiating under result A and then changing the signal name leaves A listed first as
            // the active result, ahead of the default named result with the empty name.
            operations.Initiate();
            operations.ChangeSignalConfigurationName(string.Empty, session);
            var results = operations.GetAllResults().ToList();
            Assert.Equal(new[] { ("A", ResultType.ActiveResult), (string.Empty, ResultType.NamedResult) }, results.Select(r => (r.ResultName, r.ResultType)));

            // The snapshot entry ("**Result") addresses the default result, which the device reported.
            operations.ChangeResult(results[1]);
            // The default named result needs no selector, so the string is empty, while a snapshot
            // result is addressed as result::snap.
            operations.GetSelectorString(SignalAndResult, out var selectorString);
            Assert.Equal(string.Empty, selectorString);
            operations.ChangeResult(new Result(string.Empty, "snap", ResultType.SnapshotResult));
            operations.GetSelectorString(SignalAndResult, out selectorString);
            Assert.Equal("result::snap", selectorString);
            selectorString = "marker0";
            // Given a selector already holding marker0 and only the signal index, the snapshot
            // specifier is appended after a slash.
            operations.GetSnapshotStringSpecifiers(new Dictionary<string, int> { { "SpecAnSignal", 0 } }, ref selectorString);
            Assert.Equal("marker0/result::snap", selectorString);
        }

        [Fact]
        public void AutoLevelSetsTheReferenceLevelFromTheTone()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Start(session);
            session.SetSimulatedTone(1e9, -23.5);
            // The action runs, states are checked and the configuration is pushed before the
            // reference level is queried back. From a −23.5 dBm tone the result is −22.
            host.RunAction(AttributeTag.AutoLevel_ActionButton.ToString());
            host.CheckStates();
            host.Configure();

            Assert.Equal(-22, ((DoubleAttribute)host.QueryAttribute(AttributeTag.ReferenceLevel.ToString())).CurrentValue);
        }

        [Fact]
        public void AcquisitionControlAndAnalysisReachTheDevice()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Start(session);
            var operations = host.ModeOperations;
            // Nothing has been initiated yet, so no measurement is done.
            Assert.False(operations.IsMeasurementDone());
            Assert.Null(host.Apply("TriggerType", null, "Software"));
            host.Configure();
            // Commit on the empty signal name moves the device's SpecAn signal configuration to
            // Committed.
            operations.Commit(string.Empty);
            session.GetSignalConfigurationState(string.Empty, RFmxInstrMXPersonalities.SpecAn, out var state, out _);
            Assert.Equal(RFmxInstrMXSignalConfigurationState.Committed, state);

            // With a software trigger, Initiate alone does not finish the measurement; the trigger
            // does.
            operations.Initiate();
            Assert.False(operations.IsMeasurementDone());
            operations.SendSoftwareEdgeTrigger();
            Assert.True(operations.IsMeasurementDone());
            operations.ChangeResult(new Result("B", ResultType.NamedResult));
            operations.Initiate();
            // After an abort, a later software trigger no longer completes the measurement.
            operations.AbortMeasurements(string.Empty);
            operations.SendSoftwareEdgeTrigger();
            Assert.False(operations.IsMeasurementDone());

            // A three-point spectrum starting at 2e9 with 1e3 steps is analysed, then fetched back
            // with a timeout argument of 10, identical point for point.
            var given = new Spectrum<float>(new float[] { -50, -7, -50 }, 2e9, 1e3);
            operations.AnalyzeSpectrumWaveform(given);
            Spectrum<float> spectrum = null;
            StaticModeOperations.FetchSpectrumSpectrum(host.DriverOperations, string.Empty, 10, ref spectrum);
            Assert.Equal(given.GetData(), spectrum.GetData());
            var samples = new[] { new ComplexSingle(1, 0), new ComplexSingle(0, 1) };
            // Two IQ samples at 1e-6 spacing make the same round trip and come back as record 0.
            operations.AnalyzeIQWaveform(new ComplexWaveform<ComplexSingle>(samples, new PrecisionWaveformTiming(0, 1e-6)));
            StaticModeOperations.FetchIQTrace(host.DriverOperations, string.Empty, 10, 0, out var records);
            Assert.Equal(samples, records.Single().GetData());
        }

        [Fact]
        public void ConfigurationAndSignalOperationsReachTheDevice()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Start(session);
            var operations = host.ModeOperations;
            Assert.Null(host.Apply("SelectedPort", null, "if0"));
            Assert.Null(host.Apply("Spectrum_Span", null, "2e6"));
            host.Configure();
            operations.GetSelectedPorts(out var ports);
            Assert.Equal("if0", ports);
            // ResetAttribute on identifier 1085443, later read back as the span, removes it from
            // the device's set values.
            operations.ResetAttribute(string.Empty, 1085443);
            Assert.False(session.TryGetAttributeValue(string.Empty, 1085443, out _));
            // EnableDefaultMeasurement sets the Spectrum measurement's enable attribute to true.
            // The test takes that attribute's identifier from the Spectrum measurement factory.
            operations.EnableDefaultMeasurement();
            Assert.True(session.TryGetAttributeValue(string.Empty, new NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum.MeasurementFactory().MeasurementEnabledAttributeIdentifier, out var enabled) && (bool)enabled);

            // After Dispose the operations object still accepts a new signal name, B, and later
            // configurations are written under signal::B.
            operations.Dispose();
            operations.ChangeSignalConfigurationName("B", session);
            // SetValueFromText changes the span directly, outside Apply, and Configure still sends
            // it.
            host.Find("Spectrum_Span").SetValueFromText("3e6", host.AllAttributes);
            host.Configure();
            Assert.True(session.TryGetAttributeValue("signal::B", 1085443, out var span));
            Assert.Equal(3e6, (double)span);
            var monitored = new Result("M", ResultType.NamedResult);
            // Monitor mode takes over the given signal name and the very result object passed in.
            operations.InitializeForMonitorMode("B", monitored, session);
            Assert.Same(monitored, operations.CurrentResult);
            Assert.Equal("B", operations.ActiveSignalName);
        }
    }
}
