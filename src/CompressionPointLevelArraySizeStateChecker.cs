/*
 * Shows a control only while the AMPM compression point level array holds at least one value, and
 * only if the base checker would show it anyway. The array attribute is found by its tag and
 * cached on first use. CheckState and GetAttributesCausingVisibilityChange share that cached
 * reference, and the second method reports the array as the only attribute that triggers a new
 * check.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents a state checker to check the state of the parameters based on the size of the compression point level array.
    /// </summary>
    public sealed class CompressionPointLevelArraySizeStateChecker : BaseEnabledStateChecker
    {
        #region Private Members

        /// <summary>
        /// Tag string of the compression point level array attribute.
        /// </summary>
        private readonly string _compressionPointLevelArrayAttributeTag = AttributeTag.AMPM_CompressionPoint_Level.ToString();

        /// <summary>
        /// Cached after the first lookup and reused by both methods.
        /// </summary>
        private DoubleArrayAttribute _compressionPointLevelArrayAttribute;

        #endregion

        #region Public Methods

        /// <inheritdoc cref="BaseEnabledStateChecker.CheckState" />
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // The base checker sets enabled and the first value of visible.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            // When the base hides the control, the array is not read and it is not looked up.
            if (visible)
            {
                _compressionPointLevelArrayAttribute ??= (DoubleArrayAttribute) attributes.GetAttributeFromTag(_compressionPointLevelArrayAttributeTag);
                // An empty array hides the control. An array with one entry, for example, keeps it
                // visible.
                visible = _compressionPointLevelArrayAttribute.CurrentValue.Length != 0;
            }
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.GetAttributesCausingVisibilityChange" />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Fills the cache here too, because this method may run before CheckState has looked
            // up the array.
            _compressionPointLevelArrayAttribute ??= (DoubleArrayAttribute) attributes.GetAttributeFromTag(_compressionPointLevelArrayAttributeTag);
            return new List<IDriverAttribute> { _compressionPointLevelArrayAttribute };
        }

        #endregion
    }
}
