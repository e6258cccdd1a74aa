/*
 * Drives the ACP measurement through HostSession against a simulated RFmx session. Settings go in
 * with Apply, which returns null when a value is accepted and an error text when it is refused.
 * PutReading queues a reading, and Measure pushes the configuration and reads results and traces
 * back. One test checks device attributes, result tables, trace shapes and resizing of the offset
 * collection. The other checks how the measurement method and the IF output power offset auto
 * switch decide which advanced settings are shown or enabled.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Adjacent channel power, run as the example host runs it.</summary>
    public class AcpTests
    {
        /// <summary>
        /// Each test builds its own session and host, so device state set in one test is not
        /// carried into another.
        /// </summary>
        private static HostSession Start(out RFmxInstrMX session)
        {
            session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            return new HostSession(HostSession.LoadModeFactory(), "ACP", session);
        }

        [Fact]
        public void AcpRunsWithCarriersAndOffsets()
        {
            var host = Start(out var session);
            Assert.Null(host.Apply("ACP_Carrier_NumberofCarriers", null, "2"));
            Assert.Null(host.Apply("ACP_Offset_NumberofOffsets", null, "2"));
            Assert.Null(host.Apply("ACP_Carrier_Frequency", 1, "5e6"));
            Assert.Null(host.Apply("ACP_Offset_Enabled", 1, "False"));
            // Zero carriers is refused with an out-of-range message, so the carrier count stays at
            // 2 for the checks below.
            Assert.Contains("out of range", host.Apply("ACP_Carrier_NumberofCarriers", null, "0"));
            host.PutReading("ACP_Results_TotalCarrierPower", null, -10.3);
            host.PutReading("ACP_Results_UpperOffset_AbsolutePower", 0, -55);
            host.Measure();

            // Carrier 1's frequency reaches the device under the selector carrier1 and the numeric
            // attribute identifier used here.
            Assert.True(session.TryGetAttributeValue("carrier1", 1052676, out var frequency));
            Assert.Equal(5e6, frequency);
            // The last attribute collection holds one instance per offset, so setting two offsets
            // yields two instances.
            Assert.Equal(2, host.Measurement.AttributeCollections.Last().Instances.Count);
            Assert.Equal(-10.3, ((DoubleAttribute)host.Find("ACP_Results_TotalCarrierPower")).CurrentValue);
            var offsetTables = host.Measurement.GetResultsTablesGroupings().Single(g => g.Name == "Offset").Tables.ToList();
            Assert.Equal(new[] { "Lower", "Upper" }, offsetTables.Select(t => t.Name));
            // The Upper table has one row per offset. The reading queued for offset 0 lands in row
            // 0, column 3, while the Lower table, given no reading, shows NaN.
            Assert.Equal(2, offsetTables[1].Rows.Count);
            Assert.Equal(-55, ((DoubleAttribute)offsetTables[1].Rows[0].Cells[3]).CurrentValue);
            Assert.True(double.IsNaN(((DoubleAttribute)offsetTables[0].Rows[0].Cells[3]).CurrentValue));
            // Two carriers, and the lower and upper channel of the one enabled offset.
            var powers = (Spectrum<float>[])host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Last().Value;
            Assert.Equal(4, powers.Length);
            // Sample 50 of carrier 1's trace sits at 1.005e9, which is 5e6 above 1e9 and matches
            // the 5e6 applied to carrier 1.
            Assert.Equal(1.005e9, powers[1].StartFrequency + 50 * powers[1].FrequencyIncrement, 0);
            // Shrinking the offset count to 1 drops the collection to a single instance.
            Assert.Null(host.Apply("ACP_Offset_NumberofOffsets", null, "1"));
            Assert.Single(host.Measurement.AttributeCollections.Last().Instances);
        }

        /// <summary>
        /// Each row gives the method and the auto switch, then whether the auto switch and near
        /// offset are visible, whether the far offset is enabled and whether the FFT size is
        /// visible. Only Dynamic Range with auto off enables the far offset.
        /// </summary>
        [Theory]
        [InlineData("Normal", "False", false, false, false)]
        [InlineData("Dynamic Range", "True", true, false, false)]
        [InlineData("Dynamic Range", "False", true, true, false)]
        [InlineData("Sequential FFT", "False", false, false, true)]
        public void MeasurementMethodDecidesTheAdvancedSettings(string method, string offsetAuto, bool autoVisible, bool offsetEnabled, bool fftSizeVisible)
        {
            var host = Start(out _);
            Assert.Null(host.Apply("ACP_MeasurementMethod", null, method));
            Assert.Null(host.Apply("ACP_Advanced_IFOutputPowerOffsetAuto", null, offsetAuto));
            // Visibility and enabled state are read only after CheckStates has run over the
            // applied settings.
            host.CheckStates();

            Assert.Equal(autoVisible, host.Find("ACP_Advanced_IFOutputPowerOffsetAuto").Visible);
            Assert.Equal(autoVisible, host.Find("ACP_Advanced_NearIFOutputPowerOffset").Visible);
            Assert.Equal(offsetEnabled, host.Find("ACP_Advanced_FarIFOutputPowerOffset").Enabled);
            Assert.Equal(fftSizeVisible, host.Find("ACP_Advanced_SequentialFFTSize").Visible);
        }
    }
}
