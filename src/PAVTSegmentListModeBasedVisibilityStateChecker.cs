using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This class provides visibility state checking along with other relevant behavior for attributes that are dependent on SegmentListMode.
    /// </summary>
    public sealed class PAVTSegmentListModeBasedVisibilityStateChecker : BaseEnabledStateChecker
    {
        #region State

        /// <summary>
        /// The tag name must match the registered segment list mode attribute.
        /// </summary>
        private readonly string _segmentListModeAttributeTag = AttributeTag.PAVT_SegmentListMode.ToString();
        /// <summary>
        /// This uses a dedicated attribute type, so the cast below fails if the tag maps to a plain
        /// enum attribute.
        /// </summary>
        private PAVTSegmentListModeAttribute _segmentListModeAttribute;
        private readonly PAVTSegmentListMode _segmentListModeDeterminingVisibility;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PAVTSegmentListModeBasedVisibilityStateChecker"/> class.
        /// </summary>
        /// <param name="segmentListModeDeterminingVisibility">Indicates the type of segment list mode.</param>
        public PAVTSegmentListModeBasedVisibilityStateChecker(PAVTSegmentListMode segmentListModeDeterminingVisibility)
        {
            // The segment list mode for which dependent attributes are shown.
            _segmentListModeDeterminingVisibility = segmentListModeDeterminingVisibility;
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
            // The base result is computed first, and the mode comparison can only turn visibility
            // off.
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);

            if (visible)
            {
                // This is resolved and cached on first need; later calls reuse it even if a
                // different attribute collection is passed.
                _segmentListModeAttribute = _segmentListModeAttribute ?? (PAVTSegmentListModeAttribute)AttributeUtility.GetAttributeFromTag(attributes, _segmentListModeAttributeTag);
                // This compares typed enum values directly, with no long conversion, unlike the
                // sibling checkers.
                visible = _segmentListModeAttribute.CurrentValue == _segmentListModeDeterminingVisibility;
            }
        }

        /// <summary>
        /// Gets the attributes that are used to compute visibility.
        /// </summary>
        /// <param name="attributes">The list of attributes that may be used to compute visibility.</param>
        /// <returns>List of attributes on which visibility depends on.</returns>
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            // The same lazy lookup as in CheckState, because this method may be called before
            // CheckState.
            _segmentListModeAttribute = _segmentListModeAttribute ?? (PAVTSegmentListModeAttribute)AttributeUtility.GetAttributeFromTag(attributes, _segmentListModeAttributeTag);
            // Only the segment list mode drives the visibility changes of dependent attributes.
            return new List<IDriverAttribute>() { _segmentListModeAttribute };
        }
    }
}
