// Stand-in for the device driver, not the real product: the spectrum-based measurements.
// Each fetch computes a new spectrum of the simulated tone on the axis the stored
// configuration gives (the plug-in's defaults where nothing is stored).
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.RFmx.SpecAnMX
{
    public sealed class RFmxSpecAnMXAcp
    {
        internal RFmxSpecAnMXAcp(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXAcpResults(owner);
        }

        public RFmxSpecAnMXAcpResults Results { get; }
    }

    public sealed class RFmxSpecAnMXAcpResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXAcpResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            spectrum = Compute();
            return 0;
        }

        /// <summary>
        /// Fetches the spectrum over one channel: the carriers first, then the lower and upper
        /// channel of each enabled offset.
        /// </summary>
        public int FetchAbsolutePowersTrace(string selectorString, double timeout, int traceIndex, ref Spectrum<float> spectrum)
        {
            var channels = Channels();
            if (traceIndex < 0 || traceIndex >= channels.Count)
            {
                throw new ArgumentException("ACP trace index " + traceIndex + " is out of range.", nameof(traceIndex));
            }

            spectrum = _owner.MakeCentredSpectrum(_owner.CentreFrequency + channels[traceIndex].Offset, channels[traceIndex].Bandwidth, 101);
            return 0;
        }

        /// <summary>
        /// The spectrum over all carriers and offset channels.
        /// </summary>
        internal Spectrum<float> Compute()
        {
            var channels = Channels();
            var centre = _owner.CentreFrequency;
            return _owner.MakeSpectrum(centre + channels.Min(c => c.Offset - c.Bandwidth / 2), centre + channels.Max(c => c.Offset + c.Bandwidth / 2), RFmxSpecAnMX.TracePoints);
        }

        /// <summary>
        /// Channel frequencies relative to the centre frequency, with their integration bandwidths.
        /// </summary>
        private List<(double Offset, double Bandwidth)> Channels()
        {
            var channels = new List<(double Offset, double Bandwidth)>();
            var carriers = Math.Max(1, (int)_owner.Config(1052674, 1));
            for (var i = 0; i < carriers; i++)
            {
                var carrier = "carrier" + i;
                channels.Add((_owner.Number(carrier, 1052676, 0.0), _owner.Number(carrier, 1052677, 1e6)));
            }

            var lowest = channels.Min(c => c.Offset);
            var highest = channels.Max(c => c.Offset);
            var offsets = (int)_owner.Config(1052680, 1);
            for (var i = 0; i < offsets; i++)
            {
                var offset = "offset" + i;
                if (_owner.Number(offset, 1052681, 1) == 0)
                {
                    continue;
                }

                var frequency = _owner.Number(offset, 1052682, 1e6);
                var bandwidth = _owner.Number(offset, 1052686, 1e6);
                channels.Add((lowest - frequency, bandwidth));
                channels.Add((highest + frequency, bandwidth));
            }

            return channels;
        }
    }

    public sealed class RFmxSpecAnMXChp
    {
        internal RFmxSpecAnMXChp(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXChpResults(owner);
        }

        public RFmxSpecAnMXChpResults Results { get; }
    }

    public sealed class RFmxSpecAnMXChpResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXChpResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            spectrum = Compute();
            return 0;
        }

        /// <summary>
        /// The spectrum over the ChP span, with the ChP detector points.
        /// </summary>
        internal Spectrum<float> Compute()
        {
            return _owner.MakeCentredSpectrum(_owner.CentreFrequency, _owner.Config(1060868, 1e6), (int)_owner.Config(1060902, 1001));
        }
    }

    public sealed class RFmxSpecAnMXObw
    {
        internal RFmxSpecAnMXObw(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXObwResults(owner);
        }

        public RFmxSpecAnMXObwResults Results { get; }
    }

    public sealed class RFmxSpecAnMXObwResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXObwResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        public int FetchSpectrumTrace(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            spectrum = Compute();
            return 0;
        }

        internal Spectrum<float> Compute()
        {
            return _owner.MakeCentredSpectrum(_owner.CentreFrequency, _owner.Config(1073156, 1e6), RFmxSpecAnMX.TracePoints);
        }
    }

    public sealed class RFmxSpecAnMXSem
    {
        internal RFmxSpecAnMXSem(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXSemResults(owner);
        }

        public RFmxSpecAnMXSemResults Results { get; }
    }

    /// <summary>
    /// SEM over the configured carriers (frequency relative to the centre frequency, channel and
    /// integration bandwidth) and offset segments (start and stop measured from the outermost
    /// carrier, sideband, absolute and relative limits), the plug-in's defaults where nothing is stored.
    /// </summary>
    public sealed class RFmxSpecAnMXSemResults
    {
        private const double Couple = 1;

        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXSemResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            spectrum = Compute();
            return 0;
        }

        /// <summary>
        /// The absolute limit line over each enabled segment; no limit (NaN) elsewhere.
        /// </summary>
        public int FetchAbsoluteMaskTrace(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            spectrum = Mask(RFmxSpecAnAttributeID.SemOffsetAbsoluteLimitMode, 1, RFmxSpecAnAttributeID.SemOffsetAbsoluteLimitStart, -10, RFmxSpecAnAttributeID.SemOffsetAbsoluteLimitStop, -10, 0);
            return 0;
        }

        /// <summary>
        /// The carrier power plus the relative limit line over each enabled segment; NaN elsewhere.
        /// </summary>
        public int FetchRelativeMaskTrace(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            var carrierPower = Carriers().Any(c => c.Enabled && _owner.InBand(_owner.CentreFrequency + c.Offset, c.IntegrationBandwidth)) ? _owner.TonePower : RFmxInstrMX.NoiseFloor;
            spectrum = Mask(RFmxSpecAnAttributeID.SemOffsetRelativeLimitMode, 0, RFmxSpecAnAttributeID.SemOffsetRelativeLimitStart, -20, RFmxSpecAnAttributeID.SemOffsetRelativeLimitStop, -30, carrierPower);
            return 0;
        }

        /// <summary>
        /// The spectrum from the outermost carrier's channel edge or segment stop on each side.
        /// </summary>
        internal Spectrum<float> Compute()
        {
            var carriers = Carriers();
            var low = carriers.Min(c => c.Offset - c.ChannelBandwidth / 2);
            var high = carriers.Max(c => c.Offset + c.ChannelBandwidth / 2);
            foreach (var (start, stop, _) in Segments())
            {
                low = Math.Min(low, Math.Min(start, stop));
                high = Math.Max(high, Math.Max(start, stop));
            }

            return _owner.MakeSpectrum(_owner.CentreFrequency + low, _owner.CentreFrequency + high, RFmxSpecAnMX.TracePoints);
        }

        private List<(bool Enabled, double Offset, double IntegrationBandwidth, double ChannelBandwidth)> Carriers()
        {
            var carriers = new List<(bool, double, double, double)>();
            for (var i = 0; i < Math.Max(1, (int)_owner.Config(RFmxSpecAnAttributeID.SemCarrierCount, 1)); i++)
            {
                var carrier = "carrier" + i;
                carriers.Add((_owner.Number(carrier, 1081347, 1) != 0, _owner.Number(carrier, RFmxSpecAnAttributeID.SemCarrierFrequency, 0),
                    _owner.Number(carrier, RFmxSpecAnAttributeID.SemCarrierIntegrationBandwidth, 2e6), _owner.Number(carrier, RFmxSpecAnAttributeID.SemCarrierChannelBandwidth, 2e6)));
            }

            return carriers;
        }

        /// <summary>
        /// The enabled segments relative to the centre frequency, from the edge at the segment's
        /// start to the edge at its stop, on the sides its sideband names (0 lower, 1 upper, 2 both).
        /// </summary>
        private IEnumerable<(double Start, double Stop, string Offset)> Segments()
        {
            var carriers = Carriers();
            var lowest = carriers.OrderBy(c => c.Offset).First();
            var highest = carriers.OrderBy(c => c.Offset).Last();
            for (var i = 0; i < (int)_owner.Config(RFmxSpecAnAttributeID.SemOffsetCount, 1); i++)
            {
                var offset = "offset" + i;
                if (_owner.Number(offset, RFmxSpecAnAttributeID.SemOffsetEnabled, 1) == 0)
                {
                    continue;
                }

                var start = _owner.Number(offset, RFmxSpecAnAttributeID.SemOffsetStartFrequency, 1e6);
                var stop = _owner.Number(offset, RFmxSpecAnAttributeID.SemOffsetStopFrequency, 2e6);
                var fromCarrierEdge = _owner.Number(offset, RFmxSpecAnAttributeID.SemOffsetFrequencyDefinition, 0) >= 2;
                var sideband = _owner.Number(offset, RFmxSpecAnAttributeID.SemOffsetSideband, 2);
                if (sideband != 1)
                {
                    var edge = lowest.Offset - (fromCarrierEdge ? lowest.ChannelBandwidth / 2 : 0);
                    yield return (edge - start, edge - stop, offset);
                }

                if (sideband != 0)
                {
                    var edge = highest.Offset + (fromCarrierEdge ? highest.ChannelBandwidth / 2 : 0);
                    yield return (edge + start, edge + stop, offset);
                }
            }
        }

        /// <summary>
        /// A limit line over the segments on the spectrum's axis: from the segment's limit at its
        /// start to its limit at its stop (the start limit throughout when the mode couples them),
        /// plus the reference; NaN outside every segment.
        /// </summary>
        private Spectrum<float> Mask(int modeId, double defaultMode, int startId, double defaultStart, int stopId, double defaultStop, double reference)
        {
            var axis = Compute();
            var data = Enumerable.Repeat(float.NaN, axis.SampleCount).ToArray();
            foreach (var (start, stop, offset) in Segments())
            {
                var limitStart = _owner.Number(offset, startId, defaultStart);
                var limitStop = _owner.Number(offset, modeId, defaultMode) == Couple ? limitStart : _owner.Number(offset, stopId, defaultStop);
                for (var i = 0; i < data.Length; i++)
                {
                    var position = (axis.StartFrequency + i * axis.FrequencyIncrement - _owner.CentreFrequency - start) / (stop - start);
                    if (position >= 0 && position <= 1)
                    {
                        data[i] = (float)(reference + limitStart + position * (limitStop - limitStart));
                    }
                }
            }

            return new Spectrum<float>(data, axis.StartFrequency, axis.FrequencyIncrement);
        }
    }

    public sealed class RFmxSpecAnMXSpectrum
    {
        internal RFmxSpecAnMXSpectrum(RFmxSpecAnMX owner)
        {
            Configuration = new RFmxSpecAnMXSpectrumConfiguration(owner);
            Results = new RFmxSpecAnMXSpectrumResults(owner);
        }

        public RFmxSpecAnMXSpectrumConfiguration Configuration { get; }

        public RFmxSpecAnMXSpectrumResults Results { get; }
    }

    public sealed class RFmxSpecAnMXSpectrumConfiguration
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXSpectrumConfiguration(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Stores the centre frequency and span that give this start and stop.
        /// </summary>
        public int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency)
        {
            _owner.Store(selectorString, RFmxSpecAnMX.CentreFrequencyId, (startFrequency + stopFrequency) / 2);
            _owner.Store(selectorString, RFmxSpecAnMXSpectrumResults.SpanId, stopFrequency - startFrequency);
            return 0;
        }
    }

    public sealed class RFmxSpecAnMXSpectrumResults
    {
        internal const int SpanId = 1085443;

        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXSpectrumResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Fetches the spectrum over the span, or the spectrum last handed to
        /// AnalyzeSpectrum1Waveform.
        /// </summary>
        public int FetchSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            spectrum = Compute();
            return 0;
        }

        /// <summary>
        /// Fetches the zero-span trace: power over the sweep time within the RBW.
        /// </summary>
        public int FetchPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            analogWaveform = ComputePowerTrace();
            return 0;
        }

        internal bool ZeroSpan => _owner.Config(SpanId, 1e6) <= 0;

        internal Spectrum<float> Compute()
        {
            var analyzed = _owner.AnalyzedSpectrum;
            if (analyzed != null)
            {
                return new Spectrum<float>(analyzed.GetData(), analyzed.StartFrequency, analyzed.FrequencyIncrement);
            }

            return _owner.MakeCentredSpectrum(_owner.CentreFrequency, _owner.Config(SpanId, 1e6), RFmxSpecAnMX.TracePoints);
        }

        internal AnalogWaveform<float> ComputePowerTrace()
        {
            return _owner.MakePowerTrace(0, _owner.Config(1085455, 1e-3), _owner.CentreFrequency, _owner.Config(1085452, 1e4));
        }
    }

    public sealed class RFmxSpecAnMXSpur
    {
        internal RFmxSpecAnMXSpur(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXSpurResults(owner);
        }

        public RFmxSpecAnMXSpurResults Results { get; }
    }

    public sealed class RFmxSpecAnMXSpurResults
    {
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXSpurResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Fetches the spectrum of the selector's range ("range&lt;i&gt;", else range 0) from its
        /// start to its stop frequency.
        /// </summary>
        public int FetchRangeSpectrumTrace(string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            var range = "range" + Math.Max(0, SelectorString.Index(selectorString, "range"));
            spectrum = _owner.MakeSpectrum(_owner.Number(range, 1089544, 500e6), _owner.Number(range, 1089545, 1500e6), RFmxSpecAnMX.TracePoints);
            return 0;
        }
    }

    public sealed class RFmxSpecAnMXIM
    {
        internal RFmxSpecAnMXIM(RFmxSpecAnMX owner)
        {
            Results = new RFmxSpecAnMXIMResults(owner);
        }

        public RFmxSpecAnMXIMResults Results { get; }
    }

    public sealed class RFmxSpecAnMXIMResults
    {
        private const int FrequencyDefinitionId = 1114114;
        private const int LowerToneId = 1114115;
        private const int UpperToneId = 1114116;
        private const int AutoSetupId = 1114117;
        private const int MaximumOrderId = 1114118;
        private const int NumberOfIntermodsId = 1114119;
        private const int IntermodOrderId = 1114121;
        private const int IntermodLowerId = 1114123;
        private const int IntermodUpperId = 1114124;
        private const int MeasurementMethodId = 1114125;
        private readonly RFmxSpecAnMX _owner;

        internal RFmxSpecAnMXIMResults(RFmxSpecAnMX owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Normal method: one spectrum over the tones and every intermod product, with half a
        /// tone spacing to spare on each side. Other methods: spectrum 0 and 1 around the lower
        /// and upper tone, then 2i + 2 and 2i + 3 around intermod i's lower and upper product,
        /// each a quarter of the tone spacing wide. Auto setup gives intermod i the order
        /// 2i + 3 up to the maximum order; else each intermod's stored frequencies count.
        /// </summary>
        public int FetchSpectrum(string selectorString, double timeout, int spectrumIndex, ref Spectrum<float> spectrum)
        {
            var offset = _owner.Config(FrequencyDefinitionId, 0) == 0 ? _owner.CentreFrequency : 0;
            var lower = _owner.Config(LowerToneId, -1e6) + offset;
            var upper = _owner.Config(UpperToneId, 1e6) + offset;
            var frequencies = new List<double> { lower, upper };
            var auto = _owner.Config(AutoSetupId, 1) != 0;
            var count = auto ? ((int)_owner.Config(MaximumOrderId, 3) - 1) / 2 : (int)_owner.Config(NumberOfIntermodsId, 1);
            for (var i = 0; i < count; i++)
            {
                var order = auto ? 2 * i + 3 : _owner.Number("intermod" + i, IntermodOrderId, 3);
                frequencies.Add(auto ? ((order + 1) * lower - (order - 1) * upper) / 2 : _owner.Number("intermod" + i, IntermodLowerId, -3e6) + offset);
                frequencies.Add(auto ? ((order + 1) * upper - (order - 1) * lower) / 2 : _owner.Number("intermod" + i, IntermodUpperId, 3e6) + offset);
            }

            var spacing = Math.Abs(upper - lower);
            if (_owner.Config(MeasurementMethodId, 0) == 0)
            {
                spectrum = _owner.MakeSpectrum(frequencies.Min() - spacing / 2, frequencies.Max() + spacing / 2, RFmxSpecAnMX.TracePoints);
            }
            else
            {
                var centre = frequencies[Math.Min(Math.Max(0, spectrumIndex), frequencies.Count - 1)];
                spectrum = _owner.MakeSpectrum(centre - spacing / 8, centre + spacing / 8, RFmxSpecAnMX.TracePoints);
            }

            return 0;
        }
    }
}
