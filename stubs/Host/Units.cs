// Stand-in for the instrument host's framework (not the real product): units, units checkers,
// range checkers, value formatters and array coercion, written from the plug-in's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// Units of attribute values with the symbol the panels write. A class rather than an enum so
    /// that an attribute's Units property and the Units type can be named alike; the spellings the
    /// plug-in uses for one unit are the same instance, and the values the plug-in fixes by a
    /// numeric cast keep those values: 0 none, 11 seconds, 13 hertz, 16 percent, 55 decibels.
    /// </summary>
    public sealed class Units : IUnits
    {
        private static readonly Dictionary<int, Units> _byValue = new Dictionary<int, Units>();

        public static readonly Units None = new Units(0, string.Empty);
        public static readonly Units Iteration = new Units(1, string.Empty);
        public static readonly Units Volts = new Units(2, "V");
        public static readonly Units Degree = new Units(3, "deg");
        public static readonly Units Radian = new Units(4, "rad");
        public static readonly Units Kelvin = new Units(5, "K");
        public static readonly Units Delta = new Units(6, string.Empty);
        public static readonly Units SamplesPerSecond = new Units(7, "S/s");
        public static readonly Units DBm = new Units(8, "dBm");
        public static readonly Units dBc = new Units(9, "dBc");
        public static readonly Units DBcPerHz = new Units(10, "dBc/Hz");
        public static readonly Units Second = new Units(11, "s");
        public static readonly Units DecibelPerDbResolutionBandWidth = new Units(12, "dB/RBW");
        public static readonly Units Hertz = new Units(13, "Hz");
        public static readonly Units Percent = new Units(16, "%");
        public static readonly Units Decibel = new Units(55, "dB");

        public static readonly Units NONE = None, Unitless = None, Unknown = None, Unspecified = None;
        public static readonly Units Degrees = Degree;
        public static readonly Units DBM = DBm, Dbm = DBm, dBm = DBm, Dbmss = DBm, DecibelMilliWatt = DBm, DecibelMilliWatts = DBm, DecibelMilliwatt = DBm, DecibelMilliwatts = DBm;
        public static readonly Units dBcPerHz = DBcPerHz, DBM_PER_HZ = DBcPerHz;
        public static readonly Units Seconds = Second;
        public static readonly Units DecibelPerDbResolutionBandWidthRelative = DecibelPerDbResolutionBandWidth;
        public static readonly Units HERTZ = Hertz, Hz = Hertz, MetricFrequency = Hertz;
        public static readonly Units Percentage = Percent;
        public static readonly Units Decibels = Decibel, DB = Decibel, Db = Decibel, dB = Decibel, DecibelsAmbient = Decibel;

        private readonly int _value;

        private Units(int value, string symbol)
        {
            _value = value;
            Symbol = symbol;
            _byValue[value] = this;
        }

        public string Symbol { get; }

        Units IUnits.Unit => this;

        public static explicit operator Units(int value) => _byValue.TryGetValue(value, out var units) ? units : None;

        public static explicit operator int(Units units) => units._value;

        public override string ToString() => Symbol;
    }

    public static class UnitsFactory
    {
        public static IUnits CreateMetricUnits(Units units) => units ?? Units.None;
    }

    /// <summary>Units fixed at creation; a second unit, when given, is the one shown in dBm terms.</summary>
    public class DefaultMetricUnitsChecker : IUnitsChecker
    {
        private readonly IUnits _units;

        public DefaultMetricUnitsChecker()
            : this(Units.None)
        {
        }

        public DefaultMetricUnitsChecker(Units units)
        {
            _units = units ?? Units.None;
        }

        public DefaultMetricUnitsChecker(Units units, Units originalUnits)
            : this(units)
        {
        }

        public void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits derivedUnits)
        {
            derivedUnits = _units;
        }
    }

    /// <summary>
    /// Units that follow another attribute: a power-units enum (dBm, dBm/Hz, ...) or a relative /
    /// absolute level type.
    /// </summary>
    public class PowerUnitsChecker : IUnitsChecker
    {
        private readonly string _unitsAttributeTag;

        public PowerUnitsChecker(string powerUnitsTag)
        {
            _unitsAttributeTag = powerUnitsTag;
        }

        public virtual void CheckUnits(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out IUnits derivedUnits)
        {
            var source = AttributeUtility.GetAttributeFromTag(attributes, _unitsAttributeTag);
            derivedUnits = FromSource(source);
        }

        /// <summary>The source's value text decides: a name with "Hz" is per hertz, "dB" alone is relative.</summary>
        protected virtual Units FromSource(IDriverAttribute source)
        {
            var text = source?.FormattedValue ?? string.Empty;
            if (text.IndexOf("/Hz", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return Units.DBcPerHz;
            }

            return text.StartsWith("dBm", StringComparison.OrdinalIgnoreCase) || text.Length == 0 ? Units.DBm : Units.Decibel;
        }
    }

    /// <summary>dB for a relative level type, dBm for an absolute one.</summary>
    public sealed class LevelTypeUnitsChecker : PowerUnitsChecker
    {
        public LevelTypeUnitsChecker(string levelTypeTag)
            : base(levelTypeTag)
        {
        }

        protected override Units FromSource(IDriverAttribute source)
        {
            var text = source?.FormattedValue ?? string.Empty;
            return text.StartsWith("Relative", StringComparison.OrdinalIgnoreCase) ? Units.Decibel : Units.DBm;
        }
    }

    /// <summary>The reference level is always in dBm.</summary>
    public sealed class ReferenceLevelUnitsChecker : DefaultMetricUnitsChecker
    {
        public ReferenceLevelUnitsChecker()
            : base(Units.DBm)
        {
        }
    }

    /// <summary>A fixed range for double values; both ends included.</summary>
    public class DefaultDoubleRangeChecker : IRangeChecker<double>
    {
        private readonly double _minimum;
        private readonly double _maximum;

        public DefaultDoubleRangeChecker(double minimumInclusive = double.NegativeInfinity, double maximumInclusive = double.PositiveInfinity)
        {
            _minimum = minimumInclusive;
            _maximum = maximumInclusive;
        }

        public void CheckRange(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out double minimum, out double maximum)
        {
            minimum = _minimum;
            maximum = _maximum;
        }
    }

    /// <summary>A fixed range for integer values; both ends included.</summary>
    public class DefaultIntegerRangeChecker : IRangeChecker<long>
    {
        private readonly long _minimum;
        private readonly long _maximum;

        public DefaultIntegerRangeChecker(long minimum = long.MinValue, long maximum = long.MaxValue)
        {
            _minimum = minimum;
            _maximum = maximum;
        }

        public void CheckRange(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out long minimum, out long maximum)
        {
            minimum = _minimum;
            maximum = _maximum;
        }
    }

    /// <summary>The range of a count that sizes a repeated collection.</summary>
    public sealed class Range : DefaultIntegerRangeChecker
    {
        public Range(long minimum, long maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>Writes a value with its units.</summary>
    public abstract class ValueFormatter
    {
        public abstract string Format(double value, IUnits units);

        /// <summary>Engineering notation with an SI prefix, e.g. 1.5 GHz.</summary>
        internal static string WithPrefix(double value, string symbol, int significantDigits = 6)
        {
            if (double.IsNaN(value) || double.IsInfinity(value) || value == 0)
            {
                return Join(value.ToString(CultureInfo.InvariantCulture), symbol);
            }

            string[] prefixes = { "p", "n", "u", "m", string.Empty, "k", "M", "G", "T" };
            var exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
            exponent = Math.Max(-4, Math.Min(4, exponent));
            var scaled = value / Math.Pow(1000, exponent);
            return Join(scaled.ToString("G" + significantDigits, CultureInfo.InvariantCulture), prefixes[exponent + 4] + symbol);
        }

        internal static string Join(string number, string symbol) => symbol.Length == 0 ? number : number + " " + symbol;
    }

    /// <summary>Digits and a formatting mode, as the attribute factory's precision arguments give them.</summary>
    internal sealed class PrecisionFormatter : ValueFormatter
    {
        private readonly int _digits;
        private readonly DoubleFormattingMode _mode;

        public PrecisionFormatter(int digits, DoubleFormattingMode mode)
        {
            _digits = Math.Max(0, Math.Min(15, digits));
            _mode = mode;
        }

        public override string Format(double value, IUnits units)
        {
            var symbol = units?.Symbol ?? string.Empty;
            switch (_mode)
            {
                case DoubleFormattingMode.FixedPrecision:
                    return Join(value.ToString("F" + _digits, CultureInfo.InvariantCulture), symbol);
                case DoubleFormattingMode.Engineering:
                    return WithPrefix(value, symbol, Math.Max(1, _digits));
                default:
                    return Join(value.ToString("G" + Math.Max(1, _digits), CultureInfo.InvariantCulture), symbol);
            }
        }
    }

    public class FrequencyFormatter : ValueFormatter
    {
        public override string Format(double value, IUnits units) => WithPrefix(value, "Hz");
    }

    public class SampleRateFormatter : ValueFormatter
    {
        public override string Format(double value, IUnits units) => WithPrefix(value, "S/s");
    }

    public class SecondsFormatter : ValueFormatter
    {
        public override string Format(double value, IUnits units) => WithPrefix(value, "s");
    }

    public class PercentageFormatter : ValueFormatter
    {
        public override string Format(double value, IUnits units) => Join(value.ToString("G6", CultureInfo.InvariantCulture), "%");
    }

    public class LogUnitsFormatter : ValueFormatter
    {
        public override string Format(double value, IUnits units) => Join(value.ToString("F2", CultureInfo.InvariantCulture), units?.Symbol ?? "dB");
    }

    public class PowerLevelFormatter : ValueFormatter
    {
        public override string Format(double value, IUnits units) => Join(value.ToString("F2", CultureInfo.InvariantCulture), string.IsNullOrEmpty(units?.Symbol) ? "dBm" : units.Symbol);
    }

    /// <summary>Decides what a double array attribute does with values out of range.</summary>
    public abstract class CoercionStrategy
    {
        /// <summary>Returns the values to keep, or null when they are refused.</summary>
        public abstract double[] Coerce(double[] values, double minimum, double maximum);
    }

    /// <summary>Out-of-range values are clipped into the range.</summary>
    public class DoubleArrayCoerceIntoRangeStrategy : CoercionStrategy
    {
        public override double[] Coerce(double[] values, double minimum, double maximum)
            => values.Select(v => Math.Max(minimum, Math.Min(maximum, v))).ToArray();
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>Out-of-range values refuse the whole array.</summary>
    public class NoCoercionStrategy : CoercionStrategy
    {
        public override double[] Coerce(double[] values, double minimum, double maximum)
            => values.All(v => v >= minimum && v <= maximum) ? values : null;
    }

    public static class NumericValueFormatterFactory
    {
        public static ValueFormatter CreateFrequencyValueFormatter() => new FrequencyFormatter();
    }
}
