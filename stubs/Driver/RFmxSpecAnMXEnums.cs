// Stand-in for the device driver, not the real product: the enums the plug-in uses. Values
// the plug-in fixes by a cast or a parallel value map keep those values.
using System;

namespace NationalInstruments.RFmx.SpecAnMX
{
    /// <summary>
    /// Attribute identifiers; the plug-in casts its numeric ids to this type.
    /// </summary>
    public enum RFmxSpecAnMXPropertyId
    {
    }

    [Flags]
    public enum RFmxSpecAnMXMeasurementTypes
    {
        Spectrum = 1
    }

    public enum RFmxSpecAnMXMarkerNextPeak
    {
        NextHighest = 0,
        NextLeft = 1,
        NextRight = 2
    }

    public enum RFmxSpecAnMXAmpmReferenceWaveformIdleDurationPresent
    {
        False = 0,
        True = 1
    }

    public enum RFmxSpecAnMXAmpmSignalType
    {
        Modulated = 0,
        Tones = 1
    }

    public enum RFmxSpecAnMXIQDeleteOnFetch
    {
        No = 0,
        Yes = 1
    }

    public enum RFmxSpecAnMXDigitalEdgeTriggerEdge
    {
        Rising = 0,
        Falling = 1
    }

    public enum RFmxSpecAnMXIQPowerEdgeTriggerLevelType
    {
        Relative = 0,
        Absolute = 1
    }

    public enum RFmxSpecAnMXIQPowerEdgeTriggerSlope
    {
        Rising = 0,
        Falling = 1
    }
}
