/*
 * Defines the harmonic measurement's single power trace. CreateMeasurementTraces looks up the
 * center frequency, reference level, measurement-enabled and all-traces-enabled attributes from
 * the mode attributes by tag. It hands them, together with a float-waveform-array attribute, to
 * TraceFactory.CreateHarmTrace. The waveform attribute fetches its data through
 * StaticModeOperations.FetchHarmAnalogWaveform and builds its selector strings with the
 * number-of-harmonics tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Tag strings computed once and reused by the state checker, the selector-string builder
        /// and the availability lookup.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.Harm_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.Harm_MeasurementEnabled.ToString();
        private static readonly string _numberOfHarmonicsTag = AttributeTag.Harm_NumberofHarmonics.ToString();
        private static readonly string _traceLabel = Strings.TraceLabel;

        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
            IMarkerCollection modeMarkerCollection)
        {
            // Returns a list with exactly one trace. The lookups rely on the mode attributes
            // containing CenterFrequency and ReferenceLevelInDbmUnit.
            return new List<ITrace>()
            {
                TraceFactory.CreateHarmTrace(
                    CreateAnalogWaveformArrayAttribute(),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    _traceLabel,
                    ConfigurationLexicon.HarmTrace)
            };
        }

        private static IDriverAttribute CreateAnalogWaveformArrayAttribute()
        {
            // The same dictionary object is passed both to the attribute and to
            // HarmTraceSelectorStringsBuilder, so both start from harmonics 0 under SpecAnSignal 0
            // and SpecAnResult 0.
            Dictionary<string, int> selectorStrings = new Dictionary<string, int>() { { "SpecAnSignal", 0 },
                                                                                { "SpecAnResult", 0 },
                                                                                { "harmonics", 0 } };

            // Read-only waveform checked against Units.Dbm and given an empty folder name. Its
            // MeasurementTraceStateChecker takes both the measurement-enabled and the
            // all-traces-enabled tags.
            return CreateFloatWaveformArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.IsMeasurementResult,
                0,
                selectorStrings,
                true,
                "Harm Trace",
                AttributeTag.Harm_Trace_PowerTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                new HarmTraceSelectorStringsBuilder(_numberOfHarmonicsTag, selectorStrings),
                StaticModeOperations.FetchHarmAnalogWaveform,
                new DefaultMetricUnitsChecker(Units.Dbm));
        }

        /// <summary>
        /// Returns the same two tags given to the state checker above, resolved from the mode
        /// attributes, as the attributes determining trace availability.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }

    }
}
