/*
 * Checks IQ acquisition through HostSession and through AttributeFactory.CreateIQTraceAttribute
 * directly. The first test configures two records with a 2e-4 s acquisition time and expects each
 * record to be fetched as its own data attribute, with its own timing. The second builds
 * standalone IQ trace attributes around a fetch delegate. Asking for a record that was not
 * acquired gives an empty array, while an exception thrown by the fetch reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;
using AttributeFactory = NationalInstruments.InstrumentFramework.RFmx.SpecAn.AttributeFactory;

namespace SpecAn.Tests
{
    /// <summary>IQ records, run as the example host runs it.</summary>
    public class IQTests
    {
        [Fact]
        public void IQFetchesEachConfiguredRecordWithItsTiming()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = new HostSession(HostSession.LoadModeFactory(), "IQ", session);
            session.SetSimulatedTone(1.0001e9, -10);

            Assert.Null(host.Apply("IQ_NumberofRecords", null, "2"));
            Assert.Null(host.Apply("IQ_AcquisitionTime", null, "2e-4"));
            host.Measure();

            // Each data attribute of the first visible trace holds exactly one waveform, for one
            // record.
            var records = host.Measurement.DefaultVisibleTraces.First().DataAttributes.Select(a => ((GenericWaveform<ComplexSingle>[])a.Value).Single()).ToList();
            Assert.Equal(2, records.Count);
            var timing = (PrecisionWaveformTiming)records[1].ExtendedProperties["PrecisionWaveformTiming"];
            // At a 1/50e6 s sample increment, 2e-4 s of acquisition gives 2e-4 × 50e6 = 10000
            // samples.
            Assert.Equal(1 / 50e6, timing.Increment, 12);
            Assert.Equal(10000, records[1].GetData().Length);
        }

        [Fact]
        public void IQTraceGivesNoDataForMissingRecordAndPassesOtherErrorsOn()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            var host = new HostSession(HostSession.LoadModeFactory(), "IQ", session);
            // With default settings, fetching record 1 below yields an empty array rather than an
            // error.
            host.Measure();

            // Builds an IQ trace attribute for the given record and fetch delegate, with the
            // SpecAnSignal and SpecAnResult indices both at 0.
            IDriverAttribute Trace(int record, AttributeFactory.FetchIQTraceDelegate fetch) => AttributeFactory.CreateIQTraceAttribute(AttributeAccess.ReadOnly, UpdateBehavior.IQ, 0,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, "IQ Trace", "IQ_Trace", string.Empty, new DefaultStateChecker(), record, fetch,
                new DefaultMetricUnitsChecker(Units.Iteration), new List<string>());
            var missing = Trace(1, StaticModeOperations.FetchIQTrace);
            missing.Query(host.DriverOperations);
            Assert.Empty((GenericWaveform<ComplexSingle>[])missing.Value);

            // A fetch that throws an ArgumentException of its own is not swallowed: Query lets it
            // reach the test.
            var failing = Trace(0, (IDriverOperations d, string s, double t, int r, out IEnumerable<GenericWaveform<ComplexSingle>> data) => throw new ArgumentException("-200220: no device"));
            Assert.Throws<ArgumentException>(() => { failing.Query(host.DriverOperations); });
        }
    }
}
