/*
 * Registers the AMPM measurement under the names in the export attribute. It reports the
 * measurement's name and enabled-attribute identifier from Measurement's static members, so no
 * instance is needed for them. Each CreateMeasurement call builds a new Measurement, passing the
 * mode attributes, marker collection and creation info through unchanged.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM
{
    [ExportMeasurementFactory("AMPM", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName
        {
            get { return Measurement.MeasurementName; }
        }

        public int MeasurementEnabledAttributeIdentifier
        {
            get { return Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
