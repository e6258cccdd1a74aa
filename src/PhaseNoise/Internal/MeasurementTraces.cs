/*
 * Builds the phase-noise trace definition from two read-only point-waveform attributes, one filled
 * by StaticModeOperations.FetchSmoothedPointWaveform and one by FetchMeasuredPointWaveform, which
 * CreatePhaseNoiseTrace combines into a single trace. The same two mode attributes, looked up by
 * the measurement-enabled and all-traces-enabled tags, drive each waveform's
 * MeasurementTraceStateChecker. They are also listed as the attributes that decide whether the
 * trace is available.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
using static NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory;

#nullable enable
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal
{
    /// <summary>
    /// Holds no instance state; every member is static, and apart from the two tag strings
    /// everything is rebuilt on each call.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Tag names are resolved once from the enum and reused by both state checkers and by
        /// CreateAttributesDeterminingTraceAvailability, so fetching and availability are keyed to
        /// the same two mode attributes.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.PhaseNoise_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.PhaseNoise_MeasurementEnabled.ToString();

        /// <summary>
        /// Returns a new one-element list on each call; modeAttributes is expected to already hold
        /// attributes for both tags resolved above.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection) =>
            new List<ITrace>
            {
                CreatePhaseNoiseTrace(
                    CreateSmoothedPointWaveformAttribute(),
                    CreateMeasuredPointWaveformAttribute(),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    Strings.TraceLabel,
                    ConfigurationLexicon.PhaseNoiseTrace)
            };

        /// <summary>
        /// Read-only (AttributeAccess.Get) waveform reported in dBm, with DefaultMetricUnitsChecker
        /// given dBc/Hz and dBm; its values come from FetchSmoothedPointWaveform.
        /// </summary>
        private static IDriverAttribute CreateSmoothedPointWaveformAttribute() =>
            CreatePointWaveformAttribute(
                                          AttributeAccess.Get,
                                          UpdateBehavior.EnabledOnly,
                                          0,
                                          new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                                          true,
                                          Strings.PhaseNoiseSmoothedTrace,
                                          AttributeTag.PhaseNoise_Smoothed_Trace.ToString(),
                                          string.Empty,
                                          new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                                          StaticModeOperations.FetchSmoothedPointWaveform,
                                          Units.DBm,
                                          new DefaultMetricUnitsChecker(Units.DBcPerHz, Units.DBm));

        /// <summary>
        /// Identical to the smoothed attribute except for label, tag and fetch delegate, so a
        /// change to access, update behavior, units or checker in one should be made in the other
        /// to keep both curves of the trace consistent.
        /// </summary>
        private static IDriverAttribute CreateMeasuredPointWaveformAttribute() =>
            CreatePointWaveformAttribute(
                                          AttributeAccess.Get,
                                          UpdateBehavior.EnabledOnly,
                                          0,
                                          new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                                          true,
                                          Strings.PhaseNoiseMeasuredTrace,
                                          AttributeTag.PhaseNoise_Measured_Trace.ToString(),
                                          string.Empty,
                                          new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                                          StaticModeOperations.FetchMeasuredPointWaveform,
                                          Units.DBm,
                                          new DefaultMetricUnitsChecker(Units.DBcPerHz, Units.DBm));

        /// <summary>
        /// Lists measurement-enabled first, then all-traces-enabled; the null-forgiving operator
        /// only silences nullable warnings and adds no runtime check, so a tag absent from
        /// modeAttributes is not reported here.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(
            IEnumerable<IDriverAttribute> modeAttributes) => new List<IDriverAttribute>
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag)!,
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)!
            };
    }
}
