/*
 * Tests drive AMPM through a HostSession on a simulated RFmxInstrMX session, with its reference
 * waveform read from a text file. Load fixes the order of calls: apply the file path, check
 * states, configure, run the load action, then check states and configure once more. The first
 * test reads the device's signal configuration, traces and results tables; the second shows that
 * no reference reaches the device for a missing file or without the load action.
 */
using System.IO;
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>AMPM and its reference-waveform download, run as the example host runs it.</summary>
    public class AMPMTests
    {
        private static HostSession Load(RFmxInstrMX session, string filePath)
        {
            var host = new HostSession(HostSession.LoadModeFactory(), "AMPM", session);
            // The test expects Apply to answer null for the path value.
            Assert.Null(host.Apply("AMPM_Waveform_FilePath", null, filePath));
            host.CheckStates();
            host.Configure();
            host.RunAction("AMPM_LoadReferenceWaveformActionButton");
            // Checking states and configuring again after the action makes the later assertions
            // see the configuration as it stands after the load.
            host.CheckStates();
            host.Configure();
            return host;
        }

        [Fact]
        public void LoadedReferenceReachesTheDeviceAndDrivesTheTraces()
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "1e6" }.Concat(Enumerable.Range(1, 200).Select(i => (i * 1e-3).ToString("R", System.Globalization.CultureInfo.InvariantCulture) + ",0")));
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Load(session, file);

            var reference = session.GetSpecAnSignalConfiguration().Ampm.Configuration.ReferenceWaveform;
            Assert.Equal(200, reference.SampleCount);
            Assert.Equal(1e-6, reference.PrecisionTiming.Increment);
            host.Measure();
            var amToAm = ((System.Collections.Generic.IEnumerable<PointWaveform>)host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Single().Value).ToList();
            Assert.Equal(200, amToAm[0].Samples.Length);
            var relativePower = host.Measurement.Traces.SelectMany(t => t.DataAttributes).First(a => a.Tag == "AMPM_Trace_RelativePower");
            // The relative-power trace is queried explicitly before its value is read.
            relativePower.Query(host.DriverOperations);
            Assert.Equal(200, ((AnalogWaveform<float>)relativePower.Value).GetRawData().Length);
            Assert.Contains(host.Measurement.GetResultsTablesGroupings().SelectMany(g => g.Tables).SelectMany(t => t.Rows), r => r.Label == "Mean Linear Gain");
        }

        [Fact]
        public void NothingIsDownloadedFromAMissingFileOrWithoutThePopup()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Load(session, Path.Combine(Path.GetTempPath(), "no-such-reference.txt"));
            // A missing file still leaves AMPM_DownloadWaveform reading "True", yet the device
            // gets no reference.
            Assert.Equal("True", host.Find("AMPM_DownloadWaveform").FormattedValue);
            Assert.Null(session.GetSpecAnSignalConfiguration().Ampm.Configuration.ReferenceWaveform);

            var file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "1e6", "0.1,0.1" });
            var other = new RFmxInstrMX("SimulatedDevice", string.Empty);
            // This host never runs the load action, so even a readable one-sample file sends
            // nothing.
            var unconfirmed = new HostSession(HostSession.LoadModeFactory(), "AMPM", other);
            Assert.Null(unconfirmed.Apply("AMPM_Waveform_FilePath", null, file));
            unconfirmed.Configure();
            Assert.Null(other.GetSpecAnSignalConfiguration().Ampm.Configuration.ReferenceWaveform);
        }
    }
}
