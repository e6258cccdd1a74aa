using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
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
    }
}
