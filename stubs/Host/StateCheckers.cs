// Stand-in for the instrument host's framework (not the real product): the state checkers, which
// decide from the other attributes whether an attribute is visible and enabled.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Base of the checkers: visible and enabled unless a subclass says otherwise.</summary>
    public abstract class BaseEnabledStateChecker : IStateChecker
    {
        public virtual void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
        }

        public virtual void CheckAvailability(IDeviceCapabilities deviceCapabilities, out bool isAvailable)
        {
            isAvailable = true;
        }

        public virtual IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => Enumerable.Empty<IDriverAttribute>();

        public virtual bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
            => true;

        /// <summary>The attribute with a tag (and, when given, the same selector), or null.</summary>
        protected static IDriverAttribute Find(IEnumerable<IDriverAttribute> attributes, string tag, IDictionary<string, int> selector = null)
            => attributes?.FirstOrDefault(a => a != null && a.Tag == tag
                && (selector == null || SameSelector((a as IRFmxAttribute)?.SelectorStringDictionary, selector)));

        /// <summary>The attributes with these tags that exist.</summary>
        protected static IEnumerable<IDriverAttribute> FindAll(IEnumerable<IDriverAttribute> attributes, params string[] tags)
            => tags.Select(tag => Find(attributes, tag)).Where(a => a != null).ToList();

        protected static bool BoolOf(IDriverAttribute attribute) => attribute != null && Convert.ToBoolean(attribute.Value, CultureInfo.InvariantCulture);

        protected static long LongOf(IDriverAttribute attribute) => attribute == null ? long.MinValue : Convert.ToInt64(attribute.Value, CultureInfo.InvariantCulture);

        private static bool SameSelector(IDictionary<string, int> a, IDictionary<string, int> b)
            => a != null && a.Count == b.Count && a.All(pair => b.TryGetValue(pair.Key, out var value) && value == pair.Value);
    }

    public class DefaultStateChecker : BaseEnabledStateChecker
    {
    }

    /// <summary>Results show while their measurement is enabled.</summary>
    public class MeasurementResultStateChecker : BaseEnabledStateChecker
    {
        private readonly string _measurementEnabledTag;

        public MeasurementResultStateChecker(string measurementEnabledTag)
        {
            _measurementEnabledTag = measurementEnabledTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = BoolOf(Find(attributes, _measurementEnabledTag));
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _measurementEnabledTag);
    }

    /// <summary>Traces show while their measurement and its traces are enabled.</summary>
    public class MeasurementTraceStateChecker : BaseEnabledStateChecker
    {
        private readonly string _measurementEnabledTag;
        private readonly string _measurementTracesEnabledTag;

        public MeasurementTraceStateChecker(string measurementEnabledTag, string measurementTracesEnabledTag)
        {
            _measurementEnabledTag = measurementEnabledTag;
            _measurementTracesEnabledTag = measurementTracesEnabledTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            var tracesEnabled = Find(attributes, _measurementTracesEnabledTag);
            visible = BoolOf(Find(attributes, _measurementEnabledTag)) && (tracesEnabled == null || BoolOf(tracesEnabled));
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _measurementEnabledTag, _measurementTracesEnabledTag);
    }

    /// <summary>Visible and enabled only when every checker in the list says so.</summary>
    public class VisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly IReadOnlyList<IStateChecker> _stateCheckers;

        public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers)
        {
            _stateCheckers = stateCheckers.ToList();
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = true;
            foreach (var checker in _stateCheckers)
            {
                checker.CheckState(attributes, deviceCapabilities, out var checkerVisible, out var checkerEnabled);
                visible &= checkerVisible;
                enabled &= checkerEnabled;
            }
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => _stateCheckers.SelectMany(checker => checker.GetAttributesCausingVisibilityChange(attributes)).Distinct().ToList();
    }

    /// <summary>Two checkers that must both agree.</summary>
    public class CompositeStateChecker : VisibilityStateChecker
    {
        public CompositeStateChecker(IStateChecker first, IStateChecker second)
            : base(new[] { first, second })
        {
        }
    }

    /// <summary>Enabled while an auto switch has the given value (off for the manual value, on for the ratio).</summary>
    public class AutoAttributeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _autoTag;
        private readonly bool _enablingValue;
        private readonly IDictionary<string, int> _selector;

        public AutoAttributeStateChecker(string autoTag, bool enablingValue)
            : this(autoTag, enablingValue, null)
        {
        }

        protected AutoAttributeStateChecker(string autoTag, bool enablingValue, IDictionary<string, int> selector)
        {
            _autoTag = autoTag;
            _enablingValue = enablingValue;
            _selector = selector;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            var auto = Find(attributes, _autoTag, _selector);
            enabled = auto == null || BoolOf(auto) == _enablingValue;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => new[] { Find(attributes, _autoTag, _selector) }.Where(a => a != null).ToList();
    }

    /// <summary>The manual value of an auto / manual pair: enabled while auto is off.</summary>
    public class VBWStateChecker : AutoAttributeStateChecker
    {
        public VBWStateChecker(string autoTag, bool autoBandwidth)
            : base(autoTag, autoBandwidth)
        {
        }
    }

    public class RBWStateChecker : AutoAttributeStateChecker
    {
        public RBWStateChecker(string autoTag)
            : base(autoTag, false)
        {
        }
    }

    public class SweepTimeStateChecker : AutoAttributeStateChecker
    {
        public SweepTimeStateChecker(string autoTag)
            : base(autoTag, false)
        {
        }
    }

    /// <summary>An auto / manual pair inside a repeated collection: the switch with the same selector decides.</summary>
    public class AutoRepeatedAttributeStateChecker : AutoAttributeStateChecker
    {
        public AutoRepeatedAttributeStateChecker(string autoTag, IDictionary<string, int> selector)
            : base(autoTag, false, selector)
        {
        }
    }

    public class AutoRepeatedVBWStateChecker : AutoAttributeStateChecker
    {
        public AutoRepeatedVBWStateChecker(string autoTag, bool autoBandwidth, IDictionary<string, int> selector)
            : base(autoTag, autoBandwidth, selector)
        {
        }
    }

    /// <summary>Visible while an auto switch has the given value.</summary>
    public class AutoAttributeBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _autoTag;
        private readonly bool _visibleValue;

        public AutoAttributeBasedVisibilityStateChecker(string driverTag, bool isAutoBehaviorVisible)
        {
            _autoTag = driverTag;
            _visibleValue = isAutoBehaviorVisible;
        }

        /// <summary>Form of AMPM's carrier collections: visible while the switch is not the inverted value.</summary>
        public AutoAttributeBasedVisibilityStateChecker(string driverTag, bool invertAttributeValue, short? callingForm2 = null)
            : this(driverTag, !invertAttributeValue)
        {
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            var auto = Find(attributes, _autoTag);
            visible = auto == null || BoolOf(auto) == _visibleValue;
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _autoTag);
    }

    /// <summary>Enabled while an enum attribute has one value.</summary>
    public class EnumValueBasedEnabledStateChecker<T> : BaseEnabledStateChecker
    {
        private readonly string _tag;
        private readonly long _value;

        public EnumValueBasedEnabledStateChecker(string tag, T value)
        {
            _tag = tag;
            _value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = LongOf(Find(attributes, _tag)) == _value;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _tag);
    }

    /// <summary>Visible while an enum attribute has one value.</summary>
    public class EnumValueBasedVisibilityStateChecker<T> : BaseEnabledStateChecker
    {
        private readonly string _tag;
        private readonly long _value;

        public EnumValueBasedVisibilityStateChecker(string tag, T value)
        {
            _tag = tag;
            _value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = LongOf(Find(attributes, _tag)) == _value;
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _tag);
    }

    /// <summary>Visible while the trigger type is one of the given types.</summary>
    public class TriggerTypeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _triggerTypeTag;
        private readonly RFmxTriggerType[] _triggerTypes;

        public TriggerTypeStateChecker(string triggerTypeTag, RFmxTriggerType[] triggerTypes)
        {
            _triggerTypeTag = triggerTypeTag;
            _triggerTypes = triggerTypes;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            var triggerType = LongOf(Find(attributes, _triggerTypeTag));
            visible = _triggerTypes.Any(type => (long)type == triggerType);
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _triggerTypeTag);
    }

    /// <summary>Visible while any trigger is set.</summary>
    public class TriggerEnabledStateChecker : BaseEnabledStateChecker
    {
        private readonly string _triggerTypeTag;

        public TriggerEnabledStateChecker(string triggerTypeTag)
        {
            _triggerTypeTag = triggerTypeTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = LongOf(Find(attributes, _triggerTypeTag)) != (long)RFmxTriggerType.None;
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _triggerTypeTag);
    }

    /// <summary>The minimum quiet time shows with its trigger and while its auto mode is off.</summary>
    public class MinQuietTimeStateChecker : AutoAttributeStateChecker
    {
        private readonly IStateChecker _triggerStateChecker;

        public MinQuietTimeStateChecker(string autoTag, IStateChecker triggerStateChecker)
            : base(autoTag, false)
        {
            _triggerStateChecker = triggerStateChecker;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            _triggerStateChecker.CheckState(attributes, deviceCapabilities, out visible, out _);
            base.CheckState(attributes, deviceCapabilities, out _, out enabled);
            enabled &= visible;
        }
    }

    /// <summary>The stand-in device has one path, so the selection is always shown.</summary>
    public class SelectedPathStateChecker : BaseEnabledStateChecker
    {
    }

    public class ReferenceLevelHeadroomStateChecker : BaseEnabledStateChecker
    {
    }

    public class SpectralNoiseCompensationStateChecker : BaseEnabledStateChecker
    {
    }

    public class SpectrumAnalysisInputStateChecker : BaseEnabledStateChecker
    {
    }

    public class RfsgNoiseSourceTypeStateChecker : BaseEnabledStateChecker
    {
    }

    /// <summary>Shown while the count of a repeated collection is one.</summary>
    public class SingleRepeatedCollectionStateChecker : BaseEnabledStateChecker
    {
        private readonly string _countTag;

        public SingleRepeatedCollectionStateChecker(string countTag)
        {
            _countTag = countTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            var count = Find(attributes, _countTag);
            visible = count == null || LongOf(count) == 1;
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _countTag);
    }

    /// <summary>Shown while a count is at least a minimum.</summary>
    public class MinimumCountValueBasedVisiblityStateChecker : BaseEnabledStateChecker
    {
        private readonly string _countTag;
        private readonly int _minimum;

        public MinimumCountValueBasedVisiblityStateChecker(string countTag, int minimum)
        {
            _countTag = countTag;
            _minimum = minimum;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = LongOf(Find(attributes, _countTag)) >= _minimum;
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _countTag);
    }

    /// <summary>Shows a marker's settings while the marker is not off.</summary>
    /// <summary>A marker's type can be set while the trace its Trace attribute names is shown.</summary>
    public class MarkerTypeStateChecker : BaseEnabledStateChecker
    {
        private readonly string _markerTraceTag;
        private readonly IDictionary<string, int> _selector;
        private readonly Dictionary<long, string> _markerTraceToTraceTag;

        public MarkerTypeStateChecker(string markerTraceTag, IDictionary<string, int> selector, Dictionary<long, string> markerTraceToTraceTag)
        {
            _markerTraceTag = markerTraceTag;
            _selector = selector;
            _markerTraceToTraceTag = markerTraceToTraceTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = true;
            enabled = TraceOf(attributes)?.Visible == true;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => new[] { Find(attributes, _markerTraceTag, _selector), TraceOf(attributes) }.Where(a => a != null).ToList();

        private IDriverAttribute TraceOf(IEnumerable<IDriverAttribute> attributes)
            => _markerTraceToTraceTag.TryGetValue(LongOf(Find(attributes, _markerTraceTag, _selector)), out var traceTag) ? Find(attributes, traceTag) : null;
    }

    /// <summary>The predicate a general checker asks, given the attributes it watches by tag.</summary>
    public delegate bool CheckStatePredicateDelegate(IDictionary<string, IDriverAttribute> attributeTagDictionary);

    /// <summary>Visible while a predicate over some attributes holds.</summary>
    public class GeneralStateChecker : BaseEnabledStateChecker
    {
        private readonly string[] _tags;
        private readonly CheckStatePredicateDelegate _predicate;

        public GeneralStateChecker(string[] tags, CheckStatePredicateDelegate predicate)
        {
            _tags = tags;
            _predicate = predicate;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            var byTag = FindAll(attributes, _tags).ToDictionary(a => a.Tag);
            visible = _predicate(byTag);
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => FindAll(attributes, _tags);
    }

    public static class GeneralCheckStatePredicateUtility
    {
        /// <summary>True while every watched array attribute holds at least one value.</summary>
        public static CheckStatePredicateDelegate CreateArrayNotEmptyPredicate<T>()
            => byTag => byTag.Count > 0 && byTag.Values.All(a => a.Value is IEnumerable<T> values && values.Any());

        /// <summary>True while the attribute's value is one of the given values.</summary>
        public static CheckStatePredicateDelegate CreateAttributeContainsValuePredicate<TData>(IEnumerable<TData> valuesDeterminingVisibility, string attributeTag)
            => byTag => byTag.TryGetValue(attributeTag, out var attribute)
                && valuesDeterminingVisibility.Any(v => Convert.ToInt64(v, CultureInfo.InvariantCulture) == Convert.ToInt64(attribute.Value, CultureInfo.InvariantCulture));
    }
}
