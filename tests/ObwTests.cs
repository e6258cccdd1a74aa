/*
 * Runs occupied bandwidth through HostSession on a simulated session. It checks that a bandwidth
 * percentage over 100 is refused and leaves the previous 99 in place, that a queued bandwidth
 * reading comes back after Measure, and that the spectrum trace covers the 5e6 span that was set.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Occupied bandwidth, run as the example host runs it.</summary>
    public class ObwTests
    {
        [Fact]
        public void ObwRefusesPercentagePastHundredAndReadsResultAndSpectrum()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = new HostSession(HostSession.LoadModeFactory(), "OBW", session);

            Assert.Null(host.Apply("OBW_Span", null, "5e6"));
            Assert.Null(host.Apply("OBW_BandwidthPercentage", null, "99"));
            // The refused 150 is not stored, so the value stays at 99.
            Assert.Contains("out of range", host.Apply("OBW_BandwidthPercentage", null, "150"));
            host.PutReading("OBW_Results_OccupiedBandwidth", null, 1.2e6);
            host.Measure();

            Assert.Equal(99.0, ((DoubleAttribute)host.Find("OBW_BandwidthPercentage")).CurrentValue);
            Assert.Equal(1.2e6, ((DoubleAttribute)host.Find("OBW_Results_OccupiedBandwidth")).CurrentValue);
            var spectrum = (Spectrum<float>)host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Single().Value;
            // The span, increment × (points − 1), must equal the 5e6 that was set.
            Assert.Equal(5e6, spectrum.FrequencyIncrement * (spectrum.GetData().Length - 1), 0);
        }
    }
}
