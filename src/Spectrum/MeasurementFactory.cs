/*
 * Exposes the Spectrum measurement of the SpecAn mode through the export attribute. It forwards
 * the measurement name and enabled-attribute identifier from Measurement, and it builds a new
 * Measurement for each request.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum
{
    [ExportMeasurementFactory("Spectrum", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region Plugin Static Members

        public string MeasurementName => Measurement.MeasurementName;

        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        #endregion

        #region Public Members

        /// <summary>
        /// Each call returns a fresh Measurement. The mode attributes, marker collection and
        /// creation info go straight to its constructor, with no checks here.
        /// </summary>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }

        #endregion
    }
}
