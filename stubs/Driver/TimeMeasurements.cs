// Stand-in for the device driver, not the real product: the time-domain and I/Q-based
// measurements. Each fetch computes new data from the simulated tone over the interval, rate
// and counts the stored configuration gives (the plug-in's defaults where nothing is stored).
using System;
using System.Linq;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.SpecAnMX
{
    public sealed class RFmxSpecAnMXTxp
    {
        internal RFmxSpecAnMXTxp(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXTxpResults(owner);
        }

        public RFmxSpecAnMXTxpResults Results { get; }
    }

    public sealed class RFmxSpecAnMXTxpResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXTxpResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        public int FetchPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            analogWaveform = Compute();
            return 0;
        }

        /// <summary>
        /// Power over the TxP interval within the TxP RBW around the centre frequency.
        /// </summary>
        internal AnalogWaveform<float> Compute()
        {
            return _owner.MakePowerTrace(0, _owner.Config(1093634, 1e-3), _owner.CentreFrequency, _owner.Config(1093642, 100e3));
        }
    }

    public sealed class RFmxSpecAnMXCcdf
    {
        internal RFmxSpecAnMXCcdf(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXCcdfResults(owner);
        }

        public RFmxSpecAnMXCcdfResults Results { get; }
    }

    /// <summary>
    /// Probability (%) that the power exceeds the average by x dB, x from 0 to 20 dB.
    /// </summary>
    public sealed class RFmxSpecAnMXCcdfResults
    {
        private const double StepDb = 0.1;
        private const int Points = 201;

        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXCcdfResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        public int FetchGaussianProbabilitiesTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            analogWaveform = ComputeGaussian();
            return 0;
        }

        public int FetchProbabilitiesTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            analogWaveform = ComputeProbabilities();
            return 0;
        }

        /// <summary>
        /// The reference curve of Gaussian noise: 100 exp(-10^(x/10)).
        /// </summary>
        internal AnalogWaveform<float> ComputeGaussian()
        {
            return Curve(Gaussian);
        }

        /// <summary>
        /// A tone within the RBW has a constant envelope, so every sample sits at the average
        /// and the curve is a step at 0 dB; without it only noise remains, which follows the
        /// Gaussian curve down to one sample in all those of the records.
        /// </summary>
        internal AnalogWaveform<float> ComputeProbabilities()
        {
            var bandwidth = _owner.Config(1056775, 100e3);
            var samples = _owner.Config(1056770, 1e-3) * bandwidth * Math.Max(1, _owner.Config(1056772, 1));
            var smallest = 100.0 / Math.Max(1, samples);
            if (_owner.InBand(_owner.CentreFrequency, bandwidth))
            {
                return Curve(x => x <= 0 ? 100.0 : 0.0);
            }

            return Curve(x => Gaussian(x) < smallest ? 0.0 : Gaussian(x));
        }

        private static double Gaussian(double x)
        {
            return 100.0 * Math.Exp(-Math.Pow(10, x / 10));
        }

        private static AnalogWaveform<float> Curve(Func<double, double> probability)
        {
            var data = new float[Points];
            for (var i = 0; i < Points; i++)
            {
                data[i] = (float)probability(i * StepDb);
            }

            var waveform = AnalogWaveform<float>.FromArray1D(data);
            waveform.PrecisionTiming = new PrecisionWaveformTiming(0, StepDb);
            return waveform;
        }
    }

    public sealed class RFmxSpecAnMXHarm
    {
        internal RFmxSpecAnMXHarm(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXHarmResults(owner);
        }

        public RFmxSpecAnMXHarmResults Results { get; }
    }

    /// <summary>
    /// With auto setup (the plug-in's default) harmonic i has order i + 1 and the fundamental's
    /// bandwidth and interval; without it, each harmonic's stored order, bandwidth and interval.
    /// </summary>
    public sealed class RFmxSpecAnMXHarmResults
    {
        private const int FundamentalBandwidthId = 1069057;
        private const int FundamentalIntervalId = 1069060;
        private const int AutoSetupId = 1069061;
        private const int OrderId = 1069065;
        private const int BandwidthId = 1069066;
        private const int IntervalId = 1069067;
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXHarmResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Fetches the power over time at the selector's harmonic ("harmonic&lt;i&gt;", else 0)
        /// of the centre frequency.
        /// </summary>
        public int FetchHarmonicPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            var index = Math.Max(0, SelectorString.Index(selectorString, "harmonic"));
            var harmonic = "harmonic" + index;
            var auto = _owner.Config(AutoSetupId, 1) != 0;
            var order = auto ? index + 1 : _owner.Number(harmonic, OrderId, 1);
            var bandwidth = auto ? _owner.Config(FundamentalBandwidthId, 100e3) : _owner.Number(harmonic, BandwidthId, 100e3);
            var interval = auto ? _owner.Config(FundamentalIntervalId, 1e-3) : _owner.Number(harmonic, IntervalId, 1e-3);
            analogWaveform = _owner.MakePowerTrace(0, interval, order * _owner.CentreFrequency, bandwidth);
            return 0;
        }
    }

    public sealed class RFmxSpecAnMXPavt
    {
        internal RFmxSpecAnMXPavt(RFmxSpecAnMX owner)
        {
            Configuration = new RFmxSpecAnMXPavtConfiguration(owner);
            Results = new RFmxSpecAnMXPavtResults(owner);
        }

        public RFmxSpecAnMXPavtConfiguration Configuration { get; }

        public RFmxSpecAnMXPavtResults Results { get; }
    }

    public sealed class RFmxSpecAnMXPavtConfiguration
    {
        internal const int NumberOfSegmentsId = 1077251;
        internal const int StartTimeId = 1077252;

        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXPavtConfiguration(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Stores the number of segments and each segment's start time under "segment&lt;i&gt;".
        /// </summary>
        public int ConfigureSegmentStartTimeStep(string selectorString, int numberOfSegments, double segment0StartTime, double segmentInterval)
        {
            _owner.Store(selectorString, NumberOfSegmentsId, (long)numberOfSegments);
            for (var i = 0; i < numberOfSegments; i++)
            {
                _owner.Store(RFmxSpecAnMX.BuildSegmentString(selectorString, i), StartTimeId, segment0StartTime + i * segmentInterval);
            }

            return 0;
        }
    }

    public sealed class RFmxSpecAnMXPavtResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXPavtResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Fetches the tone's phase (degrees, relative to the centre frequency) over the segment.
        /// </summary>
        public int FetchPhaseTrace(string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform)
        {
            Segment(segmentIndex, out var start, out var length, out var inBand);
            var offset = _owner.ToneFrequency - _owner.CentreFrequency;
            analogWaveform = RFmxSpecAnMX.MakeTrace(start, length, t => inBand ? Wrap(360.0 * offset * t) : 0.0);
            return 0;
        }

        /// <summary>
        /// Fetches the power (dBm) over the segment.
        /// </summary>
        public int FetchAmplitudeTrace(string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform)
        {
            Segment(segmentIndex, out var start, out var length, out var inBand);
            var power = inBand ? _owner.TonePower : RFmxInstrMX.NoiseFloor;
            analogWaveform = RFmxSpecAnMX.MakeTrace(start, length, t => power);
            return 0;
        }

        /// <summary>
        /// A segment's start (stored, else back to back from 0), its length (uniform, or the
        /// segment's own in variable mode) and whether the tone is within the bandwidth.
        /// </summary>
        private void Segment(int index, out double start, out double length, out bool inBand)
        {
            var segments = (int)_owner.Config(RFmxSpecAnMXPavtConfiguration.NumberOfSegmentsId, 1);
            if (index < 0 || index >= segments)
            {
                throw new ArgumentException("PAVT segment " + index + " is out of range.", nameof(index));
            }

            var segment = "segment" + index;
            length = _owner.Config(1077254, 1e-3);
            if (_owner.Config(1077269, 0) == 1)
            {
                length = _owner.Number(segment, 1077266, 1e-3);
            }

            start = _owner.Number(segment, RFmxSpecAnMXPavtConfiguration.StartTimeId, index * length);
            inBand = _owner.InBand(_owner.CentreFrequency, _owner.Config(1077261, 10e6));
        }

        private static double Wrap(double degrees)
        {
            var wrapped = degrees % 360.0;
            return wrapped > 180.0 ? wrapped - 360.0 : wrapped <= -180.0 ? wrapped + 360.0 : wrapped;
        }
    }

    public sealed class RFmxSpecAnMXIQ
    {
        internal RFmxSpecAnMXIQ(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXIQResults(owner);
        }

        public RFmxSpecAnMXIQResults Results { get; }
    }

    public sealed class RFmxSpecAnMXIQResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXIQResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Fetches one record: the tone sampled at the I/Q sample rate over the acquisition time
        /// (from minus the pretrigger time), or the waveform last handed to AnalyzeIQ1Waveform.
        /// A record the acquisition does not have throws error -379451.
        /// </summary>
        [Obsolete]
        public int FetchDataOverrideBehavior(string selectorString, double timeout, int recordToFetch, long samplesToRead, RFmxSpecAnMXIQDeleteOnFetch deleteOnFetch, ref ComplexWaveform<ComplexSingle> data)
        {
            var records = (int)_owner.Config(1110275, 1);
            if (recordToFetch < 0 || recordToFetch >= records)
            {
                throw new ArgumentException("-379451: record " + recordToFetch + " does not exist; the acquisition has " + records + " record(s).");
            }

            var analyzed = _owner.AnalyzedIQ;
            if (analyzed != null)
            {
                data = new ComplexWaveform<ComplexSingle>(analyzed.GetRawData(), analyzed.PrecisionTiming);
                return 0;
            }

            var sampleRate = _owner.Config(1110274, 50e6);
            var start = -_owner.Config(1110277, 0);
            var count = (long)Math.Round(sampleRate * _owner.Config(1110276, 1e-3));
            if (samplesToRead >= 0)
            {
                count = Math.Min(count, samplesToRead);
            }

            data = new ComplexWaveform<ComplexSingle>(_owner.SampleTone(sampleRate, (int)count, start), new PrecisionWaveformTiming(start, 1 / sampleRate));
            return 0;
        }
    }

    public sealed class RFmxSpecAnMXAmpm
    {
        internal RFmxSpecAnMXAmpm(RFmxSpecAnMX owner)
        {
            Configuration = new RFmxSpecAnMXAmpmConfiguration();
            Results = new RFmxSpecAnMXAmpmResults(owner, Configuration);
        }

        public RFmxSpecAnMXAmpmConfiguration Configuration { get; }

        public RFmxSpecAnMXAmpmResults Results { get; }
    }

    public sealed class RFmxSpecAnMXAmpmConfiguration
    {
        public ComplexWaveform<ComplexSingle> ReferenceWaveform { get; private set; }

        /// <summary>
        /// Keeps the reference waveform for the AMPM fetches.
        /// </summary>
        public int ConfigureReferenceWaveform(string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform, RFmxSpecAnMXAmpmReferenceWaveformIdleDurationPresent idleDurationPresent, RFmxSpecAnMXAmpmSignalType signalType)
        {
            ReferenceWaveform = referenceWaveform;
            return 0;
        }
    }

    /// <summary>
    /// The simulated device under test is linear: its output is the reference scaled to the
    /// tone's power (the noise floor when the tone is outside the AMPM sample rate), with no
    /// phase change. Without a configured reference, the reference is the tone itself sampled
    /// at the AMPM sample rate over the AMPM interval.
    /// </summary>
    public sealed class RFmxSpecAnMXAmpmResults
    {
        private readonly RFmxSpecAnMX _owner;
        private readonly RFmxSpecAnMXAmpmConfiguration _configuration;

        internal RFmxSpecAnMXAmpmResults(RFmxSpecAnMX owner, RFmxSpecAnMXAmpmConfiguration configuration)
        {
            _owner = owner;
            _configuration = configuration;
        }

        /// <summary>
        /// x: reference power (dBm) per sample; y and the fit: the output power.
        /// </summary>
        public int FetchAMToAMTrace(string selectorString, double timeout, ref float[] referencePowers, ref float[] measuredAMToAM, ref float[] curveFitAMToAM)
        {
            var gain = Gain(out var reference);
            referencePowers = InputPowers(reference);
            measuredAMToAM = referencePowers.Select(p => (float)(p + gain)).ToArray();
            curveFitAMToAM = (float[])measuredAMToAM.Clone();
            return 0;
        }

        /// <summary>
        /// x: reference power (dBm) per sample; y and the fit: the phase change, 0 degrees.
        /// </summary>
        public int FetchAMToPMTrace(string selectorString, double timeout, ref float[] referencePowers, ref float[] measuredAMToPM, ref float[] curveFitAMToPM)
        {
            Gain(out var reference);
            referencePowers = InputPowers(reference);
            measuredAMToPM = new float[referencePowers.Length];
            curveFitAMToPM = new float[referencePowers.Length];
            return 0;
        }

        public int FetchProcessedMeanAcquiredWaveform(string selectorString, double timeout, ref ComplexWaveform<ComplexSingle> processedMeanAcquiredWaveform)
        {
            var scale = (float)Math.Pow(10, Gain(out var reference) / 20);
            var samples = reference.GetRawData().Select(s => new ComplexSingle(s.Real * scale, s.Imaginary * scale)).ToArray();
            processedMeanAcquiredWaveform = new ComplexWaveform<ComplexSingle>(samples, reference.PrecisionTiming);
            return 0;
        }

        public int FetchProcessedReferenceWaveform(string selectorString, double timeout, ref ComplexWaveform<ComplexSingle> processedReferenceWaveform)
        {
            Gain(out var reference);
            processedReferenceWaveform = new ComplexWaveform<ComplexSingle>(reference.GetRawData(), reference.PrecisionTiming);
            return 0;
        }

        /// <summary>
        /// Output over reference phase per sample: 0 degrees.
        /// </summary>
        public int FetchRelativePhaseTrace(string selectorString, double timeout, ref AnalogWaveform<float> relativePhase)
        {
            Gain(out var reference);
            relativePhase = Trace(new float[reference.SampleCount], reference);
            return 0;
        }

        /// <summary>
        /// Output over reference power per sample: the gain in dB.
        /// </summary>
        public int FetchRelativePowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> relativePower)
        {
            var gain = (float)Gain(out var reference);
            relativePower = Trace(Enumerable.Repeat(gain, reference.SampleCount).ToArray(), reference);
            return 0;
        }

        /// <summary>
        /// The gain (dB) that takes the reference's mean power to the output power.
        /// </summary>
        private double Gain(out ComplexWaveform<ComplexSingle> reference)
        {
            var sampleRate = _owner.Config(1105932, 120e6);
            reference = _configuration.ReferenceWaveform
                ?? new ComplexWaveform<ComplexSingle>(_owner.SampleTone(sampleRate, (int)Math.Round(sampleRate * _owner.Config(1105929, 1e-4)), 0), new PrecisionWaveformTiming(0, 1 / sampleRate));
            var samples = reference.GetRawData();
            var mean = samples.Length == 0 ? 0.0 : samples.Average(s => (double)s.Real * s.Real + (double)s.Imaginary * s.Imaginary);
            var output = _owner.InBand(_owner.CentreFrequency, sampleRate) ? _owner.TonePower : RFmxInstrMX.NoiseFloor;
            return mean > 0 ? output - (10 * Math.Log10(mean) + 30) : 0.0;
        }

        private static float[] InputPowers(ComplexWaveform<ComplexSingle> reference)
        {
            return reference.GetRawData()
                .Select(s => (double)s.Real * s.Real + (double)s.Imaginary * s.Imaginary)
                .Where(p => p > 0)
                .Select(p => (float)(10 * Math.Log10(p) + 30))
                .ToArray();
        }

        private static AnalogWaveform<float> Trace(float[] data, ComplexWaveform<ComplexSingle> reference)
        {
            var waveform = AnalogWaveform<float>.FromArray1D(data);
            waveform.PrecisionTiming = reference.PrecisionTiming;
            return waveform;
        }
    }
}
