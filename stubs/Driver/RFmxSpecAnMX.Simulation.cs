// Stand-in for the device driver, not the real product: the store access and the simulated
// input (one tone over a noise floor) that every fetch computes its data from.
using System;
using System.Globalization;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.SpecAnMX
{
    public sealed partial class RFmxSpecAnMX
    {
        internal const int CentreFrequencyId = 1048577;
        internal const int ReferenceLevelId = 1048578;

        /// <summary>
        /// Points of every computed spectrum and time trace unless a measurement says otherwise.
        /// </summary>
        internal const int TracePoints = 1001;

        internal double CentreFrequency => Config(CentreFrequencyId, 1e9);

        internal double ToneFrequency => Session.ToneFrequency(CentreFrequency);

        internal double TonePower => Session.TonePower;

        /// <summary>
        /// Reads a value under the selector's signal (this configuration's when it names none)
        /// and path, or null when none is stored.
        /// </summary>
        internal object Read(string selectorString, int attributeId)
        {
            SelectorString.Split(selectorString, out var signal, out var path);
            return Session.TryGet(signal ?? SignalName, path, attributeId, out var value) ? value : null;
        }

        /// <summary>
        /// Reads a number under the selector's path, or the fallback (the plug-in's default for
        /// that attribute) when none is stored.
        /// </summary>
        internal double Number(string selectorString, int attributeId, double fallback)
        {
            var value = Read(selectorString, attributeId);
            return value == null ? fallback : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a number stored for the whole signal.
        /// </summary>
        internal double Config(int attributeId, double fallback)
        {
            return Number(string.Empty, attributeId, fallback);
        }

        internal void Store(string selectorString, int attributeId, object value)
        {
            SelectorString.Split(selectorString, out var signal, out var path);
            Session.Set(signal ?? SignalName, path, attributeId, value);
        }

        /// <summary>
        /// Whether the tone lies within the bandwidth around the frequency.
        /// </summary>
        internal bool InBand(double frequency, double bandwidth)
        {
            return Math.Abs(ToneFrequency - frequency) <= bandwidth / 2;
        }

        /// <summary>
        /// A spectrum from start to stop: the noise floor, with the tone's power in the bin
        /// nearest the tone when the tone lies within the axis.
        /// </summary>
        internal Spectrum<float> MakeSpectrum(double start, double stop, int points)
        {
            points = Math.Max(points, 1);
            var increment = points > 1 ? (stop - start) / (points - 1) : 0.0;
            var data = new float[points];
            for (var i = 0; i < points; i++)
            {
                data[i] = (float)RFmxInstrMX.NoiseFloor;
            }

            var tone = ToneFrequency;
            if (tone >= start - increment / 2 && tone <= stop + increment / 2)
            {
                var bin = increment > 0 ? (int)Math.Round((tone - start) / increment) : 0;
                data[Math.Max(0, Math.Min(points - 1, bin))] = (float)TonePower;
            }

            return new Spectrum<float>(data, start, increment);
        }

        internal Spectrum<float> MakeCentredSpectrum(double centre, double span, int points)
        {
            return MakeSpectrum(centre - span / 2, centre + span / 2, span > 0 ? points : 1);
        }

        /// <summary>
        /// A trace of points from start to start + duration, x in seconds through its timing.
        /// </summary>
        internal static AnalogWaveform<float> MakeTrace(double start, double duration, Func<double, double> valueAt)
        {
            var increment = duration / (TracePoints - 1);
            var data = new float[TracePoints];
            for (var i = 0; i < TracePoints; i++)
            {
                data[i] = (float)valueAt(start + i * increment);
            }

            var waveform = AnalogWaveform<float>.FromArray1D(data);
            waveform.PrecisionTiming = new PrecisionWaveformTiming(start, increment);
            return waveform;
        }

        /// <summary>
        /// A power-versus-time trace: the tone's power when it lies within the bandwidth around
        /// the centre frequency, else the noise floor.
        /// </summary>
        internal AnalogWaveform<float> MakePowerTrace(double start, double duration, double frequency, double bandwidth)
        {
            var power = InBand(frequency, bandwidth) ? TonePower : RFmxInstrMX.NoiseFloor;
            return MakeTrace(start, duration, t => power);
        }

        /// <summary>
        /// Samples of the tone, offset from the centre frequency, at the sample rate; |s|^2 is
        /// the power in watts. A tone outside the sampled band gives zeros.
        /// </summary>
        internal ComplexSingle[] SampleTone(double sampleRate, int count, double start)
        {
            var samples = new ComplexSingle[Math.Max(count, 0)];
            var offset = ToneFrequency - CentreFrequency;
            if (Math.Abs(offset) > sampleRate / 2)
            {
                return samples;
            }

            var amplitude = Math.Sqrt(Math.Pow(10, (TonePower - 30) / 10));
            for (var i = 0; i < samples.Length; i++)
            {
                var phase = 2 * Math.PI * offset * (start + i / sampleRate);
                samples[i] = new ComplexSingle((float)(amplitude * Math.Cos(phase)), (float)(amplitude * Math.Sin(phase)));
            }

            return samples;
        }
    }
}
