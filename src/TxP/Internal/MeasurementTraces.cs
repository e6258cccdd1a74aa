/*
 * Builds the single TxP trace, an analog power trace whose waveform attribute fetches its data on
 * demand. The trace's availability follows two mode attributes: the measurement enable and the
 * all-traces enable. The same two tags feed both the availability list and the waveform's state
 * checker, so the trace and its data source depend on the same pair of settings.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.TxP.Internal
{
    /// <summary>
    /// The content model type representing the available trace(s) in the measurement.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// These tags are static, so they are resolved once per type. Both the waveform state
        /// checker and the availability lookup use them.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.TxP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.TxP_Enabled.ToString();
        private static readonly string _traceLabel = Resources.Strings.TraceLabel;

        public static IEnumerable<ITrace> CreateMeasurementTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
            IMarkerCollection modeMarkerCollection)
        {
            var measurementTraces = new List<ITrace>()
            {
                TraceFactory.CreateAnalogPowerTrace(
                    CreateAnalogWaveformAttribute(),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    true,
                    modeMarkerCollection,
                    8L,
                    _traceLabel,
                    Resources.Strings.TXP,
                    ConfigurationLexicon.TXPTrace),
            };

            return measurementTraces;
        }

        private static IDriverAttribute CreateAnalogWaveformAttribute()
        {
            // The attribute is read-only and is filled by
            // StaticModeOperations.FetchTxPAnalogWaveform when a value is requested. Its state
            // checker is built from the measurement-enabled and all-traces-enabled tags.
            return AttributeFactory.CreateFloatWaveformAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.FetchOnDemand,
                0,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                "TxP Trace",
                AttributeTag.TxP_Trace_AnalogWaveformTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchTxPAnalogWaveform,
                new DefaultMetricUnitsChecker(Units.Decibel),
                Units.Seconds,
                double.NaN);
        }

        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // The order is measurement enable first, then all-traces enable. This matches the
            // order of the arguments given to MeasurementTraceStateChecker.
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
            };
        }
    }
}
