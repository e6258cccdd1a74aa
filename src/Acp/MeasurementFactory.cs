/*
 * Makes the ACP measurement discoverable by exporting a factory under the "Adjacent Channel Power"
 * name for the "SpecAn" mode. Its name and identifier are forwarded from the static members of the
 * internal measurement class, so the factory and the measurement always report the same values.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp
{
    [ExportMeasurementFactoryAttribute("Adjacent Channel Power", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName => Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        public IMeasurement CreateMeasurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
        {
            // Each call builds a new measurement with its own settings panel.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
