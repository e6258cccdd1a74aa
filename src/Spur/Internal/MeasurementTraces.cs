/*
 * Builds the one spectrum trace of the Spur measurement. CreateMeasurementTraces looks up the
 * center frequency, reference level and trace range index attributes in the mode's attributes by
 * tag. It combines them with a newly created spectrum-array attribute and with the attributes that
 * decide whether the trace is available. The spectrum attribute fetches its data through
 * StaticModeOperations.FetchSpurSpectrum and builds its selector strings from the range-related
 * tags.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    /// <summary>
    /// Provides methods to create measurement traces.
    /// </summary>
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Tags are turned into strings once. The state checker, the selector strings builder and
        /// the availability lookup all work with tag names as strings.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.Spur_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.Spur_MeasurementEnabled.ToString();
        private static readonly string _numberOfRangesTag = AttributeTag.Spur_Range_NumberofRanges.ToString();
        private static readonly string _rangeEnabledTag = AttributeTag.Spur_Range_Enabled.ToString();
        private static readonly string _traceRangeIndexTag = AttributeTag.Spur_TraceRangeIndex.ToString();
        /// <summary>
        /// Resource text used as the label of the trace.
        /// </summary>
        private static readonly string _traceLabel = InstrumentFramework.RFSigAn.Resources.Strings.TraceLabel;

        /// <summary>
        /// Create traces for the Spur measurement.
        /// </summary>
        /// <param name="modeAttributes">All defined driver attributes for the Spur measurement.</param>
        /// <param name="modeRepeatedAttributesCollections">All defined repeated attribute collections for the Spur measurement.</param>
        /// <param name="modeMarkerCollection">All defined markers for the Spur measurement.</param>
        /// <returns>A collection of all defined traces for the Spur measurement.</returns>
        public static IEnumerable<InstrumentFramework.RFSigAn.ITrace> CreateMeasurementTraces(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> modeAttributes, IEnumerable<InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> modeRepeatedAttributesCollections, InstrumentFramework.RFSigAn.IMarkerCollection modeMarkerCollection)
        {
            // The list gets exactly one entry, the spur trace.
            var traces = new List<InstrumentFramework.RFSigAn.ITrace>();

            // SpurTrace
            traces.Add(InstrumentFramework.RFSigAn.TraceFactory.CreateSpurTrace(
                CreateSpectrumArrayAttribute(),
                RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                CreateAttributesDeterminingTraceAvailability(modeAttributes),
                RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Spur_TraceRangeIndex.ToString()),
                _traceLabel,
                ConfigurationLexicon.SpurTrace));

            return traces;
        }

        /// <summary>
        /// Creates the attribute that carries the spur spectrum. Its native ID is 0 and its folder
        /// is empty, and its values come through the fetch delegate.
        /// </summary>
        private static InstrumentFramework.RFSigAn.IDriverAttribute CreateSpectrumArrayAttribute()
        {
            // Base selector for the spectrum, with spurRange fixed at 0. The same dictionary
            // instance is passed to the selector strings builder, together with the trace range
            // index, range enabled and number-of-ranges tags.
            var selectorStringDict = new Dictionary<string, int>
            {
                { "SpecAnSignal", 0 },
                { "SpecAnResult", 0 },
                { "spurRange", 0 },
            };

            // The state checker takes the measurement-enabled and all-traces-enabled tags. These
            // are the same two attributes that CreateAttributesDeterminingTraceAvailability looks
            // up.
            return RFmx.RFSigAn.AttributeFactory.CreateFloatSpectrumArrayAttribute(
                driverAccess: RFmx.RFSigAn.AttributeAccess.Read,
                updateBehavior: UpdateBehavior.AutoUpdateValueAndState,
                nativeID: 0,
                selectorStringDictionary: selectorStringDict,
                storedInSoftwareEditableTemplate: true,
                description: "Spur Trace",
                name: RFmx.SpecAn.AttributeTag.Spur_Trace_SpectrumTrace.ToString(),
                measurementFolder: string.Empty,
                stateChecker: new RFmx.RFSigAn.MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                selectorStringsBuilder: new RFmx.RFSigAn.SpurTraceSelectorStringsBuilder(_traceRangeIndexTag, _rangeEnabledTag, _numberOfRangesTag, selectorStringDict),
                fetchSpectrumArrayDelegate: StaticModeOperations.FetchSpurSpectrum,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DecibelsAmbient));
        }

        /// <summary>
        /// Collects the mode's measurement-enabled and all-traces-enabled attributes, in that
        /// order, as the availability inputs of the trace.
        /// </summary>
        private static IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> modeAttributes)
        {
            var attributesDeterminingTraceAvailability = new List<InstrumentFramework.RFSigAn.IDriverAttribute>
                                                             {
                                                                 RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                                                                 RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag),
                                                             };

            return attributesDeterminingTraceAvailability;
        }
    }
}
