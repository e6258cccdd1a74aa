using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents a state checker to check the state of result attributes based on the measurement cancellation state checker.
    /// </summary>
    public sealed class CancellationEnabledResultAttributeStateChecker : BaseEnabledStateChecker
    {
        /// <inheritdoc cref="BaseEnabledStateChecker.CheckState"/>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // Both the visible and enabled results are always false, so attributes that use this
            // checker stay hidden and disabled and the base checker is never consulted.
            enabled = false;
            visible = false;
        }
    }
}
