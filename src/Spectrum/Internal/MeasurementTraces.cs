/*
 * Assembles the Spectrum measurement's two traces, partly from attributes the mode already holds.
 * The spectrum trace is tied to non-zero span, and the power trace is a waveform in seconds tied
 * to zero span, so the span setting decides which one applies. Both look up reference level and
 * power units by tag among the mode attributes. They also share the mode's marker collection and
 * trace label, and take their availability from the Spectrum_Enabled attribute.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// The attributes tagged CenterFrequency, Spectrum_ReferenceLevelInPowerUnit,
        /// Spectrum_Power_Units and Spectrum_Enabled are all looked up by tag in modeAttributes.
        /// modeRepeatedAttributesCollections is not read here.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            var allTraces = new List<ITrace>();

            // Only the spectrum trace receives the center-frequency attribute. It is also passed
            // true in the slot where the power trace gets false.
            allTraces.Add(TraceFactory.CreateSpectrumTrace(CreateSpectrumAttribute(), 
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Spectrum_ReferenceLevelInPowerUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Spectrum_Power_Units.ToString()),
                true,
                modeMarkerCollection,
                7L,
                _traceLabel, ConfigurationLexicon.SpectrumTrace));
            allTraces.Add(TraceFactory.CreateSpectrumPowerTrace(CreateAnalogWaveformAttribute(),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Spectrum_ReferenceLevelInPowerUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Spectrum_Power_Units.ToString()),
                false, modeMarkerCollection, -1, _traceLabel, ConfigurationLexicon.SpectrumPowerTrace));

            return allTraces;
        }

        /// <summary>
        /// The trace data attributes are built here rather than taken from modeAttributes. They
        /// have an empty folder name and a static StaticModeOperations fetch method.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.Get, UpdateBehavior.FetchOnly, 0, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true,
                "Spectrum Trace", AttributeTag.Spectrum_Trace_SpectrumTrace.ToString(), string.Empty,
                new SpanBasedTraceStateChecker(AttributeTag.Spectrum_Span.ToString(), SpanType.NonZeroSpan, _measurementEnabledTag, _measurementEnabledTag), StaticModeOperations.FetchSpectrumSpectrum, new PowerUnitsChecker(AttributeTag.Spectrum_Power_Units.ToString()));
        }

        private static IDriverAttribute CreateAnalogWaveformAttribute()
        {
            return AttributeFactory.CreateFloatWaveformAttribute(AttributeAccess.Get, UpdateBehavior.FetchOnly, 0, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true,
                "Power Trace", AttributeTag.Spectrum_Trace_PowerTrace.ToString(), string.Empty,
                new SpanBasedTraceStateChecker(AttributeTag.Spectrum_Span.ToString(), SpanType.ZeroSpan, _measurementEnabledTag, _measurementEnabledTag), StaticModeOperations.FetchSpectrumPowerTrace, new PowerUnitsChecker(AttributeTag.Spectrum_Power_Units.ToString()), Units.Seconds, double.NaN);
        }

        /// <summary>
        /// Each call builds a new one-element list, so the two traces get separate list objects.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>() { AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag) };
        }

        private static readonly string _measurementEnabledTag = AttributeTag.Spectrum_Enabled.ToString();
        private static readonly string _traceLabel = global::NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.TraceLabel;
    }
}
