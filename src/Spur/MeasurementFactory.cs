/*
 * Exposes the spur measurement to the host through the ExportMeasurementFactory attribute, with
 * "Spur" and "SpecAn" as its arguments. The factory reports the measurement's name and
 * enabled-attribute identifier from Measurement's static members, so no instance is needed.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur
{
    /// <summary>
    /// Defines a mode Spur measurement factory.
    /// </summary>
    [ExportMeasurementFactory("Spur", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <inheritdoc/>
        public string MeasurementName => Measurement.MeasurementName;

        /// <inheritdoc/>
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <inheritdoc/>
        public IMeasurement CreateMeasurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
        {
            // Each call returns a new, independent Measurement, which gets the caller's arguments
            // unchanged.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
