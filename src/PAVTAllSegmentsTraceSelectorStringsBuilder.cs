using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents an <see cref="ISelectorStringsBuilder"/> that returns selector strings for all segments in the
    /// PAVT measurement.
    /// </summary>
    public sealed class PAVTAllSegmentsTraceSelectorStringsBuilder : ISelectorStringsBuilder
    {
        private static readonly string _numberOfSegmentsAttributeTag = AttributeTag.PAVT_NumberofSegments.ToString();

        private readonly Dictionary<string, int> _baseSelectorString;

        private IntegerCoercibleAttribute _numberOfSegmentsAttribute;

        /// <summary>
        /// Initializes a new instance of the <see cref="PAVTAllSegmentsTraceSelectorStringsBuilder"/> class.
        /// </summary>
        /// <param name="baseSelectorString">Dictionary containing selector string for the result.</param>
        public PAVTAllSegmentsTraceSelectorStringsBuilder(Dictionary<string, int> baseSelectorString)
        {
            _baseSelectorString = baseSelectorString;
        }

        /// <inheritdoc cref="ISelectorStringsBuilder.UpdateRequiredAttributes" />
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            // Cached from the first call; GetSelectorStrings dereferences it, so this must run
            // first.
            _numberOfSegmentsAttribute ??= (IntegerCoercibleAttribute)attributes.GetAttributeFromTag(_numberOfSegmentsAttributeTag);
        }

        /// <inheritdoc cref="ISelectorStringsBuilder.GetSelectorStrings" />
        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            var selectorStrings = new List<string>();

            var numberOfSegments = _numberOfSegmentsAttribute.CurrentValue;
            // One selector string is built and then repeated, so every segment reads the same
            // result channel. For example, 4 segments give 4 identical strings, and 0 segments
            // give an empty array.
            driverOperations.ModeOperations.GetSelectorString(_baseSelectorString, out string selectorString);
            for (var segment = 0; segment < numberOfSegments; segment++)
                selectorStrings.Add(selectorString);

            return selectorStrings.ToArray();
        }
    }
}
