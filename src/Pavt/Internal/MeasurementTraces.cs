/*
 * Builds the four PAVT traces for the measurement. Two are per-segment traces, phase and
 * amplitude. Each is backed by a repeated collection whose size is the segment count and which
 * builds one trace attribute per segment index. The other two are all-segments phase and amplitude
 * traces, each fetching a single waveform array through the location-type attribute and a fixed
 * base selector. Every trace gets availability attributes looked up by tag in the mode attributes:
 * measurement-enabled first, then all-traces-enabled.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt.Internal
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MaintainabilityRules", "CA1506:AvoidExcessiveClassCoupling", Justification = CustomSuppressionMessages.SchemaDocument)]
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// The location-type attribute is kept only for building the all-segments traces.
        /// </summary>
        public MeasurementTraces(EnumAttribute<long> measurementLocationTypeAttribute)
        {
            _measurementLocationTypeAttribute = measurementLocationTypeAttribute;
        }

        public System.Collections.Generic.IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.ITrace> CreateMeasurementTraces(System.Collections.Generic.IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> modeAttributes, System.Collections.Generic.IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection> modeRepeatedAttributesCollections, NationalInstruments.InstrumentFramework.RFSigAn.IMarkerCollection modeMarkerCollection)
        {
            // The list order is phase, all-segments phase, amplitude, then all-segments amplitude.
            // Each entry calls its helpers separately, so each per-segment trace gets its own
            // segment collection with its own segment-count attribute, and each trace gets its own
            // availability list.
            return new System.Collections.Generic.List<NationalInstruments.InstrumentFramework.RFSigAn.ITrace>
            {
                NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory.CreatePAVTTrace(CreateSegmentRepeatedAttributesCollection(CreatePhaseTraceInstance), CreateAttributesDeterminingTraceAvailability(modeAttributes), NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.SecondsAxisLabel, SpecAn.Resources.Strings.PAVTPhaseTraceLabel, ConfigurationLexicon.PAVTPhaseTrace),
                NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory.CreatePAVTAllSegmentsTrace(CreatePAVTAllSegmentsTraceAttribute(SpecAn.Resources.Strings.PAVTAllSegmentsPhaseTraceLabel, AttributeTag.PAVT_Trace_PhaseTraceForAllSegments.ToString(), StaticModeOperations.FetchPAVTAllSegmentsPhaseTrace, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Degrees)), CreateAttributesDeterminingTraceAvailability(modeAttributes), NationalInstruments.InstrumentFramework.Resources.Strings.DegreesLabel, SpecAn.Resources.Strings.PAVTAllSegmentsPhaseTraceLabel, ConfigurationLexicon.PAVTPhaseTraceForAllSegments),
                NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory.CreatePAVTTrace(CreateSegmentRepeatedAttributesCollection(CreateAmplitudeTraceInstance), CreateAttributesDeterminingTraceAvailability(modeAttributes), NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.SecondsAxisLabel, SpecAn.Resources.Strings.PAVTAmplitudeTraceLabel, ConfigurationLexicon.PAVTAmplitudeTrace),
                NationalInstruments.InstrumentFramework.RFSigAn.TraceFactory.CreatePAVTAllSegmentsTrace(CreatePAVTAllSegmentsTraceAttribute(SpecAn.Resources.Strings.PAVTAllSegmentsAmplitudeTraceLabel, AttributeTag.PAVT_Trace_AmplitudeTraceForAllSegments.ToString(), StaticModeOperations.FetchPAVTAllSegmentsAmplitudeTrace, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Dbm)), CreateAttributesDeterminingTraceAvailability(modeAttributes), NationalInstruments.InstrumentFramework.Resources.Strings.Dbm, SpecAn.Resources.Strings.PAVTAllSegmentsAmplitudeTraceLabel, ConfigurationLexicon.PAVTAmplitudeTraceForAllSegments)
            };
        }

        /// <summary>
        /// Passed as the collection's instance delegate and called with a segment index; the parent
        /// argument is not used. The group holds one phase attribute for that index, with degrees
        /// units and an empty list of nested collections.
        /// </summary>
        private NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributeGroup CreatePhaseTraceInstance(NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            return NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreatePAVTTraceAttribute(index, SpecAn.Resources.Strings.PAVTPhaseTraceLabel, AttributeTag.PAVT_Trace_PhaseTrace.ToString(), StaticModeOperations.FetchPAVTPhaseTrace, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Degrees)), new System.Collections.Generic.List<NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Mirrors CreatePhaseTraceInstance, but builds an amplitude trace attribute in dBm for the
        /// given segment index.
        /// </summary>
        private NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributeGroup CreateAmplitudeTraceInstance(NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection parent, int index)
        {
            return NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(CreatePAVTTraceAttribute(index, SpecAn.Resources.Strings.PAVTAmplitudeTraceLabel, AttributeTag.PAVT_Trace_AmplitudeTrace.ToString(), StaticModeOperations.FetchPAVTAmplitudeTrace, new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.Dbm)), new System.Collections.Generic.List<NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection>());
        }

        /// <summary>
        /// Pairs a segment-count size attribute with a segment-index indexer. The delegate decides
        /// what each per-segment group contains, which lets the phase and amplitude traces share
        /// this builder.
        /// </summary>
        private NationalInstruments.InstrumentFramework.RFSigAn.IRepeatedAttributesCollection CreateSegmentRepeatedAttributesCollection(NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributesCollectionFactory.CreateInstanceDelegate createInstanceDelegate)
        {
            // The segment count starts at 1 and has a range of 1 through int.MaxValue, so zero
            // segments lies outside the range. It uses ExplicitConfigureNeeded rather than the
            // indexer's UpdateIfInvalid. Its state checker depends on the measurement-enabled and
            // all-traces-enabled tags.
            var segmentCountAttribute = RFmx.RFSigAn.AttributeFactory.CreateIntegerCoercibleAttribute
            (
                AttributeAccess.Range,
                UpdateBehavior.ExplicitConfigureNeeded,
                1077251, // SpecAn.AttributeIDs.PAVTNumberOfSegments
                new System.Collections.Generic.Dictionary<string, int>
                {
                    { "SpecAnSignal", 0 },
                },
                coercionRequired: true,
                isReadOnly: false,
                label: "Number of Segments",
                tag: AttributeTag.PAVT_Trace_NumberOfSegments.ToString(),
                tabFolder: SegmentTraceFolder,
                stateChecker: new RFmx.RFSigAn.MeasurementTraceStateChecker
                (
                    _measurementEnabledAttributeTag,
                    _measurementTraceEnabledAttributeTag
                ),
                initialSelector: 1,
                unitsChecker: new RFmx.RFSigAn.DefaultMetricUnitsChecker(RFmx.RFSigAn.Units.None),
                range: new RFmx.RFSigAn.Range(1, int.MaxValue),
                coerced: true
            );

            // The indexer has driver attribute ID 0 and a value table with the single entry 0,
            // shown as "0". Its selector starts at 0, it is marked unsigned, and it is not a
            // fetch-array member.
            return NationalInstruments.InstrumentFramework.RFSigAn.RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection
            (
                sizeAttribute: segmentCountAttribute,
                indexerAttribute: RFmx.RFSigAn.AttributeFactory.CreateEnumAttribute<long>
                (
                    accessType: AttributeAccess.Range,
                    updateBehavior: UpdateBehavior.UpdateIfInvalid,
                    ivirAttributeId: 0,
                    enumMemberValueToInt: new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 },
                    },
                    coercionRequired: false,
                    isReadOnly: false,
                    label: "Segment Index",
                    tag: AttributeTag.PAVT_Trace_SegmentIndex.ToString(),
                    tabFolder: SegmentTraceFolder,
                    stateChecker: new RFmx.RFSigAn.MeasurementTraceStateChecker
                    (
                        _measurementEnabledAttributeTag,
                        _measurementTraceEnabledAttributeTag
                    ),
                    enumMemberValueToString: new System.Collections.Generic.Dictionary<long, string>
                    {
                        { 0, 0.ToString() },
                    },
                    initialSelector: 0,
                    isUnsignedInteger: true,
                    isFetchArrayMember: false
                ),
                createInstanceDelegate: createInstanceDelegate
            );
        }

        /// <summary>
        /// Wraps the single per-segment trace attribute in a list, because
        /// CreateRepeatedAttributeGroup takes a list of attributes.
        /// </summary>
        private System.Collections.Generic.List<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> CreatePAVTTraceAttribute(int segmentIndex, string label, string tag, AttributeFactory.FetchPAVTTraceDelegate fetchPAVTTraceDelegate, RFmx.RFSigAn.IUnitsChecker unitsChecker)
        {
            return new System.Collections.Generic.List<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute>
            {
                AttributeFactory.CreatePAVTTraceAttribute(segmentIndex, label, tag, fetchPAVTTraceDelegate, unitsChecker),
            };
        }

        /// <summary>
        /// Unlike the per-segment attributes, this takes a waveform-array fetch delegate and no
        /// segment index. It is bound to the stored location-type attribute and to a selector
        /// builder over the shared base selector.
        /// </summary>
        private NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute CreatePAVTAllSegmentsTraceAttribute(string label, string tag, RFmx.RFSigAn.AttributeFactory.FetchWaveformArrayDelegate fetchPAVTTraceDelegate, RFmx.RFSigAn.IUnitsChecker unitsChecker)
        {
            return AttributeFactory.CreatePAVTAllSegmentsTraceAttribute(_measurementLocationTypeAttribute, label, tag, new PAVTAllSegmentsTraceSelectorStringsBuilder(_baseSelectorString), fetchPAVTTraceDelegate, unitsChecker);
        }

        /// <summary>
        /// The order is measurement-enabled, then all-traces-enabled. These are the same two tags
        /// the segment count and index pass to their state checkers.
        /// </summary>
        private System.Collections.Generic.IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> CreateAttributesDeterminingTraceAvailability(System.Collections.Generic.IEnumerable<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute> modeAttributes)
        {
            return new System.Collections.Generic.List<NationalInstruments.InstrumentFramework.RFSigAn.IDriverAttribute>
            {
                RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledAttributeTag),
                RFmx.RFSigAn.AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledAttributeTag),
            };
        }

        private readonly EnumAttribute<long> _measurementLocationTypeAttribute;

        /// <summary>
        /// Tab folder shared by the segment count and segment index attributes.
        /// </summary>
        private const string SegmentTraceFolder = "Segment";

        /// <summary>
        /// Serves both as a trace availability tag and as an input to the segment attributes' state
        /// checkers.
        /// </summary>
        private static readonly string _measurementTraceEnabledAttributeTag = AttributeTag.PAVT_AllTracesEnabled.ToString();

        private static readonly string _measurementEnabledAttributeTag = AttributeTag.PAVT_MeasurementEnabled.ToString();

        /// <summary>
        /// Both selector entries are 0. The same dictionary instance is handed to every
        /// all-segments selector builder created in CreatePAVTAllSegmentsTraceAttribute.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, int> _baseSelectorString = new System.Collections.Generic.Dictionary<string, int>()
        {
            { "SpecAnSignal", 0 },
            { "SpecAnResult", 0 },
        };
    }
}
