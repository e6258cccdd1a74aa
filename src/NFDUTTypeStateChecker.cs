/*
 * Shows a noise-figure control only when the base checker shows it and the current NF_DUTType
 * value is in a list given at construction. The DUT type attribute is found by its tag on first
 * use and cached. That cache is shared by CheckState and GetAttributesCausingVisibilityChange, and
 * the second method names the DUT type as the attribute that triggers a new check.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents an <see cref="IVisibilityStateChecker"/> with two state modifiers: DeviceCapabilities
    /// and the mode attribute AttributeTag.NF_DUTType.
    /// </summary>
    public sealed class NFDUTTypeStateChecker : BaseEnabledStateChecker
    {
        #region Members

        /// <summary>
        /// Tag string of the NF_DUTType mode attribute.
        /// </summary>
        private readonly string _dutTypeTag = AttributeTag.NF_DUTType.ToString();

        /// <summary>
        /// The caller's list is stored as given, so later changes the caller makes to it affect
        /// visibility.
        /// </summary>
        private readonly List<NFDUTType> _dutTypesDeterminingVisiblity;

        /// <summary>
        /// Cached after the first lookup by either method.
        /// </summary>
        private EnumAttribute<long> _dutTypeAttribute;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of <see cref="NFDUTTypeStateChecker"/>.
        /// </summary>
        /// <param name="dutTypesDeterminingVisiblity">List of DUT Types determining visiblity.</param>
        public NFDUTTypeStateChecker(List<NFDUTType> dutTypesDeterminingVisiblity)
        {
            // The constructor only stores the list; no attribute is read until a state check runs.
            _dutTypesDeterminingVisiblity = dutTypesDeterminingVisiblity;
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.CheckState" />
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base sets enabled, which is not changed after this, and the first value of
            // visible.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _dutTypeAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_dutTypeTag);
            // The base result is combined with AND. If the list holds two types, a current value
            // matching either one keeps the control visible, and any other value hides it.
            visible = visible && _dutTypesDeterminingVisiblity.Contains((NFDUTType)_dutTypeAttribute.CurrentValue);
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.GetAttributesCausingVisibilityChange" />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Returning this attribute lets the caller check the state again when the DUT type
            // changes.
            _dutTypeAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_dutTypeTag);
            return new List<IDriverAttribute> { _dutTypeAttribute };
        }

        #endregion
    }
}
