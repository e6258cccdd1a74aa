/*
 * Runs the spectral emission mask measurement on a simulated device that carries a tone, through
 * the same HostSession calls the example host uses. Offsets are configured as indexed settings,
 * readings are seeded, and Measure produces result values, a spectrum trace and two mask traces.
 * One test checks the spectrum span and the absolute and relative mask values bin by bin. The
 * other checks how the result formatter splits per-offset results into Lower and Upper tables.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Spectral emission mask, run as the example host runs it.</summary>
    public class SemTests
    {
        /// <summary>
        /// The simulated session carries a -10 dBm tone at 1 GHz, and the relative mask limits are
        /// added to that level.
        /// </summary>
        private static HostSession Start(out RFmxInstrMX session)
        {
            session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            session.SetSimulatedTone(1e9, -10);
            return new HostSession(HostSession.LoadModeFactory(), "SEM", session);
        }

        [Fact]
        public void SemRunsWithMasksFromTheConfiguredOffsets()
        {
            var host = Start(out _);
            Assert.Null(host.Apply("CenterFrequency", null, "1e9"));
            Assert.Null(host.Apply("SEM_Offset_NumberofOffsets", null, "2"));
            // Offset 1 is disabled, so only the segment of offset 0 contributes mask points.
            Assert.Null(host.Apply("SEM_Offset_Enabled", 1, "False"));
            Assert.Null(host.Apply("SEM_Offset_StopFrequency", 0, "3e6"));
            Assert.Null(host.Apply("SEM_Offset_AbsoluteLimit_Start", 0, "-40"));
            // A negative start frequency is refused with an out-of-range message, which leaves
            // offset 0 unchanged.
            Assert.Contains("out of range", host.Apply("SEM_Offset_StartFrequency", 0, "-1"));
            host.PutReading("SEM_Results_TotalCarrierPower", null, -10.1);
            host.Measure();

            Assert.Equal(-10.1, ((DoubleAttribute)host.Find("SEM_Results_TotalCarrierPower")).CurrentValue);
            var data = host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Select(a => (Spectrum<float>)a.Value).ToList();
            // The spectrum spans the offset stop on each side of the centre: 1e9 ± 3e6 gives 997e6
            // to 1003e6.
            var spectrum = data[0];
            Assert.Equal(997e6, spectrum.StartFrequency);
            Assert.Equal(1003e6, spectrum.StartFrequency + (spectrum.SampleCount - 1) * spectrum.FrequencyIncrement, 0);
            // Maps a frequency to its nearest bin; for 998e6 the index is round((998e6 - 997e6) /
            // increment).
            float At(Spectrum<float> s, double frequency) => s.GetData()[(int)System.Math.Round((frequency - s.StartFrequency) / s.FrequencyIncrement)];
            // Absolute mask: -40 on both sides of the carrier, and NaN at the carrier itself,
            // where no offset segment lies.
            Assert.Equal(-40, At(data[1], 998e6));
            Assert.Equal(-40, At(data[1], 1002e6));
            Assert.True(float.IsNaN(At(data[1], 1e9)));
            // The tone's -10 dBm plus the relative limit, -20 dB at the segment's start to -30 dB at its stop.
            Assert.Equal(-30, At(data[2], 999e6), 1);
            Assert.Equal(-40, At(data[2], 1003e6), 1);
        }

        [Fact]
        public void FormatterSplitsOffsetResultsIntoLowerAndUpperTables()
        {
            var host = Start(out _);
            Assert.Null(host.Apply("SEM_Offset_NumberofOffsets", null, "2"));
            // Upper offset 0 reports a status of 1, which formats as Pass; every status left at
            // its default formats as Fail.
            host.PutReading("SEM_Results_UpperOffset_MeasurementStatus", 0, 1);
            host.Measure();

            var groupings = host.Measurement.GetResultsTablesGroupings().ToList();
            Assert.Equal("Carrier", groupings.Single(g => g.Name == "Carrier").Tables.Single().Name);
            var tables = groupings.Single(g => g.Name == "Offset").Tables.ToList();
            Assert.Equal(new[] { "Lower", "Upper" }, tables.Select(t => t.Name));
            Assert.Equal(tables[0].Columns, tables[1].Columns);
            // Every cell in the Lower table is tagged with a LowerOffset result, so each result
            // lands on its own side.
            Assert.All(tables[0].Rows.SelectMany(r => r.Cells), c => Assert.Contains("LowerOffset", c.Tag));
            Assert.Equal(new[] { "Pass", "Fail" }, tables[1].Rows.Select(r => r.Cells[0].FormattedValue));
            Assert.Equal(new[] { "Fail", "Fail" }, tables[0].Rows.Select(r => r.Cells[0].FormattedValue));
        }
    }
}
