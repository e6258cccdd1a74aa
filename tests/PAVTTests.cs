/*
 * Runs PAVT, which the host names SEGMENTS, through HostSession with settings applied as tag=value
 * strings. In Step mode the segment interval spaces the segment start times on the device, in the
 * per-segment results and in the all-segments trace timing. Whether the segment count was set
 * decides whether enabling picks Step or List mode and which start-time control is shown. List
 * mode leaves the interval unsent.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>PAVT (named SEGMENTS) segments, segment timing and traces, run as the example host runs it.</summary>
    public class PAVTTests
    {
        /// <summary>
        /// Builds the host, applies the settings in order and returns the host.
        /// </summary>
        private static HostSession Create(RFmxInstrMX session, params string[] settings)
            => UserSettings.Apply(new HostSession(HostSession.LoadModeFactory(), "SEGMENTS", session), settings);

        [Fact]
        public void StepTimingReachesTheDeviceAndShapesResultsAndTraces()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            session.SetSimulatedTone(1e9, -10);
            var host = Create(session, "PAVT_SegmentListMode=Step", "PAVT_NumberofSegments=3", "PAVT_SegmentInterval=2e-3");
            host.Measure();

            Assert.True(session.TryGetAttributeValue("segment2", 1077252, out var start));
            // Segment 2 starts at 2 × 2e-3 = 4e-3 s, compared to nine decimal places.
            Assert.Equal(4e-3, (double)start, 9);
            Assert.Equal(new[] { 0, 2e-3, 4e-3 }, Enumerable.Range(0, 3).Select(i => ((DoubleAttribute)host.Find("PAVT_Results_MeasurementStartTime", i)).CurrentValue));
            var all = (AnalogWaveform<float>[])host.Find("PAVT_Trace_AmplitudeTraceForAllSegments").Value;
            Assert.Equal(new[] { 0, 2e-3, 4e-3 }, all.Select(w => w.PrecisionTiming.Start));
            // The per-segment amplitude trace is found among all traces and queried directly
            // before its value is read.
            var segment = host.Measurement.Traces.SelectMany(t => t.DataAttributes).First(a => a.Tag == "PAVT_Trace_AmplitudeTrace");
            segment.Query(host.DriverOperations);
            Assert.Equal(-10, ((AnalogWaveform<float>)segment.Value).GetRawData().Max(), 1);
        }

        [Theory]
        [InlineData(false, "Step", true)]
        [InlineData(true, "List", false)]
        public void EnablingPicksStepOnlyWhileTheSegmentCountIsUnset(bool setCount, string mode, bool segmentZeroVisible)
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            // An empty settings array leaves the segment count at its default.
            var host = Create(session, setCount ? new[] { "PAVT_NumberofSegments=2" } : new string[0]);
            host.Measure();

            Assert.Equal(mode, host.Find("PAVT_SegmentListMode").FormattedValue);
            // Step shows the segment-zero start time and hides the per-segment start of segment 0;
            // List does the reverse.
            Assert.Equal(segmentZeroVisible, host.Find("PAVT_SegmentZeroMeasurementStartTime").Visible);
            Assert.Equal(!segmentZeroVisible, host.Find("PAVT_MeasurementStartTime", 0).Visible);
        }

        [Fact]
        public void ListModeKeepsTheIntervalFromTheDevice()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            Create(session, "PAVT_NumberofSegments=3", "PAVT_SegmentInterval=2e-3");
            // In List mode the interval is not turned into a start time for segment 2 on the
            // device.
            Assert.False(session.TryGetAttributeValue("segment2", 1077252, out _));
        }
    }
}
