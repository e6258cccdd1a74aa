/*
 * Builds the full list of driver attribute descriptions for the intermodulation measurement. Each
 * entry comes from a factory method of AttributeFactory, reached through the static using, and the
 * entries are gathered into one list in a fixed order. All 24 entries share write access, the
 * WaitUntilDone and LockRequired update flags, the SpecAnSignal index map, userVisible true,
 * keepCardInSync false and the Intermodulation folder; they differ in value type, label, tag,
 * value, checkers and formatting. Several entries pass another entry's AttributeTag string to
 * their state checker, which pairs auto switches with the settings that depend on them. Nothing is
 * cached, so every call returns new objects.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    /// <summary>
    /// Holds no fields, only a constant and one factory method, so calling it has no side effects
    /// on shared state.
    /// </summary>
    static class MeasurementAttributes
    {
        /// <summary>
        /// Passed as the folder argument to every attribute below, so all of them are grouped under
        /// this one name.
        /// </summary>
        private const string MeasurementFolder = "Intermodulation";

        /// <summary>
        /// Adds entries to a local list one by one and returns that list, so the order of the Add
        /// calls below is the order callers enumerate.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A fresh list on each call, which means callers never share or alias attribute
            // objects between calls.
            var attributes = new List<IDriverAttribute>();

            // Built with its own factory rather than a label literal, taking its identifier and
            // label from Measurement; like every other entry, it gets its own new index dictionary
            // and state checker.
            attributes.Add(CreateMeasurementEnabledAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                Measurement.MeasurementEnabledAttributeIdentifier,
                1114140,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                Measurement.MeasurementName, AttributeTag.IM_MeasurementEnabled.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                false));

            // Long-keyed map with 0 as "Relative" and 1 as "Absolute"; the 0 passed after the map
            // is one of its keys and selects "Relative".
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114114,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Frequency Definition", AttributeTag.IM_FrequencyDefinition.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0, "Relative" }, { 1, "Absolute" } },
                0,
                true,
                false));

            // The value -1e6 Hz is negative, and the range checker is bounded only by the two
            // infinities, so it sets no finite limit that would exclude a negative tone frequency.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114115,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Lower Tone Frequency", AttributeTag.IM_Fundamental_LowerToneFrequency.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                -1e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Mirrors the lower tone entry with 1e6 Hz, so the two tones sit 2e6 Hz apart with
            // these values; the range checker again sets no finite limit.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114116,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Upper Tone Frequency", AttributeTag.IM_Fundamental_UpperToneFrequency.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                1e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Its tag string is handed to the Max Intermod Order checker below, so this entry and
            // that checker must keep naming the same AttributeTag member.
            attributes.Add(CreateBooleanEnumAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114117,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Auto Intermods Setup Enabled", AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // Only odd orders 3, 5, 7 and 9 are offered, and the value 3 is the smallest of them;
            // the visibility checker is given the auto-intermods tag together with true, tying
            // this entry to that switch.
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114118,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Max Intermod Order", AttributeTag.IM_MaximumIntermodOrder.ToString(), MeasurementFolder,
                new AutoAttributeBasedVisibilityStateChecker(AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), true),
                new Dictionary<long, string> { { 3, "3" }, { 5, "5" }, { 7, "7" }, { 9, "9" } },
                3,
                true,
                false));

            // Three methods keyed 0 to 2, with 0 ("Normal") passed as the selected value.
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114125,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Measurement Method", AttributeTag.IM_MeasurementMethod.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0, "Normal" }, { 1, "Dynamic Range" }, { 2, "Segmented" } },
                0,
                true,
                false));

            // A plain on/off switch with true as its value and the default state checker, so no
            // other entry gates it.
            attributes.Add(CreateBooleanEnumAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114154,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Local Peak Search Enabled", AttributeTag.IM_LocalPeakSearchEnabled.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // Its tag is the one passed to the RBW entry's RBWStateChecker, which pairs this auto
            // switch with the manual bandwidth.
            attributes.Add(CreateBooleanEnumAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114126,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Auto RBW", AttributeTag.IM_RBWFilter_AutoBandwidth.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // The value 10e3 Hz is 10 kHz, and the range checker's lower bound is 1 Hz while the
            // upper bound is open; the state checker reads the Auto RBW tag, so changing that
            // entry's tag means changing this argument too.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114127,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "RBW", AttributeTag.IM_RBWFilter_Bandwidth.ToString(), MeasurementFolder,
                new RBWStateChecker(AttributeTag.IM_RBWFilter_AutoBandwidth.ToString()),
                10e3,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // The value 1 selects "Gaussian" from the three filter types keyed 0 to 2.
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114128,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "RBW Filter Type", AttributeTag.IM_RBWFilter_Type.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0, "FFT Based" }, { 1, "Gaussian" }, { 2, "Flat" } },
                1,
                true,
                false));

            // Its tag feeds the SweepTimeStateChecker of the next entry, pairing the auto switch
            // with the manual interval.
            attributes.Add(CreateBooleanEnumAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114129,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Auto Sweep Time", AttributeTag.IM_SweepTime_Auto.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // The value 1e-3 s is 1 ms; the lower bound is double.Epsilon, the smallest positive
            // double, so even an inclusive bound leaves zero and negative times out of range.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114130,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Sweep Time", AttributeTag.IM_SweepTime_Interval.ToString(), MeasurementFolder,
                new SweepTimeStateChecker(AttributeTag.IM_SweepTime_Auto.ToString()),
                1e-3,
                new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(double.Epsilon, double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // This boolean-enum switch is passed false, while the other boolean-enum switches in
            // this list are passed true.
            attributes.Add(CreateBooleanEnumAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114131,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Averaging Enabled", AttributeTag.IM_Averaging_Enabled.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

            // Uses the integer factory and integer range checker; the bounds run from 1 to
            // int.MaxValue, so a count of zero or less falls outside the range, and the value 10
            // sits inside it.
            attributes.Add(CreateIntegerAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114132,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Averaging Count", AttributeTag.IM_Averaging_Count.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                10,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1, int.MaxValue),
                true));

            // Five averaging types keyed 0 to 4, with 0 ("RMS") as the selected value.
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114134,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Averaging Type", AttributeTag.IM_Averaging_Type.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0, "RMS" }, { 1, "Log" }, { 2, "Scalar" }, { 3, "Max" }, { 4, "Min" } },
                0,
                true,
                false));

            // Eight windows keyed 0 to 7, and the 1 passed after the map selects "Flat Top".
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114135,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "FFT Window", AttributeTag.IM_FFT_Window.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>
                {
                    { 0, "None" }, { 1, "Flat Top" }, { 2, "Hanning" }, { 3, "Hamming" },
                    { 4, "Gaussian" }, { 5, "Blackman" }, { 6, "Blackman-Harris" }, { 7, "Kaiser-Bessel" }
                },
                1,
                true,
                false));

            // Instead of a formatter object, this entry passes 2 with
            // DoubleFormattingMode.DigitsOfPrecision; the value is -1 with no units, and the range
            // is bounded only by the infinities.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114136,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "FFT Padding", AttributeTag.IM_FFT_Padding.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                -1,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.DigitsOfPrecision,
                true));

            // Its tag is passed, with false, to the AutoAttributeStateChecker of both the near and
            // far offset entries that follow, so the one switch governs two settings.
            attributes.Add(CreateBooleanEnumAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114137,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "IF Output Power Offset Auto", AttributeTag.IM_Advanced_IFOutputPowerOffsetAuto.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // The value is 10 dB with unbounded range and two digits of precision; the checker is
            // given the IF Output Power Offset Auto tag and false.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114138,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Near IF Output Power Offset", AttributeTag.IM_Advanced_NearIFOutputPowerOffset.ToString(), MeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_Advanced_IFOutputPowerOffsetAuto.ToString(), false),
                10,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.DigitsOfPrecision,
                true));

            // Same shape as the near offset entry, with 20 dB as its value, so with these values
            // the far offset exceeds the near offset by 10 dB.
            attributes.Add(CreateDoubleAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114139,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Far IF Output Power Offset", AttributeTag.IM_Advanced_FarIFOutputPowerOffset.ToString(), MeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_Advanced_IFOutputPowerOffsetAuto.ToString(), false),
                20,
                new DefaultMetricUnitsChecker(Units.Decibels),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.DigitsOfPrecision,
                true));

            // Two correction types keyed 0 and 1, with 0 ("RF Center Frequency") as the selected
            // value.
            attributes.Add(CreateEnumAttribute<long>(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114155,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Amplitude Correction Type", AttributeTag.IM_AmplitudeCorrectionType.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string> { { 0, "RF Center Frequency" }, { 1, "Spectrum Frequency Bin" } },
                0,
                true,
                false));

            // Made with CreateBooleanAttribute rather than CreateBooleanEnumAttribute, unlike the
            // other on/off entries here, and passed true.
            attributes.Add(CreateBooleanAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114140,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "All Traces Enabled", AttributeTag.IM_AllTracesEnabled.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // The range checker bounds the thread count from 1 to 10, and the value 1 is the lower
            // bound.
            attributes.Add(CreateIntegerAttribute(
                AttributeAccess.Write,
                UpdateBehavior.WaitUntilDone | UpdateBehavior.LockRequired,
                1114141,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                userVisible: true,
                keepCardInSync: false,
                "Number of Analysis Threads", AttributeTag.IM_NumberofAnalysisThreads.ToString(), MeasurementFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.None),
                new DefaultIntegerRangeChecker(1, 10),
                true));

            // Returns the list itself typed as IEnumerable, so callers that enumerate it see the
            // entries in the order they were added above.
            return attributes;
        }
    }
}
