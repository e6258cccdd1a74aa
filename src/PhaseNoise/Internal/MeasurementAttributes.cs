/*
 * Builds the phase noise measurement's settings as a list of driver attributes, each made by one
 * AttributeFactory call with its identifier, display name, tag, folder, state checker, default
 * and, where given, unit, range and formatting rules. Start frequency, stop frequency and RBW
 * percentage get a checker tied by tag to the Range Definition attribute, so their state follows
 * that setting. The only outside input is the action behind the set reference waveform button,
 * which is handed to the factory and not run here.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal
{
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every attribute below is filed under this folder, which groups the settings separately
        /// from other measurements' attributes.
        /// </summary>
        private const string MeasurementFolder = "PhaseNoise";

        /// <summary>
        /// Returns a new list on each call, in the order the attributes are added. The
        /// createReferenceWaveformAction parameter is used only by the action attribute near the
        /// end.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes(Action createReferenceWaveformAction)
        {
            var attributes = new List<IDriverAttribute>();

            // The measurement on/off switch uses Measurement's shared identifier and name rather
            // than literals, so other code that looks it up by those constants finds this entry.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, Measurement.MeasurementEnabledAttributeIdentifier, 1245203, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, Measurement.MeasurementName, AttributeTag.PhaseNoise_MeasurementEnabled.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), false));

            // The default 1L maps to "Auto" in the value table. Its tag string is also passed to
            // the frequency and RBW checkers below, so renaming this tag means changing those
            // checkers too.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245186, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Range Definition", AttributeTag.PhaseNoise_RangeDefinition.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new Dictionary<long, string>()
            {
                { 0L, "Manual" },
                { 1L, "Auto" },
            }, 1L, true, false));

            // The checker receives the Range Definition tag and RangeDefinition.Auto, so whether
            // this field is in effect depends on that attribute's current value. Default is 1E3 Hz
            // (1 kHz), with no range limits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245187, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Start Frequency", AttributeTag.PhaseNoise_StartFrequency.ToString(), MeasurementFolder, new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Auto), 1E3, new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new RFSigAn.FrequencyFormatter(), true));

            // Defaults to 1E6 Hz (1 MHz), which keeps the default span above the 1 kHz start. The
            // range checker accepts any double, so nothing here enforces start below stop.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245188, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Stop Frequency", AttributeTag.PhaseNoise_StopFrequency.ToString(), MeasurementFolder, new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Auto), 1E6, new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new RFSigAn.FrequencyFormatter(), true));

            // The lower bound is double.Epsilon, the smallest positive double, so 0 is rejected
            // while any positive percentage up to 100 is accepted. Default is 10 percent.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245189, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "RBW Percentage", AttributeTag.PhaseNoise_RBWPercentage.ToString(), MeasurementFolder, new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Auto), 10.0, new RFSigAn.DefaultMetricUnitsChecker(Units.Percentage), new RFSigAn.DefaultDoubleRangeChecker(double.Epsilon, 100.0), new RFSigAn.PercentageFormatter(), true));

            // Accepts 1 through int.MaxValue, so 0 and negative values are rejected. The default
            // of 1 is the smallest allowed value.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245190, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Averaging Multiplier", AttributeTag.PhaseNoise_AveragingMultiplier.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), 1, new RFSigAn.DefaultMetricUnitsChecker(Units.None), new RFSigAn.DefaultIntegerRangeChecker(1, int.MaxValue), true));

            // The default 3L selects "Hamming" in the value table below.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245191, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "FFT Window", AttributeTag.PhaseNoise_FFTWindow.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new Dictionary<long, string>()
            {
                { 0L, "None" },
                { 1L, "Flat Top" },
                { 2L, "Hanning" },
                { 3L, "Hamming" },
                { 4L, "Gaussian" },
                { 5L, "Blackman" },
                { 6L, "Blackman-Harris" },
                { 7L, "Kaiser-Bessel" },
            }, 3L, true, false));

            // The default 2L selects "Logarithmic". The display name is only "Type"; the tag sets
            // it apart from other attributes.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245197, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Type", AttributeTag.PhaseNoise_Smoothing_Type.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new Dictionary<long, string>()
            {
                { 0L, "None" },
                { 1L, "Linear" },
                { 2L, "Logarithmic" },
                { 3L, "Median" },
            }, 2L, true, false));

            // Smoothing percentage defaults to 2 and is limited to 1.0 through 20.0.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245198, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Percentage", AttributeTag.PhaseNoise_Smoothing_Percentage.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), 2.0, new RFSigAn.DefaultMetricUnitsChecker(Units.Percentage), new RFSigAn.DefaultDoubleRangeChecker(1.0, 20.0), new RFSigAn.PercentageFormatter(), true));

            // Starts as an empty list. It uses NoCoercionStrategy, while the integrated noise and
            // cancellation arrays below use DoubleArrayCoerceIntoRangeStrategy.
            attributes.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245199, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Spot Noise Frequency List", AttributeTag.PhaseNoise_SpotNoise_FrequencyList.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new double[0], 0, new NoCoercionStrategy(), new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), NumericValueFormatterFactory.CreateFrequencyValueFormatter(), true));

            // This second "Range Definition" has the same display name as the measurement one but
            // its own tag and identifier. Default 1L is "Measurement".
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245200, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Range Definition", AttributeTag.PhaseNoise_IntegratedNoise_RangeDefinition.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new Dictionary<long, string>()
            {
                { 0L, "None" },
                { 1L, "Measurement" },
                { 2L, "Custom" },
            }, 1L, true, false));

            // Starts and stop lists both begin empty and use the same coercion strategy and units,
            // so the two arrays are set up the same way.
            attributes.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245201, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Start Frequency", AttributeTag.PhaseNoise_IntegratedNoise_StartFrequency.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new double[0], 0, new DoubleArrayCoerceIntoRangeStrategy(), new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), NumericValueFormatterFactory.CreateFrequencyValueFormatter(), true));

            // Set up the same way as the start list above, differing only in identifier, display
            // name and tag.
            attributes.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245202, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Stop Frequency", AttributeTag.PhaseNoise_IntegratedNoise_StopFrequency.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new double[0], 0, new DoubleArrayCoerceIntoRangeStrategy(), new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), NumericValueFormatterFactory.CreateFrequencyValueFormatter(), true));

            // Spur removal starts disabled (false), and the display name "Enabled" is told apart
            // from the cancellation switch only by its tag.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245213, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Enabled", AttributeTag.PhaseNoise_SpurRemoval_Enabled.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), false, true));

            // Peak excursion is in dB, defaults to 6.0, accepts 0 and upward, and is shown with 2
            // significant digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245214, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Peak Excursion", AttributeTag.PhaseNoise_SpurRemoval_PeakExcursion.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), 6.0, new RFSigAn.DefaultMetricUnitsChecker(Units.dB), new RFSigAn.DefaultDoubleRangeChecker(0.0, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));

            // Cancellation also starts disabled, with the same settings as the spur removal switch
            // apart from identifier and tag.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245215, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Enabled", AttributeTag.PhaseNoise_Cancellation_Enabled.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), false, true));

            // Cancellation threshold defaults to 0.01 dB with no range limit and is shown with 2
            // significant digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245216, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Threshold", AttributeTag.PhaseNoise_Cancellation_Threshold.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), 0.01, new RFSigAn.DefaultMetricUnitsChecker(Units.dB), new RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));

            // Unlike the other frequency arrays, this one uses a float array factory, a minimum of
            // 1.0 Hz instead of an unbounded range, and passes 1 rather than 0 in the integer slot
            // after the empty default.
            attributes.Add(AttributeFactory.CreateFloatArrayAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245217, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Frequency", AttributeTag.PhaseNoise_Cancellation_Frequency.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new double[0], 1, new DoubleArrayCoerceIntoRangeStrategy(), new RFSigAn.DefaultMetricUnitsChecker(Units.Hertz), new RFSigAn.DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), NumericValueFormatterFactory.CreateFrequencyValueFormatter(), true));

            // Two units are given, dBc/Hz and Hz, and values are shown with significant digits
            // rather than a frequency formatter.
            attributes.Add(AttributeFactory.CreateFloatArrayAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245218, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "Reference Phase Noise", AttributeTag.PhaseNoise_Cancellation_ReferencePhaseNoise.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), new double[0], 0, new DoubleArrayCoerceIntoRangeStrategy(), new RFSigAn.DefaultMetricUnitsChecker(Units.dBcPerHz, Units.Hertz), new RFSigAn.DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true));

            // The button attribute has no numeric identifier or selector map. Its label comes from
            // the Strings resources, it uses ActionBehavior.ExplicitSet, and it is given the
            // caller's action to run.
            attributes.Add(AttributeFactory.CreateActionAttribute(AttributeAccess.ReadWrite, ActionBehavior.ExplicitSet, Strings.PhaseNoiseSetReferenceWaveformButtonContent, AttributeTag.PhaseNoise_Cancellation_SetReferenceWaveform.ToString(), MeasurementFolder, new PhaseNoiseSetReferenceWaveformStateChecker(), createReferenceWaveformAction));

            // This trace switch defaults to true and passes the same identifier as the measurement
            // enabled attribute at the top of the list.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1245203, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, true, false, "All Traces Enabled", AttributeTag.PhaseNoise_AllTracesEnabled.ToString(), MeasurementFolder, new RFSigAn.DefaultStateChecker(), true, true));

            // The concrete List is returned as IEnumerable, so callers that only enumerate it see
            // the attributes in the order they were added.
            return attributes;
        }
    }
}
