/*
 * Defines the read-only ACP result attributes for total carrier power and frequency resolution,
 * returned as a new list on each call. Both use selectors for signal 0 and result 0, default to
 * NaN, and get their state from a MeasurementResultStateChecker tied to the ACP
 * measurement-enabled tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    internal sealed class MeasurementResults
    {
        private static readonly string _measurementFolder = "ACP";
        /// <summary>
        /// Resolved once and passed to both result state checkers.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> results = new List<IDriverAttribute>();
            // Total carrier power takes its units from a PowerUnitsChecker keyed to the ACP
            // power-units tag rather than from a fixed unit.
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052706 /* RFMX_SPECAN_ATTR_ACP_RESULTS_TOTAL_CARRIER_POWER */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true, "Total Carrier Power", AttributeTag.ACP_Results_TotalCarrierPower.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new PowerUnitsChecker(AttributeTag.ACP_PowerUnits.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.FixedPrecision, true));
            // Frequency resolution is in hertz and is shown with six digits in CompactString mode
            // rather than fixed precision.
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Synchronous | UpdateBehavior.StateUpdateRequired, 1052707 /* RFMX_SPECAN_ATTR_ACP_RESULTS_FREQUENCY_RESOLUTION */, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true, "Frequency Resolution", AttributeTag.ACP_Results_FrequencyResolution.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 6, DoubleFormattingMode.CompactString, true));
            return results;
        }
    }
}
