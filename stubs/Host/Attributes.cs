// Stand-in for the instrument host's framework (not the real product): the attribute classes. An
// attribute holds a default and a current value; setting it runs its range checker, its state
// checker decides visible and enabled, its formatter writes it with units, and Configure / Query
// move it to and from the device stand-in by identifier and selector string.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>What every stand-in attribute shares.</summary>
    public abstract class DriverAttribute : IRFmxAttribute
    {
        protected DriverAttribute()
        {
            StateChecker = new DefaultStateChecker();
        }

        protected DriverAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker)
        {
            Access = access;
            UpdateBehavior = updateBehavior;
            Identifier = identifier;
            SelectorStringBuilder = selectorStringBuilder;
            ConfigureToRFmx = configureToRFmx;
            Label = label;
            Tag = tag;
            Grouping = grouping;
            StateChecker = stateChecker ?? new DefaultStateChecker();
        }

        public AttributeAccess Access { get; protected set; }
        public UpdateBehavior UpdateBehavior { get; protected set; }
        public int Identifier { get; protected set; }
        public string Tag { get; protected set; }
        public string Label { get; set; }
        public string Grouping { get; protected set; }
        protected ISelectorStringBuilder SelectorStringBuilder { get; set; }
        public IDictionary<string, int> SelectorStringDictionary => SelectorStringBuilder?.BaseSelectorStringDictionary;
        public bool ConfigureToRFmx { get; protected set; }
        public string SerializationKey => Tag;
        protected IStateChecker StateChecker { get; set; }
        public IUnitsChecker UnitsChecker { get; protected set; }
        public bool Visible { get; internal set; } = true;
        public bool Enabled { get; internal set; } = true;
        public bool Available { get; internal set; } = true;
        private bool _viewable = true;

        /// <summary>Shown to the user: allowed by its creator, and visible and available by its checkers.</summary>
        public bool Viewable { get => _viewable && Visible && Available; set => _viewable = value; }

        public bool IsDirty { get; protected set; }
        public bool IsAuthored { get; protected set; }

        /// <summary>Results and traces are read from the device, never written.</summary>
        public bool IsReadOnly => Access == AttributeAccess.Read;

        public abstract object Value { get; }

        public virtual string FormattedValue => Convert.ToString(Value, CultureInfo.InvariantCulture);

        public void MarkClean() => IsDirty = false;

        protected void MarkDirty() => IsDirty = true;

        public abstract string SetValueFromText(string text, IEnumerable<IDriverAttribute> attributes);

        public abstract void ResetValueToDefault();

        /// <summary>Takes a value the device holds.</summary>
        protected abstract void SetValueFromDevice(object value);

        public virtual void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (!ConfigureToRFmx || Identifier == 0 || IsReadOnly || SelectorStringBuilder == null)
            {
                return;
            }

            var selectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.ConfigureActions);
            driverOperations.SetAttributeValue(selectorString, Identifier, Value);
        }

        public virtual void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (Identifier == 0 || SelectorStringBuilder == null)
            {
                return;
            }

            var selectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.FetchActions);
            if (driverOperations.TryGetAttributeValue(selectorString, Identifier, out var value))
            {
                SetValueFromDevice(value);
            }
        }

        public void QueryUnvalidated(IDriverOperations driverOperations) => Query(driverOperations);

        public void QueryAuthorship(IDriverOperations driverOperations)
        {
            if (Identifier == 0 || SelectorStringBuilder == null)
            {
                return;
            }

            var selectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.AuthorshipActions);
            IsAuthored = driverOperations.TryGetAttributeAuthorship(selectorString, Identifier, out var author) && author == global::NationalInstruments.RFmx.InstrMX.RFmxInstrMXAttributeAuthor.RFmx;
        }

        /// <summary>The units the units checker last derived from the other attributes.</summary>
        protected IUnits DerivedUnits { get; private set; }

        public virtual void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            StateChecker.CheckState(attributes, deviceCapabilities, out var visible, out var enabled);
            Visible = visible;
            Enabled = enabled;
            StateChecker.CheckAvailability(deviceCapabilities, out var available);
            Available = available;
            if (UnitsChecker != null)
            {
                UnitsChecker.CheckUnits(attributes, deviceCapabilities, out var units);
                DerivedUnits = units;
            }
        }

        /// <summary>The units to write after the value: the derived ones, else what the checker gives alone.</summary>
        protected IUnits CurrentUnits()
        {
            if (DerivedUnits != null || UnitsChecker == null)
            {
                return DerivedUnits ?? Units.None;
            }

            UnitsChecker.CheckUnits(Enumerable.Empty<IDriverAttribute>(), null, out var units);
            return units;
        }

        public virtual void CheckForConfigure(IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
        {
        }

        public virtual IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => StateChecker.GetAttributesCausingVisibilityChange(attributes);

        public virtual void ResetAttribute() => ResetValueToDefault();

        public virtual IDriverAttribute Duplicate() => (IDriverAttribute)MemberwiseClone();

        public override string ToString() => Tag + " = " + FormattedValue;
    }

    /// <summary>An attribute with a typed current and default value.</summary>
    public abstract class DriverAttribute<T> : DriverAttribute
    {
        private T _currentValue;

        protected DriverAttribute()
        {
        }

        protected DriverAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, T defaultValue)
            : base(access, updateBehavior, identifier, selectorStringBuilder, configureToRFmx, label, tag, grouping, stateChecker)
        {
            DefaultValue = defaultValue;
            _currentValue = defaultValue;
        }

        public T DefaultValue { get; protected set; }

        public virtual T CurrentValue
        {
            get => _currentValue;
            set
            {
                if (!EqualityComparer<T>.Default.Equals(_currentValue, value))
                {
                    _currentValue = value;
                    MarkDirty();
                }
            }
        }

        public override object Value => CurrentValue;

        public override void ResetValueToDefault() => CurrentValue = DefaultValue;

        public override string SetValueFromText(string text, IEnumerable<IDriverAttribute> attributes)
        {
            if (IsReadOnly)
            {
                return Tag + " is read-only";
            }

            T value;
            try
            {
                value = Parse(text);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            {
                return "'" + text + "' is not a valid value for " + Tag + ": " + e.Message;
            }

            var reason = CheckValue(value, attributes ?? Enumerable.Empty<IDriverAttribute>());
            if (reason == null)
            {
                CurrentValue = value;
            }

            return reason;
        }

        /// <summary>Reads a value from text.</summary>
        protected abstract T Parse(string text);

        /// <summary>Returns why a value is refused, or null when it is allowed.</summary>
        protected virtual string CheckValue(T value, IEnumerable<IDriverAttribute> attributes) => null;

        protected override void SetValueFromDevice(object value)
        {
            var current = _currentValue;
            _currentValue = ConvertFromDevice(value);
            if (!EqualityComparer<T>.Default.Equals(current, _currentValue))
            {
                MarkDirty();
            }
        }

        protected virtual T ConvertFromDevice(object value) => (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);

        internal static string OutOfRange(object value, object minimum, object maximum)
            => string.Format(CultureInfo.InvariantCulture, "{0} is out of range: allowed values run from {1} to {2}", value, minimum, maximum);
    }

    /// <summary>A double setting or result.</summary>
    public class DoubleAttribute : DriverAttribute<double>, IDoubleAttribute
    {
        private readonly IRangeChecker<double> _rangeChecker;
        private readonly ValueFormatter _formatter;

        public DoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool repeatedCapability, bool instrument, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue,
            IUnitsChecker units, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool visible)
            : base(access, updateBehavior, identifier, selectorStringBuilder, true, name, tag, folder, stateChecker, defaultValue)
        {
            UnitsChecker = units;
            _rangeChecker = rangeChecker;
            _formatter = formatter;
        }

        public override string FormattedValue
        {
            get => (_formatter ?? new PrecisionFormatter(6, DoubleFormattingMode.ArbitraryPrecision)).Format(CurrentValue, CurrentUnits());
        }

        protected override double Parse(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        protected override string CheckValue(double value, IEnumerable<IDriverAttribute> attributes)
        {
            if (_rangeChecker == null)
            {
                return null;
            }

            _rangeChecker.CheckRange(attributes, null, out var minimum, out var maximum);
            return value >= minimum && value <= maximum ? null : OutOfRange(value, minimum, maximum);
        }
    }

    /// <summary>An integer setting or result.</summary>
    public class IntegerAttribute : DriverAttribute<long>
    {
        private readonly IRangeChecker<long> _rangeChecker;

        public IntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker)
            : base(access, updateBehavior, identifier, selectorStringBuilder, configureToRFmx, label, tag, grouping, stateChecker, defaultValue)
        {
            UnitsChecker = unitsChecker;
            _rangeChecker = rangeChecker;
        }

        protected override long Parse(string text) => long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);

        protected override string CheckValue(long value, IEnumerable<IDriverAttribute> attributes)
        {
            if (_rangeChecker == null)
            {
                return null;
            }

            _rangeChecker.CheckRange(attributes, null, out var minimum, out var maximum);
            return value >= minimum && value <= maximum ? null : OutOfRange(value, minimum, maximum);
        }
    }

    /// <summary>An integer whose changes resize repeated collections (a count).</summary>
    public class IntegerCoercibleAttribute : IntegerAttribute
    {
        public IntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker)
            : base(access, updateBehavior, identifier, selectorStringBuilder, configureToRFmx, label, tag, grouping, stateChecker, defaultValue, unitsChecker, rangeChecker)
        {
        }
    }

    /// <summary>A true/false setting or result.</summary>
    public class BooleanAttribute : DriverAttribute<bool>, IBooleanAttribute
    {
        protected BooleanAttribute()
        {
        }

        public BooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool controllerMode, bool resultOnlyUsage, string label, string tag, string grouping, IStateChecker stateChecker, bool value, bool initializeValueToControllerState)
            : base(access, updateBehavior, identifier, selectorStringBuilder, true, label, tag, grouping, stateChecker, value)
        {
        }

        protected override bool Parse(string text)
        {
            switch (text.Trim().ToLowerInvariant())
            {
                case "1":
                case "on":
                    return true;
                case "0":
                case "off":
                    return false;
                default:
                    return bool.Parse(text);
            }
        }

        protected override bool ConvertFromDevice(object value) => Convert.ToBoolean(value, CultureInfo.InvariantCulture);
    }

    /// <summary>A true/false setting shown as a two-choice list.</summary>
    public class BooleanEnumAttribute : BooleanAttribute
    {
        public BooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, bool value)
            : base(access, updateBehavior, identifier, selectorStringBuilder, configureToRFmx, false, label, tag, grouping, stateChecker, value, false)
        {
        }
    }

    /// <summary>A text setting.</summary>
    public class StringAttribute : DriverAttribute<string>
    {
        public StringAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, string defaultValue)
            : base(access, updateBehavior, identifier, selectorStringBuilder, configureToRFmx, label, tag, grouping, stateChecker, defaultValue)
        {
        }

        protected override string Parse(string text) => text;

        protected override string ConvertFromDevice(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>A choice among named values; T is long or an enum of the plug-in's.</summary>
    public class EnumAttribute<T> : DriverAttribute<T>, IEnumAttribute<T>
    {
        public EnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool controllerMode, bool resultOnlyUsage, string label, string tag, string grouping, IStateChecker stateChecker,
            IEnumerable<KeyValuePair<T, string>> enumInformationPairs, T value, bool isRuntimeEnum, bool isSelectable)
            : this(access, updateBehavior, identifier, selectorStringBuilder, controllerMode, label, tag, grouping, stateChecker, enumInformationPairs, value)
        {
        }

        public EnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, IEnumerable<KeyValuePair<T, string>> valueNames, T value)
            : base(access, updateBehavior, identifier, selectorStringBuilder, configureToRFmx, label, tag, grouping, stateChecker, value)
        {
            ValueNames = (valueNames ?? Enumerable.Empty<KeyValuePair<T, string>>()).ToList();
        }

        /// <summary>Stand-in: the choices, in the order they are offered.</summary>
        public IReadOnlyList<KeyValuePair<T, string>> ValueNames { get; }

        public override object Value => typeof(T).IsEnum ? (object)Convert.ToInt64(CurrentValue, CultureInfo.InvariantCulture) : CurrentValue;

        public override string FormattedValue
        {
            get
            {
                foreach (var pair in ValueNames)
                {
                    if (EqualityComparer<T>.Default.Equals(pair.Key, CurrentValue))
                    {
                        return pair.Value;
                    }
                }

                return Convert.ToString(CurrentValue, CultureInfo.InvariantCulture);
            }
        }

        public static IEnumerable<KeyValuePair<T, string>> ConvertEnumStringPairsToInformationPairs(IDictionary<T, string> enumStringPairs) => enumStringPairs.ToList();

        protected override T Parse(string text)
        {
            foreach (var pair in ValueNames)
            {
                if (string.Equals(pair.Value, text, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Key;
                }
            }

            if (typeof(T).IsEnum)
            {
                return (T)Enum.Parse(typeof(T), text, true);
            }

            return (T)Convert.ChangeType(long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture), typeof(T), CultureInfo.InvariantCulture);
        }

        protected override string CheckValue(T value, IEnumerable<IDriverAttribute> attributes)
        {
            if (ValueNames.Count == 0 || ValueNames.Any(pair => EqualityComparer<T>.Default.Equals(pair.Key, value)))
            {
                return null;
            }

            return value + " is not one of the choices: " + string.Join(", ", ValueNames.Select(pair => pair.Key + " (" + pair.Value + ")"));
        }

        protected override T ConvertFromDevice(object value)
        {
            var number = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), number) : (T)Convert.ChangeType(number, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A Delta marker's reference: one of the given values (none) or another marker of the
    /// collection, 0 to the marker count less one.
    /// </summary>
    public sealed class ReferenceMarkerAttribute : EnumAttribute<long>
    {
        private readonly int _markerIndex;
        private readonly string _countTag;

        public ReferenceMarkerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            string label, string tag, string grouping, IDictionary<long, string> values, long defaultValue, int markerIndex, string countTag)
            : base(access, updateBehavior, identifier, selectorStringBuilder, true, label, tag, grouping, null, values, defaultValue)
        {
            _markerIndex = markerIndex;
            _countTag = countTag;
        }

        protected override string CheckValue(long value, IEnumerable<IDriverAttribute> attributes)
        {
            if (value == _markerIndex)
            {
                return value + " is this marker's own index: a marker can't be its own reference";
            }

            var count = attributes.FirstOrDefault(a => a.Tag == _countTag);
            var markers = count == null ? 0 : Convert.ToInt64(count.Value, CultureInfo.InvariantCulture);
            var reason = base.CheckValue(value, attributes);
            return reason == null || (value >= 0 && value < markers) ? null : reason + ", or another marker from 0 to " + (markers - 1);
        }
    }

    /// <summary>Whether a measurement measures or calibrates.</summary>
    public class MeasurementModeAttribute : EnumAttribute<long>
    {
        public MeasurementModeAttribute(int identifier, string label, string tag, IStateChecker stateChecker, IDictionary<string, int> baseSelectorString)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, identifier, new DefaultSelectorStringBuilder(baseSelectorString), true, label, tag, string.Empty, stateChecker,
                  new Dictionary<long, string> { { 0, "Measure" }, { 1, "Calibrate" } }, 0)
        {
        }
    }

    /// <summary>A choice among names the device knows at run time (e.g. trigger sources).</summary>
    public class StringEnumAttribute : StringAttribute
    {
        private readonly IReadOnlyList<string> _choices;

        public StringEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            string label, string tag, string grouping, IStateChecker stateChecker, IEnumerable<string> choices, string defaultValue)
            : base(access, updateBehavior, identifier, selectorStringBuilder, true, label, tag, grouping, stateChecker, defaultValue)
        {
            _choices = choices.ToList();
        }

        protected override string CheckValue(string value, IEnumerable<IDriverAttribute> attributes)
            => _choices.Contains(value) ? null : value + " is not one of the choices: " + string.Join(", ", _choices);
    }

    /// <summary>An array of doubles, such as a frequency list or array results.</summary>
    public class DoubleArrayAttribute : DriverAttribute<double[]>
    {
        private readonly IRangeChecker<double> _rangeChecker;
        private readonly CoercionStrategy _coercionStrategy;
        private readonly ValueFormatter _formatter;

        public DoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, ISelectorStringBuilder selectorStringBuilder,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, double[] defaultValue,
            CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter)
            : base(access, updateBehavior, identifier, selectorStringBuilder, configureToRFmx, label, tag, grouping, stateChecker, defaultValue ?? new double[0])
        {
            _coercionStrategy = coercionStrategy;
            UnitsChecker = unitsChecker;
            _rangeChecker = rangeChecker;
            _formatter = formatter;
        }

        public override string FormattedValue
        {
            get
            {
                var units = CurrentUnits();
                var formatter = _formatter ?? new PrecisionFormatter(6, DoubleFormattingMode.ArbitraryPrecision);
                return "[" + string.Join(", ", (CurrentValue ?? new double[0]).Select(v => formatter.Format(v, units))) + "]";
            }
        }

        protected override double[] Parse(string text)
            => text.Trim('[', ']', ' ').Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => double.Parse(part, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();

        public override string SetValueFromText(string text, IEnumerable<IDriverAttribute> attributes)
        {
            if (_rangeChecker != null && _coercionStrategy != null && !IsReadOnly)
            {
                double[] values;
                try
                {
                    values = Parse(text);
                }
                catch (FormatException e)
                {
                    return "'" + text + "' is not a list of numbers: " + e.Message;
                }

                _rangeChecker.CheckRange(attributes ?? Enumerable.Empty<IDriverAttribute>(), null, out var minimum, out var maximum);
                var kept = _coercionStrategy.Coerce(values, minimum, maximum);
                if (kept == null)
                {
                    return OutOfRange(text, minimum, maximum);
                }

                CurrentValue = kept;
                return null;
            }

            return base.SetValueFromText(text, attributes);
        }

        protected override double[] ConvertFromDevice(object value)
            => value is IEnumerable<double> doubles ? doubles.ToArray() : ((System.Collections.IEnumerable)value).Cast<object>().Select(v => Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToArray();
    }

    /// <summary>A button: setting it runs its action.</summary>
    public class ActionAttribute : DriverAttribute<bool>
    {
        private readonly Action _action;

        public ActionAttribute(AttributeAccess access, ActionBehavior actionBehavior, string label, string tag, string grouping, IStateChecker stateChecker,
            Action action, ActionAttributeCustomVisualStrategy customVisualStrategy)
            : base(access, UpdateBehavior.None, 0, null, false, label, tag, grouping, stateChecker, false)
        {
            _action = action;
            CustomVisualStrategy = customVisualStrategy;
        }

        public ActionAttributeCustomVisualStrategy CustomVisualStrategy { get; }

        /// <summary>Stand-in: what pressing the button does.</summary>
        public virtual void Execute() => _action?.Invoke();

        protected override bool Parse(string text) => bool.Parse(text);

        public override string SetValueFromText(string text, IEnumerable<IDriverAttribute> attributes)
        {
            Execute();
            return null;
        }
    }

    /// <summary>A button whose action needs the driver side.</summary>
    public class DriverActionAttribute : ActionAttribute
    {
        private readonly Action<IDriverOperations> _action;
        private bool _pending;

        public DriverActionAttribute(AttributeAccess access, string label, string tag, string grouping, IStateChecker stateChecker, Action<IDriverOperations> action)
            : base(access, ActionBehavior.ExplicitSet, label, tag, grouping, stateChecker, null, null)
        {
            _action = action;
        }

        /// <summary>The action waits for the next configure, where the driver side is at hand.</summary>
        public override void Execute()
        {
            _pending = true;
            MarkDirty();
        }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (_pending)
            {
                _pending = false;
                _action(driverOperations);
            }
        }
    }

    /// <summary>Sets the reference level from the device's auto-level search when it is true.</summary>
    public class AutoLevelAttribute : BooleanAttribute
    {
        public AutoLevelAttribute(string tag, IStateChecker stateChecker, IDoubleAttribute measurementIntervalAttribute)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, null, false, false, tag, tag, string.Empty, stateChecker, false, false)
        {
            MeasurementIntervalAttribute = measurementIntervalAttribute;
        }

        protected IDoubleAttribute MeasurementIntervalAttribute { get; }

        /// <summary>Stand-in: the bandwidth the search uses; none means the interval's default.</summary>
        internal IDoubleAttribute MeasurementBandwidthAttribute { get; set; }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (CurrentValue)
            {
                driverOperations.AutoLevel(MeasurementIntervalAttribute.CurrentValue, MeasurementBandwidthAttribute?.CurrentValue ?? 0);
                CurrentValue = false;
            }
        }
    }

    /// <summary>A port name the host offers for selection.</summary>
    public class BasicSelectedPortAttribute : StringAttribute
    {
        public BasicSelectedPortAttribute(int identifier, ISelectorStringBuilder selectorStringBuilder, string label, string tag, bool configureToRFmx, IEnumerable<IStateChecker> visibilityStateCheckers)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, identifier, selectorStringBuilder, configureToRFmx, label, tag, string.Empty, new VisibilityStateChecker(visibilityStateCheckers), string.Empty)
        {
        }
    }

    /// <summary>Sends a software trigger when set.</summary>
    public class ForceTriggerAttribute : BooleanAttribute
    {
        public ForceTriggerAttribute(string triggerTypeTag)
            : base(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, null, false, false, "Force Trigger", ForceTriggerAttributeTag, string.Empty, new DefaultStateChecker(), false, false)
        {
        }

        public static string ForceTriggerAttributeTag => "ForceTrigger";

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (CurrentValue)
            {
                driverOperations.ModeOperations.SendSoftwareEdgeTrigger();
                CurrentValue = false;
            }
        }
    }

    /// <summary>The attribute limiting configuration changes while a host runs; only its tag is used.</summary>
    public static class LimitedConfigurationChangeAttribute
    {
        public static string LimitedConfigurationChangeAttributeTag => "LimitedConfigurationChange";
    }

    /// <summary>Help topic of an attribute.</summary>
    public sealed class HelpSource
    {
        public HelpSource(string topic)
        {
            Topic = topic;
        }

        public string Topic { get; }
    }
}
