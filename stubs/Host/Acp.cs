// Stand-in for the instrument host's framework (not the real product): the ACP state checkers that
// follow the measurement method, and the selector strings of the ACP absolute-power traces.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>ACP measurement methods as the driver numbers them.</summary>
    internal static class AcpMeasurementMethod
    {
        public const long DynamicRange = 1;
        public const long SequentialFFT = 2;
    }

    /// <summary>The IF output power offset auto switch: shown for the dynamic-range method.</summary>
    public class IFOutputPowerOffsetAutoStateChecker : EnumValueBasedVisibilityStateChecker<long>
    {
        public IFOutputPowerOffsetAutoStateChecker(string measurementMethodTag)
            : base(measurementMethodTag, AcpMeasurementMethod.DynamicRange)
        {
        }
    }

    /// <summary>A near or far IF output power offset: shown for the dynamic-range method, enabled while auto is off.</summary>
    public class IFOutputPowerOffsetStateChecker : EnumValueBasedVisibilityStateChecker<long>
    {
        private readonly string _autoTag;

        public IFOutputPowerOffsetStateChecker(string measurementMethodTag, string autoTag)
            : base(measurementMethodTag, AcpMeasurementMethod.DynamicRange)
        {
            _autoTag = autoTag;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            enabled = visible && !BoolOf(Find(attributes, _autoTag));
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => base.GetAttributesCausingVisibilityChange(attributes).Concat(FindAll(attributes, _autoTag)).ToList();
    }

    /// <summary>The sequential FFT size: shown for the sequential-FFT method.</summary>
    public class SequentialFFTSizeStateChecker : EnumValueBasedVisibilityStateChecker<long>
    {
        public SequentialFFTSizeStateChecker(string measurementMethodTag)
            : base(measurementMethodTag, AcpMeasurementMethod.SequentialFFT)
        {
        }
    }

    /// <summary>
    /// One selector string per ACP absolute-power trace: one per carrier, then two (lower, upper)
    /// per enabled offset; an offset whose enabled attribute (driver id 1052681, same offset index)
    /// is false has none.
    /// </summary>
    public sealed class AcpTraceSelectorStringsBuilder : ISelectorStringsBuilder
    {
        private const int OffsetEnabledIdentifier = 1052681;

        private readonly string _numberOfCarriersTag;
        private readonly string _numberOfOffsetsTag;
        private readonly IDictionary<string, int> _baseSelectorString;
        private readonly string _carrierSpecifier;
        private readonly string _offsetSpecifier;
        private List<IDriverAttribute> _attributes = new List<IDriverAttribute>();

        public AcpTraceSelectorStringsBuilder(string numberOfCarriersTag, string numberOfOffsetsTag, IDictionary<string, int> baseSelectorString, string carrierSpecifier, string offsetSpecifier)
        {
            _numberOfCarriersTag = numberOfCarriersTag;
            _numberOfOffsetsTag = numberOfOffsetsTag;
            _baseSelectorString = baseSelectorString;
            _carrierSpecifier = carrierSpecifier;
            _offsetSpecifier = offsetSpecifier;
        }

        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            _attributes = attributes.Where(a => a != null).ToList();
        }

        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            var selectorStrings = new List<string>();
            for (var carrier = 0; carrier < Count(_numberOfCarriersTag); carrier++)
            {
                selectorStrings.Add(SelectorString(driverOperations, _carrierSpecifier, carrier));
            }

            for (var offset = 0; offset < Count(_numberOfOffsetsTag); offset++)
            {
                var enabled = _attributes.OfType<IRFmxAttribute>().FirstOrDefault(a => a.Identifier == OffsetEnabledIdentifier
                    && a.SelectorStringDictionary.TryGetValue(_offsetSpecifier, out var index) && index == offset);
                if (enabled == null || Convert.ToBoolean(enabled.Value, CultureInfo.InvariantCulture))
                {
                    var selectorString = SelectorString(driverOperations, _offsetSpecifier, offset);
                    selectorStrings.Add(selectorString);
                    selectorStrings.Add(selectorString);
                }
            }

            return selectorStrings.ToArray();
        }

        private int Count(string tag)
        {
            var count = _attributes.FirstOrDefault(a => a.Tag == tag);
            return count == null ? 0 : Convert.ToInt32(count.Value, CultureInfo.InvariantCulture);
        }

        private string SelectorString(IDriverOperations driverOperations, string specifier, int index)
        {
            var selector = new Dictionary<string, int>(_baseSelectorString) { [specifier] = index };
            driverOperations.ModeOperations.GetSelectorString(selector, out var selectorString);
            return selectorString;
        }
    }
}
