/*
 * Builds the list of configurable CCDF settings (enable flags, timing, RBW filter, threshold and
 * threading) that driver instances work with. Each entry comes from one AttributeFactory call and
 * is added to a list made on each call, so callers never share attribute or checker objects
 * between calls. Every setting here is Coercive, updated on every commit, keyed on SpecAnSignal 0
 * and placed in one folder. The measurement-enable and all-traces-enable tags created here are the
 * strings that the result and trace code look up.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.CCDF.Internal
{
/// <summary>
    /// Class containing all of the various code for the driver instances to manipulate an RFmx.CCDF session and its attributes.
    /// </summary>
    internal static class MeasurementAttributes
    {
        #region Variables
        /// <summary>
        /// Folder name passed to every setting below. The result attributes use a different folder
        /// string, so settings and results carry separate folder names.
        /// </summary>
        private const string MeasurementFolder = "CCDF";

        #endregion

        #region Public Functions
        /// <summary>
        /// Creates the attributes for the CCDF mode.
        /// </summary>
        /// <returns>The enumerable collection of attributes.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A new list on each call. Entries appear in the order of the Add calls below.
            List<IDriverAttribute> attributes = new System.Collections.Generic.List<IDriverAttribute>();

            // Measurement enable flag. Its tag, CCDF_MeasurementEnabled, is the text that result
            // state checkers and trace availability look up, so changing it here alone breaks that
            // link. Its name and identifier come from Measurement rather than literals.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                Measurement.MeasurementEnabledAttributeIdentifier,
                1056781,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                Measurement.MeasurementName,
                AttributeTag.CCDF_MeasurementEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false));
            // Interval in seconds: the units checker is Second, the range checker spans 0.000001
            // to 100, and SecondsFormatter renders it. The 0.001 passed ahead of the checkers is 1
            // ms.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056770,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "Measurement Interval",
                AttributeTag.CCDF_MeasurementInterval.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                0.001,
                new DefaultMetricUnitsChecker(Units.Second),
                new DefaultDoubleRangeChecker(0.000001, 100),
                new SecondsFormatter(),
                true));
            // Unitless record count. The range checker admits 1 up to Int32.MaxValue, so zero or
            // negative counts fall outside it.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056772,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "Number of Records",
                AttributeTag.CCDF_NumberofRecords.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new DefaultIntegerRangeChecker(1, Int32.MaxValue),
                true));
            // RBW in hertz, with a lower bound of 1 and no finite upper bound. The 100000 passed
            // ahead of the checkers is 100 kHz, rendered by FrequencyFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056775,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "RBW",
                AttributeTag.CCDF_RBWFilter_Bandwidth.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                100000,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(1, Double.PositiveInfinity),
                new FrequencyFormatter(),
                true));
            // Maps stored long codes to display names. The codes are not contiguous (5, 1, 2, 6),
            // so the map, not list position, pairs each name with its code. The 5L after the map
            // is the key for None.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056776,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "RBW Filter Type",
                AttributeTag.CCDF_RBWFilter_Type.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    { 5L, "None" },
                    { 1L, "Gaussian" },
                    { 2L, "Flat" },
                    { 6L, "RRC" },
                },
                5L,
                true,
                false));
            // Unitless alpha bounded 0 to 1, with 0.1 passed ahead of the checkers. It is
            // formatted to 2 significant digits rather than by a formatter object.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056774,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "RBW RRC Alpha",
                AttributeTag.CCDF_RBWFilter_RRCAlpha.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                0.1,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new DefaultDoubleRangeChecker(0, 1),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            // Built with CreateBooleanEnumAttribute, unlike the all-traces flag, which uses
            // CreateBooleanAttribute.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056777,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "Threshold Enabled",
                AttributeTag.CCDF_Threshold_Enabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false, true));
            // 0 maps to Relative and 1 to Absolute, and the 0L after the map is the Relative key.
            // Threshold Level refers to this attribute by its tag text.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056779,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "Threshold Type",
                AttributeTag.CCDF_Threshold_Type.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    { 0L, "Relative" },
                    { 1L, "Absolute" }
                },
                0L, true, false));
            // The range is unbounded in both directions, and -20 is passed ahead of the checkers.
            // Its units checker is a LevelTypeUnitsChecker given the Threshold Type tag, so its
            // units check is tied to that attribute, not to a fixed unit like the other settings.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056778,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "Threshold Level",
                AttributeTag.CCDF_Threshold_Level.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                -20,
                new LevelTypeUnitsChecker(AttributeTag.CCDF_Threshold_Type.ToString()),
                new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            // All-traces enable flag. Together with the measurement enable tag, its tag is what
            // the trace state checkers and trace availability look up.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056781,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "All Traces Enabled",
                AttributeTag.CCDF_AllTracesEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(), true, true));
            // Unitless thread count, limited by its range checker to 1 through 10.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.Coercive,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056771,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                true,
                false,
                "Num Analysis Threads",
                AttributeTag.CCDF_NumberofAnalysisThreads.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new DefaultIntegerRangeChecker(1L, 10L),
                true));
          return attributes;
        }
        #endregion
    }
}
