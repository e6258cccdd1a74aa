/*
 * Runs noise figure through HostSession on a simulated session. Settings are given as tag=value
 * strings through UserSettings.Apply, and DeviceList reads the frequency list the device holds.
 * One test checks that Points mode builds an evenly spaced list that also feeds the results and
 * the trace axis. Another follows the switches between Step mode, an explicit list and re-enabling
 * the measurement. The last covers the recommend-reference-level and calibrate actions.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;
using static SpecAn.Tests.UserSettings;

namespace SpecAn.Tests
{
    /// <summary>Noise figure, run as the example host runs it.</summary>
    public class NFTests
    {
        private const int FrequencyListId = 1179652;

        private static (HostSession Host, RFmxInstrMX Session) Start()
        {
            var session = new RFmxInstrMX("SimulatedDevice", string.Empty);
            return (new HostSession(HostSession.LoadModeFactory(), "NF", session), session);
        }

        /// <summary>
        /// Returns null when the device holds no frequency list under the empty selector.
        /// </summary>
        private static double[] DeviceList(RFmxInstrMX session)
            => session.TryGetAttributeValue(string.Empty, FrequencyListId, out var list) ? (double[])list : null;

        [Fact]
        public void NFConfiguresItsFrequencyListAndPlotsResultsAgainstIt()
        {
            var (host, session) = Start();
            Apply(host, "NF_MeasurementEnabled=True");
            // Points mode divides 1e9 to 2e9 into 5 points, a step of (2e9 − 1e9) / 4 = 0.25e9.
            Apply(host, "NF_FrequencyList_Mode=Points", "NF_FrequencyList_StartFrequency=1e9", "NF_FrequencyList_StopFrequency=2e9", "NF_FrequencyList_Points=5");
            host.Measure();

            var expected = new[] { 1e9, 1.25e9, 1.5e9, 1.75e9, 2e9 };
            Assert.Equal(expected, DeviceList(session));
            Assert.Equal(expected, ((DoubleArrayAttribute)host.Find("NF_Results_FrequencyList")).CurrentValue);
            // The same list becomes the trace's single axis.
            Assert.Equal(expected, host.Measurement.DefaultVisibleTraces.Single().AxisAttributes.Single().Value);
            // In Points mode the point count is shown and the step size is hidden.
            Assert.True(host.Find("NF_FrequencyList_Points").Visible);
            Assert.False(host.Find("NF_FrequencyList_StepSize").Visible);
        }

        [Fact]
        public void FrequencyListModeFollowsItsBranches()
        {
            var (host, session) = Start();
            // Disabled: a step list from start, stop and step.
            Apply(host, "NF_FrequencyList_Mode=Step", "NF_FrequencyList_StartFrequency=1e9", "NF_FrequencyList_StopFrequency=1.3e9");
            // Four entries from 1e9 to 1.3e9 fit a 1e8 step: 1.0, 1.1, 1.2 and 1.3 GHz.
            Assert.Equal(4, DeviceList(session).Length);

            // An explicit list is never overwritten by start or stop.
            Apply(host, "NF_FrequencyList_Mode=Frequency List");
            Apply(host, "NF_FrequencyList_StopFrequency=2e9");
            // The new stop of 2e9 still leaves four entries on the device.
            Assert.Equal(4, DeviceList(session).Length);

            // Enabling the measurement over a list the device holds goes back to step mode.
            Apply(host, "NF_MeasurementEnabled=True");
            Assert.Equal("Step", host.Find("NF_FrequencyList_Mode").FormattedValue);
            // Back in Step mode with a stop of 2e9 and the same 1e8 step, the list holds (2e9 −
            // 1e9) / 1e8 + 1 = 11 entries.
            Assert.Equal(11, DeviceList(session).Length);
        }

        [Fact]
        public void RecommendAndCalibrateActionsReachTheDevice()
        {
            var (host, session) = Start();
            Apply(host, "NF_RecommendReferenceLevel_DUTMaxGain=20", "NF_RecommendReferenceLevel_DUTMaxNoiseFigure=5");
            // Running the action and then Configure pushes the recommended reference level to the
            // device.
            host.RunAction("NF_ApplyRecommendReferenceLevel_ActionButton");
            host.Configure();

            // -174 dBm/Hz + 50 dB(100 kHz) + 20 dB + 5 dB, 10 dB above: -89 dBm.
            Assert.Equal(-89.0, ((DoubleAttribute)host.QueryAttribute("ReferenceLevel")).CurrentValue);
            // The recommend switch reads False after the action, and it is not itself a runnable
            // action, so RunAction throws.
            Assert.Equal("False", host.Find("NF_RecommendReferenceLevel").FormattedValue);
            Assert.Throws<System.ArgumentException>(() => host.RunAction("NF_RecommendReferenceLevel"));

            // Calibrate switches the mode of the visible method only.
            Apply(host, "NF_MeasurementMethod=Cold Source");
            // Cold Source is chosen first, so Calibrate changes the cold-source mode and leaves
            // Y-factor at Measure.
            host.RunAction("NF_Calibrate_ActionButton");
            host.Configure();
            Assert.Equal("Calibrate", host.Find("NF_ColdSource_Mode").FormattedValue);
            // On the device, the cold-source mode reads 1 under its metadata identifier.
            Assert.True(session.TryGetAttributeValue(string.Empty, MetadataConstants.NFColdSourceModeIdentifier, out var mode));
            Assert.Equal(1L, System.Convert.ToInt64(mode));
            Assert.Equal("Measure", host.Find("NF_YFactor_Mode").FormattedValue);
        }
    }
}
