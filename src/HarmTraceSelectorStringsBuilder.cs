/*
 * Builds one harmonics selector string per harmonic, from a base selector dictionary.
 * UpdateRequiredAttributes must run first, because it caches the attribute that holds the number
 * of harmonics. Until then the field is null, and GetSelectorStrings would throw when it reads
 * CurrentValue. GetSelectorStrings then writes each harmonic index into the shared dictionary and
 * asks the mode operations to turn it into a string.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents the SelectorStringsBuilder for harmonics traces.
    /// </summary>
    public sealed class HarmTraceSelectorStringsBuilder : ISelectorStringsBuilder
    {
        #region Private Members

        /// <summary>
        /// Dictionary key whose value GetSelectorStrings sets to each harmonic index in turn.
        /// </summary>
        private const string HarmonicsSpecifier = "harmonics";

        private readonly string _numberOfHarmonicsTag;
        /// <summary>
        /// This dictionary is the caller's own instance. GetSelectorStrings changes it in place, so
        /// the caller sees the last index written.
        /// </summary>
        private readonly Dictionary<string, int> _baseSelectorString;

        /// <summary>
        /// Stays null until UpdateRequiredAttributes runs.
        /// </summary>
        private IDriverAttribute _numberOfHarmonicsAttribute;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="HarmTraceSelectorStringsBuilder"/> class.
        /// </summary>
        /// <param name="numberOfHarmonicsTag">Number of harmonics tag.</param>
        /// <param name="baseSelectorString">Dictionary containing selector string for the result.</param>
        public HarmTraceSelectorStringsBuilder(string numberOfHarmonicsTag, Dictionary<string, int> baseSelectorString)
        {
            _numberOfHarmonicsTag = numberOfHarmonicsTag;
            _baseSelectorString = baseSelectorString;
        }

        #region Interface Implementations

        /// <inheritdoc cref="ISelectorStringsBuilder.UpdateRequiredAttributes" />
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
            // Only the first call does a lookup, and later calls keep the attribute that was found
            // first.
            _numberOfHarmonicsAttribute ??= attributes.GetAttributeFromTag(_numberOfHarmonicsTag);
        }

        /// <inheritdoc cref="ISelectorStringsBuilder.GetSelectorStrings" />
        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            // The cast assumes the tagged attribute is an IntegerCoercibleAttribute, and the value
            // is truncated to int.
            var numberOfHarmonics = (int)((IntegerCoercibleAttribute)_numberOfHarmonicsAttribute).CurrentValue;
            var selectorStrings = new List<string>();

            // With 3 harmonics, indices 0, 1 and 2 are written and three strings come back. With 0
            // or fewer, the array is empty and the dictionary is left unchanged.
            for (var harmonic = 0; harmonic < numberOfHarmonics; harmonic++)
            {
                // Assigning through the indexer adds the key on the first pass and overwrites it
                // after that.
                _baseSelectorString[HarmonicsSpecifier] = harmonic;
                driverOperations.ModeOperations.GetSelectorString(_baseSelectorString, out string selectorString);
                selectorStrings.Add(selectorString);
            }

            return selectorStrings.ToArray();
        }

        #endregion
    }
}
