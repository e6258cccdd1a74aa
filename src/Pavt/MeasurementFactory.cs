using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt
{
    /// <summary>
    /// The factory for creating the PAVT measurement.
    /// </summary>
    [ExportMeasurementFactory("PAVT", "SpecAn")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        #region IMeasurementFactory Members
        /// <summary>Gets the name of the measurement to be added.</summary>
        public string MeasurementName => Measurement.MeasurementName;

        /// <summary>Gets the attribute ID to be used to determine if the measurement is enabled.</summary>
        public int MeasurementEnabledAttributeIdentifier => Measurement.MeasurementEnabledAttributeIdentifier;

        /// <summary>Creates the measurement on the spectrum analyzer session instance.</summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="modeMarkerCollection">The mode marker collection.</param>
        /// <param name="attributeCreationInfo">The attribute creation Info.</param>
        /// <returns>The configured measurement instance.</returns>
        public IMeasurement CreateMeasurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo) => new Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        #endregion
    }
}
