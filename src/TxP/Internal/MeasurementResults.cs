/*
 * Builds a new list of four read-only Transmit Power results: average mean power, peak to average
 * ratio, maximum power and minimum power. Each starts as NaN, has no range limit, is shown fixed
 * to 2 decimals and is tied through MeasurementResultStateChecker to the measurement's enabled
 * tag. Measurement.CreateResults calls this and picks out Average Mean Power as the primary result
 * by its tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.TxP.Internal
{
    internal sealed class MeasurementResults
    {
        #region Member Variables

        /// <summary>
        /// This is the same folder text the settings use, so results and settings share one
        /// grouping.
        /// </summary>
        private static readonly string _measurementFolder = "Transmit Power";
        /// <summary>
        /// Handed to every result's state checker, which links each result to the tag of the
        /// enabled switch.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.TxP_Enabled.ToString();

        #endregion

        #region Public Methods

        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var results = new List<IDriverAttribute>();

            // Unlike the settings, results carry a "SpecAnResult" key beside "SpecAnSignal" and
            // use Read access. The default is NaN rather than a number.
            results.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.Read, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093649, new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true,
                "Average Mean Power", AttributeTag.TxP_Result_AverageMeanPower.ToString(), _measurementFolder, new MeasurementResultStateChecker( _measurementEnabledTag ), double.NaN, new DefaultMetricUnitsChecker( Units.Dbm ), new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ), 2, DoubleFormattingMode.FixedPrecision, true ) );

            // This result is a ratio, so its units are dB, while the three power results use dBm.
            results.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.Read, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093650, new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true,
                "Peak to Average Ratio", AttributeTag.TxP_Result_PeakToAverageRatio.ToString(), _measurementFolder, new MeasurementResultStateChecker( _measurementEnabledTag ), double.NaN, new DefaultMetricUnitsChecker( Units.Db ), new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ), 2, DoubleFormattingMode.FixedPrecision, true ) );

            results.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.Read, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093651, new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true,
                "Maximum Power", AttributeTag.TxP_Result_MaximumPower.ToString(), _measurementFolder, new MeasurementResultStateChecker( _measurementEnabledTag ), double.NaN, new DefaultMetricUnitsChecker( Units.Dbm ), new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ), 2, DoubleFormattingMode.FixedPrecision, true ) );

            results.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.Read, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093652, new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true,
                "Minimum Power", AttributeTag.TxP_Result_MinimumPower.ToString(), _measurementFolder, new MeasurementResultStateChecker( _measurementEnabledTag ), double.NaN, new DefaultMetricUnitsChecker( Units.Dbm ), new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ), 2, DoubleFormattingMode.FixedPrecision, true ) );

            return results;
        }

        #endregion
    }
}
