/*
 * Builds the read-only CCDF results that driver instances expose: mean power and its percentile,
 * powers at probability points from 10 % down to 0.0001 %, peak power, and the measured sample
 * count. Every result is ReadOnly, refreshed on every commit, keyed on both SpecAnSignal 0 and
 * SpecAnResult 0, and filed under one folder name. Each result is guarded by a
 * MeasurementResultStateChecker given the measurement enable tag, so its state follows the same
 * enable attribute that the settings list creates. Double results pass NaN ahead of their
 * checkers, and the count passes 0.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.CCDF.Internal
{
    /// <summary>
    /// Only static members are declared here, so CreateMeasurementResults needs no instance.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Folder name for every result below. It is distinct from the folder string used by the
        /// settings.
        /// </summary>
        private readonly static string _measurementFolder = "Complementary Cumulative Distribution Function";
        /// <summary>
        /// Computed once at type initialisation and shared by every result's state checker. It is
        /// built from the same AttributeTag value as the settings' enable flag, which is what links
        /// results to that flag.
        /// </summary>
        private readonly static string _measurementEnabledTag = AttributeTag.CCDF_MeasurementEnabled.ToString();
        /// <summary>
        /// Returns a new list on each call, with new checker objects for every entry, in the order
        /// they are added below.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();
            // Mean power uses Units.Dbmss, while the probability-point and peak powers use
            // Units.Dbm. It is formatted to 2 significant digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056782,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "Mean Power",
                AttributeTag.CCDF_Results_MeanPower.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbmss),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            // Percentile in percentage units, rendered by PercentageFormatter rather than a digit
            // count. Its range checker is unbounded, so this code sets no 0 to 100 limit.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056783,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "Mean Power Percentile",
                AttributeTag.CCDF_Results_MeanPowerPercentile.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Percentage),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                new PercentageFormatter(),
                true));
            // First of six power-at-probability results, 10 % down to 0.0001 %, each point a tenth
            // of the one before. They differ only in number, label and tag, and all share dBm
            // units and 2 significant digits.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056784,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "10 % Power",
                AttributeTag.CCDF_Results_10Power.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056785,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "1 % Power",
                AttributeTag.CCDF_Results_1Power.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            // Tags drop the decimal point, so 0.1 % becomes 01Power and, below, 0.01 % becomes
            // 001Power. Keep label and tag in step when editing.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056786,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "0.1 % Power",
                AttributeTag.CCDF_Results_01Power.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056787,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "0.01 % Power",
                AttributeTag.CCDF_Results_001Power.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056788,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "0.001 % Power",
                AttributeTag.CCDF_Results_0001Power.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056789,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "0.0001 % Power",
                AttributeTag.CCDF_Results_00001Power.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            // Peak power shares the dBm units and 2-digit formatting of the probability-point
            // powers.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056790,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "Peak Power",
                AttributeTag.CCDF_Results_PeakPower.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(System.Double.NegativeInfinity, System.Double.PositiveInfinity),
                2,
                DoubleFormattingMode.SignificantDigits,
                true));
            // The only integer result. It passes 0 where the doubles pass NaN, because an int
            // cannot hold NaN. Its range spans all of Int32, including negatives.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.ToBeUpdatedOnEveryCommit,
                1056791,
                new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                true,
                true,
                "Measured Samples Count",
                AttributeTag.CCDF_Results_MeasuredSamplesCount.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                0,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new DefaultIntegerRangeChecker(System.Int32.MinValue, System.Int32.MaxValue),
                true));
            return attributes;
        }
    }
}
