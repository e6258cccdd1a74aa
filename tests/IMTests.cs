/*
 * Exercises intermodulation through HostSession and IMTraceSelectorStringsBuilder. The first test
 * sets two intermods over a tone 1e6 above the 1e9 centre. It then checks the intermod result
 * collection, the formatted fundamental power and the single spectrum over the products. The
 * second test checks the selector count: one for the Normal method, and for Segmented two tone
 * selectors plus two for each intermod.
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
    /// <summary>Intermodulation: fundamental results, intermods and spectra.</summary>
    public class IMTests
    {
        private static HostSession Start(out RFmxInstrMX session)
        {
            session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            return new HostSession(HostSession.LoadModeFactory(), "IM", session);
        }

        [Fact]
        public void IMReadsToneResultsPerIntermodResultsAndOneSpectrumOverTheProducts()
        {
            var host = Start(out var session);
            session.SetSimulatedTone(1.001e9, -20);
            Assert.Null(host.Apply("CenterFrequency", null, "1e9"));
            Assert.Null(host.Apply("IM_Intermod_NumberofIntermods", null, "2"));
            host.PutReading("IM_Results_Fundamental_LowerTonePower", null, -10);
            host.Measure();

            // The intermod result collection is tagged IM_Result_ rather than IM_Results_, and it
            // grows to the two intermods set above.
            Assert.Equal(2, host.CollectionDictionary["IM_Result_Intermod_IntermodIndex"].Instances.Count);
            var table = host.Measurement.GetResultsTablesGroupings().SelectMany(g => g.Tables).First(t => t.Name == "Fundamental");
            Assert.Equal("-10 dBm", table.Rows.First().Cells.Single().FormattedValue);
            var spectrum = ((Spectrum<float>[])host.Measurement.DefaultVisibleTraces.Single().DataAttributes.Single().Value).Single();
            // The spectrum starts at 996e6, 4e6 below the 1e9 centre, and its maximum is the −20
            // dBm tone at 1.001e9.
            Assert.Equal(996e6, spectrum.StartFrequency, 0);
            Assert.Equal(-20, spectrum.GetData().Max(), 1);
        }

        [Fact]
        public void IMSelectorsAreOneForNormalElseTwoTonesAndTwoPerIntermod()
        {
            var host = Start(out _);
            var builder = new IMTraceSelectorStringsBuilder("IM_MeasurementMethod", "IM_Intermod_NumberofIntermods", new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } });
            // The builder gets the host's attributes, from which it reads the method and intermod
            // count named in its constructor.
            builder.UpdateRequiredAttributes(host.AllAttributes);
            Assert.Single(builder.GetSelectorStrings(host.DriverOperations));

            Assert.Null(host.Apply("IM_MeasurementMethod", null, "Segmented"));
            Assert.Null(host.Apply("IM_Intermod_NumberofIntermods", null, "2"));
            var selectors = builder.GetSelectorStrings(host.DriverOperations);
            // Two intermods under Segmented give 2 + 2 × 2 = 6 selectors.
            Assert.Equal(6, selectors.Length);
            // The two tone selectors are equal, and so is the pair for the last intermod, which
            // ends in intermod1.
            Assert.Equal(selectors[0], selectors[1]);
            Assert.EndsWith("intermod1", selectors[5]);
            Assert.Equal(selectors[4], selectors[5]);
        }
    }
}
