/*
 * Builds the occupied bandwidth measurement's settings as driver attributes through
 * AttributeFactory, with one entry per setting. Each entry pairs a numeric identifier with a
 * display name, the string form of an AttributeTag, the Obw folder, a state checker and a default
 * value. Numeric settings also get unit, range and formatting objects, and enum settings get maps
 * from stored values to labels. Measurement.CreateAttributes calls this and then looks up the
 * enabled attribute by its OBW_MeasurementEnabled tag, so that entry has to stay in the list.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

#nullable enable

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Obw.Internal
{
    /// <summary>
    /// Holds no state; each call to CreateMeasurementAttributes builds new attribute and checker
    /// instances, so nothing is shared between the lists of two calls.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name passed to every attribute created here, grouping them together.
        /// </summary>
        private const string MeasurementFolder = "Obw";

        /// <summary>
        /// Enum entries map stored long values to labels, and each enum default here is one of its
        /// map's keys. For example, RBW Filter Type defaults to 1, labelled Gaussian, and RBW
        /// Definition offers only the values 0 and 2. Among the boolean entries, Auto RBW, Auto
        /// Sweep Time and All Traces Enabled default to true and Averaging Enabled defaults to
        /// false.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // The enabled entry reuses Measurement's identifier and name, so the two classes refer
            // to the same setting. RBW and Sweep Time use RBWStateChecker and
            // SweepTimeStateChecker, keyed on the Auto RBW and Auto Sweep Time tags. Defaults and
            // ranges: Span is 1e6 Hz in [1, +inf), Bandwidth Percentage is 99 in [1e-6, 100], RBW
            // is 10000 Hz in [1, +inf), Averaging Count is 10 in [1, int.MaxValue] and the thread
            // count is 1 in [1, 10]. Sweep Time (1e-3 s) and FFT Padding (-1.0, shown with 2
            // significant digits) have unbounded ranges.
            var attributes = new List<IDriverAttribute>
            {
                AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, Measurement.MeasurementEnabledAttributeIdentifier, 1073170, new Dictionary<string, int>(){ { "SpecAnSignal", 0 } }, true, false, Measurement.MeasurementName, AttributeTag.OBW_MeasurementEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073156, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Span", AttributeTag.OBW_Span.ToString(), MeasurementFolder, new DefaultStateChecker(), 1e6, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), new FrequencyFormatter(), true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073154, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Bandwidth Percentage", AttributeTag.OBW_BandwidthPercentage.ToString(), MeasurementFolder, new DefaultStateChecker(), 99.0, new DefaultMetricUnitsChecker(Units.Percent), new DefaultDoubleRangeChecker(1e-6, 100.0), new PercentageFormatter(), true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073176, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Power Units", AttributeTag.OBW_PowerUnits.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>(){{ 0 , "dBm"},{ 1 , "dBm/Hz"}}, 0, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073164, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Auto RBW", AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073165, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "RBW", AttributeTag.OBW_RBWFilter_Bandwidth.ToString(), MeasurementFolder, new RBWStateChecker(AttributeTag.OBW_RBWFilter_AutoBandwidth.ToString()), 10000.0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity), new FrequencyFormatter(), true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073166, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "RBW Filter Type", AttributeTag.OBW_RBWFilter_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>(){{ 0, "FFT Based"},{ 1, "Gaussian"}, { 2, "Flat"}}, 1, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073177, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "RBW Definition", AttributeTag.OBW_RBWFilter_BandwidthDefinition.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>(){{ 0, "3dB"},{ 2, "Bin Width"}}, 0, true, false),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073167, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Auto Sweep Time", AttributeTag.OBW_SweepTime_Auto.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073168, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Sweep Time", AttributeTag.OBW_SweepTime_Interval.ToString(), MeasurementFolder, new SweepTimeStateChecker(AttributeTag.OBW_SweepTime_Auto.ToString()), 1e-3, new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true),
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073159, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Averaging Enabled", AttributeTag.OBW_Averaging_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073158, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Averaging Count", AttributeTag.OBW_Averaging_Count.ToString(), MeasurementFolder, new DefaultStateChecker(), 10, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, int.MaxValue), true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073161, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Averaging Type", AttributeTag.OBW_Averaging_Type.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>(){{ 0, "RMS"},{ 1, "Log"}, { 2, "Scalar"}, { 3, "Max"}, { 4, "Min"}}, 0, true, false),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073162, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "FFT Window", AttributeTag.OBW_FFT_Window.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>(){{ 0, "None"},{ 1, "Flat Top"},{ 2, "Hanning"}, { 3, "Hamming"},{ 4, "Gaussian"},{ 5, "Blackman"}, { 6, "Blackman-Harris"},{ 7, "Kaiser-Bessel"}}, 1, true, false),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073163, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "FFT Padding", AttributeTag.OBW_FFT_Padding.ToString(), MeasurementFolder, new DefaultStateChecker(),-1.0, new DefaultMetricUnitsChecker(Units.None), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.SignificantDigits, true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073178, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Amplitude Correction Type", AttributeTag.OBW_AmplitudeCorrectionType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>(){{ 0, "RF Center Frequency"},{ 1, "Spectrum Frequency Bin"}}, 0, true, false),
                AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073170, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "All Traces Enabled", AttributeTag.OBW_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true),
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWriteLocalServer, UpdateBehavior.OnCommit, 1073155, new Dictionary<string, int>(){ { "SpecAnSignal", 0 }}, true, false, "Number of Analysis Threads", AttributeTag.OBW_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, 10), true),
            };

            // The List itself is returned as an IEnumerable, so callers can enumerate it
            // repeatedly without rebuilding the attributes.
            return attributes;
        }
    }
}
