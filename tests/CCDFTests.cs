/*
 * Runs CCDF through HostSession on a simulated session. It checks that the record count reaches
 * the device, that a queued mean-power reading comes back after Measure, and that the visible
 * trace carries both the measured and the Gaussian probability curves.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>CCDF, run as the example host runs it.</summary>
    public class CCDFTests
    {
        [Fact]
        public void CCDFConfiguresRecordsAndReadsResultAndBothProbabilityTraces()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = new HostSession(HostSession.LoadModeFactory(), "CCDF", session);

            Assert.Null(host.Apply("CCDF_NumberofRecords", null, "2"));
            host.PutReading("CCDF_Results_MeanPower", null, -12);
            host.Measure();

            // The record count is stored on the device as a long under the empty selector.
            Assert.True(session.TryGetAttributeValue(string.Empty, 1056772, out var records));
            Assert.Equal(2L, records);
            Assert.Equal(-12.0, ((DoubleAttribute)host.Find("CCDF_Results_MeanPower")).CurrentValue);
            var traces = host.Measurement.DefaultVisibleTraces.Single().DataAttributes.ToDictionary(a => a.Tag, a => ((AnalogWaveform<float>)a.Value).GetRawData());
            Assert.Equal(100, traces["CCDF_Trace_ProbabilitiesTrace"][0], 1);
            // At index 0 the measured curve reads 100 and the Gaussian reference about 36.79,
            // which is 100·e⁻¹, each to one decimal place.
            Assert.Equal(36.79, traces["CCDF_Trace_GaussianProbabilitiesTrace"][0], 1);
        }
    }
}
