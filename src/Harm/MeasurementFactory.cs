using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm
{
    /// <summary>
    /// Exports the measurement factory for the Harmonics measurement.
    /// </summary>
    [ExportMeasurementFactoryAttribute("Harmonics", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the measurement name.
        /// </summary>
        public string MeasurementName => InstrumentFramework.RFmx.SpecAn.Harm.Internal.Measurement.MeasurementName;

        /// <summary>
        /// Gets the attribute identifier used to enable or disable this measurement.
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier =>
            InstrumentFramework.RFmx.SpecAn.Harm.Internal.Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Creates the Harmonics measurement.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="modeMarkerCollection">The collection of mode level markers in the mode.</param>
        /// <param name="attributeCreationInfo">Extra information required by the driver attributes.</param>
        /// <returns>The measurement.</returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
        {
            // The factory hands mode attributes and markers straight through. Each call makes a
            // new measurement with its own settings panel and cached attributes.
            return new InstrumentFramework.RFmx.SpecAn.Harm.Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
