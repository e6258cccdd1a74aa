/*
 * Builds the single spectrum trace of the occupied bandwidth measurement. A new read-only spectrum
 * attribute, filled by StaticModeOperations.FetchObwSpectrum, is combined with center frequency,
 * reference level, power units and two enable attributes. Those are looked up by tag in the mode's
 * existing attributes, so the mode attributes must be created before this runs. The same two
 * enable tags feed both the trace's state checker and its availability list.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Obw.Internal
{
    internal sealed class MeasurementTraces
    {
        static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();
        static readonly string _measurementTraceEnabledTag = AttributeTag.OBW_AllTracesEnabled.ToString();
        static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Returns a list holding one spectrum trace; the mode's marker collection is passed
        /// straight into it.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            var traces = new List<ITrace>();
            traces.Add(TraceFactory.CreateSpectrumTrace(
                CreateSpectrumAttribute(),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.OBW_PowerUnits.ToString()),
                true,
                modeMarkerCollection,
                5,
                _traceLabel,
                ConfigurationLexicon.OBWTrace));
            return traces;
        }

        /// <summary>
        /// The state checker receives both enable tags. The units checker reads the OBW power-units
        /// attribute, the same one the average power result uses.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Device, 0, new System.Collections.Generic.Dictionary<string, int>
            {
                { "SpecAnSignal" , 0 },
                { "SpecAnResult" , 0 }
            }, true, "OBW Trace", AttributeTag.OBW_Trace_SpectrumTrace.ToString(), string.Empty, new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag), StaticModeOperations.FetchObwSpectrum, new PowerUnitsChecker(AttributeTag.OBW_PowerUnits.ToString()));
        }

        /// <summary>
        /// Collects the measurement-enabled and all-traces-enabled attributes from the mode, in
        /// that order, which the trace uses to decide whether it is available.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }
    }
}
