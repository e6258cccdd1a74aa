/*
 * Exposes the occupied bandwidth measurement to the mode through the exported factory attribute.
 * The name and enabled-attribute identifier are read from static members of Internal.Measurement,
 * so the factory holds no state of its own.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Obw
{
    /// <summary>
    /// Represents a <see cref="MeasurementFactory"/> within the instrument panels plugin modular instrument mode.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = CustomSuppressionMessages.ExportsAreUsed)]
    [RFmx.Mode.ExportMeasurementFactory("Occupied Bandwidth", "SpecAn")]
    public sealed class MeasurementFactory : RFmx.Mode.IMeasurementFactory
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = CustomSuppressionMessages.ExportsAreUsed)]
        public string MeasurementName
        {
            // The name is read on every access, so it always matches the value on
            // Internal.Measurement.
            get { return Internal.Measurement.MeasurementName; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = CustomSuppressionMessages.ExportsAreUsed)]
        public int MeasurementEnabledAttributeIdentifier
        {
            get { return Internal.Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = CustomSuppressionMessages.ExportsAreUsed)]
        public NationalInstruments.InstrumentFramework.RFSigAn.IMeasurement CreateMeasurement(System.Collections.Generic.IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> modeAttributes, NationalInstruments.InstrumentFramework.RFSigAn.IMarkerCollection modeMarkerCollection, NationalInstruments.InstrumentFramework.RFSigAn.AttributeCreationInfo attributeCreationInfo)
        {
            // Each call builds a new measurement from the caller's attributes, markers and
            // creation info, so no measurement instance is shared between calls.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection, attributeCreationInfo);
        }
    }
}
