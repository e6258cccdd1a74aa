using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This class provides visibility state checking along with other relevant behavior for attributes that are dependent on MeasurementIntervalMode.
    /// </summary>
    public sealed class PAVTMeasurementIntervalModeBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        #region State

        /// <summary>
        /// The tag is taken from the enum name, so it must match the tag under which the interval
        /// mode attribute is registered, or the lookup below finds nothing.
        /// </summary>
        private readonly string _measurementIntervalModeAttributeTag = AttributeTag.PAVT_MeasurementIntervalMode.ToString();
        private readonly PAVTMeasurementIntervalMode _measurementIntervalModeDeterminingVisibility;
        /// <summary>
        /// Resolved lazily on first use and then kept, so this checker stays bound to the first
        /// attribute collection it is given.
        /// </summary>
        private EnumAttribute<long> _measurementIntervalModeAttribute;

        #endregion        
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PAVTMeasurementIntervalModeBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="measurementIntervalModeDeterminingVisibility">Indicates the measurement interval mode determining the visibility.</param>
        public PAVTMeasurementIntervalModeBasedVisibilityStateChecker(PAVTMeasurementIntervalMode measurementIntervalModeDeterminingVisibility)
        {
            // The one mode value for which dependent attributes are shown; every other mode hides
            // them.
            _measurementIntervalModeDeterminingVisibility = measurementIntervalModeDeterminingVisibility;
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
            // The base result is computed first, and the mode test can only narrow it: a hidden
            // attribute never becomes visible here.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // The lookup runs only when the base says visible, and the cast assumes the tag
                // resolves to an enum attribute with long values.
                _measurementIntervalModeAttribute = _measurementIntervalModeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _measurementIntervalModeAttributeTag);
                // Compared as long because the attribute stores the enum's numeric value, so the
                // enum numbering must match the stored values. The enabled state from the base is
                // left as it was.
                visible = _measurementIntervalModeAttribute.CurrentValue == (long)_measurementIntervalModeDeterminingVisibility;
            }
        }

        /// <summary>
        /// Gets the attributes that are used to compute visibility.
        /// </summary>
        /// <param name="attributes">The list of attributes that may be used to compute visibility.</param>
        /// <returns>List of attributes on which visibility depends on.</returns>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // This can be the first call that resolves the attribute, before any CheckState call,
            // so it repeats the lazy lookup.
            _measurementIntervalModeAttribute = _measurementIntervalModeAttribute ?? (EnumAttribute<long>)AttributeUtility.GetAttributeFromTag(attributes, _measurementIntervalModeAttributeTag);
            // Returns only the mode attribute, so a change to it is what triggers a fresh
            // visibility check.
            return new List<IDriverAttribute>() { _measurementIntervalModeAttribute };
        }
    }
}
