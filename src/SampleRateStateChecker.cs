using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This state checker defines the logic regarding visibility and enabled state of the field which can be hidden or disabled based on other custom logic.
    /// </summary>
    public sealed class SampleRateStateChecker : BaseEnabledStateChecker
    {
        #region State

        /// <summary>
        /// The tag is supplied by the caller, so the same checker can be used with different sample
        /// rate mode attributes.
        /// </summary>
        private readonly string _sampleRateModeAttributeTag;
        private EnumAttribute<long> _sampleRateModeAttribute;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleRateStateChecker"/> class.
        /// </summary>
        /// <param name="modeAttributeTag">Specifies the "Sample Rate Mode" attribute's tag. This attribute determines the visibility of the "external sample rate" attribute</param>
        public SampleRateStateChecker(string modeAttributeTag)
        {
            _sampleRateModeAttributeTag = modeAttributeTag;
        }

        /// <summary>
        /// Checks the state of the attribute based on its visibility and enabled state.
        /// </summary>
        /// <param name="attributes">Specifies a group of attributes on which this attribute depends on.</param>
        /// <param name="deviceCapabilities">Specifies the device capabilities.</param>
        /// <param name="visible">Specifies the visibility state of the attribute.</param>
        /// <param name="enabled">Specifies the enabled state of the attribute.</param>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            _sampleRateModeAttribute = _sampleRateModeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _sampleRateModeAttributeTag);
            // Enabled only while the mode's numeric value is 0. Any other mode value disables the
            // field but leaves it visible.
            enabled = _sampleRateModeAttribute.CurrentValue == 0;
            // Set before the base call so that it stays true when the base is skipped; the field
            // is never hidden by the mode alone.
            visible = true;
            if(enabled)
            {
                // The base runs only when the mode allows editing, and its result replaces both
                // visible and enabled.
                base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            }
        }

        /// <summary>
        /// Checks if the attribute requires a configure.
        /// </summary>
        /// <param name="currentAttribute">The attribute whose visibility is being verified.</param>
        /// <param name="attributes">The list of attributes on which this attribute depends on.</param>
        /// <param name="changedAttributes">The list of attributes that are changed.</param>
        /// <param name="deviceCapabilities">Specifies the device capabilities.</param>
        /// <returns>True if the attribute requires a configure; False otherwise.</returns>
        public override bool CheckForConfigure(IDriverAttribute currentAttribute, IEnumerable<IDriverAttribute> attributes, IEnumerable<IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities)
        {
            // This is resolved here as well, because a configure check can come before any
            // CheckState call.
            _sampleRateModeAttribute = _sampleRateModeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _sampleRateModeAttributeTag);
            // A configure is needed only when the mode is currently 0 and the mode attribute
            // itself is among the changed attributes. For example, switching the mode to 0
            // triggers a configure, but editing another attribute while the mode is 0 does not.
            return _sampleRateModeAttribute.CurrentValue == 0
                && changedAttributes.FirstOrDefault(attribute => attribute.Tag.Equals(_sampleRateModeAttributeTag)) != null;
        }
    }
}
