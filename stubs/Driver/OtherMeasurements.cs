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
    /// names, computed afresh, and keeps its X in the store; its Y is its trace's value at its X.
    /// A Delta marker's X and Y are relative to its reference marker's. A peak is a point no
    /// lower than its neighbours and higher than at least one; with the signal's threshold on, a
    /// peak below it is ignored, and with its excursion on, a peak that rises less than the
    /// excursion above the lowest point on either side (up to a higher point or the edge).
    /// </summary>
    public sealed class RFmxSpecAnMXMarkerResults
    {
        internal const int XId = 1101827;
        internal const int YId = 1101828;
        private const int TypeId = 1101825;
        private const int ReferenceMarkerId = 1101826;
        private const int TraceId = 1101830;
        private const int PeakThresholdEnabledId = 1101833;
        private const int PeakThresholdId = 1101834;
        private const int PeakExcursionEnabledId = 1101835;
        private const int PeakExcursionId = 1101836;
        private const int DeltaType = 3;
        private const int FixedType = 4;

        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXMarkerResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Moves the marker to the highest peak, and answers the number of peaks; with none, the
        /// marker stays.
        /// </summary>
        public int PeakSearch(string selectorString, out int numberOfPeaks)
        {
            Trace(selectorString, out var x, out var y);
            var peaks = Peaks(y);
            numberOfPeaks = peaks.Count;
            if (peaks.Count > 0)
            {
                var originX = Origin(selectorString, new HashSet<int>(), out var originY);
                Move(selectorString, x, y, peaks.OrderByDescending(i => y[i]).First(), originX, originY);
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
            var originX = Origin(selectorString, new HashSet<int>(), out var originY);
            var markerX = originX + _owner.Number(selectorString, XId, double.NaN);
            var markerY = ValueAt(x, y, markerX);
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
                Move(selectorString, x, y, next, originX, originY);
            }

            return 0;
        }

        /// <summary>
        /// Answers the marker's X as it is stored and its trace's value there (NaN off the trace);
        /// a Fixed marker answers its stored Y.
        /// </summary>
        public int FetchXY(string selectorString, out double markerXLocation, out double markerYLocation)
        {
            return FetchXY(selectorString, new HashSet<int>(), out markerXLocation, out markerYLocation);
        }

        private int FetchXY(string selectorString, HashSet<int> visited, out double markerXLocation, out double markerYLocation)
        {
            markerXLocation = _owner.Number(selectorString, XId, double.NaN);
            if (_owner.Number(selectorString, TypeId, 0) == FixedType)
            {
                markerYLocation = _owner.Number(selectorString, YId, double.NaN);
                return 0;
            }

            Trace(selectorString, out var x, out var y);
            var originX = Origin(selectorString, visited, out var originY);
            markerYLocation = ValueAt(x, y, originX + markerXLocation) - originY;
            return 0;
        }

        /// <summary>
        /// The X and Y a marker's location is relative to: its reference marker's for a Delta
        /// marker (NaN without one, or in a loop of references), else 0.
        /// </summary>
        private double Origin(string selectorString, HashSet<int> visited, out double originY)
        {
            originY = 0.0;
            if (_owner.Number(selectorString, TypeId, 0) != DeltaType)
            {
                return 0.0;
            }

            var reference = (int)_owner.Number(selectorString, ReferenceMarkerId, -1);
            if (reference < 0 || !visited.Add(SelectorString.Index(selectorString, "marker")))
            {
                originY = double.NaN;
                return double.NaN;
            }

            var referenceSelector = string.Join("/", selectorString.Split('/').Select(c => SelectorString.Index(c, "marker") >= 0 ? "marker" + reference : c));
            FetchXY(referenceSelector, visited, out var originX, out originY);
            return originX;
        }

        /// <summary>
        /// Puts the marker on a point of its trace, relative to its origin (see Origin).
        /// </summary>
        private void Move(string selectorString, double[] x, double[] y, int index, double originX, double originY)
        {
            _owner.Store(selectorString, XId, x[index] - originX);
            _owner.Store(selectorString, YId, y[index] - originY);
        }

        /// <summary>
        /// The trace's value at the point nearest to an X, or NaN when the X lies off the trace.
        /// </summary>
        private static double ValueAt(double[] x, double[] y, double at)
        {
            if (x.Length == 0 || double.IsNaN(at))
            {
                return double.NaN;
            }

            var half = x.Length > 1 ? Math.Abs(x[1] - x[0]) / 2 : 0.0;
            var nearest = Enumerable.Range(0, x.Length).OrderBy(i => Math.Abs(x[i] - at)).First();
            return Math.Abs(x[nearest] - at) <= half ? y[nearest] : double.NaN;
        }

        private List<int> Peaks(double[] y)
        {
            var thresholdEnabled = _owner.Config(PeakThresholdEnabledId, 1) != 0;
            var threshold = _owner.Config(PeakThresholdId, -90);
            var excursionEnabled = _owner.Config(PeakExcursionEnabledId, 1) != 0;
            var excursion = _owner.Config(PeakExcursionId, 6);
            var peaks = new List<int>();
            for (var i = 0; i < y.Length; i++)
            {
                var left = i > 0 ? y[i - 1] : y[i];
                var right = i < y.Length - 1 ? y[i + 1] : y[i];
                if (y[i] >= left && y[i] >= right && (y[i] > left || y[i] > right)
                    && !(thresholdEnabled && y[i] < threshold)
                    && !(excursionEnabled && (Rise(y, i, -1) < excursion || Rise(y, i, 1) < excursion)))
                {
                    peaks.Add(i);
                }
            }

            return peaks;
        }

        /// <summary>
        /// How far a point rises above the lowest point on one side, up to a higher point or the
        /// trace's edge; without points on that side, it rises without limit.
        /// </summary>
        private static double Rise(double[] y, int index, int step)
        {
            var lowest = double.PositiveInfinity;
            for (var j = index + step; j >= 0 && j < y.Length && y[j] <= y[index]; j += step)
            {
                lowest = Math.Min(lowest, y[j]);
            }

            return double.IsPositiveInfinity(lowest) ? lowest : y[index] - lowest;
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
