/*
 * Builds the six AMPM measurement traces, each wrapping a read-only driver attribute that fetches
 * its data through a StaticModeOperations delegate. CreateMeasurementTraces makes each trace with
 * one of three attribute helpers: XY point arrays for the AM to AM and AM to PM plots, float
 * waveform arrays for the processed real and imaginary waveforms, and single float waveforms for
 * relative phase and relative power. Each trace is paired with an availability list holding the
 * measurement-enabled and all-traces-enabled attributes from the mode attributes. Each attribute's
 * MeasurementTraceStateChecker is built from the same two tags used for that lookup.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Tag strings are computed once and shared by every state checker and by the availability
        /// lookup, so both always refer to the same pair of attributes.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.AMPM_MeasurementEnabled.ToString();
        private static readonly string _measurementTraceEnabledTag = AttributeTag.AMPM_AllTracesEnabled.ToString();

        /// <summary>
        /// Returns six traces in a fixed order: AM to AM, AM to PM, processed real, processed
        /// imaginary, relative phase, relative power.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // The order of the Add calls is the order of the returned list. Each call builds a
            // fresh availability list rather than sharing one instance between traces.
            List<ITrace> traces = new List<ITrace>();
            // The x-axis unit is dBm and the metric units checker expects decibels. The legend
            // labels are given curve fit first, then measured.
            traces.Add(TraceFactory.CreateAMPMPointWaveformsTrace(CreateXYArrayAttributes("AM to AM Trace", Units.DecibelMilliwatts, AttributeTag.AMPM_Trace_AMtoAMPlot.ToString(), StaticModeOperations.FetchAMToAMPointWaveforms, new DefaultMetricUnitsChecker(Units.Decibels), new string[] { Resources.Strings.AMPMPointWaveformsCurveFitLabel, Resources.Strings.AMPMPointWaveformsMeasuredLabel}), CreateAttributesDeterminingTraceAvailability(modeAttributes), InstrumentFramework.Resources.Strings.DbLabel, Resources.Strings.AMAMPointWaveformsYAxisLabel, InstrumentFramework.RFSigAn.Resources.Strings.AMtoAMTraceLabel, Units.Decibels, -2, 40, ConfigurationLexicon.AMAMTrace));
            // This matches the AM to AM trace except for the fetch delegate, the degrees unit, the
            // axis and trace labels, the two numeric arguments and the lexicon entry.
            traces.Add(TraceFactory.CreateAMPMPointWaveformsTrace(CreateXYArrayAttributes("AM to PM Trace", Units.DecibelMilliwatts, AttributeTag.AMPM_Trace_AMtoPMPlot.ToString(), StaticModeOperations.FetchAMToPMPointWaveforms, new DefaultMetricUnitsChecker(Units.Degrees), new string[] { Resources.Strings.AMPMPointWaveformsCurveFitLabel, Resources.Strings.AMPMPointWaveformsMeasuredLabel}), CreateAttributesDeterminingTraceAvailability(modeAttributes), InstrumentFramework.Resources.Strings.AngleDegrees, Resources.Strings.AMPMPointWaveformsYAxisLabel, InstrumentFramework.RFSigAn.Resources.Strings.AMtoPMTraceLabel, Units.Degrees, -200, 200, ConfigurationLexicon.AMPMTrace));
            // Processed waveform traces get their Volts units checker inside
            // CreateAnalogWaveformArrayAttribute. The legend labels are given mean acquired first,
            // then reference.
            traces.Add(TraceFactory.CreateAMPMProcessedAnalogWaveformTrace(CreateAnalogWaveformArrayAttribute("AMPM Processed Waveform - Real",  AttributeTag.AMPM_Trace_ProcessedWaveform_Real.ToString(), StaticModeOperations.FetchAMPMProcessedWaveformReal, new string[] { Resources.Strings.AMPMMeanAcquiredWaveformLabel, Resources.Strings.AMPMReferenceWaveformLabel}), CreateAttributesDeterminingTraceAvailability(modeAttributes), Resources.Strings.AMPMRealProcessedWaveformLabel, ConfigurationLexicon.AMPMProcessedWaveformTrace_Real));
            traces.Add(TraceFactory.CreateAMPMProcessedAnalogWaveformTrace(CreateAnalogWaveformArrayAttribute("AMPM Processed Waveform - Imaginary", AttributeTag.AMPM_Trace_ProcessedWaveform_Imaginary.ToString(), StaticModeOperations.FetchAMPMProcessedWaveformImaginary, new string[] { Resources.Strings.AMPMMeanAcquiredWaveformLabel, Resources.Strings.AMPMReferenceWaveformLabel}), CreateAttributesDeterminingTraceAvailability(modeAttributes), Resources.Strings.AMPMImaginaryProcessedWaveformLabel, ConfigurationLexicon.AMPMProcessedWaveformTrace_Imaginary));
            // Relative phase and relative power use the single-waveform helper, so they carry no
            // legend labels and no selector strings builder.
            traces.Add(TraceFactory.CreateAMPMAnalogWaveformTrace(CreateAnalogWaveformAttribute("Relative Phase Trace", AttributeTag.AMPM_Trace_RelativePhase.ToString(), StaticModeOperations.FetchRelativePhaseTrace, Units.Degrees), CreateAttributesDeterminingTraceAvailability(modeAttributes), InstrumentFramework.Resources.Strings.AngleDegrees, Resources.Strings.AMPMRelativePhaseTraceLabel, ConfigurationLexicon.AMPMRelativePhaseTrace));
            traces.Add(TraceFactory.CreateAMPMAnalogWaveformTrace(CreateAnalogWaveformAttribute("Relative Power Trace", AttributeTag.AMPM_Trace_RelativePower.ToString(), StaticModeOperations.FetchRelativePowerTrace, Units.Decibels), CreateAttributesDeterminingTraceAvailability(modeAttributes), InstrumentFramework.Resources.Strings.DbLabel, Resources.Strings.AMPMRelativePowerTraceLabel, ConfigurationLexicon.AMPMRelativePowerTrace));

            return traces;
        }

        /// <summary>
        /// The same modeCoercionPrefixes instance is passed both to the attribute and to its
        /// AMPMSelectorStringsBuilder, so the two see identical prefix entries. The caller supplies
        /// the x-axis unit, the units checker and the legend labels.
        /// </summary>
        private static IDriverAttribute CreateXYArrayAttributes(string label, Units xAxisUnit, string traceTag, AttributeFactory.FetchPointArrayDelegate fetchPointArrayDelegate, IUnitsChecker unitChecker, IEnumerable<string> plotLegendLabels)
        {
            // Both the signal and the result prefix map to 0.
            Dictionary<string, int> modeCoercionPrefixes = new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } };
            return AttributeFactory.CreatePointWaveformArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ReadOnlyValueCanChange,
                0,
                modeCoercionPrefixes,
                true,
                label,
                traceTag,
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                new AMPMSelectorStringsBuilder(modeCoercionPrefixes),
                fetchPointArrayDelegate,
                unitChecker,
                xAxisUnit,
                plotLegendLabels
            );
        }

        /// <summary>
        /// Unlike the two array helpers, this one builds its prefix dictionary inline and passes no
        /// selector strings builder. It wraps the given unit in a DefaultMetricUnitsChecker and
        /// ends with Units.Unknown and double.NaN.
        /// </summary>
        private static IDriverAttribute CreateAnalogWaveformAttribute(string label, string traceTag, AttributeFactory.FetchAnalogWaveformDelegate fetchAnalogWaveformDelegate, Units unit) => AttributeFactory.CreateFloatWaveformAttribute(
            AttributeAccess.ReadOnly,
            UpdateBehavior.ReadOnlyValueCanChange,
            0,
            new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
            true,
            label,
            traceTag,
            string.Empty,
            new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
            fetchAnalogWaveformDelegate,
            new DefaultMetricUnitsChecker(unit),
            Units.Unknown,
            double.NaN
        );

        /// <summary>
        /// This matches CreateXYArrayAttributes except that it makes a float waveform array
        /// attribute. Its units checker is fixed to Volts rather than supplied by the caller, and
        /// it takes no x-axis unit.
        /// </summary>
        private static IDriverAttribute CreateAnalogWaveformArrayAttribute(string label, string traceTag, AttributeFactory.FetchWaveformArrayDelegate fetchWaveformArrayDelegate, IEnumerable<string> plotLegendLabels)
        {
            Dictionary<string, int> modeCoercionPrefixes = new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } };
            return AttributeFactory.CreateFloatWaveformArrayAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ReadOnlyValueCanChange,
                0,
                modeCoercionPrefixes,
                true,
                label,
                traceTag,
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                new AMPMSelectorStringsBuilder(modeCoercionPrefixes),
                fetchWaveformArrayDelegate,
                new DefaultMetricUnitsChecker(Units.Volts),
                plotLegendLabels
            );
        }

        /// <summary>
        /// Looks up the two attributes by the shared static tags, measurement-enabled first and
        /// then all-traces-enabled, and returns them in a new list.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes) => new List<IDriverAttribute> {
            modeAttributes.GetAttributeFromTag(_measurementEnabledTag),
            modeAttributes.GetAttributeFromTag(_measurementTraceEnabledTag)
        };
    }
}
