/*
 * Plugs the intermodulation measurement into the framework: the class is marked for export under
 * "Intermod" and "SpecAn", its name and identifier are read straight from Measurement, and each
 * CreateMeasurement call builds a new Measurement from the given mode attributes, markers and
 * creation info.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM
{
    [ExportMeasurementFactory("Intermod", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region IMeasurementFactory Members

        public string MeasurementName => Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        public IMeasurement CreateMeasurement(System.Collections.Generic.IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }

        #endregion
    }
}
