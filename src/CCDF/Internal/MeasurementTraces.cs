/*
 * Builds the single CCDF trace that driver instances plot, combining a probabilities waveform and
 * a Gaussian probabilities waveform. Both waveforms are read-only, fetched through
 * StaticModeOperations delegates, and gated by a state checker on the measurement enable and
 * all-traces enable tags. Trace availability depends on those same two attributes, looked up by
 * tag in the mode attributes the caller passes in, so the settings must exist before the traces
 * are built.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.CCDF.Internal
{
    internal sealed class MeasurementTraces
    {
        #region Variables

        /// <summary>
        /// Tag of the all-traces enable setting. It is used both by the waveform state checkers and
        /// by the availability lookup.
        /// </summary>
        private readonly static string _measurementTraceEnabledTag = AttributeTag.CCDF_AllTracesEnabled.ToString();
        private readonly static string _measurementEnabledTag = AttributeTag.CCDF_MeasurementEnabled.ToString();
        /// <summary>
        /// Shared trace label resource passed to the trace.
        /// </summary>
        private readonly static string _traceLabel = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.TraceLabel;

        #endregion

        #region Public functions
        /// <summary>
        /// Creates the collection of driver trace attributes for the CCDF measurement.
        /// </summary>
        /// <param name="modeAttributes"> All of the driver mode attributes. This is used to determine if the result trace
        /// should be enabled/disabled.</param>
        /// <param name="modeMarkerCollection"> The colleciton of markers for the CCDF measurement.</param>
        /// <returns> The collectino of trace attributes. </returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces(
            System.Collections.Generic.IEnumerable<IDriverAttribute> modeAttributes,
            System.Collections.Generic.IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
            IMarkerCollection modeMarkerCollection)
        {
            // This list only ever receives one trace.
            List<ITrace> traces = new List<ITrace>();
            // The probabilities waveform is passed first and the Gaussian waveform second. The
            // marker collection is passed through unchanged.
            traces.Add(TraceFactory.CreateCCDFTrace(
                CreateProbabilitiesAnalogWaveformAttribute(),
                CreateGaussianProbabilitiesAnalogWaveformAttribute(),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                true,
                modeMarkerCollection,
                2,
                _traceLabel,
                ConfigurationLexicon.CCDFTrace));
            return traces;
        }

        #endregion

        #region Private functions
        /// <summary>
        /// Differs from the probabilities waveform only in plot label, tag and fetch delegate. Both
        /// pass 0, an empty folder, a Percentage units checker, Dbm and 0.50.
        /// </summary>
        private static IDriverAttribute CreateGaussianProbabilitiesAnalogWaveformAttribute()
        {
            return AttributeFactory.CreateFloatWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                0,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                Strings.CCDFGaussianProbabilitiesPlotLabel,
                AttributeTag.CCDF_Trace_GaussianProbabilitiesTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchCCDFGaussianProbabilitiesAnalogWaveform,
                new DefaultMetricUnitsChecker(Units.Percentage),
                Units.Dbm,
                0.50);
        }

        private static IDriverAttribute CreateProbabilitiesAnalogWaveformAttribute()
        {
             return AttributeFactory.CreateFloatWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                0,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                Strings.CCDFProbabilitiesPlotLabel,
                AttributeTag.CCDF_Trace_ProbabilitiesTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchCCDFProbabilitiesAnalogWaveform,
                new DefaultMetricUnitsChecker(Units.Percentage),
                Units.Dbm,
                0.50);
        }

        /// <summary>
        /// Looks up the two enable settings by tag, measurement enable first and all-traces second,
        /// and returns whatever GetAttributeFromTag yields for each.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }

        #endregion
   }
}
