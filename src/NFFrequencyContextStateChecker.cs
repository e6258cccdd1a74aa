/*
 * Shows a noise-figure control only when the base checker shows it and the frequency converter's
 * frequency context equals one value fixed at construction. The context attribute is found by its
 * tag on first use and cached. That cache is shared by CheckState and
 * GetAttributesCausingVisibilityChange, and the second method reports the context attribute as the
 * only trigger for a new check.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents an <see cref="IVisibilityStateChecker"/> with two state modifiers: DeviceCapabilities and the mode
    /// attribute AttributeTag.NF_FrequencyConverter_FrequencyContext.
    /// </summary>
    public sealed class NFFrequencyContextStateChecker : BaseEnabledStateChecker
    {
        #region Members

        /// <summary>
        /// Tag string of the NF_FrequencyConverter_FrequencyContext mode attribute.
        /// </summary>
        private readonly string _frequencyConverterFrequencyContextTag = AttributeTag.NF_FrequencyConverter_FrequencyContext.ToString();

        /// <summary>
        /// The single context value that allows visibility. It cannot change after construction.
        /// </summary>
        private readonly NFFrequencyContext _frequencyConverterFrequencyContextDeterminingVisiblity;

        /// <summary>
        /// Null until the first lookup, and after that it is reused even if a different collection
        /// is passed in.
        /// </summary>
        private EnumAttribute<long> _frequencyConverterFrequencyContextAttribute;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NFFrequencyContextStateChecker"/> class.
        /// </summary>
        /// <param name="frequencyConverterFrequencyContextDeterminingVisiblity"><see cref="NFFrequencyContext"/> determining visiblity.</param>
        public NFFrequencyContextStateChecker(NFFrequencyContext frequencyConverterFrequencyContextDeterminingVisiblity)
        {
            // Only the target value is stored here, and the attribute lookup waits until a method
            // is called.
            _frequencyConverterFrequencyContextDeterminingVisiblity = frequencyConverterFrequencyContextDeterminingVisiblity;
        }

        #region Public Methods

        /// <inheritdoc cref="BaseEnabledStateChecker.CheckState" />
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base sets enabled, which this class does not change, and the first value of
            // visible.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            // The cast assumes the tagged attribute holds long enum values.
            _frequencyConverterFrequencyContextAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_frequencyConverterFrequencyContextTag);
            // The long value is cast to NFFrequencyContext and compared with the target value. The
            // control is visible only if the base said visible and the two are equal, so a base
            // result of false always hides it.
            visible = visible && _frequencyConverterFrequencyContextDeterminingVisiblity == (NFFrequencyContext)_frequencyConverterFrequencyContextAttribute.CurrentValue;
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.GetAttributesCausingVisibilityChange" />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Uses the same lazy lookup as CheckState, so this method is safe to call before any
            // state check.
            _frequencyConverterFrequencyContextAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_frequencyConverterFrequencyContextTag);
            return new List<IDriverAttribute> { _frequencyConverterFrequencyContextAttribute };
        }

        #endregion
    }
}
