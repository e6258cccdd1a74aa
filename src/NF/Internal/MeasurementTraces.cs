/*
 * Builds three noise figure traces: DUT noise figure, analyzer noise figure and DUT gain. Each
 * trace pairs the NF_FrequencyList mode attribute with one result attribute. Each also receives
 * its own list holding the NF_MeasurementEnabled mode attribute, which decides whether that trace
 * is available.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.NF.Internal
{
    internal sealed class MeasurementTraces
    {
        #region Member Variables
        /// <summary>
        /// Tag string used to find, among the mode attributes, the attribute that decides whether a
        /// trace is available.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.NF_MeasurementEnabled.ToString();
        #endregion

        /// <summary>
        /// The analyzer trace uses the caller's attribute instance, while the DUT noise figure and
        /// gain traces get theirs from fresh calls to the MeasurementResults factory methods. The
        /// frequency list and enabled attributes are looked up by tag once per trace.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, IDriverAttribute analyzerNoiseFigureAttribute)
        {
            return new List<ITrace>
                   {
                       TraceFactory.CreateNFTrace(
                           AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.NF_FrequencyList.ToString()),
                           MeasurementResults.CreateDUTNoiseFigureAttribute(),
                           CreateAttributesDeterminingTraceAvailability(modeAttributes),
                           "DUT Noise Figure",
                           ConfigurationLexicon.NFDUTNoiseFigureTrace),
                       TraceFactory.CreateNFTrace(
                           AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.NF_FrequencyList.ToString()),
                           analyzerNoiseFigureAttribute,
                           CreateAttributesDeterminingTraceAvailability(modeAttributes),
                           "Analyzer Noise Figure",
                           ConfigurationLexicon.NFAnalyzerNoiseFigureTrace),
                       TraceFactory.CreateNFTrace(
                           AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.NF_FrequencyList.ToString()),
                           MeasurementResults.CreateDUTNoiseGainAttribute(),
                           CreateAttributesDeterminingTraceAvailability(modeAttributes),
                           "DUT Noise Gain",
                           ConfigurationLexicon.NFDUTNoiseGainTrace)
                   };
        }

        /// <summary>
        /// Creates a new one-element list on every call, so the three traces never share one list
        /// object.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
                   {
                       AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag)
                   };
        }
    }
}
