// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Real samples on a timed x axis.
    /// </summary>
    public sealed class AnalogWaveform<T>
    {
        private readonly List<T> _samples;

        private AnalogWaveform(T[] data)
        {
            _samples = new List<T>(data);
            PrecisionTiming = new PrecisionWaveformTiming(0, 1);
        }

        public PrecisionWaveformTiming PrecisionTiming { get; set; }

        public string ChannelName { get; set; } = string.Empty;

        public string UnitDescription { get; set; } = string.Empty;

        public int SampleCount => _samples.Count;

        /// <summary>
        /// Makes a waveform holding a copy of the data, timed from 0 in steps of 1.
        /// </summary>
        public static AnalogWaveform<T> FromArray1D(T[] data)
        {
            return new AnalogWaveform<T>(data);
        }

        public T[] GetRawData()
        {
            return _samples.ToArray();
        }

        public void Append(T[] data)
        {
            _samples.AddRange(data);
        }
    }
}
