/*
 * Builds the single spectrum trace of the IM measurement. CreateMeasurementTraces looks up the
 * center frequency, reference level, measurement-enabled and all-traces-enabled attributes among
 * the mode attributes by tag. It combines them with a new spectrum array attribute whose values
 * are fetched through StaticModeOperations.FetchIMSpectrum. The same two enable tags drive both
 * the spectrum attribute's state checker and the list of attributes that decides whether the trace
 * is available.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    internal sealed class MeasurementTraces
    {
        static readonly string _measurementTraceEnabledTag = AttributeTag.IM_AllTracesEnabled.ToString();
        static readonly string _measurementEnabledTag = AttributeTag.IM_MeasurementEnabled.ToString();
        static readonly string _measurementMethodTag = AttributeTag.IM_MeasurementMethod.ToString();
        /// <summary>
        /// This is the IM_Intermod_NumberofIntermods tag, not the IM_Result_ variant used for the
        /// results count attribute.
        /// </summary>
        static readonly string _numberOfIntermodsTag = AttributeTag.IM_Intermod_NumberofIntermods.ToString();

        // We are reusing the common string "Trace" displayed as the selectorString for parent trace of IM
        static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Returns a list of exactly one trace. The tag lookups depend on modeAttributes already
        /// holding the center frequency, reference level and both enable attributes.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            return new List<ITrace>()
            {
                TraceFactory.CreateIMTrace(
                    CreateSpectrumArrayAttribute(),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    _traceLabel,
                    ConfigurationLexicon.IMTrace)
            };
        }

        private static IDriverAttribute CreateSpectrumArrayAttribute()
        {
            // One dictionary instance is shared by the selector strings builder and the attribute,
            // so both see the same SpecAnSignal 0 and SpecAnResult 0 caps. The selector strings
            // builder is also given the measurement method and intermod count tags.
            var repeatCaps = new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } };
            var stateChecker = new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag);
            var selectorStringsBuilder = new IMTraceSelectorStringsBuilder(_measurementMethodTag, _numberOfIntermodsTag, repeatCaps: repeatCaps);

            return AttributeFactory.CreateFloatSpectrumArrayAttribute(
                rw: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.AffectsSweep,
                id: 0,
                repeatCaps: repeatCaps,
                userImplemented: true,
                displayName: "IM Trace",
                tag: AttributeTag.IM_Trace_SpectrumTrace.ToString(),
                parentFolder: string.Empty,
                stateChecker: stateChecker,
                selectorStringsBuilder: selectorStringsBuilder,
                fetchDelegate: StaticModeOperations.FetchIMSpectrum,
                unitsChecker: new DefaultMetricUnitsChecker(Units.dBm));
        }

        /// <summary>
        /// Uses the same two tags as the spectrum attribute's state checker, so trace availability
        /// and trace state follow one pair of enable attributes.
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
