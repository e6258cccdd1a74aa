using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This class provides visibility state checking along with other relevant behavior for attributes that are dependent on MeasurementLocationType.
    /// </summary>
    public sealed class PAVTMeasurementLocationTypeBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        #region State

        /// <summary>
        /// Must match the registered tag of the location type attribute; it is derived from the
        /// enum name.
        /// </summary>
        private readonly string _measurementLocationTypeAttributeTag = AttributeTag.PAVT_MeasurementLocationType.ToString();
        private readonly PAVTMeasurementLocationType _measurementLocationTypeDeterminingVisibility;
        /// <summary>
        /// Looked up once and then cached, so the checker is tied to the first attribute set it
        /// sees.
        /// </summary>
        private EnumAttribute<long> _measurementLocationTypeAttribute;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PAVTMeasurementLocationTypeBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="measurementLocationTypeDeterminingVisibility">Indicates the measurement location type determining the visibility.</param>
        public PAVTMeasurementLocationTypeBasedVisibilityStateChecker(PAVTMeasurementLocationType measurementLocationTypeDeterminingVisibility)
        {
            // The location type for which dependent attributes are shown.
            _measurementLocationTypeDeterminingVisibility = measurementLocationTypeDeterminingVisibility;
        }

        /// <summary>
        /// Checks the state of the attribute based on its visibility.
        /// </summary>
        /// <param name="attributes">Specifies a group of attributes on which this attribute depends on.</param>
        /// <param name="deviceCapabilities">Specifies the device capabilities.</param>
        /// <param name="visible">Specifies the visibility state of the attribute.</param>
        /// <param name="enabled">Specifies the enabled state of the attribute.</param>
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            // Base visibility is taken first; the location test below can only hide, never reveal.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // The lookup runs only when the base says visible; the cast assumes an enum
                // attribute with long values under this tag.
                _measurementLocationTypeAttribute = _measurementLocationTypeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _measurementLocationTypeAttributeTag);
                // Enabled is not changed here, so a hidden attribute keeps whatever enabled state
                // the base gave it.
                visible = _measurementLocationTypeAttribute.CurrentValue == (long)_measurementLocationTypeDeterminingVisibility;
            }
        }

        /// <summary>
        /// Gets the attributes that are used to compute visibility.
        /// </summary>
        /// <param name="attributes">The list of attributes that may be used to compute visibility.</param>
        /// <returns>List of attributes on which visibility depends on.</returns>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // Resolves the attribute if CheckState has not yet done so, because this may run
            // first.
            _measurementLocationTypeAttribute = _measurementLocationTypeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _measurementLocationTypeAttributeTag);
            // The location type attribute is the only attribute reported as a visibility trigger.
            return new List<IDriverAttribute>() { _measurementLocationTypeAttribute };
        }
    }
}
