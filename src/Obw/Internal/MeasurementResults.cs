/*
 * Builds the read-only result attributes of the occupied bandwidth measurement: occupied
 * bandwidth, average power, start frequency, stop frequency and frequency resolution. One static
 * method creates them through AttributeFactory and returns them in a list. Two static fields are
 * shared by all of them, so they land in the same folder and each one's state is checked against
 * the same measurement-enabled tag. Each result starts as NaN and has an unbounded range; they
 * differ only in tag, units checker and formatting.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Obw.Internal
{
    internal sealed class MeasurementResults
    {
    
        /// <summary>
        /// Folder name shared by all five results, so they are grouped together.
        /// </summary>
        static readonly string _measurementFolder = "Obw";
        /// <summary>
        /// Tag text given to each MeasurementResultStateChecker, so every result's state is tied to
        /// the one OBW measurement-enabled attribute.
        /// </summary>
        static readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();
    
        /// <summary>
        /// New attributes and checkers are made on each call, so every caller gets a separate set,
        /// in the fixed order they are added here.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var results = new List<IDriverAttribute>();
            // Frequency results are checked against Hz and shown through FrequencyFormatter. NaN
            // is the value before any fetch, and the range checker accepts any double.
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Device, 1073171, new System.Collections.Generic.Dictionary<string, int>
            {
                { "SpecAnSignal" , 0 },
                { "SpecAnResult" , 0 }
            }, true, true, "Occupied Bandwidth", AttributeTag.OBW_Results_OccupiedBandwidth.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new FrequencyFormatter(), true));
            // Average power takes its units from the OBW power-units attribute, not a fixed unit.
            // It is shown with 2 digits in smart scientific mode.
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Device, 1073172, new System.Collections.Generic.Dictionary<string, int>
            {
                { "SpecAnSignal" , 0 },
                { "SpecAnResult" , 0 }
            }, true, true, "Average Power", AttributeTag.OBW_Results_AveragePower.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new PowerUnitsChecker(AttributeTag.OBW_PowerUnits.ToString()), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2, DoubleFormattingMode.SmartScientificFormatting, true));
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Device, 1073173, new System.Collections.Generic.Dictionary<string, int>
            {
                { "SpecAnSignal" , 0 },
                { "SpecAnResult" , 0 }
            }, true, true, "Start Frequency", AttributeTag.OBW_Results_StartFrequency.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new FrequencyFormatter(), true));
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Device, 1073174, new System.Collections.Generic.Dictionary<string, int>
            {
                { "SpecAnSignal" , 0 },
                { "SpecAnResult" , 0 }
            }, true, true, "Stop Frequency", AttributeTag.OBW_Results_StopFrequency.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), new FrequencyFormatter(), true));
            // Frequency resolution stays in Hz but uses a fixed 6-digit format instead of
            // FrequencyFormatter.
            results.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly, UpdateBehavior.Device, 1073175, new System.Collections.Generic.Dictionary<string, int>
            {
                { "SpecAnSignal" , 0 },
                { "SpecAnResult" , 0 }
            }, true, true, "Frequency Resolution", AttributeTag.OBW_Results_FrequencyResolution.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hz), new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 6, DoubleFormattingMode.FixedPrecision, true));
            return results;
        }
    }
}
