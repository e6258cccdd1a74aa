/*
 * Decides visibility from the current frequency list mode, which is read from an attribute whose
 * tag the caller supplies. The control is visible only when the current mode is in a list given at
 * construction. The attribute is found by tag on first use and cached, and both methods share that
 * cache. GetAttributesCausingVisibilityChange reports it as the one attribute that triggers a new
 * check.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents an <see cref="IVisibilityStateChecker"/> with two state modifiers: DeviceCapabilities and the mode
    /// attribute AttributeTag.NF_FrequencyListMode.
    /// </summary>
    public sealed class NFFrequencyListModeStateChecker : BaseEnabledStateChecker
    {
        #region Members

        /// <summary>
        /// Given by the caller, unlike the other NF checkers, which use a fixed tag.
        /// </summary>
        private readonly string _frequencyListModeTag;

        /// <summary>
        /// The caller's list is stored as given, and later changes to it affect visibility.
        /// </summary>
        private readonly List<NFFrequencyListMode> _frequencyListModesDeterminingVisiblity;

        /// <summary>
        /// Typed as EnumAttribute&lt;NFFrequencyListMode&gt;, so the tagged attribute must be of
        /// that exact type or the cast throws.
        /// </summary>
        private EnumAttribute<NFFrequencyListMode> _frequencyListModeAttribute;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="NFFrequencyListModeStateChecker"/> class.
        /// </summary>
        /// <param name="frequencyListModeTag"><see cref="NFFrequencyListMode"/> type</param>
        /// <param name="frequencyListModesDeterminingVisiblity">List of <see cref="NFFrequencyListMode"/> values determining visiblity.</param>
        public NFFrequencyListModeStateChecker(string frequencyListModeTag, List<NFFrequencyListMode> frequencyListModesDeterminingVisiblity)
        {
            // Nothing is looked up here, so an unknown tag is not found until a method runs.
            _frequencyListModeTag = frequencyListModeTag;
            _frequencyListModesDeterminingVisiblity = frequencyListModesDeterminingVisiblity;
        }

        #region Public Methods

        /// <inheritdoc cref="BaseEnabledStateChecker.CheckState" />
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // Only enabled from the base is kept, because visible is overwritten below.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _frequencyListModeAttribute ??= (EnumAttribute<NFFrequencyListMode>)attributes.GetAttributeFromTag(_frequencyListModeTag);
            // The base visibility is not combined here: a mode in the list shows the control even
            // if the base would hide it, and an empty list always hides it.
            visible = _frequencyListModesDeterminingVisiblity.Contains(_frequencyListModeAttribute.CurrentValue);
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.GetAttributesCausingVisibilityChange" />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Fills the cache if CheckState has not already done so.
            _frequencyListModeAttribute ??= (EnumAttribute<NFFrequencyListMode>)attributes.GetAttributeFromTag(_frequencyListModeTag);
            return new List<IDriverAttribute> { _frequencyListModeAttribute };
        }

        #endregion
    }
}
