// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Named extra values carried by a waveform or spectrum.
    /// </summary>
    public sealed class ExtendedPropertyDictionary : Dictionary<string, object>
    {
    }
}
