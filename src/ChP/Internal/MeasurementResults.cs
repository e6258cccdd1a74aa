/*
 * Defines the two scalar results of the channel power measurement as read-only result attributes:
 * total carrier power in dBm and frequency resolution in Hz. Both are addressed by signal 0 and
 * result 0, default to NaN, and use a state checker keyed to the measurement's enabled tag.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.ChP.Internal
{
    internal sealed class MeasurementResults
   {
   

        /// <summary>
        /// Folder for these whole-measurement results. It differs from the "Carrier" folder that
        /// holds the per-carrier results.
        /// </summary>
        private static readonly string _measurementFolder = "Channel Power";
        /// <summary>
        /// Tag of the measurement's enable switch. Each result's state checker receives it, tying
        /// the results to whether the measurement is enabled.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ChP_Enabled.ToString();

        /// <summary>
        /// Creates the list of Drivers for Attributes
        /// </summary>
        /// <returns>Returns the Attributes</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var results = new List<IDriverAttribute>();

            //Measurement results
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                tag: 1060890,
                new Dictionary<string, int>
                {
            { "SpecAnSignal", 0 },
            { "SpecAnResult", 0 }
                },
                isRepeated: true,
                isResult: true,
                name: "Total Carrier Power",
                configurationTag: AttributeTag.ChP_Result_TotalCarrierPower.ToString(),
                configurationGroupTag: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBM),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                valuePrecision: 2,
                formattingMode: DoubleFormattingMode.FixedPoint,
                coerces: true));

            // Frequency resolution uses precision 6 with the ExceptFor0 mode, unlike the
            // fixed-point power result above.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                tag: 1060887,
                new Dictionary<string, int>
                {
            { "SpecAnSignal", 0 },
            { "SpecAnResult", 0 }
                },
                isRepeated: true,
                isResult: true,
                name: "Frequency Resolution",
                configurationTag: AttributeTag.ChP_Result_FreqResolution.ToString(),
                configurationGroupTag: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.HERTZ),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                valuePrecision: 6,
                formattingMode: DoubleFormattingMode.ExceptFor0,
                coerces: true));

            // The list holds total carrier power first, then frequency resolution.
            return results;
        }
    }
}
