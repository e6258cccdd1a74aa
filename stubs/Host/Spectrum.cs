// Stand-in for the instrument host's framework (not the real product): the frequency start / stop
// pair that the device keeps as centre frequency and span, and the reference level shown in the
// measurement's power units.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// Start or stop frequency. It shows the edge the centre frequency and span attributes (found by
    /// their identifiers) give; a value the user sets is configured, with the other edge, through
    /// ConfigureFrequencyStartStop, and the centre frequency and span are read back from the device.
    /// </summary>
    public sealed class StartStopFrequencyAttribute : DoubleAttribute
    {
        private readonly bool _isStart;
        private readonly string _otherTag;
        private readonly int _centreIdentifier;
        private readonly int _spanIdentifier;
        private IEnumerable<IDriverAttribute> _attributes = Enumerable.Empty<IDriverAttribute>();

        public StartStopFrequencyAttribute(bool isStart, IDictionary<string, int> selectorString, string label, string tag, string folder, string otherTag,
            int centreIdentifier, int spanIdentifier, IRangeChecker<double> rangeChecker, ValueFormatter formatter)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, new DefaultSelectorStringBuilder(selectorString), false, false, label, tag, folder, null, 0,
                new DefaultMetricUnitsChecker(Units.Hertz), rangeChecker, formatter, true)
        {
            _isStart = isStart;
            _otherTag = otherTag;
            _centreIdentifier = centreIdentifier;
            _spanIdentifier = spanIdentifier;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            base.CheckState(attributes, deviceCapabilities);
            _attributes = attributes;
            if (!IsDirty && Find(_centreIdentifier) is IDoubleAttribute centre && Find(_spanIdentifier) is IDoubleAttribute span)
            {
                SetValueFromDevice(centre.CurrentValue + (_isStart ? -0.5 : 0.5) * span.CurrentValue);
                MarkClean();
            }
        }

        public override void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
            => _attributes = attributes;

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            var other = _attributes.GetAttributeFromTag(_otherTag) as IDoubleAttribute;
            var otherValue = other?.CurrentValue ?? CurrentValue;
            driverOperations.ModeOperations.ConfigureFrequencyStartStop(SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.ConfigureActions),
                _isStart ? CurrentValue : otherValue, _isStart ? otherValue : CurrentValue);
            foreach (var moved in new[] { Find(_centreIdentifier), Find(_spanIdentifier), other as IDriverAttribute }.Where(a => a != null))
            {
                moved.Query(driverOperations);
                moved.MarkClean();
            }
        }

        private IDriverAttribute Find(int identifier)
            => _attributes.OfType<DriverAttribute>().FirstOrDefault(a => a.Identifier == identifier && !a.IsReadOnly && a != this);
    }

    /// <summary>
    /// The reference level (dBm, at the reference level identifier) in the unit the power units
    /// attribute (found by its identifier) selects, for a 50 ohm load.
    /// </summary>
    public sealed class ReferenceLevelInPowerUnitAttribute : DoubleAttribute
    {
        private const double Impedance = 50;

        /// <summary>By power units value: dBm, dBm/Hz (per 1 Hz), dBW, dBV, dBmV, dBuV, W, Volts, Volts Squared.</summary>
        private static readonly Func<double, double>[] _fromDbm =
        {
            dbm => dbm, dbm => dbm, dbm => dbm - 30, dbm => Dbv(dbm), dbm => Dbv(dbm) + 60, dbm => Dbv(dbm) + 120,
            dbm => Watts(dbm), dbm => Math.Sqrt(Impedance * Watts(dbm)), dbm => Impedance * Watts(dbm),
        };

        private static readonly string[] _unitNames = { "dBm", "dBm/Hz", "dBW", "dBV", "dBmV", "dBuV", "W", "V", "V^2" };

        private readonly int _powerUnitIdentifier;
        private long _unit;

        public ReferenceLevelInPowerUnitAttribute(IDictionary<string, int> selectorString, string tag, string folder, int referenceLevelIdentifier, int powerUnitIdentifier)
            : base(AttributeAccess.Read, UpdateBehavior.None, referenceLevelIdentifier, new DefaultSelectorStringBuilder(selectorString), false, false, "Reference Level", tag, folder, null, 0,
                new DefaultMetricUnitsChecker(Units.DBm), null, new PowerLevelFormatter(), true)
        {
            _powerUnitIdentifier = powerUnitIdentifier;
        }

        public override string FormattedValue => CurrentValue.ToString("G6", System.Globalization.CultureInfo.InvariantCulture) + " " + _unitNames[_unit];

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            base.CheckState(attributes, deviceCapabilities);
            var sources = attributes.OfType<DriverAttribute>().Where(a => !a.IsReadOnly).ToList();
            var level = sources.FirstOrDefault(a => a.Identifier == Identifier) as IDoubleAttribute;
            var unit = sources.FirstOrDefault(a => a.Identifier == _powerUnitIdentifier);
            if (level != null)
            {
                Convert(level.CurrentValue, unit == null ? 0 : System.Convert.ToInt64(unit.Value));
            }
        }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            var selectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.FetchActions);
            if (driverOperations.TryGetAttributeValue(selectorString, Identifier, out var level))
            {
                var unit = driverOperations.TryGetAttributeValue(selectorString, _powerUnitIdentifier, out var value) ? System.Convert.ToInt64(value) : 0;
                Convert(System.Convert.ToDouble(level), unit);
            }
        }

        private void Convert(double dbm, long unit)
        {
            _unit = unit >= 0 && unit < _fromDbm.Length ? unit : 0;
            SetValueFromDevice(_fromDbm[_unit](dbm));
        }

        private static double Watts(double dbm) => Math.Pow(10, (dbm - 30) / 10);

        private static double Dbv(double dbm) => 10 * Math.Log10(Impedance * Watts(dbm));
    }
}
