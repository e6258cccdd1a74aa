// Stand-in for the device driver, not the real product: markers, noise figure configuration
// and phase noise. Marker searches run on a trace computed from the simulated tone.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.SpecAnMX
{
    public sealed class RFmxSpecAnMXMarker
    {
        internal RFmxSpecAnMXMarker(RFmxSpecAnMX owner)
        {
            Configuration = new RFmxSpecAnMXMarkerConfiguration(owner);
            Results = new RFmxSpecAnMXMarkerResults(owner);
        }

        public RFmxSpecAnMXMarkerConfiguration Configuration { get; }

        public RFmxSpecAnMXMarkerResults Results { get; }
    }

    public sealed class RFmxSpecAnMXMarkerConfiguration
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXMarkerConfiguration(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        public int ConfigureXLocation(string selectorString, double markerXLocation)
        {
            _owner.Store(selectorString, RFmxSpecAnMXMarkerResults.XId, markerXLocation);
            return 0;
        }

        public int ConfigureYLocation(string selectorString, double markerYLocation)
        {
            _owner.Store(selectorString, RFmxSpecAnMXMarkerResults.YId, markerYLocation);
            return 0;
        }
    }

    /// <summary>
    /// A marker ("marker&lt;i&gt;" in the selector) searches the trace its trace attribute
    /// names, computed afresh, and keeps its X and Y in the store. A peak is a point no lower
    /// than its neighbours and higher than at least one.
    /// </summary>
    public sealed class RFmxSpecAnMXMarkerResults
    {
        internal const int XId = 1101827;
        internal const int YId = 1101828;
        private const int TraceId = 1101830;

        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXMarkerResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Moves the marker to the highest peak (the highest point when there is none) and
        /// answers the number of peaks.
        /// </summary>
        public int PeakSearch(string selectorString, out int numberOfPeaks)
        {
            Trace(selectorString, out var x, out var y);
            var peaks = Peaks(y);
            numberOfPeaks = peaks.Count;
            var candidates = peaks.Count > 0 ? peaks : Enumerable.Range(0, y.Length).Where(i => !double.IsNaN(y[i])).ToList();
            if (candidates.Count > 0)
            {
                Move(selectorString, x, y, candidates.OrderByDescending(i => y[i]).First());
            }

            return 0;
        }

        /// <summary>
        /// Moves the marker to the nearest peak left or right of its X, or to the highest peak
        /// below its Y; found is false, and the marker stays, when there is none.
        /// </summary>
        public int NextPeak(string selectorString, RFmxSpecAnMXMarkerNextPeak nextPeak, out bool nextPeakFound)
        {
            Trace(selectorString, out var x, out var y);
            var markerX = _owner.Number(selectorString, XId, double.NaN);
            var markerY = _owner.Number(selectorString, YId, double.NaN);
            var peaks = Peaks(y);
            IEnumerable<int> ordered;
            switch (nextPeak)
            {
                case RFmxSpecAnMXMarkerNextPeak.NextLeft:
                    ordered = peaks.Where(i => x[i] < markerX).OrderByDescending(i => x[i]);
                    break;
                case RFmxSpecAnMXMarkerNextPeak.NextRight:
                    ordered = peaks.Where(i => x[i] > markerX).OrderBy(i => x[i]);
                    break;
                default:
                    ordered = peaks.Where(i => y[i] < markerY).OrderByDescending(i => y[i]);
                    break;
            }

            var next = ordered.DefaultIfEmpty(-1).First();
            nextPeakFound = next >= 0;
            if (nextPeakFound)
            {
                Move(selectorString, x, y, next);
            }

            return 0;
        }

        /// <summary>
        /// Answers the marker's stored X and Y (NaN when it has none).
        /// </summary>
        public int FetchXY(string selectorString, out double markerXLocation, out double markerYLocation)
        {
            markerXLocation = _owner.Number(selectorString, XId, double.NaN);
            markerYLocation = _owner.Number(selectorString, YId, double.NaN);
            return 0;
        }

        private void Move(string selectorString, double[] x, double[] y, int index)
        {
            _owner.Store(selectorString, XId, x[index]);
            _owner.Store(selectorString, YId, y[index]);
        }

        private static List<int> Peaks(double[] y)
        {
            var peaks = new List<int>();
            for (var i = 0; i < y.Length; i++)
            {
                var left = i > 0 ? y[i - 1] : y[i];
                var right = i < y.Length - 1 ? y[i + 1] : y[i];
                if (y[i] >= left && y[i] >= right && (y[i] > left || y[i] > right))
                {
                    peaks.Add(i);
                }
            }

            return peaks;
        }

        /// <summary>
        /// Computes the marker's trace: 0 ACP, 1 CCDF Gaussian, 2 CCDF, 3 ChP, 5 OBW, 6 SEM,
        /// 7 Spectrum (its power trace at zero span, the default) and 8 TxP.
        /// </summary>
        private void Trace(string selectorString, out double[] x, out double[] y)
        {
            var trace = (int)_owner.Number(selectorString, TraceId, 7);
            switch (trace)
            {
                case 0:
                    Points(_owner.Acp.Results.Compute(), out x, out y);
                    break;
                case 1:
                    Points(_owner.Ccdf.Results.ComputeGaussian(), out x, out y);
                    break;
                case 2:
                    Points(_owner.Ccdf.Results.ComputeProbabilities(), out x, out y);
                    break;
                case 3:
                    Points(_owner.Chp.Results.Compute(), out x, out y);
                    break;
                case 5:
                    Points(_owner.Obw.Results.Compute(), out x, out y);
                    break;
                case 6:
                    Points(_owner.Sem.Results.Compute(), out x, out y);
                    break;
                case 7 when _owner.Spectrum.Results.ZeroSpan:
                    Points(_owner.Spectrum.Results.ComputePowerTrace(), out x, out y);
                    break;
                case 7:
                    Points(_owner.Spectrum.Results.Compute(), out x, out y);
                    break;
                case 8:
                    Points(_owner.Txp.Results.Compute(), out x, out y);
                    break;
                default:
                    throw new ArgumentException("Marker trace " + trace + " is not supported.", nameof(selectorString));
            }
        }

        private static void Points(Spectrum<float> spectrum, out double[] x, out double[] y)
        {
            x = Enumerable.Range(0, spectrum.SampleCount).Select(i => spectrum.StartFrequency + i * spectrum.FrequencyIncrement).ToArray();
            y = spectrum.GetData().Select(v => (double)v).ToArray();
        }

        private static void Points(AnalogWaveform<float> waveform, out double[] x, out double[] y)
        {
            var timing = waveform.PrecisionTiming;
            x = Enumerable.Range(0, waveform.SampleCount).Select(i => timing.Start + i * timing.Increment).ToArray();
            y = waveform.GetRawData().Select(v => (double)v).ToArray();
        }
    }

    public sealed class RFmxSpecAnMXNF
    {
        internal RFmxSpecAnMXNF(RFmxSpecAnMX owner)
        {
            Configuration = new RFmxSpecAnMXNFConfiguration(owner);
        }

        public RFmxSpecAnMXNFConfiguration Configuration { get; }
    }

    public sealed class RFmxSpecAnMXNFConfiguration
    {
        /// <summary>
        /// The NF frequency list; the plug-in reads the list under this id as its NF frequency result.
        /// </summary>
        internal const int FrequencyListId = 1179652;

        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXNFConfiguration(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Stores the frequencies from start up to stop in steps.
        /// </summary>
        public int ConfigureFrequencyListStartStopStep(string selectorString, double startFrequency, double stopFrequency, double stepSize)
        {
            var count = stepSize > 0 && stopFrequency >= startFrequency ? (int)Math.Floor((stopFrequency - startFrequency) / stepSize + 1e-9) + 1 : 1;
            _owner.Store(selectorString, FrequencyListId, Enumerable.Range(0, count).Select(i => startFrequency + i * stepSize).ToArray());
            return 0;
        }

        /// <summary>
        /// Stores that many frequencies evenly spaced from start to stop.
        /// </summary>
        public int ConfigureFrequencyListStartStopPoints(string selectorString, double startFrequency, double stopFrequency, int numberOfPoints)
        {
            var step = numberOfPoints > 1 ? (stopFrequency - startFrequency) / (numberOfPoints - 1) : 0.0;
            _owner.Store(selectorString, FrequencyListId, Enumerable.Range(0, Math.Max(1, numberOfPoints)).Select(i => startFrequency + i * step).ToArray());
            return 0;
        }

        /// <summary>
        /// Answers, and stores as the reference level, 10 dB above the noise the DUT puts out in
        /// the plug-in's default 100 kHz NF bandwidth (-174 dBm/Hz plus gain and noise figure)
        /// or above the analyzer's noise floor, whichever is higher, rounded up.
        /// </summary>
        public int RecommendReferenceLevel(string selectorString, double dutMaxGain, double dutMaxNoiseFigure, out double referenceLevel)
        {
            var dutNoise = -174.0 + 10 * Math.Log10(100e3) + dutMaxGain + dutMaxNoiseFigure;
            referenceLevel = Math.Ceiling(Math.Max(dutNoise, RFmxInstrMX.NoiseFloor) + 10.0);
            _owner.Store(string.Empty, RFmxSpecAnMX.ReferenceLevelId, referenceLevel);
            return 0;
        }
    }

    public sealed class RFmxSpecAnMXPhaseNoise
    {
        internal RFmxSpecAnMXPhaseNoise(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXPhaseNoiseResults(owner);
        }

        public RFmxSpecAnMXPhaseNoiseResults Results { get; }
    }

    /// <summary>
    /// Log plots from the start to the stop offset: the noise floor in a bin a tenth of the
    /// offset wide, relative to the tone, in dBc/Hz.
    /// </summary>
    public sealed class RFmxSpecAnMXPhaseNoiseResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXPhaseNoiseResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The log plot at 10 points per decade.
        /// </summary>
        public int FetchSmoothedLogPlotTrace(string selectorString, double timeout, ref float[] frequency, ref float[] phaseNoise)
        {
            LogPlot(10, out frequency, out phaseNoise);
            return 0;
        }

        /// <summary>
        /// The log plot at 20 points per decade.
        /// </summary>
        public int FetchMeasuredLogPlotTrace(string selectorString, double timeout, ref float[] frequency, ref float[] phaseNoise)
        {
            LogPlot(20, out frequency, out phaseNoise);
            return 0;
        }

        private void LogPlot(int pointsPerDecade, out float[] frequency, out float[] phaseNoise)
        {
            var start = Math.Max(1.0, _owner.Config(1245187, 1e3));
            var stop = Math.Max(start, _owner.Config(1245188, 1e6));
            var decades = Math.Log10(stop / start);
            var count = Math.Max(2, (int)Math.Ceiling(decades * pointsPerDecade) + 1);
            var offsets = Enumerable.Range(0, count).Select(i => start * Math.Pow(10, decades * i / (count - 1))).ToArray();
            frequency = offsets.Select(f => (float)f).ToArray();
            phaseNoise = offsets.Select(f => (float)(RFmxInstrMX.NoiseFloor - _owner.TonePower - 10 * Math.Log10(f / 10))).ToArray();
        }
    }
}
