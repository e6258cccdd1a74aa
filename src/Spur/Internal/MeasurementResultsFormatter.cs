namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    /// <summary>
    /// Provides methods for formatting measurement results.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : RFmx.RFSigAn.BaseMeasurementResultsFormatter
    {
        /// <inheritdoc/>
        public override bool ShowUnAvailableAttributes => true;
    }
}
