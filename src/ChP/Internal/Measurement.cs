/*
 * Describes the Channel Power measurement to the host framework. Measurement, a BaseMeasurement
 * subclass, builds its settings attributes, results, repeated collections and traces on request,
 * and MeasurementAttributes holds the table of writable settings with their defaults, units,
 * ranges and formatters. MeasurementEnabledAttribute, PrimaryResultsAttributes and
 * DefaultVisibleTraces return only what CreateAttributes, CreateResults and CreateTraces stored,
 * so each is null until its Create method has run. Each Create call builds new objects and
 * replaces what an earlier call stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

#region Auto-generated

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.ChP.Internal
{
    /// <summary>Defines the Channel_Power measurement</summary>
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Created once in the constructor, so SettingsPanel returns the same panel instance for
        /// the whole life of the measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Set only by CreateAttributes, by looking up the ChP_Enabled tag in the list it just
        /// built; it is null until then.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Holds whatever CreateTraces last returned, so every created trace counts as default
        /// visible; it is null before the first CreateTraces call.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        /// <summary>
        /// Filled by CreateResults as an array with one entry per tag in _primaryResultsTags; it is
        /// null before that call.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResults;
        /// <summary>
        /// The tag string matches the tag given to the enabled attribute in MeasurementAttributes,
        /// which is what lets CreateAttributes find it.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.ChP_Enabled.ToString();
        /// <summary>
        /// Only the total carrier power result is primary. Adding a tag here adds one more entry to
        /// the array that CreateResults builds.
        /// </summary>
        private readonly List<string> _primaryResultsTags = new List<string>
        {
            AttributeTag.ChP_Result_TotalCarrierPower.ToString()
        };
        /// <summary>
        /// The tags here are reported by GetDataCaptureConfigurationAttributesTag. CenterFrequency
        /// is the only one not created by MeasurementAttributes, and Span, RBW filter type and
        /// detector settings are left out of the list. The array is static, so every instance
        /// shares it.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.ChP_Carrier_IntegrationBandwidthAtFirstCarrier,
            AttributeTag.ChP_AutoRBW,
            AttributeTag.ChP_RBW,
            AttributeTag.ChP_Sweep_Time_Auto,
            AttributeTag.ChP_Sweep_Time,
            AttributeTag.ChP_Averaging_Enabled,
            AttributeTag.ChP_Averaging_Count
        };
        
        /// <summary>Initializes a new instance of the <see cref="Measurement"/> class.</summary>
        /// <param name="modeAttributes">Specifies the mode attributes.</param>
        /// <param name="modeMarkerCollection">Specifies the mode marker collection.</param>
        /// <param name="attributeCreationInfo">Specifies information about attribute creation.</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // Each instance gets its own panel, while the attributes it works with come later from
            // CreateAttributes.
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>Gets the measurement name.</summary>
        public static string MeasurementName => NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.ChannelPower;

        /// <summary>Gets the measurement enabled attribute identifier.</summary>
        public static int MeasurementEnabledAttributeIdentifier => 1060864;

        /// <summary>Gets the name.</summary>
        public override string Name
        {
            // Returns the same resource string as the static MeasurementName, which the factory
            // and the enabled attribute also use.
            get { return MeasurementName; }
        }

        /// <summary>Gets the short name.</summary>
        public override string ShortName
        {
            // The short name comes from a different resource string than Name.
            get { return NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.CHP; }
        }

        /// <summary>Gets a value indicating whether composite measurement is supported.</summary>
        public override bool SupportsCompositeMeasurement
        {
            // Always true, so the framework may run this measurement together with others.
            get { return true; }
        }

        /// <summary>Gets the measurement enabled attribute.</summary>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            // Returns null if read before CreateAttributes.
            get { return _measurementEnabledAttribute; }
        }

        /// <summary>Gets the settings panel.</summary>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            // Never null after construction.
            get { return _settingsPanel; }
        }

        /// <summary>Gets the default visible traces.</summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            // Returns null if read before CreateTraces.
            get { return _defaultVisibleTraces; }
        }

        /// <summary>Gets the primary result attributes.</summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            // Returns null if read before CreateResults.
            get { return _primaryResults; }
        }

        /// <summary>Creates the measurement attributes.</summary>
        /// <returns>Returns the list of attributes.</returns>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            // Builds a fresh list on every call, so calling twice yields new attribute objects and
            // the cached enabled attribute follows the latest list.
            IEnumerable<IDriverAttribute> createdMeasurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The lookup must run on this freshly built list so that MeasurementEnabledAttribute
            // refers to the same object the framework receives.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(createdMeasurementAttributes, _measurementEnabledTag);
            // The caller gets the whole list, including the enabled attribute cached above.
            return createdMeasurementAttributes;
        }

        /// <summary>Gets attributes for data capture configuration.</summary>
        /// <returns>The attributes for data capture configuration.</returns>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Deferred Select: the enum names are converted again each time the result is
            // enumerated, and nothing is cached.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>Creates the measurement results.</summary>
        /// <returns>Returns the list of results.</returns>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            // The results list is rebuilt on each call, and the primary results below are taken
            // from this new list.
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the tag lookups now, against this results list, so a later enumeration
            // does not repeat them.
            _primaryResults = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();
            // The caller receives the same list that the primary result entries were taken from.
            return results;
        }

        /// <summary>Creates the measurement attribute collections.</summary>
        /// <param name="attributeCreationInfo">Specifies information about attribute creation.</param>
        /// <returns>Attribute collection information list for the measurement.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // The attributeCreationInfo argument is not used; the collections do not depend on it.
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <summary>Creates the measurement result collections.</summary>
        /// <returns>Returns the measurement result collections information list.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            // No state is kept here, unlike CreateResults and CreateTraces.
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <summary>Creates the measurement traces.</summary>
        /// <param name="modeAttributes">Specifies the mode attributes.</param>
        /// <param name="measurementResultCollections">Specifies the measurement result collections.</param>
        /// <param name="markerCollection">Specifies the mode marker collection.</param>
        /// <returns>Returns the traces.</returns>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            // Builds the traces from the mode attributes, the result collections and the marker
            // collection that are passed in.
            IEnumerable<ITrace> createdTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The same sequence object is both stored and returned, so DefaultVisibleTraces and
            // the caller share it.
            _defaultVisibleTraces = createdTraces;
            // The framework receives exactly the traces now marked default visible.
            return createdTraces;
        }
    }
    /// <summary>
    /// Builds the writable settings table for Channel Power. Each entry sets an identifier, a tag,
    /// a display name, a folder, a default value and, where present, a unit, range, state checker
    /// and formatter.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// The folder used for every attribute below except Integration Bandwidth, which passes an
        /// empty folder.
        /// </summary>
        private const string MeasurementFolder = "Channel Power";

        /// <summary>Create the measurement attributes.</summary>
        /// <returns>Returns the list of attributes.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A new list on each call, so callers never share attribute instances across calls.
            var attributes = new List<IDriverAttribute>();
            // Uses the same identifier the factory exposes, and the name of the measurement itself
            // as its display name. Its second number is the same as the identifier given to All
            // Traces Enabled further down.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, Measurement.MeasurementEnabledAttributeIdentifier, 1060884, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, Measurement.MeasurementName, AttributeTag.ChP_Enabled.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), false));
            // Span defaults to 1,000,000 Hz and must be at least 1 Hz, with no upper bound.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060868, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Span", AttributeTag.ChP_Span.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), 1000000.0, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultDoubleRangeChecker(1, double.PositiveInfinity), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.FrequencyFormatter(), true));
            // Auto RBW defaults to true; the RBW entry below uses a state checker keyed on this
            // tag.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060876, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Auto RBW", AttributeTag.ChP_AutoRBW.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), true, true));
            // RBW defaults to 10,000 Hz and has no numeric bounds. Whether it can be used is
            // decided by RBWStateChecker against the Auto RBW tag.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060877, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "RBW", AttributeTag.ChP_RBW.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.RBWStateChecker(AttributeTag.ChP_AutoRBW.ToString()), 10000.0, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.FrequencyFormatter(), true));
            // The default value 1 selects "Gaussian" among the three filter choices.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060878, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "RBW Filter Type", AttributeTag.ChP_RBWFilterType.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), new Dictionary<long, string> { { 0, "FFT Based" }, { 1, "Gaussian" }, { 2, "Flat" } }, 1L, true, false));
            // Only codes 0 and 2 are offered, so 1 is not a valid choice. The default 0 selects
            // "3dB".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060894, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "RBW Definition", AttributeTag.ChP_RBWDefinition.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), new Dictionary<long, string> { { 0, "3dB" }, { 2, "Bin Width" } }, 0L, true, false));
            // Auto Sweep Time defaults to true; Sweep Time below depends on it through its state
            // checker.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060881, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Auto Sweep Time", AttributeTag.ChP_Sweep_Time_Auto.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), true, true));
            // The lower bound double.Epsilon means the sweep time must be strictly positive; the
            // default is 0.001 s and is shown through SecondsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060882, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Sweep Time", AttributeTag.ChP_Sweep_Time.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.SweepTimeStateChecker(AttributeTag.ChP_Sweep_Time_Auto.ToString()), 0.001, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.Seconds), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.SecondsFormatter(), true));
            // Eight detector choices, coded 0 to 7; the default 0 is "None".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060883, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Detector Type", AttributeTag.CHP_Detector_Type.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), new Dictionary<long, string> { { 0, "None" }, { 1, "Sample" }, { 2, "Normal" }, { 3, "Peak" }, { 4, "Negative Peak" }, { 5, "Average RMS" }, { 6, "Average Voltage" }, { 7, "Average Log" } }, 0L, true, false));
            // Detector Points defaults to 1001 and accepts any integer from 1 to int.MaxValue.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060902, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Detector Points", AttributeTag.CHP_Detector_Points.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), 1001, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.None), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultIntegerRangeChecker(1, int.MaxValue), true));
            // Averaging is off by default; Averaging Count below applies when it is on.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060871, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Averaging Enabled", AttributeTag.ChP_Averaging_Enabled.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), false, true));
            // The count defaults to 10 and must be at least 1.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060870, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Averaging Count", AttributeTag.ChP_Averaging_Count.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), 10, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.None), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultIntegerRangeChecker(1, int.MaxValue), true));
            // The default 0 selects "RMS" among the five averaging types.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060873, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Averaging Type", AttributeTag.ChP_Averaging_Type.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), new Dictionary<long, string> { { 0, "RMS" }, { 1, "Log" }, { 2, "Scalar" }, { 3, "Max" }, { 4, "Min" } }, 0L, true, false));
            // The default 1 selects "Flat Top" among the eight window choices.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060874, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "FFT Window", AttributeTag.ChP_FFT_Window.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), new Dictionary<long, string> { { 0, "None" }, { 1, "Flat Top" }, { 2, "Hanning" }, { 3, "Hamming" }, { 4, "Gaussian" }, { 5, "Blackman" }, { 6, "Blackman-Harris" }, { 7, "Kaiser-Bessel" } }, 1L, true, false));
            // Defaults to -1.0 with no bounds, and is shown with 2 fixed digits instead of a
            // frequency formatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060875, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "FFT Padding", AttributeTag.ChP_FFT_Padding.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), -1.0, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.None), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.FixedDigits, true));
            // The default 0 selects "RF Center Frequency".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060895, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Amplitude Correction Type", AttributeTag.CHP_AmplitudeCorrectionType.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), new Dictionary<long, string> { { 0, "RF Center Frequency" }, { 1, "Spectrum Frequency Bin" } }, 0L, true, false));
            // A plain Boolean attribute, not a Boolean enum like the Auto settings, and it
            // defaults to true.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060884, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "All Traces Enabled", AttributeTag.ChP_AllTracesEnabled.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), true, true));
            // Analysis threads default to 1 and are limited to the range 1 to 10.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060867, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Number of Analysis Threads", AttributeTag.ChP_Num_Analysis_Threads.ToString(), MeasurementFolder, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultStateChecker(), 1, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.None), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultIntegerRangeChecker(1, 10), true));
            // The only entry whose dictionary has a second key, "chpCarrier" mapped to 0, matching
            // the "at first carrier" tag. Its folder is empty, and its state checker is keyed on
            // the carrier count tag. It defaults to 1,000,000 Hz and must be at least 1 Hz.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.WriteOnly, UpdateBehavior.DeferrableUpdate, 1060866, new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "chpCarrier", 0 } }, true, false, "Integration Bandwidth", AttributeTag.ChP_Carrier_IntegrationBandwidthAtFirstCarrier.ToString(), string.Empty, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.SingleRepeatedCollectionStateChecker(AttributeTag.ChP_Carrier_NumCarriers.ToString()), 1000000.0, new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.DefaultDoubleRangeChecker(1, double.PositiveInfinity), new NationalInstruments.InstrumentFramework.RFmx.RFSigAn.FrequencyFormatter(), true));
            // The list order is the order of the Add calls above; CreateAttributes finds entries
            // by tag, not by position.
            return attributes;
        }
    }
}
#endregion // Auto-generated
