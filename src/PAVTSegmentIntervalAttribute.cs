/*
 * Read/write attribute for the PAVT segment interval, in non-negative seconds. During configure it
 * looks up the segment list mode, the number of segments and the segment-zero start time from the
 * attribute set. In Step mode, if any of those or the interval itself changed, it sends all three
 * values to the driver in one ConfigurePavtMeasurementStartTimeStep call. In List mode it writes
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public class PAVTSegmentIntervalAttribute : DoubleAttribute
    {
        private static readonly string _numberOfSegmentsAttributeTag = AttributeTag.PAVT_NumberofSegments.ToString();
        private static readonly string _segmentZeroMeasurementStartTimeAttributeTag = AttributeTag.PAVT_SegmentZeroMeasurementStartTime.ToString();
        private static readonly string _segmentListModeAttributeTag = AttributeTag.PAVT_SegmentListMode.ToString();
        /// <summary>
        /// These references are found on the first CheckForConfigure call and then cached. A cast
        /// throws if a tag resolves to an attribute of a different type.
        /// </summary>
        private IntegerCoercibleAttribute? _numberOfSegmentsAttribute;
        private DoubleAttribute? _segmentZeroMeasurementStartTimeAttribute;
        private PAVTSegmentListModeAttribute? _segmentListModeAttribute;

        public PAVTSegmentIntervalAttribute()
            : base(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 0, new DefaultSelectorStringBuilder(new Dictionary<string, int> { { "SpecAnSignal", 0 } }), true, false,
                "Segment Interval", AttributeTag.PAVT_SegmentInterval.ToString(), "PAVT", new DefaultStateChecker(), 1e-3, new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true)
        {
            MarkClean();
        }

        public override void CheckForConfigure(
            IEnumerable<IDriverAttribute> attributes,
            IEnumerable<IDriverAttribute> changedAttributes,
            IDeviceCapabilities deviceCapabilities,
            IDriverOperations driverOperations)
        {
            _segmentListModeAttribute = _segmentListModeAttribute ?? (PAVTSegmentListModeAttribute)attributes.GetAttributeFromTag(_segmentListModeAttributeTag);
            _numberOfSegmentsAttribute = _numberOfSegmentsAttribute ?? (IntegerCoercibleAttribute)attributes.GetAttributeFromTag(_numberOfSegmentsAttributeTag);
            _segmentZeroMeasurementStartTimeAttribute = _segmentZeroMeasurementStartTimeAttribute ?? (DoubleAttribute)attributes.GetAttributeFromTag(_segmentZeroMeasurementStartTimeAttributeTag);

            // Example: in Step mode, changing only the number of segments from 4 to 8 still
            // resends the interval and the segment-zero start time with the new count.
            if (IsAttributesDeterminingSegmentIntervalChanged(changedAttributes))
            {
                StaticModeOperations.ConfigurePavtMeasurementStartTimeStep(driverOperations, string.Empty,
                                                                           (int)_numberOfSegmentsAttribute!.CurrentValue,
                                                                           _segmentZeroMeasurementStartTimeAttribute!.CurrentValue, CurrentValue);
            }
        }

        private bool IsAttributesDeterminingSegmentIntervalChanged(IEnumerable<IDriverAttribute> changedAttributes)
        {
            bool hasAttributesTriggerConfigure = false;
            // In List mode the result stays false whatever changed. Switching the mode itself to
            // Step counts as a trigger, because the mode attribute is one of the checked changes.
            if (_segmentListModeAttribute!.CurrentValue == PAVTSegmentListMode.Step)
            {
                hasAttributesTriggerConfigure =
                    changedAttributes.Contains(_segmentListModeAttribute)
                    || changedAttributes.Contains(this)
                    || changedAttributes.Contains(_numberOfSegmentsAttribute)
                    || changedAttributes.Contains(_segmentZeroMeasurementStartTimeAttribute);
            }

            return hasAttributesTriggerConfigure;
        }
    }
}
