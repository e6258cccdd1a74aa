using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This class provides visibility state checking along with other relevant behavior for attributes that are dependent on the span and the measurement enabled attribute tag.
    /// </summary>
    public sealed class SpanBasedTraceStateChecker : MeasurementTraceStateChecker
    {
        #region State

        private readonly string _spanTag;
        private DoubleAttribute _spanAttribute;
        /// <summary>
        /// Selects whether traces are shown for a zero span or for a non-zero span.
        /// </summary>
        private readonly SpanType _spanDeterminingVisibility;


        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SpanBasedTraceStateChecker"/> class.
        /// </summary>
        /// <param name="spanTag">Specifies the span</param>
        /// <param name="spanDeterminingVisibility">Defines the type of span.</param>
        /// <param name="measurementEnabledTag">Specifies the measurement attribute on which attributes may depend.</param>
        /// <param name="measurementTracesEnabledTag">Specifies the measurement attribute on which attributes may depend.</param>
        public SpanBasedTraceStateChecker(string spanTag, SpanType spanDeterminingVisibility, string measurementEnabledTag, string measurementTracesEnabledTag)
            : base(measurementEnabledTag, measurementTracesEnabledTag)
        {
            // The span tag is supplied by the caller; the enabled tags pass through to the base
            // trace checker.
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
            // The base trace rules, based on the measurement and traces enabled attributes, are
            // applied before the span test. The span test can only hide, not reveal.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // This requires the tag to resolve to a double attribute, and the lookup runs only
                // when the base says visible.
                _spanAttribute = _spanAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _spanTag);
                // Only an exact 0 counts as zero span. For example, a span of 1e-9 counts as
                // non-zero and shows the non-zero span traces.
                visible = (_spanDeterminingVisibility == SpanType.NonZeroSpan) ? !(_spanAttribute.CurrentValue == 0) : (_spanAttribute.CurrentValue == 0);
                // Disabled follows hidden. The base enabled value is replaced whenever this branch
                // runs.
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
            // The span attribute is resolved lazily, because this method can be called before any
            // CheckState call.
            _spanAttribute = _spanAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _spanTag);
            // Contains the base dependencies; they are kept so that toggling the measurement or
            // the traces still triggers a recheck.
            IEnumerable<IDriverAttribute> baseAttributes = base.GetAttributesCausingVisibilityChange(attributes);
            // The span attribute is listed first, followed by the base dependencies.
            List<IDriverAttribute> attributeList = new List<IDriverAttribute>() { _spanAttribute };
            attributeList.AddRange(baseAttributes);
            return attributeList;
        }
    }
}
