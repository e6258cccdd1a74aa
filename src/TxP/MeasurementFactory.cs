using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.TxP.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.TxP
{
    /// <summary>
    /// Provides a mechanism to create Measurement attributes that are used to configure the spectral analysis driver.
    /// </summary>
    [ExportMeasurementFactory("Transmit Power", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        /// <value>
        /// The measurement name.
        /// </value>
        public string MeasurementName
        {
            get
            {
                // The name is read from the static value on the internal Measurement type, so the
                // factory and the measurement always report the same name.
                return Internal.Measurement.MeasurementName;
            }
        }

        /// <summary>
        /// Gets the measurement enabled attribute identifier.
        /// </summary>
        /// <value>
        /// The measurement enabled attribute identifier.
        /// </value>
        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                // The attribute identifier comes from the internal Measurement type and is not
                // duplicated here.
                return Internal.Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <summary>
        /// Creates the measurement.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="modeMarkerCollection">The mode marker collection.</param>
        /// <param name="attributeCreationInfo">The attribute creation information.</param>
        /// <returns>
        /// The newly created Measurement.
        /// </returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // A new measurement instance is built on every call. The factory itself holds no
            // state.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
