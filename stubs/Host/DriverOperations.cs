// Stand-in for the instrument host's framework (not the real product): the host's driver side,
// which the host hands to attributes and fetch delegates. It holds the mode operations and the
// device session, and reads and writes the session's attribute store.
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public sealed class DriverOperations : IDriverOperations
    {
        private readonly RFmxInstrMX _session;

        public DriverOperations(IModeOperations modeOperations, RFmxInstrMX session)
        {
            ModeOperations = modeOperations;
            _session = session;
        }

        public IModeOperations ModeOperations { get; }

        public bool MonitorMode => false;

        public Debug.InstrumentDebugState DebugStatus => Debug.InstrumentDebugState.None;

        /// <summary>A value is authored once something has written it to the device; otherwise it was never set.</summary>
        public bool TryGetAttributeAuthorship(string selectorString, int attributeIdentifier, out RFmxInstrMXAttributeAuthor author)
        {
            author = _session.TryGetAttributeValue(selectorString, attributeIdentifier, out _) ? RFmxInstrMXAttributeAuthor.RFmx : RFmxInstrMXAttributeAuthor.ValueWasUnset;
            return true;
        }

        public void AutoLevel(double measurementInterval, double measurementBandwidth) => ModeOperations.AutoLevel(measurementInterval, measurementBandwidth);

        public void SetAttributeValue(string selectorString, int identifier, object value) => _session.SetAttributeValue(selectorString, identifier, value);

        public bool TryGetAttributeValue(string selectorString, int identifier, out object value) => _session.TryGetAttributeValue(selectorString, identifier, out value);
    }
}
