/*
 * Loads the mode factory as HostSession does and checks what it exports: the capture and import
 * support flags, the supported measurement names with their enable attribute identifiers, and the
 * attribute lists a host builds from the attributes created for TxP.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.RFmx.InstrMX;
using SpecAnHost;
using Xunit;

namespace SpecAn.Tests
{
    /// <summary>The mode as the host finds it through MEF.</summary>
    public class ModeTests
    {
        [Fact]
        public void ModeFactoryExportsTheSpecAnModeWithItsMeasurements()
        {
            IModeFactory factory = HostSession.LoadModeFactory();

            Assert.True(factory.IsCaptureRawIQDataSupported);
            Assert.False(factory.IsImportGenerationConfigurationFileSupported);
            Assert.Contains("Transmit Power", factory.GetSupportedMeasurements());
            Assert.Equal(1093632, factory.MeasurementEnabledAttributeIdentifiersByName["Transmit Power"]);
        }

        [Fact]
        public void ModeListsAreBuiltFromTheCreatedAttributes()
        {
            var host = new HostSession(HostSession.LoadModeFactory(), "TxP", new RFmxInstrMX("SimulatedDevice", string.Empty));

            // There are fifteen overrides, beginning with Spectrum_Enabled and
            // ChP_AllTracesEnabled and ending with SelectedPort.
            Assert.Equal(15, host.Overrides.Count);
            Assert.Equal(new[] { "Spectrum_Enabled", "ChP_AllTracesEnabled" }, host.Overrides.Take(2).Select(a => a.Tag));
            Assert.Equal("SelectedPort", host.Overrides.Last().Tag);
            // Only these two attributes, in this order, are queried while the session is in an
            // errored state.
            Assert.Equal(new[] { "DeembeddingFilePath", "NF_YFactor_NoiseSource_RFSignalGeneratorPort" }, host.QueriedInErroredState.Select(a => a.Tag));
            Assert.Contains("Trigger_Delay", host.ModeFactory.GetDataCaptureConfigurationAttributesTag());
        }
    }
}
