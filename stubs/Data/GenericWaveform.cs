// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
namespace NationalInstruments
{
    /// <summary>
    /// Labelled samples with extra named values (such as their timing).
    /// </summary>
    public sealed class GenericWaveform<T>
    {
        private readonly T[] _data;

        public GenericWaveform(string label, T[] data)
        {
            Label = label;
            _data = (T[])data.Clone();
        }

        public string Label { get; }

        public ExtendedPropertyDictionary ExtendedProperties { get; } = new ExtendedPropertyDictionary();

        public T[] GetData()
        {
            return (T[])_data.Clone();
        }
    }
}
