// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
namespace NationalInstruments
{
    /// <summary>
    /// Complex samples on a timed x axis.
    /// </summary>
    public sealed class ComplexWaveform<T>
    {
        private readonly T[] _samples;

        public ComplexWaveform(T[] data, PrecisionWaveformTiming timing)
        {
            _samples = (T[])data.Clone();
            PrecisionTiming = timing;
        }

        public PrecisionWaveformTiming PrecisionTiming { get; }

        public ComplexWaveformSampleCollection<T> Samples => new ComplexWaveformSampleCollection<T>(_samples);

        public int SampleCount => _samples.Length;

        public T[] GetRawData()
        {
            return (T[])_samples.Clone();
        }
    }

    /// <summary>
    /// Read access to the samples of a complex waveform.
    /// </summary>
    public sealed class ComplexWaveformSampleCollection<T>
    {
        private readonly T[] _samples;

        internal ComplexWaveformSampleCollection(T[] samples)
        {
            _samples = samples;
        }

        public int Count => _samples.Length;

        public ComplexWaveformSample<T> this[int index] => new ComplexWaveformSample<T>(_samples[index]);
    }

    /// <summary>
    /// One sample of a complex waveform.
    /// </summary>
    public sealed class ComplexWaveformSample<T>
    {
        internal ComplexWaveformSample(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
