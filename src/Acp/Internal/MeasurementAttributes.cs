/*
 * Builds the list of settings for the adjacent channel power measurement, one descriptor per
 * setting. Each descriptor comes from an AttributeFactory call that bundles an identifier, a
 * signal selector, a display name, a tag string, a folder, a state checker and limits that depend
 * on the value type. Settings that depend on one another are linked only through AttributeTag
 * strings: a dependent setting's checker is given the tag of the setting it watches, as RBW
 * watches Auto RBW. The FFT overlap pair also shares a static dictionary, so the mode's choices
 * and the key that the overlap value watches come from one place.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    /// <summary>
    /// Stateless apart from the two static readonly fields, so the factory method can be called any
    /// number of times.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Passed to every descriptor below, so all of them are grouped under this one folder name.
        /// </summary>
        const string MeasurementFolder = "Adjacent Channel Power";
        /// <summary>
        /// Kept as a constant so the dictionary entry and the lookup on the next line compare the
        /// same string; if either copy drifted, the lookup would find nothing.
        /// </summary>
        const string UserDefined = "User Defined";
        /// <summary>
        /// Shared by the FFT Overlap Mode descriptor and by the lookup below. Keeping it in one
        /// field means the choices offered for the mode and the key watched by the FFT Overlap
        /// checker stay in step.
        /// </summary>
        private static readonly Dictionary<long, string> _fftOverlapModeSupportedEnumValuePair = new Dictionary<long, string> { { 0, "Disabled" }, { 1, "Automatic" }, { 2, UserDefined} };
        /// <summary>
        /// Finds the key whose text is User Defined, which is 2 here. If no entry matched,
        /// FirstOrDefault would return a default pair with key 0 instead. Static fields initialize
        /// in textual order, so the dictionary must stay declared above this line; otherwise
        /// FirstOrDefault would receive null and the type initializer would throw.
        /// </summary>
        private static readonly long _valueEnablingFftOverlapUserDefinedMode = _fftOverlapModeSupportedEnumValuePair.FirstOrDefault(x => x.Value == UserDefined).Key;

        /// <summary>
        /// Each call builds new descriptor, selector and checker objects, so callers never share
        /// instances between calls. The order of the Add calls is the order of the returned list.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Filled in a fixed order with no conditions, so every call returns the same settings
            // in the same sequence.
            var attributes = new List<IDriverAttribute>();
            // The enable switch takes its identifier and name from the Measurement class rather
            // than from literals, unlike the descriptors that follow.
            attributes.Add(CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, Measurement.MeasurementEnabledAttributeIdentifier, 1052705, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, Measurement.MeasurementName, AttributeTag.ACP_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false));
            // Auto RBW is the tag string that the RBW checker on the next line watches, so the two
            // tag values must stay matched.
            attributes.Add(CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052699, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Auto RBW", AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
            // The checker is handed the Auto RBW tag, which makes this setting's state depend on
            // that switch. The range checker sets the lower limit at 1.0 with no upper limit, and
            // FrequencyFormatter is used to display the value.
            attributes.Add(CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052700, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "RBW", AttributeTag.ACP_RBWFilter_Bandwidth.ToString(), MeasurementFolder, new RFmx.RFSigAn.RBWStateChecker(AttributeTag.ACP_RBWFilter_AutoBandwidth.ToString()), 10000, new DefaultMetricUnitsChecker((Units)13), new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), new FrequencyFormatter(), true));
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052701, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "RBW Filter Type", AttributeTag.ACP_RBWFilter_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "FFT Based" }, { 1, "Gaussian" }, {2, "Flat" }}, 1L, true, false));
            // Only keys 0 and 2 are listed, with no entry for 1. The 0L passed after the
            // dictionary is one of the listed keys.
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052728, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "RBW Definition", AttributeTag.ACP_RBWFilter_BandwidthDefinition.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "3dB" }, {2, "Bin Width" }}, 0L, true, false));
            attributes.Add(CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052702, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Auto Sweep Time", AttributeTag.ACP_SweepTime_Auto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
            // Mirrors the RBW pair: the checker watches the Auto Sweep Time tag. The range checker
            // accepts any double between negative and positive infinity.
            attributes.Add(CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052703, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Sweep Time", AttributeTag.ACP_SweepTime_Interval.ToString(), MeasurementFolder, new RFmx.RFSigAn.SweepTimeStateChecker(AttributeTag.ACP_SweepTime_Auto.ToString()), 1E-3, new DefaultMetricUnitsChecker((Units)11), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052738, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Detector Type", AttributeTag.ACP_Detector_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "None" }, { 1, "Sample" }, { 2, "Normal" }, { 3, "Peak" }, { 4, "Negative Peak" }, { 5, "Average RMS" }, { 6, "Average Voltage" }, { 7, "Average Log" } }, 0L, true, false));
            // Detector Points is limited to 1 through int.MaxValue by its range checker.
            attributes.Add(CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052739, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Detector Points", AttributeTag.ACP_Detector_Points.ToString(), MeasurementFolder, new DefaultStateChecker(), 1001L, new DefaultMetricUnitsChecker((Units)0), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052691, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Power Units", AttributeTag.ACP_PowerUnits.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "dBm" }, {1, "dBm/Hz" } }, 0L, true, false));
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052690, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Measurement Method", AttributeTag.ACP_MeasurementMethod.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "Normal" }, { 1, "Dynamic Range" }, { 2, "Sequential FFT" } }, 0L, true, false));
            // Uses SpectralNoiseCompensationStateChecker instead of the default checker, and the
            // type setting on the next line reuses that same check.
            attributes.Add(CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052704, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Noise Compensation Enabled", AttributeTag.ACP_NoiseCompensationEnabled.ToString(), MeasurementFolder, new SpectralNoiseCompensationStateChecker(), false, true));
            // CompositeStateChecker joins two checks: the spectral noise compensation check and a
            // visibility check keyed on the Noise Compensation Enabled tag with the value true.
            // The type setting therefore depends both on the signal conditions and on the switch
            // above.
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052734, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Noise Compensation Type", AttributeTag.ACP_NoiseCompensationType.ToString(), MeasurementFolder, new CompositeStateChecker(new SpectralNoiseCompensationStateChecker(), new AutoAttributeBasedVisibilityStateChecker(AttributeTag.ACP_NoiseCompensationEnabled.ToString(), true)), new Dictionary<long, string> { { 0, "Analyzer and Termination" }, { 1, "Analyzer Only" } }, 0L, true, false));
            attributes.Add(CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052694, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Averaging Enabled", AttributeTag.ACP_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));
            attributes.Add(CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052693, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Averaging Count", AttributeTag.ACP_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10L, new DefaultMetricUnitsChecker((Units)0), new DefaultIntegerRangeChecker(1, int.MaxValue), true));
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052696, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Averaging Type", AttributeTag.ACP_Averaging_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "RMS" }, { 1, "Log" }, { 2, "Scalar" }, { 3, "Max" }, { 4, "Min" } }, 0L, true, false));
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052697, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "FFT Window", AttributeTag.ACP_FFT_Window.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "None" }, { 1, "Flat Top" }, { 2, "Hanning" }, { 3, "Hamming" }, { 4, "Gaussian" }, { 5, "Blackman" }, { 6, "Blackman-Harris" }, { 7, "Kaiser-Bessel" } }, 1L, true, false));
            // Uses the overload that takes a number and a DoubleFormattingMode instead of a
            // formatter object. The range checker puts no limit on the value.
            attributes.Add(CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052698, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "FFT Padding", AttributeTag.ACP_FFT_Padding.ToString(), MeasurementFolder, new DefaultStateChecker(), -1.0, new DefaultMetricUnitsChecker((Units)0), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, (DoubleFormattingMode)2, true));
            // Takes its choices from the shared dictionary rather than from an inline one, so the
            // key found on the mode lookup is guaranteed to be one of these choices.
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052731, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "FFT Overlap Mode", AttributeTag.ACP_FFT_OverlapMode.ToString(), MeasurementFolder, new DefaultStateChecker(), _fftOverlapModeSupportedEnumValuePair, 0L, true, false));
            // The checker watches the overlap mode tag for the key found in the static lookup,
            // which is 2, the User Defined entry. The range checker limits the value to 0 through
            // 100, and PercentageFormatter is used to display it.
            attributes.Add(CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052732, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "FFT Overlap", AttributeTag.ACP_FFT_Overlap.ToString(), MeasurementFolder, new EnumValueBasedEnabledStateChecker<long>(AttributeTag.ACP_FFT_OverlapMode.ToString(), _valueEnablingFftOverlapUserDefinedMode), 0.0, new DefaultMetricUnitsChecker((Units)16), new DefaultDoubleRangeChecker(0.0, 100.0), new PercentageFormatter(), true));
            // The auto flag's state depends on the Measurement Method tag. The near and far
            // offsets below watch both this flag and the method.
            attributes.Add(CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052724, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "IF Output Power Offset Auto", AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString(), MeasurementFolder, new IFOutputPowerOffsetAutoStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()), true, true));
            // Near and far offsets share the same checker type and the same tag pair. They differ
            // only in identifier, name, tag and the literal passed after the checker, 10.0 here
            // and 20.0 below.
            attributes.Add(CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052725, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Near IF Output Power Offset", AttributeTag.ACP_Advanced_NearIFOutputPowerOffset.ToString(), MeasurementFolder, new IFOutputPowerOffsetStateChecker(AttributeTag.ACP_MeasurementMethod.ToString(), AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()), 10.0, new DefaultMetricUnitsChecker((Units)55), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, (DoubleFormattingMode)2, true));
            attributes.Add(CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052726, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Far IF Output Power Offset", AttributeTag.ACP_Advanced_FarIFOutputPowerOffset.ToString(), MeasurementFolder, new IFOutputPowerOffsetStateChecker(AttributeTag.ACP_MeasurementMethod.ToString(), AttributeTag.ACP_Advanced_IFOutputPowerOffsetAuto.ToString()), 20.0, new DefaultMetricUnitsChecker((Units)55), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, (DoubleFormattingMode)2, true));
            // Also depends on the Measurement Method tag. The range checker sets the lower limit
            // at 16.
            attributes.Add(CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052730, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Sequential FFT Size", AttributeTag.ACP_Advanced_SequentialFFTSize.ToString(), MeasurementFolder, new SequentialFFTSizeStateChecker(AttributeTag.ACP_MeasurementMethod.ToString()), 512L, new DefaultMetricUnitsChecker((Units)0), new DefaultIntegerRangeChecker(16, int.MaxValue), true));
            attributes.Add(CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052729, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Amplitude Correction Type", AttributeTag.ACP_AmplitudeCorrectionType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "RF Center Frequency" }, { 1, "Spectrum Frequency Bin" } }, 0L, true, false));
            attributes.Add(CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052705, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "All Traces Enabled", AttributeTag.ACP_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));
            // The range checker limits this value to 1 through 10.
            attributes.Add(CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052692, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Number of Analysis Threads", AttributeTag.ACP_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker((Units)0), new DefaultIntegerRangeChecker(1, 10), true));
            // The only descriptor whose selector has a second entry, acpCarrier at 0, besides
            // SpecAnSignal. Its checker watches the Number of Carriers tag.
            attributes.Add(CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AllowWhileMeasurementRunning, 1052677, new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "acpCarrier", 0 } }, true, false, "Integration Bandwidth", AttributeTag.ACP_Carrier_IntegrationBandwidthAtFirstCarrier.ToString(), MeasurementFolder, new RFmx.RFSigAn.SingleRepeatedCollectionStateChecker(AttributeTag.ACP_Carrier_NumberofCarriers.ToString()), 1E+06, new DefaultMetricUnitsChecker((Units)13), new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), new FrequencyFormatter(), true));
            // Returned as the concrete List, but typed as IEnumerable, so callers only enumerate
            // it.
            return attributes;
        }
    }
}
