/*
 * Registers the phase-noise measurement with the framework under the "PN" and "SpecAn" keys. It
 * reports the measurement's name and enabled-attribute identifier and builds a new Measurement
 * instance from the mode's attributes, markers and attribute-creation info.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise
{
    [ExportMeasurementFactory("PN", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Both properties forward to Measurement's static members, so the factory always reports
        /// the same name and identifier as the measurement it builds.
        /// </summary>
        public string MeasurementName => Measurement.MeasurementName;
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call returns a new instance that gets the caller's mode attributes, marker
            // collection and creation info unchanged.
            return new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
