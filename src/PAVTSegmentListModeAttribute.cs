/*
 * Chooses Step or List segment handling for PAVT, starting as List. During configure, List is
 * forced whenever the interval mode has just changed to Threshold. When the measurement-enabled
 * attribute changed and is true, List is forced if the interval mode is Threshold. Otherwise the
 * mode becomes Step only if the driver reports that the number of segments was never set. In all
 * other cases the current value is left as it is.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.SpecAnMX;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public class PAVTSegmentListModeAttribute : EnumAttribute<PAVTSegmentListMode>
    {
        private static readonly string _measurementEnabledAttributeTag = AttributeTag.PAVT_MeasurementEnabled.ToString();
        private static readonly string _numberOfSegmentsAttributeTag = AttributeTag.PAVT_NumberofSegments.ToString();
        private static readonly string _measurementIntervalModeAttributeTag = AttributeTag.PAVT_MeasurementIntervalMode.ToString();
        /// <summary>
        /// These are found on the first CheckForConfigure call and then cached; a cast throws if a
        /// tag maps to an attribute of a different type.
        /// </summary>
        private BooleanAttribute? _measurementEnabledAttribute;
        private IntegerCoercibleAttribute? _numberOfSegmentsAttribute;
        private EnumAttribute<long>? _measurementIntervalModeAttribute;

        public PAVTSegmentListModeAttribute()
            : base(AttributeAccess.ReadWrite, UpdateBehavior.Commit, identifier: 0, new DefaultSelectorStringBuilder(new Dictionary<string, int> { { "SpecAnSignal", 0 } }),
                controllerMode: false, resultOnlyUsage: false, "Segment List Mode", AttributeTag.PAVT_SegmentListMode.ToString(), "PAVT", new DefaultStateChecker(),
                new Dictionary<PAVTSegmentListMode, string> { { PAVTSegmentListMode.Step, "Step" }, { PAVTSegmentListMode.List, "List" } }, PAVTSegmentListMode.List, true, false)
        {
            MarkClean();
        }

        public override void CheckForConfigure(
            IEnumerable<IDriverAttribute> attributes,
            IEnumerable<IDriverAttribute> changedAttributes,
            IDeviceCapabilities deviceCapabilities,
            IDriverOperations driverOperations)
        {
            _measurementEnabledAttribute = _measurementEnabledAttribute ?? (BooleanAttribute)attributes.GetAttributeFromTag(_measurementEnabledAttributeTag);
            _numberOfSegmentsAttribute = _numberOfSegmentsAttribute ?? (IntegerCoercibleAttribute)attributes.GetAttributeFromTag(_numberOfSegmentsAttributeTag);
            _measurementIntervalModeAttribute = _measurementIntervalModeAttribute ?? (EnumAttribute<long>)attributes.GetAttributeFromTag(_measurementIntervalModeAttributeTag);

            // This branch is checked first, so a change to Threshold sets List even when the
            // measurement was also enabled in the same pass.
            if (changedAttributes.Contains(_measurementIntervalModeAttribute)
                && _measurementIntervalModeAttribute.CurrentValue == (long)PowerMeasurementIntervalMode.Threshold)
            {
                CurrentValue = PAVTSegmentListMode.List;
            }
            else if (changedAttributes.Contains(_measurementEnabledAttribute) && _measurementEnabledAttribute!.CurrentValue)
            {
                // The interval mode may already be Threshold without having changed now, and List
                // is still required in that case.
                if (_measurementIntervalModeAttribute!.CurrentValue == (long)PowerMeasurementIntervalMode.Threshold)
                {
                    CurrentValue = PAVTSegmentListMode.List;
                    return;
                }

                // If the driver cannot report who authored the segment count, the current mode is
                // kept rather than guessed.
                string selectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.AuthorshipActions);
                if (!driverOperations.TryGetAttributeAuthorship(selectorString, _numberOfSegmentsAttribute!.Identifier, out RFmxInstrMXAttributeAuthor author))
                {
                    return;
                }

                if (author != RFmxInstrMXAttributeAuthor.ValueWasUnset) // PAVT Number Of Segments is configured explicitly by the user
                {
                    return;
                }

                // This is reached only when the measurement was just enabled, the interval mode is
                // not Threshold and the segment count was never set.
                CurrentValue = PAVTSegmentListMode.Step;
            }
        }
    }
}
