using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents the selector string builder that always returns a single selector string for a result.
    /// </summary>
    public sealed class AMPMSelectorStringsBuilder : ISelectorStringsBuilder
    {
        #region Private Members

        /// <summary>
        /// The dictionary is used as given and never modified here.
        /// </summary>
        private readonly IDictionary<string, int> _selectorString;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AMPMSelectorStringsBuilder"/> class.
        /// </summary>
        /// <param name="selectorString">Selector string to be returned.</param>
        public AMPMSelectorStringsBuilder(IDictionary<string, int> selectorString)
        {
            _selectorString = selectorString;
        }

        #region Interface Implementations

        /// <inheritdoc cref="ISelectorStringsBuilder.UpdateRequiredAttributes" />
        public void UpdateRequiredAttributes(IEnumerable<IDriverAttribute> attributes)
        {
        }

        /// <inheritdoc cref="ISelectorStringsBuilder.GetSelectorStrings" />
        public string[] GetSelectorStrings(IDriverOperations driverOperations)
        {
            // Returns exactly one string whatever the attribute state, which is why
            // UpdateRequiredAttributes does nothing.
            driverOperations.ModeOperations.GetSelectorString(_selectorString, out string selectorString);
            return new string[] { selectorString };
        }

        #endregion
    }
}
