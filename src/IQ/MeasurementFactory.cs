using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.IQ.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IQ
{
    /// <summary>
    /// This class is responsible for creating IQ measurements.
    /// </summary>
    [ExportMeasurementFactory("IQ", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the IQ measurement name
        /// </summary>
        public string MeasurementName => Measurement.MeasurementName;

        /// <summary>
        /// Gets the IQ Enabled attribute identifier
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>
        /// Creates an IQ measurement object
        /// </summary>
        /// <param name="modeAttributes">The collection of mode attributes.</param>
        /// <param name="modeMarkerCollection">The collection of markers.</param>
        /// <param name="attributeCreationInfo">The attribute creation information.</param>
        /// <returns>An IQ measurement object.</returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call builds a new Measurement, so instances share no state; the attributes and
            // traces are created later through CreateAttributes and CreateTraces.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
