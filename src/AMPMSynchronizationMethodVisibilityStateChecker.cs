/*
 * Decides whether a control is shown from the current AMPM synchronization method alone. The
 * checker finds the AMPM_SynchronizationMethod attribute by its tag and caches it on the first
 * call to either method, and later calls reuse it. CheckState lets the base class set the enabled
 * flag and then replaces the visible flag. GetAttributesCausingVisibilityChange reports that one
 * attribute, so the caller can check the state again when that attribute changes.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents a state checker to check the state of the parameters based on the AMPM_SynchronizationMethod attribute.
    /// </summary>
    public sealed class AMPMSynchronizationMethodVisibilityStateChecker : BaseEnabledStateChecker
    {
        #region Private Members

        /// <summary>
        /// Local copy of the driver's numeric values; CheckState only uses AliasProtected (2).
        /// </summary>
        private enum SynchronizationMethod
        {
            Direct = 1,
            AliasProtected = 2
        }

        /// <summary>
        /// Tag string used to find the synchronization method attribute in the collection that is
        /// passed in.
        /// </summary>
        private readonly string _synchronizationMethodAttributeTag = AttributeTag.AMPM_SynchronizationMethod.ToString();

        /// <summary>
        /// Looked up lazily and then kept, so it stays bound to the attribute from the first
        /// collection seen.
        /// </summary>
        private EnumAttribute<long> _synchronizationMethodAttribute;

        #endregion

        #region Public Methods

        /// <inheritdoc cref="BaseEnabledStateChecker.CheckState" />
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base result is used only for enabled, because the next lines overwrite visible.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _synchronizationMethodAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_synchronizationMethodAttributeTag);
            // The base visibility is ignored: a value of 2 shows the control and any other value,
            // such as 1, hides it.
            visible = (int)_synchronizationMethodAttribute.CurrentValue == (int)SynchronizationMethod.AliasProtected;
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.GetAttributesCausingVisibilityChange" />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Uses the same lazy lookup as CheckState, so whichever method runs first fills the
            // cache.
            _synchronizationMethodAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_synchronizationMethodAttributeTag);
            return new List<IDriverAttribute> { _synchronizationMethodAttribute };
        }

        #endregion
    }
}
