using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This class provides visibility state checking along with other relevant behavior for attributes that are dependent on the span and the measurement enabled attribute tag.
    /// </summary>
    public sealed class SpanBasedResultStateChecker : MeasurementResultStateChecker
    {
        #region State

        private readonly string _spanTag;
        private DoubleAttribute _spanAttribute;
        /// <summary>
        /// Chooses whether results are shown for a zero span or for a non-zero span.
        /// </summary>
        private readonly SpanType _spanDeterminingVisibility;


        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SpanBasedResultStateChecker"/> class.
        /// </summary>
        /// <param name="spanTag">Specifies the span</param>
        /// <param name="spanDeterminingVisibility">Defines the type of span.</param>
        /// <param name="measurementEnabledTag">Specifies the measurement attribute on which attributes may depend.</param>
        public SpanBasedResultStateChecker(string spanTag, SpanType spanDeterminingVisibility, string measurementEnabledTag) : base(measurementEnabledTag)
        {
            // The span tag is supplied by the caller, so the checker can be reused for different
            // span attributes.
            _spanTag = spanTag;
            _spanDeterminingVisibility = spanDeterminingVisibility;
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
            // The measurement result logic from the base runs first; the span rule applies only to
            // results the base already shows.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // The cast assumes the span tag resolves to a double attribute.
                _spanAttribute = _spanAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _spanTag);
                // This is an exact comparison with 0. A span of 0 counts as zero span; any other
                // value, including a negative or a tiny one, counts as non-zero span.
                visible = (_spanDeterminingVisibility == SpanType.NonZeroSpan) ? !(_spanAttribute.CurrentValue == 0) : (_spanAttribute.CurrentValue == 0);
                // Enabled follows visibility here, so this overrides the enabled value the base
                // returned.
                enabled = visible;
            }
        }

        /// <summary>
        /// Gets the attributes that are used to compute visibility.
        /// </summary>
        /// <param name="attributes">The list of attributes that may be used to compute visibility.</param>
        /// <returns>List of attributes on which visibility depends on.</returns>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // The span attribute is resolved before the base dependencies are collected, so it
            // appears first in the returned list.
            _spanAttribute = _spanAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _spanTag);
            // Base dependencies are appended so that changes to the measurement enabled attribute
            // still trigger a recheck.
            IEnumerable<IDriverAttribute> baseAttributes = base.GetAttributesCausingVisibilityChange(attributes);
            List<IDriverAttribute> attributeList = new List<IDriverAttribute>() { _spanAttribute };
            attributeList.AddRange(baseAttributes);
            return attributeList;
        }
    }
}
