/*
 * Drives the phase noise measurement through HostSession against a simulated RFmx session, the way
 * the example host does. Settings go in as tag/value text through Apply, and readings are seeded
 * with PutReading. Measure then runs the measurement, and CheckStates recomputes which attributes
 * and actions are enabled or visible. The tests check the per-range value sent to the device, the
 * result rows, the two log-plot waveforms, and when the set-reference-waveform action may run.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Phase noise, run as the example host runs it.</summary>
    public class PhaseNoiseTests
    {
        /// <summary>
        /// Builds a host for the "PN" mode on a fresh simulated device; all given settings are
        /// applied, states checked and the device configured before the host is returned.
        /// </summary>
        private static HostSession Start(params string[] settings)
            => UserSettings.Apply(new HostSession(HostSession.LoadModeFactory(), "PN", new RFmxInstrMX("SimulatedDevice", string.Empty)), settings);

        [Fact]
        public void PhaseNoiseConfiguresRangesAndReadsResultsAndLogPlots()
        {
            // Manual range definition with two ranges, so that range index 1 exists when its stop
            // frequency is set on the next line.
            var host = Start("PhaseNoise_RangeDefinition=Manual", "PhaseNoise_Range_NumberofRanges=2");
            Assert.Null(host.Apply("PhaseNoise_Range_StopFrequency", 1, "1e7"));
            host.PutReading("PhaseNoise_Results_CarrierPower", null, -10);
            host.Measure();

            // Reads the stop frequency back from the session for the range selected by the
            // "range1" string, showing that the per-range setting reached the device.
            Assert.True(host.Session.TryGetAttributeValue("range1", 1245194, out var stop));
            Assert.Equal(1e7, stop);
            // Flattens every grouping and table, so rows can be found by their label alone.
            var rows = host.Measurement.GetResultsTablesGroupings().SelectMany(g => g.Tables).SelectMany(t => t.Rows).ToList();
            Assert.Equal(-10.0, rows.Single(r => r.Label == "Carrier Power").Cells.Single().Value);
            Assert.Contains(rows, r => r.Label == "Jitter");
            // The single visible trace carries its waveforms as data attributes, one per plotted
            // curve.
            var data = host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Select(d => (PointWaveform)d.Value).ToList();
            Assert.Equal(new[] { 31, 61 }, data.Select(w => w.Capacity));
            Assert.Equal(1e3, data[1].Samples[0].X, 3);
        }

        [Fact]
        public void SetReferenceWaveformCopiesTheMeasuredTraceOnceThereIsOne()
        {
            var host = Start();
            // Before anything has been measured there is no trace to copy, and running the action
            // throws.
            Assert.Throws<System.ArgumentException>(() => host.RunAction("PhaseNoise_Cancellation_SetReferenceWaveform"));

            // Cancellation is read back as off, so after Measure and CheckStates the action is
            // allowed to run.
            host.PutReading("PhaseNoise_Results_Cancellation_Enabled", null, 0);
            host.Measure();
            host.CheckStates();
            host.RunAction("PhaseNoise_Cancellation_SetReferenceWaveform");

            // The copied reference must hold the measured trace's X values as frequencies and its
            // Y values as phase noise, point for point.
            var measured = ((PointWaveform)host.Find("PhaseNoise_Measured_Trace").Value).Samples;
            Assert.Equal(measured.Select(p => p.X), ((DoubleArrayAttribute)host.Find("PhaseNoise_Cancellation_Frequency")).CurrentValue);
            Assert.Equal(measured.Select(p => p.Y), ((DoubleArrayAttribute)host.Find("PhaseNoise_Cancellation_ReferencePhaseNoise")).CurrentValue);

            // With cancellation on, the measured curve is no reference.
            host.PutReading("PhaseNoise_Results_Cancellation_Enabled", null, 1);
            host.Measure();
            host.CheckStates();
            Assert.False(host.Find("PhaseNoise_Cancellation_SetReferenceWaveform").Enabled);
        }
    }
}
