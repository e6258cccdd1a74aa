/*
 * Runs channel power over a simulated 1e9 Hz, −15 dBm tone and queues total and carrier readings.
 * It then checks that Measure writes those readings, formatted to two decimals with units, into
 * the result tables, and that the spectrum trace peaks on the tone and spans the 2e6 that was set.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Channel power, run as the example host runs it.</summary>
    public class ChPTests
    {
        [Fact]
        public void ChPReadsTotalAndCarrierResultsIntoTablesAndSpectrumTrace()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = new HostSession(HostSession.LoadModeFactory(), "ChP", session);
            session.SetSimulatedTone(1e9, -15);

            Assert.Null(host.Apply("CenterFrequency", null, "1e9"));
            Assert.Null(host.Apply("ChP_Span", null, "2e6"));
            host.PutReading("ChP_Result_TotalCarrierPower", null, -15.2);
            host.PutReading("ChP_Result_Carrier_AbsolutePower", 0, -15.3);
            host.Measure();

            // Cells may be null, hence the null-conditional access when searching for the
            // formatted total.
            var tables = host.Measurement.GetResultsTablesGroupings().SelectMany(g => g.Tables).ToList();
            Assert.Contains(tables.SelectMany(t => t.Rows), r => r.Cells.Any(c => c?.FormattedValue == "-15.20 dBm"));
            // The carrier table is the one with a single row and more than one column, and that
            // row holds the carrier reading.
            var carrier = tables.Single(t => t.Rows.Count() == 1 && t.Columns.Count() > 1).Rows.Single();
            Assert.Contains(carrier.Cells, c => c?.FormattedValue == "-15.30 dBm");
            var spectrum = (Spectrum<float>)host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Single().Value;
            var data = spectrum.GetData();
            // The bin with the largest value, mapped back through start frequency and increment,
            // gives the tone's 1e9 frequency.
            Assert.Equal(1e9, spectrum.StartFrequency + System.Array.IndexOf(data, data.Max()) * spectrum.FrequencyIncrement, 0);
            // N points cover N − 1 increments, so increment × (length − 1) is the span, 2e6.
            Assert.Equal(2e6, spectrum.FrequencyIncrement * (data.Length - 1), 0);
        }
    }
}
