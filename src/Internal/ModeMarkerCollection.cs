/*
 * Builds the marker attribute set for a spectrum-analysis signal and hands it to
 * MarkerCollectionFactory. The set has a marker-count attribute, an index attribute, four
 * peak-search tuning attributes, and a callback that builds each marker's own attribute group. The
 * collection calls CreateMarkerInstance with a marker index. That index goes into every selector
 * string of the marker's attributes under "markerMeas", so each marker gets separate driver
 * values. Marker attributes refer to one another by AttributeTag label strings. The two static
 * lookup tables at the end are shared by every marker's type, X location and Y location
 * attributes. A feature toggle controls whether the "Fixed" marker type exists and whether Y
 * location can be written.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal
{
    /// <summary>
    /// Stateless static factory. Every call creates new attribute objects and nothing is cached, so
    /// two collections built from it share no attribute instances.
    /// </summary>
    internal static class ModeMarkerCollection
    {
        /// <summary>
        /// Gathers the signal-level attributes and the names of the per-marker attributes, then
        /// passes them in one call. The factory takes fourteen positional arguments, so their order
        /// must match its signature exactly.
        /// </summary>
        public static IMarkerCollection CreateModeMarkerCollection()
        {
            IDriverAttribute countAttribute = CreateCountAttribute();
            IDriverAttribute indexAttribute = CreateIndexAttribute();
            // The method group becomes the delegate the collection calls with (parent, index)
            // whenever it needs a marker's attribute group.
            RepeatedAttributesCollectionFactory.CreateInstanceDelegate createMarkerInstance = CreateMarkerInstance;
            // These names are passed as plain strings. Each must equal the label given to the
            // matching attribute in CreateMarkerAttributes, or the collection will not find that
            // attribute in a marker group. For example, Marker_Type here must match the label of
            // the "Type" attribute.
            string peakSearchAttributeName = AttributeTag.Marker_Peak_Search.ToString();
            string typeAttributeName = AttributeTag.Marker_Type.ToString();
            string xLocationAttributeName = AttributeTag.Marker_X_Location.ToString();
            string yLocationAttributeName = AttributeTag.Marker_Y_Location.ToString();
            string traceAttributeName = AttributeTag.Marker_Trace.ToString();
            string referenceMarkerName = AttributeTag.Marker_Reference_Marker.ToString();
            string fixedReferenceDeltaName = AttributeTag.Marker_Fixed_Reference_Delta.ToString();

            // These four are built once per collection and use only the signal selector. They are
            // not per marker, so one threshold and one excursion setting applies to all markers.
            IDriverAttribute peakThresholdEnabledAttribute = CreatePeakThresholdEnabledAttribute();
            IDriverAttribute peakThresholdAttribute = CreatePeakThresholdAttribute();
            IDriverAttribute peakExcursionEnabledAttribute = CreatePeakExcursionEnabledAttribute();
            IDriverAttribute peakExcursionAttribute = CreatePeakExcursionAttribute();

            return MarkerCollectionFactory.CreateMarkerCollection(countAttribute, indexAttribute, createMarkerInstance, peakSearchAttributeName, typeAttributeName, xLocationAttributeName, yLocationAttributeName, traceAttributeName, referenceMarkerName, fixedReferenceDeltaName, peakThresholdEnabledAttribute, peakThresholdAttribute, peakExcursionEnabledAttribute, peakExcursionAttribute);
        }

        /// <summary>
        /// The parent argument is not used; the group depends only on the index. Each call builds
        /// fresh attributes, so markers never share attribute objects. The list of nested
        /// collections is empty because a marker group has no repeated sub-collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateMarkerInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> driverAttributes = CreateMarkerAttributes(index);
            List<IRepeatedAttributesCollection> repeatedAttributeCollections = new(capacity: 0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, repeatedAttributeCollections);
        }

        /// <summary>
        /// Builds the marker-count attribute. It defaults to 12 markers, has coercion turned on,
        /// and is given Range(1, int.MaxValue) as its range argument. Other attributes refer to it
        /// through the Number_Markers label.
        /// </summary>
        private static IDriverAttribute CreateCountAttribute()
        {
            const string modeFolder = "Markers";
            const int defaultNumberOfMarkers = 12;

            // The selector holds only the signal key and no "markerMeas" entry, so this value
            // belongs to the signal as a whole and not to one marker.
            IDictionary<string, int> selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
            };

            return AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.InitializationAndResetProperty,
                1101824,
                selectorString,
                coerced: true,
                hwReadOnly: false,
                identifier: "Number of Markers",
                label: AttributeTag.Number_Markers.ToString(),
                folder: modeFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: defaultNumberOfMarkers,
                new DefaultMetricUnitsChecker(Units.None),
                new Range(1, int.MaxValue),
                true);
        }

        /// <summary>
        /// Builds the marker-index attribute as a long enum whose only listed value is 0, which is
        /// also its default. Coercion on hardware write is turned on and the cache is used on read.
        /// </summary>
        private static IDriverAttribute CreateIndexAttribute()
        {
            const string modeFolder = "Markers";
            IDictionary<string, int> selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
            };
            return AttributeFactory.CreateEnumAttribute<long>(
                                    AttributeAccess.ReadWrite,
                                    UpdateBehavior.InitializationAndResetProperty,
                                    0,
                                    selectorString,
                                    hwReadOnly: false,
                                    coerced: false,
                                    identifier: "Marker Index",
                                    label: AttributeTag.Number_Markers_Index.ToString(),
                                    folder: modeFolder,
                                    stateChecker: new DefaultStateChecker(),
                                    new Dictionary<long, string>
                                    {
                                        { 0, "0" },
                                    },
                                    defaultValue: 0,
                                    coerceOnHardwareWrite: true,
                                    ignoreCacheOnRead: false);
        }

        /// <summary>
        /// Builds the seven attributes of one marker in this order: type, reference marker, fixed
        /// reference delta, peak search, trace, X location, Y location. The same index always
        /// produces the same selector values, so building twice for one index points at the same
        /// driver entries.
        /// </summary>
        private static List<IDriverAttribute> CreateMarkerAttributes(int index)
        {
            const string modeFolder = "Markers";

            // One dictionary instance serves as the selector for all seven attributes and for the
            // type state checker. A change to it would reach all of them, so it must not be
            // changed after construction. For index 2, every attribute is addressed with
            // SpecAnSignal=0 and markerMeas=2.
            IDictionary<string, int> selectorString = new Dictionary<string, int>
            {
                { "SpecAnSignal", 0 },
                { "markerMeas", index },
            };

            // The keys are the stored type values. The value 2 is missing on purpose in the data,
            // and 4 is added only when the toggle is on. _markerTypeToMarkerTypeEnum always
            // contains 4, so that lookup can resolve "Fixed" even when this list does not offer
            // it.
            IDictionary<long, string> typeValues = new Dictionary<long, string>
            {
                { 0, "Off" },
                { 1, "Normal" },
                { 3, "Delta" },
            };

            // Y location is read-only by default and becomes writable only together with the Fixed
            // type. Without the Fixed type, the Y value can only be read.
            AttributeAccess fixedMarkerAccess = AttributeAccess.ReadOnly;
            if (global::NationalInstruments.FeatureToggles.IFRFSigAnFeatureToggles.IsFixedMarkerEnabled)
            {
                typeValues.Add(4, "Fixed");
                fixedMarkerAccess = AttributeAccess.ReadWrite;
            }

            // X location is built before the list because the same instance is used twice: as a
            // list element and as the last argument of the peak-search attribute. A peak search
            // can therefore act on this marker's own X location.
            IDriverAttribute xLocationAttribute = CreateMarkerXLocationAttribute(index, selectorString);

            // The type attribute gets the label strings of its sibling attributes plus both lookup
            // tables, and its state checker resolves the current trace through
            // _markerTraceToTraceTag. Reference marker defaults to -1, listed as "Not Supported",
            // and is given this marker's index and the count label. Fixed reference delta and Y
            // location are passed 0 as their identifier, and Trace defaults to 7, "Spectrum". Y
            // location's last argument is X location's identifier 1101827, so the two numbers must
            // change together.
            List<IDriverAttribute> attributes = new()
            {
                AttributeFactory.CreateMarkerTypeAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.InitializationAndResetProperty,
                    1101825,
                    selectorString,
                    hwReadOnly: true,
                    identifier: "Type",
                    label: AttributeTag.Marker_Type.ToString(),
                    folder: modeFolder,
                    stateChecker: new MarkerTypeStateChecker(
                        AttributeTag.Marker_Trace.ToString(),
                        selectorString,
                        _markerTraceToTraceTag),
                    typeValues,
                    defaultValue: 0,
                    numberOfMarkersAttribute: AttributeTag.Number_Markers.ToString(),
                    xLocationAttribute: AttributeTag.Marker_X_Location.ToString(),
                    yLocationAttribute: AttributeTag.Marker_Y_Location.ToString(),
                    traceAttribute: AttributeTag.Marker_Trace.ToString(),
                    typeAttribute: AttributeTag.Marker_Type.ToString(),
                    referenceMarkerNumberAttribute: AttributeTag.Marker_Reference_Marker.ToString(),
                    fixedReferenceDeltaAttribute: AttributeTag.Marker_Fixed_Reference_Delta.ToString(),
                    _markerTraceToTraceTag,
                    _markerTypeToMarkerTypeEnum),

                AttributeFactory.CreateReferenceMarkerAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.InitializationAndResetProperty,
                    1101826,
                    selectorString,
                    identifier: "Reference Marker",
                    label: AttributeTag.Marker_Reference_Marker.ToString(),
                    folder: modeFolder,
                    new Dictionary<long, string>
                    {
                        { -1, "Not Supported" },
                    },
                    defaultValue: -1,
                    index,
                    typeAttribute: AttributeTag.Marker_Type.ToString(),
                    numberOfMarkersAttribute: AttributeTag.Number_Markers.ToString()),

                AttributeFactory.CreateBooleanAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.InitializationAndResetProperty,
                    0,
                    selectorString,
                    coerced: false,
                    hwReadOnly: false,
                    identifier: "Fixed Reference Delta",
                    label: AttributeTag.Marker_Fixed_Reference_Delta.ToString(),
                    folder: modeFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: false,
                    ignoreCacheOnRead: true),

                AttributeFactory.CreateMarkerPeakSearchAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.InitializationAndResetProperty,
                    0,
                    selectorString,
                    coerced: false,
                    identifier: "Peak Search",
                    label: AttributeTag.Marker_Peak_Search.ToString(),
                    folder: modeFolder,
                    stateChecker: new DefaultStateChecker(),
                    new Dictionary<MarkerPeakSearch, string>
                    {
                        { MarkerPeakSearch.NoPeakSearch,            "Do Nothing"    },
                        { MarkerPeakSearch.Peak,                    "Peak Search"   },
                        { MarkerPeakSearch.NextPeakToTheLeft,       "Next Left"     },
                        { MarkerPeakSearch.NextMinimumPeakToTheLeft,"Next Minimum Left" },
                        { MarkerPeakSearch.NextPeakToTheRight,      "Next Right"    },
                    },
                    defaultValue: MarkerPeakSearch.NoPeakSearch,
                    xLocationAttribute),

                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.InitializationAndResetProperty,
                    1101830,
                    selectorString,
                    hwReadOnly: true,
                    coerced: false,
                    identifier: "Trace",
                    label: AttributeTag.Marker_Trace.ToString(),
                    folder: modeFolder,
                    stateChecker: new DefaultStateChecker(),
                    new Dictionary<long, string>
                    {
                        { 0, "ACP Spectrum"                         },
                        { 1, "CCDF Gaussian Probabilities Trace"    },
                        { 2, "CCDF Probabilities Trace"             },
                        { 3, "CHP Spectrum"                         },
                        { 5, "OBW Spectrum"                         },
                        { 6, "SEM Spectrum"                         },
                        { 7, "Spectrum"                             },
                        { 8, "TxP Power Trace"                      },
                    },
                    defaultValue: 7,
                    coerceOnHardwareWrite: true,
                    ignoreCacheOnRead: false),

                xLocationAttribute,

                AttributeFactory.CreateMarkerYLocationAttribute(
                    fixedMarkerAccess,
                    UpdateBehavior.InitializationAndResetProperty,
                    1101828,
                    selectorString,
                    coerced: true,
                    identifier: "Y Location",
                    label: AttributeTag.Marker_Y_Location.ToString(),
                    folder: modeFolder,
                    0,
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    typeAttribute: AttributeTag.Marker_Type.ToString(),
                    0,
                    traceAttribute: AttributeTag.Marker_Trace.ToString(),
                    _markerTraceToTraceTag,
                    1101827),
            };

            // The caller gets a new list. RepeatedAttributeGroupFactory receives it directly, so
            // the order of elements here is the order the group gets.
            return attributes;
        }

        /// <summary>
        /// Builds X location with an unbounded range from negative to positive infinity and
        /// coercion turned on. The selector comes from the caller, which keeps X on the same marker
        /// index as its siblings. Its identifier 1101827 also appears as the last argument of Y
        /// location.
        /// </summary>
        private static IDriverAttribute CreateMarkerXLocationAttribute(int index, IDictionary<string, int> selectorString)
        {
            const string modeFolder = "Markers";

            return AttributeFactory.CreateMarkerXLocationAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.InitializationAndResetProperty,
                    1101827,
                    selectorString,
                    coerced: true,
                    identifier: "X Location",
                    label: AttributeTag.Marker_X_Location.ToString(),
                    folder: modeFolder,
                    0,
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    typeAttribute: AttributeTag.Marker_Type.ToString(),
                    0,
                    traceAttribute: AttributeTag.Marker_Trace.ToString(),
                    _markerTraceToTraceTag);
        }

        /// <summary>
        /// Signal-level switch for the peak threshold. It defaults to true, has an empty folder,
        /// and ignoreCacheOnRead is set, so reads skip the cached value. hwReadOnly is true here,
        /// unlike the threshold value itself.
        /// </summary>
        private static IDriverAttribute CreatePeakThresholdEnabledAttribute()
        {
            IDictionary<string, int> selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
            };
            return AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                               UpdateBehavior.InitializationAndResetProperty,
                                                               1101833,
                                                               selectorString,
                                                               hwReadOnly: true,
                                                               coerced: false,
                                                               identifier: "Peak Threshold Enabled",
                                                               label: AttributeTag.Marker_Peak_Threshold_Enabled.ToString(),
                                                               folder: string.Empty,
                                                               stateChecker: new DefaultStateChecker(),
                                                               defaultValue: true,
                                                               ignoreCacheOnRead: true);
        }

        /// <summary>
        /// The peak threshold defaults to -90 in DecibelPerDbResolutionBandWidth units and is shown
        /// with 2 decimal places. Its range runs from double.MinValue to double.MaxValue, so any
        /// finite value fits, for example -120.5.
        /// </summary>
        private static IDriverAttribute CreatePeakThresholdAttribute()
        {
            IDictionary<string, int> selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
            };
            return AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                          UpdateBehavior.InitializationAndResetProperty,
                                                          1101834,
                                                          selectorString,
                                                          coerced: true,
                                                          hwReadOnly: false,
                                                          identifier: "Peak Threshold",
                                                          label: AttributeTag.Marker_Peak_Threshold.ToString(),
                                                          folder: string.Empty,
                                                          stateChecker: new DefaultStateChecker(),
                                                          defaultValue: -90,
                                                          new DefaultMetricUnitsChecker(Units.DecibelPerDbResolutionBandWidth),
                                                          new DefaultDoubleRangeChecker(double.MinValue, double.MaxValue),
                                                          decimalPlaces: 2,
                                                          doubleFormattingMode: DoubleFormattingMode.Automatic,
                                                          ignoreCacheOnRead: true);
        }

        /// <summary>
        /// Signal-level switch for peak excursion, built like the threshold switch: defaults to
        /// true, uses an empty folder, and ignores the cache on read.
        /// </summary>
        private static IDriverAttribute CreatePeakExcursionEnabledAttribute()
        {
            IDictionary<string, int> selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
            };
            return AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite,
                                                               UpdateBehavior.InitializationAndResetProperty,
                                                               1101835,
                                                               selectorString,
                                                               hwReadOnly: true,
                                                               coerced: false,
                                                               identifier: "Peak Excursion Enabled",
                                                               label: AttributeTag.Marker_Peak_Excursion_Enabled.ToString(),
                                                               folder: string.Empty,
                                                               stateChecker: new DefaultStateChecker(),
                                                               defaultValue: true,
                                                               ignoreCacheOnRead: true);
        }

        /// <summary>
        /// Peak excursion defaults to 6 in relative dB units. The range checker's lower bound is 0,
        /// so 0 or 3.5 fall inside it and -1 falls outside it.
        /// </summary>
        private static IDriverAttribute CreatePeakExcursionAttribute()
        {
            IDictionary<string, int> selectorString = new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
            };
            return AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite,
                                                          UpdateBehavior.InitializationAndResetProperty,
                                                          1101836,
                                                          selectorString,
                                                          coerced: true,
                                                          hwReadOnly: false,
                                                          identifier: "Peak Excursion",
                                                          label: AttributeTag.Marker_Peak_Excursion.ToString(),
                                                          folder: string.Empty,
                                                          stateChecker: new DefaultStateChecker(),
                                                          defaultValue: 6,
                                                          new DefaultMetricUnitsChecker(Units.DecibelPerDbResolutionBandWidthRelative),
                                                          new DefaultDoubleRangeChecker(0, double.MaxValue),
                                                          decimalPlaces: 2,
                                                          doubleFormattingMode: DoubleFormattingMode.Automatic,
                                                          ignoreCacheOnRead: true);
        }

        /// <summary>
        /// Maps stored trace values to trace tag names. Its keys 0, 1, 2, 3, 5, 6, 7 and 8 match
        /// the Trace attribute's enum keys, with 4 absent from both. A trace value added to one
        /// must be added to the other, or a marker set to it will have no trace tag. The map is
        /// shared by every marker's type, state checker, X location and Y location.
        /// </summary>
        private static readonly Dictionary<long, string> _markerTraceToTraceTag = new()
        {
            { 0, AttributeTag.ACP_Trace_SpectrumTrace.ToString() },
            { 1, AttributeTag.CCDF_Trace_GaussianProbabilitiesTrace.ToString() },
            { 2, AttributeTag.CCDF_Trace_ProbabilitiesTrace.ToString() },
            { 3, AttributeTag.ChP_Trace_SpectrumTrace.ToString() },
            { 5, AttributeTag.OBW_Trace_SpectrumTrace.ToString() },
            { 6, AttributeTag.SEM_Trace_SpectrumTrace.ToString() },
            { 7, AttributeTag.Spectrum_Trace_SpectrumTrace.ToString() },
            { 8, AttributeTag.TxP_Trace_AnalogWaveformTrace.ToString() },
        };

        /// <summary>
        /// Maps stored type numbers to MarkerType. It covers all four values, including 4 for
        /// Fixed, whatever the feature toggle says, and is passed to every marker's type attribute.
        /// </summary>
        private static readonly Dictionary<long, MarkerType> _markerTypeToMarkerTypeEnum = new()
        {
            { 0, MarkerType.Off },
            { 1, MarkerType.Normal },
            { 3, MarkerType.Delta },
            { 4, MarkerType.Fixed },
        };
    }
}
