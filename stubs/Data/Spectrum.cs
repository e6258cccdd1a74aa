// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
namespace NationalInstruments
{
    /// <summary>
    /// Power values on an evenly spaced frequency axis.
    /// </summary>
    public sealed class Spectrum<T>
    {
        private readonly T[] _data;

        public Spectrum(T[] data, double startFrequency, double frequencyIncrement)
        {
            _data = (T[])data.Clone();
            StartFrequency = startFrequency;
            FrequencyIncrement = frequencyIncrement;
        }

        public double StartFrequency { get; }

        public double FrequencyIncrement { get; }

        public int SampleCount => _data.Length;

        public string ChannelName { get; set; } = string.Empty;

        public ExtendedPropertyDictionary ExtendedProperties { get; } = new ExtendedPropertyDictionary();

        public T[] GetData()
        {
            return (T[])_data.Clone();
        }
    }
}
