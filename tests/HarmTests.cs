/*
 * Checks the harmonics measurement through HostSession. One test measures a tone placed at twice
 * the centre frequency and expects one power trace per harmonic, with only the harmonic whose
 * order matches the tone reaching its level. The other drives HarmTraceSelectorStringsBuilder
 * directly and checks that it emits one selector per harmonic, following the harmonic count.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>Harmonics: per-harmonic settings, results and power traces.</summary>
    public class HarmTests
    {
        private static HostSession Start(out RFmxInstrMX session)
        {
            session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            return new HostSession(HostSession.LoadModeFactory(), "Harmonics", session);
        }

        [Fact]
        public void HarmMeasuresOnePowerTracePerHarmonicAtItsOrder()
        {
            var host = Start(out var session);
            session.SetSimulatedTone(1e9, -5);
            Assert.Null(host.Apply("CenterFrequency", null, "5e8"));
            // Auto setup is switched off so that the order given to harmonic 2 below is kept.
            Assert.Null(host.Apply("Harm_AutoSetupEnabled", null, "False"));
            Assert.Null(host.Apply("Harm_Harmonic_Order", 2, "2"));
            host.PutReading("Harm_Results_TotalHarmonicDistortion", null, -40);
            host.Measure();

            var traces = (AnalogWaveform<float>[])host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Single().Value;
            // Harmonic 2 at order 2 looks at 2 × 5e8 = 1e9, where the −5 dBm tone sits, while the
            // other two traces peak at the −100 floor.
            Assert.Equal(new[] { -100.0, -100.0, -5.0 }, traces.Select(t => System.Math.Round(t.GetRawData().Max(), 1)));
            // Three harmonic result instances match the three traces.
            Assert.Equal(3, host.CollectionDictionary["Harm_Results_Harmonic_HarmonicIndex"].Instances.Count);
            // Only the text before the first space of the formatted value is compared, which
            // leaves the unit out.
            Assert.Equal("-40", host.Find("Harm_Results_TotalHarmonicDistortion").FormattedValue.Split(' ')[0]);
        }

        [Fact]
        public void HarmSelectorsFollowTheNumberOfHarmonics()
        {
            var host = Start(out _);
            var builder = new HarmTraceSelectorStringsBuilder("Harm_NumberofHarmonics", new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "harmonics", 0 } });
            // The builder is given the host's attributes before it is asked for selectors, so it
            // can read the harmonic count.
            builder.UpdateRequiredAttributes(host.AllAttributes);
            Assert.Null(host.Apply("Harm_NumberofHarmonics", null, "2"));

            Assert.Equal(new[] { "harmonic0", "harmonic1" }, builder.GetSelectorStrings(host.DriverOperations).Select(s => s.Split('/').Last()));
            // A harmonic count of zero gives no selectors at all.
            Assert.Null(host.Apply("Harm_NumberofHarmonics", null, "0"));
            Assert.Empty(builder.GetSelectorStrings(host.DriverOperations));
        }
    }
}
