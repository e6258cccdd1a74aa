/*
 * Builds the list of driver attributes that describe the Spectrum measurement's settings, each
 * registered under the "Spectrum" folder and bound to the "SpecAnSignal" entry with value 0.
 * CreateMeasurementAttributes is the public entry point. It first obtains the span attribute from
 * CreateSpanAttribute so that one instance can both sit in the list and be captured by the action
 * from CreateZeroSpanAction. Every other attribute is created inline through AttributeFactory, and
 * most of them pair a numeric identifier, label, tag name and default value with state, unit,
 * range and formatting helpers. Several state checkers receive another attribute's tag string,
 * which links settings such as RBW to their Auto switches.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum.Internal
{
    /// <summary>
    /// Holds no mutable state, only a folder constant, so the factory method can be called any
    /// number of times without interference between calls.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Passed to every attribute created here, so changing it moves all Spectrum attributes to
        /// another folder at once.
        /// </summary>
        private const string MeasurementFolder = "Spectrum";

        /// <summary>
        /// Builds a new List and new attribute objects on each call, so two callers never share
        /// attribute instances or their current values.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Created before the list because the zero-span action added below must capture this
            // exact instance; a second span attribute would leave the action writing to an object
            // that is not in the list.
            IDriverAttribute spanAttribute = CreateSpanAttribute();

            var attributes = new List<IDriverAttribute>();

            // Uses Measurement.MeasurementEnabledAttributeIdentifier instead of a numeric id. It
            // is the only attribute here that passes isPersistedInSession: true; the enum
            // attributes pass false and the others omit it.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, Measurement.MeasurementEnabledAttributeIdentifier, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, Measurement.MeasurementName, AttributeTag.Spectrum_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), isSavedInWorkspace: true, isPersistedInSession: true));
            // Start and stop take the same id pair and each names the other's tag as its
            // counterpart. The stop id 1085443 is the same value the span attribute uses as its
            // rfArbId. Both range checkers are unbounded, so they do not keep start below stop.
            attributes.Add(AttributeFactory.CreateStartFrequencyAttribute(new Dictionary<string, int> { { "SpecAnSignal", 0 } }, Strings.StartFrequencyLabel, AttributeTag.Spectrum_Start_Frequency.ToString(), MeasurementFolder, AttributeTag.Spectrum_Stop_Frequency.ToString(), rfArbIdStart: 1048577, rfArbIdStop: 1085443, new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter()));
            attributes.Add(AttributeFactory.CreateStopFrequencyAttribute(new Dictionary<string, int> { { "SpecAnSignal", 0 } }, Strings.StopFrequencyLabel, AttributeTag.Spectrum_Stop_Frequency.ToString(), MeasurementFolder, AttributeTag.Spectrum_Start_Frequency.ToString(), rfArbIdStart: 1048577, rfArbIdStop: 1085443, new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter()));
            // Added after start and stop and before the zero-span action, so the list order
            // follows the order in which these settings relate.
            attributes.Add(spanAttribute);
            // The action writes 0 to the span attribute captured above. The span's range checker
            // has a lower bound of 0.0, so that value stays inside its own range.
            attributes.Add(AttributeFactory.CreateActionAttribute(AttributeAccess.Private, ActionBehavior.ReadOnly, "Zero Span", AttributeTag.Spectrum_Zero_Span.ToString(), MeasurementFolder, new DefaultStateChecker(), CreateZeroSpanAction(spanAttribute)));
            // The dictionary maps stored codes to display labels, and the default 0L selects "IQ".
            // Visibility is left to SpectrumAnalysisInputStateChecker rather than the default
            // checker.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085475, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Spectrum Analysis Input", AttributeTag.Spectrum_Analysis_Input.ToString(), MeasurementFolder, new SpectrumAnalysisInputStateChecker(), new Dictionary<long, string> { { 0, "IQ" }, { 1, "I Only" }, { 2, "Q Only" } }, 0L, isSavedInWorkspace: true, isPersistedInSession: false));
            // The id 1085461 is also passed as rfArbIdPowerUnit to the reference-level attribute
            // on the next line, which ties the two to the same identifier. The default 0L selects
            // "dBm".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085461, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Power Units", AttributeTag.Spectrum_Power_Units.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "dBm" }, { 1, "dBm/Hz" }, { 2, "dBW" }, { 3, "dBV" }, { 4, "dBmV" }, { 5, "dBuV" }, { 6, "W" }, { 7, "Volts" }, { 8, "Volts Squared" } }, 0L, isSavedInWorkspace: true, isPersistedInSession: false));
            // Takes two ids, the reference-level id and the power-unit id from the enum above, so
            // both values are available to this one attribute.
            attributes.Add((AttributeFactory.CreateReferenceLevelInPowerUnitAttribute(new Dictionary<string, int> { { "SpecAnSignal", 0 } }, AttributeTag.Spectrum_ReferenceLevelInPowerUnit.ToString(), MeasurementFolder, rfArbIdReferenceLevel: 1048578, rfArbIdPowerUnit: 1085461)));
            // Its tag string is handed to RBWStateChecker on the next line, which links the RBW
            // field to this switch.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085451, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Auto RBW", AttributeTag.Spectrum_AutoRBW.ToString(), MeasurementFolder, new DefaultStateChecker(), enableValue: true, isSavedInWorkspace: true));
            // The default 1.0e+4 Hz is 10 kHz. The range is unbounded, so only the Hertz unit
            // checker and the formatter constrain how the value is entered and shown.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Private, behavior: UpdateBehavior.CommitToDevice, rfArbId: 1085452, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "RBW", AttributeTag.Spectrum_RBW.ToString(), MeasurementFolder, new RBWStateChecker(AttributeTag.Spectrum_AutoRBW.ToString()), 1.0e+4, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), isSavedInWorkspace: true));
            // The default 1L selects "Gaussian", the second entry, not the first.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085453, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "RBW Filter Type", AttributeTag.Spectrum_RBWFilterType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "FFT Based" }, { 1, "Gaussian" }, { 2, "Flat" } }, 1L, isSavedInWorkspace: true, isPersistedInSession: false));
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085462, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "RBW Definition", AttributeTag.Spectrum_RBWDefinition.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "3dB" }, { 1, "6dB" }, { 2, "Bin Width" }, { 3, "ENBW" } }, 0L, isSavedInWorkspace: true, isPersistedInSession: false));
            // Its tag is shared by the next two attributes, which pass opposite autoBandwidth
            // flags to VBWStateChecker. That splits the VBW field and the VBW-to-RBW ratio field
            // between the two states of this switch.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085466, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Auto VBW", AttributeTag.Spectrum_VBWFilter_AutoBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), enableValue: true, isSavedInWorkspace: true));
            // The lower bound of 1 rejects bandwidths below 1 Hz. The default 3.0e+4 Hz is 30 kHz.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Private, behavior: UpdateBehavior.CommitToDevice, rfArbId: 1085467, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "VBW", AttributeTag.Spectrum_VBWFilter_Bandwidth.ToString(), MeasurementFolder, new VBWStateChecker(AttributeTag.Spectrum_VBWFilter_AutoBandwidth.ToString(), autoBandwidth: false), 3.0e+4, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1, double.PositiveInfinity), new FrequencyFormatter(), isSavedInWorkspace: true));
            // A unitless ratio with default 3.0, shown to 3 significant digits. The range starts
            // at 0.0, so negative ratios fall outside it.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Private, behavior: UpdateBehavior.CommitToDevice, rfArbId: 1085468, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "VBW to RBW Ratio", AttributeTag.Spectrum_VBWFilter_VBWtoRBWRatio.ToString(), MeasurementFolder, new VBWStateChecker(AttributeTag.Spectrum_VBWFilter_AutoBandwidth.ToString(), autoBandwidth: true), 3.0, new DefaultMetricUnitsChecker(Units.None), new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity), 3, DoubleFormattingMode.SignificantDigits, isSavedInWorkspace: true));
            // Its tag string is passed to SweepTimeStateChecker below to tie the Sweep Time field
            // to this switch.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085454, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Auto Sweep Time", AttributeTag.Spectrum_Sweep_Time_Auto.ToString(), MeasurementFolder, new DefaultStateChecker(), enableValue: true, isSavedInWorkspace: true));
            // The lower bound double.Epsilon is the smallest positive double, so a zero sweep time
            // falls below the range while any positive time is within it. The default 1.0e-3 s is
            // 1 ms.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Private, behavior: UpdateBehavior.CommitToDevice, rfArbId: 1085455, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Sweep Time", AttributeTag.Spectrum_Sweep_Time.ToString(), MeasurementFolder, new SweepTimeStateChecker(AttributeTag.Spectrum_Sweep_Time_Auto.ToString()), 1.0e-3, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity), new SecondsFormatter(), isSavedInWorkspace: true));
            // The default 0L selects "None".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085464, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Detector Type", AttributeTag.Spectrum_Detector_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "None" }, { 1, "Sample" }, { 2, "Normal" }, { 3, "Peak" }, { 4, "Negative Peak" }, { 5, "Average RMS" }, { 6, "Average Voltage" }, { 7, "Average Log" } }, 0L, isSavedInWorkspace: true, isPersistedInSession: false));
            // Defaults to 1001 points, and the range requires at least 1 point up to int.MaxValue.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Private,
                behavior: UpdateBehavior.CommitToDevice,
                rfArbId: 1085465, // DetectorPoints
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                isUserModificationAllowed: true,
                isReadOnly: false,
                "Detector Points",
                AttributeTag.Spectrum_Detector_Points.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1001,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1, int.MaxValue),
                isSavedInWorkspace: true));
            // SpectralNoiseCompensationStateChecker is also used by Noise Comp Type below, so both
            // fields follow the same state rule. Here enableValue is false, whereas the Auto
            // attributes above pass true.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085456, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Noise Comp Enabled", AttributeTag.Spectrum_Noise_Comp_Enabled.ToString(), MeasurementFolder, new SpectralNoiseCompensationStateChecker(), enableValue: false, isSavedInWorkspace: true));
            // CompositeStateChecker combines the shared noise-compensation checker with one keyed
            // on the Noise Comp Enabled tag, so this field depends on both conditions.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085471, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Noise Comp Type", AttributeTag.Spectrum_Noise_Comp_Type.ToString(), MeasurementFolder, new CompositeStateChecker(new SpectralNoiseCompensationStateChecker(), new AutoAttributeBasedVisibilityStateChecker(AttributeTag.Spectrum_Noise_Comp_Enabled.ToString(), isAutoBehaviorVisible: true)), new Dictionary<long, string> { { 0, "Analyzer and Termination" }, { 1, "Analyzer Only" } }, 0L, isSavedInWorkspace: true, isPersistedInSession: false));
            // The positional false is the enableValue argument, matching the named enableValue:
            // false used for Noise Comp Enabled.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085446, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Averaging Enabled", AttributeTag.Spectrum_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, isSavedInWorkspace: true));
            // The default averages 10 acquisitions, and the range requires a count of at least 1.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Private, behavior: UpdateBehavior.CommitToDevice, rfArbId: 1085445, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Averaging Count", AttributeTag.Spectrum_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), isSavedInWorkspace: true));
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085448, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Averaging Type", AttributeTag.Spectrum_Averaging_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "RMS" }, { 1, "Log" }, { 2, "Scalar" }, { 3, "Max" }, { 4, "Min" } }, 0L, isSavedInWorkspace: true, isPersistedInSession: false));
            // The default 1L selects "Flat Top", not "None" at key 0.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085449, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "FFT Window", AttributeTag.Spectrum_FFT_Window.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "None" }, { 1, "Flat Top" }, { 2, "Hanning" }, { 3, "Hamming" }, { 4, "Gaussian" }, { 5, "Blackman" }, { 6, "Blackman-Harris" }, { 7, "Kaiser-Bessel" } }, 1L, isSavedInWorkspace: true, isPersistedInSession: false));
            // The default is -1.0 and the range is unbounded, so negative padding values pass the
            // range check. Values are shown with 2 fixed decimal places.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Private, behavior: UpdateBehavior.CommitToDevice, rfArbId: 1085450, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "FFT Padding", AttributeTag.Spectrum_FFT_Padding.ToString(), MeasurementFolder, new DefaultStateChecker(), -1.0, new DefaultMetricUnitsChecker(Units.None), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.FixedDecimalPlaces, isSavedInWorkspace: true));
            // The default 0L selects "RF Center Frequency".
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.Private, UpdateBehavior.CommitToDevice, rfArbId: 1085463, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, isUserModificationAllowed: true, isReadOnly: false, "Amplitude Correction Type", AttributeTag.Spectrum_AmplitudeCorrectionType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0, "RF Center Frequency" }, { 1, "Spectrum Frequency Bin" } }, 0L, isSavedInWorkspace: true, isPersistedInSession: false));
            // Unlike the other integer attributes, this range is capped at 10. The default is 1
            // thread.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Private, behavior: UpdateBehavior.CommitToDevice, rfArbId: 1085442, // NumThreads
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                isUserModificationAllowed: true, isReadOnly: false, "Number of Analysis Threads", AttributeTag.Spectrum_Num_Analysis_Threads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, 10), isSavedInWorkspace: true));
            // Returned as IEnumerable, so callers see the insertion order above but cannot add to
            // the list through this type.
            return attributes;
        }

        /// <summary>
        /// Kept separate so that CreateMeasurementAttributes can hold the span instance before
        /// building the zero-span action. The default 1e6 Hz is 1 MHz, and the 0.0 lower bound
        /// admits the zero value the action writes.
        /// </summary>
        private static IDriverAttribute CreateSpanAttribute()
        {
            return AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Private,
                behavior: UpdateBehavior.CommitToDevice,
                rfArbId: 1085443,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                isUserModificationAllowed: true,
                isReadOnly: false,
                "Span",
                AttributeTag.Spectrum_Span.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                new FrequencyFormatter(),
                isSavedInWorkspace: true);
        }

        /// <summary>
        /// Returns a closure over spanAttribute instead of reading it immediately, so each
        /// invocation writes to whatever object was passed in. The cast to IDoubleAttribute happens
        /// only when the action runs, so a non-double attribute would throw InvalidCastException at
        /// that point rather than here.
        /// </summary>
        private static Action CreateZeroSpanAction(IDriverAttribute spanAttribute)
        {
            // The integer literal 0 converts implicitly to the double 0.0 for CurrentValue.
            return () => ((IDoubleAttribute)spanAttribute).CurrentValue = 0;
        }
    }
}
