/*
 * Builds the one spectral emission mask trace shown for the mode. Three read-only float spectrum
 * attributes are created here for the measured spectrum, the absolute mask and the relative mask,
 * each fetched again on every measurement event. They are joined with center frequency, reference
 * level, power-unit and availability attributes taken by tag from the mode's existing attributes,
 * then passed to TraceFactory.CreateSemTrace. CreateMeasurementTraces is the only entry point; the
 * other methods are private helpers.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    /// <summary>
    /// Holds only static members, so it is used without creating an instance.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// The measurement-enabled and all-traces-enabled tags are used twice: by each spectrum's
        /// state checker and to look up the availability attributes, so the trace and its data
        /// follow the same two settings.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.SEM_AllTracesEnabled.ToString();

        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        private static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Returns a list holding exactly one trace. The lookups by tag expect modeAttributes to
        /// contain center frequency, reference level, power units and both enable attributes.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            var traceCollection = new List<ITrace>();

            // CreateSemTrace takes its arguments by position, so the order matters: spectrum,
            // absolute mask, relative mask, center frequency, reference level, availability
            // attributes, power units, then the flag, markers, count, label and lexicon entry.
            traceCollection.Add(TraceFactory
                .CreateSemTrace(CreateSemSpectrumAttribute(),
                CreateAbsoluteMaskSpectrumAttribute(),
                CreateRelativeMaskSpectrumAttribute(),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.SEM_PowerUnits.ToString()),
                true,
                modeMarkerCollection,
                6L,
                _traceLabel,
                ConfigurationLexicon.SEMTrace)
                );

            return traceCollection;
        }

        /// <summary>
        /// Creates the measured SEM spectrum, fetched with StaticModeOperations.FetchSemSpectrum.
        /// </summary>
        private static IDriverAttribute CreateSemSpectrumAttribute()
        {
            // Selects index 0 under both the "SpecAnSignal" and "SpecAnResult" keys. A new
            // dictionary is built on each call, so the three attributes never share one instance.
            var selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
                { "SpecAnResult", 0 }
            };

            // Each call builds its own state checker and power-units checker; the checker follows
            // SEM_PowerUnits, the same tag passed to the trace as its unit attribute.
            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.OnMeasurementEvent,
                0,
                selectorString,
                true,
                "SEM Trace",
                AttributeTag.SEM_Trace_SpectrumTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchSemSpectrum,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()));
        }

        /// <summary>
        /// Same as CreateSemSpectrumAttribute apart from the display name, the tag and the fetch
        /// operation, which here read the absolute mask.
        /// </summary>
        private static IDriverAttribute CreateAbsoluteMaskSpectrumAttribute()
        {
            var selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
                { "SpecAnResult", 0 }
            };

            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.OnMeasurementEvent,
                0,
                selectorString,
                true,
                Strings.AbsoluteMask,
                AttributeTag.SEM_Trace_AbsoluteMaskTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchSemAbsoluteMaskTrace,
                    new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()));
        }

        /// <summary>
        /// Same pattern again for the relative mask; any change to the shared arguments should be
        /// made in all three builders.
        /// </summary>
        private static IDriverAttribute CreateRelativeMaskSpectrumAttribute()
        {
            var selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
                { "SpecAnResult", 0 }
            };

            return AttributeFactory.CreateFloatSpectrumAttribute(AttributeAccess.ReadOnly,
                UpdateBehavior.OnMeasurementEvent,
                0,
                selectorString,
                true,
                Strings.RelativeMask,
                AttributeTag.SEM_Trace_RelativeMaskTrace.ToString(),
                string.Empty,
                new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                StaticModeOperations.FetchSemRelativeMaskTrace,
                new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()));
        }

        /// <summary>
        /// Gathers the two attributes the trace uses to decide whether it is available, in the
        /// order measurement-enabled first, then all-traces-enabled.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>()
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }
    }
}
