using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This state checker defines the logic regarding visibility and enabled state of the signal attributes related to the various range definitions.
    /// </summary>
    public class RangeDefinitionStateChecker : BaseEnabledStateChecker
    {
        #region State

        /// <summary>
        /// The range definition value that makes the related attributes visible.
        /// </summary>
        private readonly RangeDefinition _rangeDefinitionValueDeterminingVisibleState;
        /// <summary>
        /// Supplied by the caller, so one class can serve several range definition attributes.
        /// </summary>
        private readonly string _rangeDefinitionTag;
        /// <summary>
        /// Cached after the first lookup and never refreshed.
        /// </summary>
        private EnumAttribute<long> _rangeDefinitionAttribute;

        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RangeDefinitionStateChecker"/> class.
        /// </summary>
        /// <param name="rangeDefinitionTag">Specifies the RangeDefinition attribute that determines the visibile state of the related attributes.</param>
        /// <param name="rangeDefinitionValueDeterminingVisibleState">Specifies the current value of the RangeDefinition attribute that determines the visible state of the related attributes.</param>
        public RangeDefinitionStateChecker(string rangeDefinitionTag, RangeDefinition rangeDefinitionValueDeterminingVisibleState)
        {
            _rangeDefinitionValueDeterminingVisibleState = rangeDefinitionValueDeterminingVisibleState;
            _rangeDefinitionTag = rangeDefinitionTag;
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
            // The cast requires the tag to resolve to an enum attribute with long values.
            _rangeDefinitionAttribute = _rangeDefinitionAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _rangeDefinitionTag);
            // Unlike the other checkers, the local condition is tested before the base check, so
            // the base is skipped whenever the range does not match.
            visible = _rangeDefinitionAttribute.CurrentValue == (long)_rangeDefinitionValueDeterminingVisibleState;
            // Hidden attributes are reported as enabled, because enabled is set here and only the
            // base call can change it.
            enabled = true;
            if (visible)
            {
                // When the range matches, the base decides both values and can still hide or
                // disable the attribute.
                base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            }
        }

        /// <summary>
        /// Gets the attributes that are used to compute visibility.
        /// </summary>
        /// <param name="attributes">The list of attributes that may be used to compute visibility.</param>
        /// <returns>List of attributes on which visibility depends on.</returns>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // This may run before CheckState, so the attribute is resolved here too.
            _rangeDefinitionAttribute = _rangeDefinitionAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _rangeDefinitionTag);
            // The range definition attribute is the only dependency reported.
            return new List<IDriverAttribute>() { _rangeDefinitionAttribute };
        }
    }
}
