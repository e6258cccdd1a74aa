/*
 * Registers the CCDF measurement under the "CCDF" and "SpecAn" keys. Its name and
 * enabled-attribute identifier are taken from Internal.Measurement's static members, and each
 * CreateMeasurement call builds a new instance from the given mode attributes, markers and
 * creation info.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.CCDF
{
    [ExportMeasurementFactory("CCDF", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        public string MeasurementName
        {
            get { return Internal.Measurement.MeasurementName; }
        }

        public int MeasurementEnabledAttributeIdentifier
        {
            get { return Internal.Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
