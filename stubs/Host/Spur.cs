// Stand-in for the instrument host's framework (not the real product): the Spur pieces, the
// per-spur result checker and the trace's range selector strings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A spur's results show while the measurement is enabled and its range detected more spurs than its index.</summary>
    public class RangeSpurResultsStateChecker : BaseEnabledStateChecker
    {
        private readonly string _measurementEnabledTag;
        private readonly string _numberOfDetectedSpursTag;
        private readonly IDictionary<string, int> _rangeSelector;
        private readonly int _index;

        public RangeSpurResultsStateChecker(string measurementEnabledTag, string numberOfDetectedSpursTag, IDictionary<string, int> rangeSelector, int index)
        {
            _measurementEnabledTag = measurementEnabledTag;
            _numberOfDetectedSpursTag = numberOfDetectedSpursTag;
            _rangeSelector = rangeSelector;
            _index = index;
        }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            visible = BoolOf(Find(attributes, _measurementEnabledTag)) && _index < LongOf(Find(attributes, _numberOfDetectedSpursTag, _rangeSelector));
            enabled = visible;
        }

        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => new[] { Find(attributes, _measurementEnabledTag), Find(attributes, _numberOfDetectedSpursTag, _rangeSelector) }.Where(a => a != null).ToList();
    }

    /// <summary>
    /// One selector string per enabled range below the number of ranges, or only the range the
    /// trace range index names when it is not -1.
    /// </summary>
    public class SpurTraceSelectorStringsBuilder : ISelectorStringsBuilder
    {
        private const string RangeSpecifier = "spurRange";
        private readonly string _traceRangeIndexTag;
        private readonly string _rangeEnabledTag;
        private readonly string _numberOfRangesTag;
        private readonly Dictionary<string, int> _baseSelector;
        private List<IDriverAttribute> _attributes = new List<IDriverAttribute>();

        public SpurTraceSelectorStringsBuilder(string traceRangeIndexTag, string rangeEnabledTag, string numberOfRangesTag, Dictionary<string, int> baseSelector)
        {
            _traceRangeIndexTag = traceRangeIndexTag;
            _rangeEnabledTag = rangeEnabledTag;
            _numberOfRangesTag = numberOfRangesTag;
            _baseSelector = baseSelector;
        }

        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            _attributes = attributes.Where(a => a != null).ToList();
        }

        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            var count = ValueOf(_attributes.GetAttributeFromTag(_numberOfRangesTag), 1);
            var traceRange = ValueOf(_attributes.GetAttributeFromTag(_traceRangeIndexTag), -1);
            var selectorStrings = new List<string>();
            for (var range = 0; range < count; range++)
            {
                var selector = new Dictionary<string, int>(_baseSelector) { [RangeSpecifier] = range };
                var enabled = _attributes.FirstOrDefault(a => a.Tag == _rangeEnabledTag
                    && (a as IRFmxAttribute)?.SelectorStringDictionary?.TryGetValue(RangeSpecifier, out var index) == true && index == range);
                if ((traceRange == -1 || traceRange == range) && (enabled == null || Convert.ToBoolean(enabled.Value, CultureInfo.InvariantCulture)))
                {
                    driverOperations.ModeOperations.GetSelectorString(selector, out var selectorString);
                    selectorStrings.Add(selectorString);
                }
            }

            return selectorStrings.ToArray();
        }

        private static long ValueOf(IDriverAttribute attribute, long fallback)
            => attribute == null ? fallback : Convert.ToInt64(attribute.Value, CultureInfo.InvariantCulture);
    }
}
