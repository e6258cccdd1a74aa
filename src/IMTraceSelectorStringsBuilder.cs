using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents the SelectorStringsBuilder for intermodulation traces.
    /// </summary>
    public sealed class IMTraceSelectorStringsBuilder : ISelectorStringsBuilder
    {
        #region Private Members

        private const string IntermodSpecifier = "imIntermod";
        private const long NormalMeasurementMethod = 0;

        private readonly string _measurementMethodTag;
        private readonly string _numberOfIntermodsTag;
        private readonly Dictionary<string, int> _repeatCaps;

        private IDriverAttribute _measurementMethodAttribute;
        private IDriverAttribute _numberOfIntermodsAttribute;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="IMTraceSelectorStringsBuilder"/> class.
        /// </summary>
        /// <param name="measurementMethodTag">Measurement method tag.</param>
        /// <param name="numberOfIntermodsTag">Number of intermods tag.</param>
        /// <param name="repeatCaps">Dictionary containing selector string for the result.</param>
        public IMTraceSelectorStringsBuilder(string measurementMethodTag, string numberOfIntermodsTag, Dictionary<string, int> repeatCaps)
        {
            _measurementMethodTag = measurementMethodTag;
            _numberOfIntermodsTag = numberOfIntermodsTag;
            _repeatCaps = repeatCaps;
        }

        #region Interface Implementations

        /// <inheritdoc cref="ISelectorStringsBuilder.UpdateRequiredAttributes" />
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            _measurementMethodAttribute ??= attributes.GetAttributeFromTag(_measurementMethodTag);
            _numberOfIntermodsAttribute ??= attributes.GetAttributeFromTag(_numberOfIntermodsTag);
        }

        /// <summary>
        /// The Normal method measures one spectrum; the others one per fundamental tone, then the
        /// lower and upper product of each intermod, under that intermod's selector.
        /// </summary>
        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            driverOperations.ModeOperations.GetSelectorString(_repeatCaps, out string toneSelectorString);
            var selectorStrings = new List<string> { toneSelectorString };
            if (((EnumAttribute<long>)_measurementMethodAttribute).CurrentValue == NormalMeasurementMethod)
            {
                return selectorStrings.ToArray();
            }

            selectorStrings.Add(toneSelectorString);
            var numberOfIntermods = (int)((IntegerCoercibleAttribute)_numberOfIntermodsAttribute).CurrentValue;
            for (var intermod = 0; intermod < numberOfIntermods; intermod++)
            {
                var selector = new Dictionary<string, int>(_repeatCaps) { [IntermodSpecifier] = intermod };
                driverOperations.ModeOperations.GetSelectorString(selector, out string selectorString);
                selectorStrings.Add(selectorString);
                selectorStrings.Add(selectorString);
            }

            return selectorStrings.ToArray();
        }

        #endregion
    }
}
