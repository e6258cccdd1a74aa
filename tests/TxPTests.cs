/*
 * Runs a transmit-power measurement on a simulated device through the host: it sets a tone,
 * applies settings, seeds one result reading and measures. It then checks the value written to the
 * device, both result attributes and the single visible power trace.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Transmit power, run as the example host runs it.</summary>
    public class TxPTests
    {
        [Fact]
        public void TxPConfiguresTheDeviceAndReadsResultsAndPowerTrace()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = new HostSession(HostSession.LoadModeFactory(), "TxP", session);
            session.SetSimulatedTone(2.4e9, -20);

            Assert.Null(host.Apply("CenterFrequency", null, "2.4e9"));
            Assert.Null(host.Apply("TxP_AveragingCount", null, "5"));
            // A count of zero is rejected with a message, so the earlier accepted value of 5
            // should stay in place.
            Assert.Contains("out of range", host.Apply("TxP_AveragingCount", null, "0"));
            host.PutReading("TxP_Result_AverageMeanPower", null, -20.5);
            host.Measure();

            // After Measure, the device holds 5 under this attribute id.
            Assert.True(session.TryGetAttributeValue(string.Empty, 1093637, out var count));
            Assert.Equal(5L, count);
            Assert.Equal(-20.5, ((DoubleAttribute)host.Find("TxP_Result_AverageMeanPower")).CurrentValue);
            // No reading was seeded for maximum power, so it reads as NaN.
            Assert.True(double.IsNaN(((DoubleAttribute)host.Find("TxP_Result_MaximumPower")).CurrentValue));
            var traceAttribute = (IRFmxTraceAttribute)host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Single();
            Assert.Same(Units.Seconds, traceAttribute.XAxisUnits);
            var trace = (AnalogWaveform<float>)traceAttribute.Value;
            // The trace peak should match the simulated tone's -20 level to within 1 decimal
            // place.
            Assert.Equal(-20, trace.GetRawData().Max(), 1);
        }
    }
}
