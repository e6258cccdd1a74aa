using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This state checker defines the logic regarding visibility and enabled state of Phase Noise SetReference method.
    /// </summary>
    public sealed class PhaseNoiseSetReferenceWaveformStateChecker : BaseEnabledStateChecker
    {
        #region State

        /// <summary>
        /// The SetReference action depends on two things: a measured trace with samples, and the
        /// cancellation result being off.
        /// </summary>
        private readonly string _phaseNoiseMeasuredTraceAttributeTag = AttributeTag.PhaseNoise_Measured_Trace.ToString();
        private PointWaveformAttribute _phaseNoiseMeasuredTraceAttribute;
        /// <summary>
        /// This result attribute must be false for the action to be enabled.
        /// </summary>
        private readonly string _cancellationEnabledResultAttributeTag = AttributeTag.PhaseNoise_Results_Cancellation_Enabled.ToString();
        private BooleanEnumAttribute _cancellationEnabledResultAttribute;

        #endregion        

        /// <summary>
        /// Initializes a new instance of the <see cref="PhaseNoiseSetReferenceWaveformStateChecker"/> class.
        /// </summary>
        public PhaseNoiseSetReferenceWaveformStateChecker()
        {
        }

        /// <summary>
        /// Checks the state of the attribute based on its visibility and enabled state.
        /// </summary>
        /// <param name="attributes">Specifies a group of attributes on which this attribute depends on.</param>
        /// <param name="deviceCapabilities">Specifies the device capabilities.</param>
        /// <param name="visible">Specifies the visibility state of the attribute.</param>
        /// <param name="enabled">Specifies the enabled state of the attribute.</param>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // Both lookups happen on every call path before any test, so both tags must resolve,
            // or the dereference below throws.
            _phaseNoiseMeasuredTraceAttribute = _phaseNoiseMeasuredTraceAttribute ?? (PointWaveformAttribute)AttributeUtility.GetAttributeFromTag(attributes, _phaseNoiseMeasuredTraceAttributeTag);
            _cancellationEnabledResultAttribute = _cancellationEnabledResultAttribute ?? (BooleanEnumAttribute)AttributeUtility.GetAttributeFromTag(attributes, _cancellationEnabledResultAttributeTag);

            // Enabled only when the trace has samples and cancellation is not enabled. For
            // example, with samples present and cancellation on, the action is disabled.
            enabled = _phaseNoiseMeasuredTraceAttribute.SamplesAvailable && !_cancellationEnabledResultAttribute.CurrentValue;
            if (enabled)
            {
                // The base check is only consulted when the local condition holds, so the base can
                // only disable further. The visibility it returns is discarded.
                base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            }

            // The action is always shown; these rules affect only the enabled state.
            visible = true;
        }
    }
}
