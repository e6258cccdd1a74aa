/*
 * Exports the spectral emission mask measurement to the host under the SpecAn mode. Its name and
 * enabled-attribute identifier come from the statics on Measurement, and each CreateMeasurement
 * call builds a new Measurement from its arguments.
 */
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem
{
    [ExportMeasurementFactory("Spectral Emission Mask", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName => Internal.Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Nothing is cached here, so each call yields a separate instance with its own cached
            // attributes.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
