/*
 * Holds the SpecAn signal specifier name as a compile-time string constant.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal
{
    internal sealed class Constants
    {
        public const string SignalSpecifier = "SpecAnSignal";
    }
}
