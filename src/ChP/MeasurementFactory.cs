using System;
using System.Collections.Generic;
using System.Windows.Markup;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.ChP
{
    /// <summary>Defines the factory for Channel_Power measurement.</summary>
    [ExportMeasurementFactory("Channel Power", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>Gets the measurement name.</summary>
        public string MeasurementName
        {
            get
            {
                // This forwards to the measurement's static name, so the factory can report the
                // name without creating a measurement.
                return Internal.Measurement.MeasurementName;
            }
        }

        /// <summary>Gets the measurement enabled attribute identifier.</summary>
        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                // This identifier must stay the same as the one the measurement passes when it
                // creates its enabled attribute. Both read the same static property.
                return Internal.Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <summary>Creates the measurement object.</summary>
        /// <param name="modeAttributes">Specifies the mode attributes.</param>
        /// <param name="modeMarkerCollection">Specifies the mode marker collection.</param>
        /// <param name="attributeCreationInfo">Specifies information about naming of attributes.</param>
        /// <returns>Object of class implementing NationalInstruments.InstrumentFramework.RFSigAn.IMeasurement.</returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // Each call returns a new instance with its own settings panel and caches.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
