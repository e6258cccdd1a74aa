// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
namespace NationalInstruments
{
    /// <summary>
    /// The x axis of a waveform: the x of sample 0 and the step between samples.
    /// </summary>
    public sealed class PrecisionWaveformTiming
    {
        public PrecisionWaveformTiming(double start, double increment)
        {
            Start = start;
            Increment = increment;
        }

        public double Start { get; }

        public double Increment { get; }
    }
}
