/*
 * Exercises the default Spectrum measurement on a simulated device. It checks that centre and span
 * decide the fetched frequency range and that the peak sits at the simulated tone. It also checks
 * how start and stop edits are turned into centre and span, and how span and the enabled flag
 * choose which traces and results are shown after CheckStates.
 */
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Spectrum, the default measurement, run as the example host runs it.</summary>
    public class SpectrumTests
    {
        private static HostSession Start(RFmxInstrMX session) => new HostSession(HostSession.LoadModeFactory(), "Spectrum", session);

        [Fact]
        public void SpectrumFetchesTheSpanAroundTheCentreWithThePeakAtTheTone()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Start(session);
            session.SetSimulatedTone(1.002e9, -30);

            // Centre 1e9 and span 10e6 put the fetched spectrum at 995e6 to 1005e6.
            Assert.Null(host.Apply("CenterFrequency", null, "1e9"));
            Assert.Null(host.Apply("Spectrum_Span", null, "10e6"));
            // A negative span is rejected, and the 10e6 span set before it stays in place.
            Assert.Contains("out of range", host.Apply("Spectrum_Span", null, "-1"));
            host.Measure();

            var spectrum = (Spectrum<float>)host.Find("Spectrum_Trace_SpectrumTrace").Value;
            var data = spectrum.GetData();
            Assert.Equal(995e6, spectrum.StartFrequency, 0);
            Assert.Equal(1005e6, spectrum.StartFrequency + (data.Length - 1) * spectrum.FrequencyIncrement, 0);
            // The highest bin must lie within half a bin of the 1.002e9 tone.
            Assert.InRange(spectrum.StartFrequency + System.Array.IndexOf(data, data.Max()) * spectrum.FrequencyIncrement - 1.002e9, -spectrum.FrequencyIncrement / 2, spectrum.FrequencyIncrement / 2);
            Assert.Equal(-30, data.Max(), 1);
        }

        [Fact]
        public void StartAndStopMoveTheCentreAndSpanOnTheDevice()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = Start(session);
            // Only the stop frequency changes and the start stays at 999.5e6, so the centre
            // becomes (999.5e6 + 1.01e9) / 2 = 1.00475e9 and the span becomes 1.01e9 - 999.5e6 =
            // 10.5e6.
            Assert.Null(host.Apply("Spectrum_Stop_Frequency", null, "1.01e9"));
            host.Measure();

            Assert.Equal(1.00475e9, ((DoubleAttribute)host.Find("CenterFrequency")).CurrentValue);
            Assert.Equal(10.5e6, ((DoubleAttribute)host.Find("Spectrum_Span")).CurrentValue);
            Assert.Equal(999.5e6, ((DoubleAttribute)host.Find("Spectrum_Start_Frequency")).CurrentValue);
        }

        /// <summary>
        /// Enabled with a 1e6 span shows the spectrum trace and peak frequency. Enabled with a zero
        /// span shows only the power trace. Disabled shows neither trace. Peak amplitude visibility
        /// follows the enabled flag alone.
        /// </summary>
        [Theory]
        [InlineData(true, "1e6", true, false)]
        [InlineData(true, "0", false, true)]
        [InlineData(false, "0", false, false)]
        public void SpanDecidesWhichTracesAndResultsShow(bool enabled, string span, bool nonZeroSpanShown, bool zeroSpanShown)
        {
            var host = Start(new RFmxInstrMX("SimulatedDevice", string.Empty));
            // Sets the measurement's own enabled attribute from text before the states are
            // checked.
            host.Measurement.MeasurementEnabledAttribute.SetValueFromText(enabled.ToString(), host.AllAttributes);
            Assert.Null(host.Apply("Spectrum_Span", null, span));
            host.CheckStates();

            Assert.Equal(nonZeroSpanShown, host.Find("Spectrum_Trace_SpectrumTrace").Visible);
            Assert.Equal(nonZeroSpanShown, host.Find("Spectrum_Result_PkFrequency").Enabled);
            Assert.Equal(zeroSpanShown, host.Find("Spectrum_Trace_PowerTrace").Visible);
            Assert.Equal(enabled, host.Find("Spectrum_Result_PkAmplitude").Visible);
        }
    }
}
