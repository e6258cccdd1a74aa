using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Describes the auto-level attribute.
    /// </summary>
    public class AutoLevelAttribute :NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AutoLevelAttribute
    {
        /// <summary>
        /// Only the bandwidth is kept here; the interval attribute is passed to the base class.
        /// </summary>
        private IDoubleAttribute _measurementBandwidthAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoLevelAttribute"/> class.
        /// </summary>
        /// <param name="tag">Unique path specification for the current attribute.</param>
        /// <param name="stateChecker">The state checker used to validate prerequisites and determine the current value of the attribute.</param>
        /// <param name="measurementIntervalAttribute">The measurement interval attribute.</param>
        /// <param name="measurementBandwidthAttribute">The measurement bandwidth attribute.</param>
        public AutoLevelAttribute(string tag, NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IStateChecker stateChecker, IDoubleAttribute measurementIntervalAttribute, IDoubleAttribute measurementBandwidthAttribute)
            : base(tag, stateChecker, measurementIntervalAttribute)
        {
            _measurementBandwidthAttribute = measurementBandwidthAttribute;
        }

        /// <inheritdoc/>
        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            // When the setting is off, Configure does nothing, so the current reference level is
            // left as it is.
            if (CurrentValue)
            {
                try
                {
                    // Reads the interval and bandwidth at configure time, so their latest values
                    // are used.
                    driverOperations.AutoLevel(MeasurementIntervalAttribute.CurrentValue, _measurementBandwidthAttribute.CurrentValue);
                }
                finally
                {
                    // Resetting in finally makes the setting one-shot: it is cleared after every
                    // attempt, so a failed AutoLevel call is not retried on the next Configure
                    // unless the value is switched on again.
                    CurrentValue = false;
                }
            }
        }
    }
}
