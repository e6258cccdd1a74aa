/*
 * Exposes the noise figure measurement to plug-in discovery through the ExportMeasurementFactory
 * attribute. It takes its name and enabled-attribute identifier straight from Internal.Measurement
 * and builds that measurement when asked.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.NF
{
    /// <summary>
    /// Defines the noise figure measurement to be recognized as a MEF plug-in.
    /// </summary>
    [ExportMeasurementFactory("NoiseFigure", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <inheritdoc/>
        public string MeasurementName => Internal.Measurement.MeasurementName;

        /// <inheritdoc/>
        public int MeasurementEnabledAttributeIdentifier => Internal.Measurement.MeasurementEnabledAttributeIdentifier;

        /// <inheritdoc/>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
        {
            // Each call builds a new measurement from the mode's attributes, markers and creation
            // info, and nothing is cached between calls.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
