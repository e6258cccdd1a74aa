/*
 * Tests spurious emissions on a simulated device, configured through indexed range settings in
 * HostSession. After Measure, the single visible trace holds an array of spectra, and detected
 * spurs appear as nested collections under each range. The tests cover the per-range spectra and
 * spur visibility, and how the trace range index limits the trace to one range's spectrum.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Spurious emissions: ranges, per-range results and one spectrum per range.</summary>
    public class SpurTests
    {
        private static HostSession Start(out RFmxInstrMX session)
        {
            session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            return new HostSession(HostSession.LoadModeFactory(), "Spur", session);
        }

        /// <summary>
        /// The single visible trace holds one data attribute, whose value is an array of spectra
        /// with one entry per range shown.
        /// </summary>
        private static Spectrum<float>[] Spectra(HostSession host)
            => (Spectrum<float>[])host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Single().Value;

        [Fact]
        public void SpurMeasuresEachRangeAndReadsItsDetectedSpurs()
        {
            var host = Start(out var session);
            // The -40 dBm tone at 1.5e9 lies only inside range 1, which runs from 1e9 to 2e9; the
            // peak check on spectra[1] depends on this.
            session.SetSimulatedTone(1.5e9, -40);
            Assert.Null(host.Apply("Spur_Range_NumberofRanges", null, "2"));
            Assert.Null(host.Apply("Spur_Range_StartFrequency", 1, "1e9"));
            Assert.Null(host.Apply("Spur_Range_StopFrequency", 1, "2e9"));
            // Range 0 reports a single detected spur.
            host.PutReading("Spur_Results_Range_Spur_NumberofDetectedSpurs", 0, 1);
            host.Measure();

            var spectra = Spectra(host);
            Assert.Equal(2, spectra.Length);
            Assert.Equal(1e9, spectra[1].StartFrequency);
            Assert.Equal(-40, spectra[1].GetData().Max(), 1);
            var ranges = host.CollectionDictionary["Spur_Results_Spur_Range_RangeIndex"].Instances;
            Assert.Equal(2, ranges.Count);
            var spurs = ranges[0].Collections.Single().Instances;
            // The spur collection holds 10 instances whatever the count; only the first, matching
            // the one detected spur, is visible.
            Assert.Equal(10, spurs.Count);
            Assert.True(spurs[0].Attributes.All(a => a.Visible));
            Assert.DoesNotContain(spurs[1].Attributes, a => a.Visible);
        }

        [Fact]
        public void TraceRangeIndexRunsFromMinusOneToTheLastRangeAndPicksOneSpectrum()
        {
            var host = Start(out _);
            Assert.Null(host.Apply("Spur_Range_NumberofRanges", null, "2"));
            // With two ranges, an index of 2 or -2 is rejected, while 1 is accepted.
            Assert.Contains("out of range", host.Apply("Spur_TraceRangeIndex", null, "2"));
            Assert.Contains("out of range", host.Apply("Spur_TraceRangeIndex", null, "-2"));
            Assert.Null(host.Apply("Spur_TraceRangeIndex", null, "1"));
            Assert.Null(host.Apply("Spur_Range_StartFrequency", 1, "1e9"));
            host.Measure();

            // Index 1 narrows the trace to a single spectrum, that of range 1, which starts at
            // 1e9.
            Assert.Equal(1e9, Spectra(host).Single().StartFrequency);
        }
    }
}
