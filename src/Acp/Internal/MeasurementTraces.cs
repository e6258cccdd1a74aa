/*
 * Builds the one trace shown for the ACP measurement. Two read-only float spectrum attributes are
 * created here, one for the spectrum and one for absolute power. They are combined with attributes
 * looked up by tag from the supplied mode attributes: center frequency, reference level, power
 * units, and two enable flags that decide whether the trace is available. Both created attributes
 * share one selector dictionary and the same pair of enable tags for their state checkers. They
 * fetch their data through StaticModeOperations delegates. The returned list always holds exactly
 * one trace.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// The signal and result specifiers are the keys of _selectorString. The carrier and offset
        /// specifiers go only to the selector-strings builder of the absolute-power attribute.
        /// </summary>
        private const string SignalSpecifier = "SpecAnSignal";
        private const string ResultSpecifier = "SpecAnResult";
        private const string CarrierSpecifier = "acpCarrier";
        private const string OffsetSpecifier = "acpOffset";

        /// <summary>
        /// These tag names are resolved once when the type is initialized. The state checkers and
        /// the availability lookup reuse them, so they always refer to the same attributes.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.ACP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();
        private static readonly string _traceLabel = Strings.TraceLabel;
        private static readonly string _numberOfCarriersTag = AttributeTag.ACP_Carrier_NumberofCarriers.ToString();
        private static readonly string _numberOfOffsetsTag = AttributeTag.ACP_Offset_NumberofOffsets.ToString();
        /// <summary>
        /// Both specifiers map to index 0. This one dictionary instance is passed to both created
        /// attributes and to the selector-strings builder, so a change to it affects all three.
        /// </summary>
        private static readonly Dictionary<string, int> _selectorString =
            new Dictionary<string, int>
            {
                {SignalSpecifier, 0},
                {ResultSpecifier, 0}
            };

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            var traceCollection = new List<ITrace>();

            // Center frequency, reference level and power units are taken from the mode's existing
            // attributes rather than created here, so the trace follows the mode's configuration.
            traceCollection.Add(TraceFactory.CreateAcpTrace(CreateSpectrumAttribute(), CreateAbsolutePowerAttribute(), AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()), CreateAttributesDeterminingTraceAvailability(modeAttributes),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ACP_PowerUnits.ToString()), true, modeMarkerCollection, stackOrder: 0, _traceLabel, ConfigurationLexicon.ACPTrace));
            return traceCollection;
        }

        private static IDriverAttribute CreateSpectrumAttribute()
        {
            // Reads through FetchAcpSpectrum. MeasurementTraceStateChecker gates it on the
            // measurement-enabled and all-traces-enabled tags, and it is checked against the ACP
            // power-units attribute.
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly, UpdateBehavior.SpectrumAttribute, 0, _selectorString, true, "ACP Trace", AttributeTag.ACP_Trace_SpectrumTrace.ToString(), string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), StaticModeOperations.FetchAcpSpectrum, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()));
        }

        private static IDriverAttribute CreateAbsolutePowerAttribute()
        {
            // Unlike the spectrum attribute, this array attribute also takes an
            // AcpTraceSelectorStringsBuilder. The builder is given the carrier-count and
            // offset-count tags plus the carrier and offset specifiers, so its selectors depend on
            // how many carriers and offsets are configured.
            return AttributeFactory.CreateFloatSpectrumArrayAttribute(AttributeAccess.ReadOnly, UpdateBehavior.SpectrumAttribute, 0, _selectorString, true, "ACP Absolute Power Trace", AttributeTag.ACP_Trace_AbsolutePowerTrace.ToString(), string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), new AcpTraceSelectorStringsBuilder(_numberOfCarriersTag, _numberOfOffsetsTag, _selectorString, CarrierSpecifier, OffsetSpecifier), StaticModeOperations.FetchAbsolutePowerTrace, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()));
        }

        /// <summary>
        /// Collects the same two enable attributes that the state checkers use, measurement enabled
        /// first and then all traces enabled.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            var traceAvailabilityAttribute = new List<IDriverAttribute>();
            traceAvailabilityAttribute.Add(AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag));
            traceAvailabilityAttribute.Add(AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag));
            return traceAvailabilityAttribute;
        }
    }
}
