/*
 * Builds the read-only double-array result attributes of the noise figure measurement. Each one is
 * set to update after a measurement, placed in the "NF" folder, and given units, infinite range
 * bounds and a display format. CreateMeasurementResults assembles the full list from three parts:
 * the three DUT attributes from their own factory methods, an analyzer noise figure attribute
 * supplied by the caller, and six more built inline. Because the analyzer attribute arrives as a
 * parameter, the caller can build it once with CreateAnalyzerNoiseFigureAttribute and hand the
 * same reference to MeasurementTraces as well. The DUT factory methods are public because
 * MeasurementTraces calls them too, and each such call goes to the attribute factory again instead
 * of reusing an entry from the list built here.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using Int32 = System.Int32;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.NF.Internal
{
    /// <summary>
    /// Holds only static factory methods and static strings, so nothing here depends on an
    /// instance; the folder string is read by every factory call.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Returns ten attributes in a fixed order: DUT noise figure, DUT noise temperature, DUT
        /// gain, the caller's analyzer attribute, measurement Y-factor, calibration Y-factor, hot
        /// power, cold power, cold-source power, then frequency. The argument is placed in the list
        /// as given without a check, so passing null yields a null entry that callers would have to
        /// skip.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults(IDriverAttribute analyzerNoiseFigureAttribute)
        {
            // The first four entries come from the collection initializer and the rest are
            // appended with Add, so the order of the statements below is the order callers
            // enumerate.
            var results = new List<IDriverAttribute>
                          {
                              CreateDUTNoiseFigureAttribute(),
                                    CreateDUTNoiseTemperatureAttribute(),
                                    CreateDUTNoiseGainAttribute(),
                                    analyzerNoiseFigureAttribute,
                          };

            // Measurement Y-factor in dB. The arguments repeated in most attributes here are
            // ReadOnly access, UpdateAfterMeasurement, the two true flags, an empty Double array
            // and 0.0 as defaults, NoCoercionStrategy, range bounds of negative and positive
            // infinity, and 2 with FixedDigitsAfterDecimal for display. What sets this entry apart
            // from the DUT results is its state checker. It gets an
            // NFMeasurementMethodStateChecker built from the NF_MeasurementMethod tag and
            // NFMeasurementMethod.YFactor, where the DUT results use DefaultStateChecker.
            results.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                                    UpdateBehavior.UpdateAfterMeasurement, 1179686,
                                                                    new Dictionary<string, Int32>
                                                                    {
                                                                        { "SpecAnSignal", 0 },
                                                                        { "SpecAnResult", 0 }
                                                                    }, true, true,
                                                                    "Measurement Y-Factor", AttributeTag.NF_Results_YFactor_MeasurementYFactor.ToString(),
                                                                    _measurementFolder,
                                                                    new NFMeasurementMethodStateChecker(
                                                                                                        AttributeTag.NF_MeasurementMethod.ToString(),
                                                                                                        NFMeasurementMethod.YFactor), new Double[] { },
                                                                    0.0, new NoCoercionStrategy(),
                                                                    new DefaultMetricUnitsChecker(Units.Decibel),
                                                                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                                    DoubleFormattingMode.FixedDigitsAfterDecimal, true));

            // Calibration Y-factor, also in dB and also given the YFactor method checker. It
            // differs from the previous block only in its numeric argument, display name and tag,
            // so duplicating either block means changing all three together.
            results.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                                    UpdateBehavior.UpdateAfterMeasurement,
                                                                    1179687, new Dictionary<string, Int32>
                                                                             {
                                                                                 { "SpecAnSignal", 0 },
                                                                                 { "SpecAnResult", 0 }
                                                                             }, true, true,
                                                                    "Calibration Y-Factor",
                                                                    AttributeTag.NF_Results_YFactor_CalibrationYFactor.ToString(),
                                                                    _measurementFolder,
                                                                    new NFMeasurementMethodStateChecker(
                                                                                                        AttributeTag.NF_MeasurementMethod.ToString(),
                                                                                                        NFMeasurementMethod.YFactor), new Double[] { },
                                                                    0.0, new NoCoercionStrategy(),
                                                                    new DefaultMetricUnitsChecker(Units.Decibel),
                                                                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                                    DoubleFormattingMode.FixedDigitsAfterDecimal, true));
            // Hot power switches the units checker to dBm but keeps the YFactor method checker. A
            // change to how Y-factor powers are reported has to touch both this block and the cold
            // power block below.
            results.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                                    UpdateBehavior.UpdateAfterMeasurement, 1179688,
                                                                    new Dictionary<string, Int32>
                                                                    {
                                                                        { "SpecAnSignal", 0 },
                                                                        { "SpecAnResult", 0 }
                                                                    }, true, true, "Y-Factor Hot Power",
                                                                    AttributeTag.NF_Results_YFactor_HotPower.ToString(), _measurementFolder,
                                                                    new NFMeasurementMethodStateChecker(
                                                                                                        AttributeTag.NF_MeasurementMethod.ToString(),
                                                                                                        NFMeasurementMethod.YFactor), new Double[] { },
                                                                    0.0, new NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.DecibelMilliwatt),
                                                                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                                    DoubleFormattingMode.FixedDigitsAfterDecimal, true));

            // Cold power matches the hot power above in units, checker and formatting. Only the
            // numeric argument, display name and tag differ.
            results.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                                    UpdateBehavior.UpdateAfterMeasurement, 1179689,
                                                                    new Dictionary<string, Int32>
                                                                    {
                                                                        { "SpecAnSignal", 0 },
                                                                        { "SpecAnResult", 0 }
                                                                    }, true, true, "Y-Factor Cold Power",
                                                                    AttributeTag.NF_Results_YFactor_ColdPower.ToString(), _measurementFolder,
                                                                    new NFMeasurementMethodStateChecker(
                                                                                                        AttributeTag.NF_MeasurementMethod.ToString(),
                                                                                                        NFMeasurementMethod.YFactor), new Double[] { },
                                                                    0.0, new NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.DecibelMilliwatt),
                                                                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                                    DoubleFormattingMode.FixedDigitsAfterDecimal, true));
            // Cold-source power is the only result built here whose state checker is bound to
            // NFMeasurementMethod.ColdSource instead of YFactor. It reports in dBm like the
            // Y-factor powers.
            results.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                                    UpdateBehavior.UpdateAfterMeasurement, 1179690,
                                                                    new Dictionary<string, Int32>
                                                                    {
                                                                        { "SpecAnSignal", 0 },
                                                                        { "SpecAnResult", 0 }
                                                                    }, true, true, "Cold Source Power",
                                                                    AttributeTag.NF_Results_ColdSource_Power.ToString(), _measurementFolder,
                                                                    new NFMeasurementMethodStateChecker(
                                                                                                        AttributeTag.NF_MeasurementMethod.ToString(),
                                                                                                        NFMeasurementMethod.ColdSource), new Double[] { },
                                                                    0.0, new NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.DecibelMilliwatt),
                                                                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                                    DoubleFormattingMode.FixedDigitsAfterDecimal, true));

            // Result frequency list: its dictionary holds only the SpecAnSignal key, and it uses
            // DefaultStateChecker and Hertz units. It passes a formatter from
            // NumericValueFormatterFactory in place of the 2 and FixedDigitsAfterDecimal pair, so
            // this call resolves to a different CreateDoubleArrayAttribute overload. Its tag is
            // NF_Results_FrequencyList, distinct from the NF_FrequencyList mode attribute that
            // MeasurementTraces reads.
            results.Add(AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                                    UpdateBehavior.UpdateAfterMeasurement,
                                                                    1179652, new Dictionary<string, Int32>
                                                                             {
                                                                                 { "SpecAnSignal", 0 }
                                                                             }, true, true,
                                                                    "Frequency", AttributeTag.NF_Results_FrequencyList.ToString(),
                                                                    _measurementFolder, new DefaultStateChecker(), new Double[] { }, 0.0,
                                                                    new NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Hertz),
                                                                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                                                                    NumericValueFormatterFactory.CreateFrequencyValueFormatter(), true));
            // The List is exposed only as IEnumerable. Its order is the one built above, which
            // differs from MeasurementResultsFormatter, where the frequency tag comes first.
            return results;
        }
        /// <summary>
        /// Builds the analyzer noise figure result in dB with DefaultStateChecker, so unlike the
        /// Y-factor entries it is not bound to a measurement method. CreateMeasurementResults and
        /// MeasurementTraces.CreateMeasurementTraces do not call this method; each takes the
        /// attribute as a parameter.
        /// </summary>
        public static IDriverAttribute CreateAnalyzerNoiseFigureAttribute()
        {
            // Carries both SpecAnSignal and SpecAnResult keys at 0, as every result here does
            // except the frequency list.
            return AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                               UpdateBehavior.UpdateAfterMeasurement, 1179685,
                                                               new Dictionary<string, Int32>
                                                               {
                                                                   { "SpecAnSignal", 0 },
                                                                   { "SpecAnResult", 0 }
                                                               }, true, true, "Analyzer Noise Figure",
                                                               AttributeTag.NF_Results_AnalyzerNoiseFigure.ToString(), _measurementFolder,
                                                               new DefaultStateChecker(), new Double[] { }, 0.0, new NoCoercionStrategy(),
                                                               new DefaultMetricUnitsChecker(Units.Decibel),
                                                               new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                               DoubleFormattingMode.FixedDigitsAfterDecimal, true);
        }

        /// <summary>
        /// DUT noise figure in dB with DefaultStateChecker. It is called from
        /// CreateMeasurementResults and again from MeasurementTraces for the DUT noise figure
        /// trace, and each call reaches the attribute factory separately.
        /// </summary>
        public static IDriverAttribute CreateDUTNoiseFigureAttribute()
        {
            // Uses the same shared formatting and range arguments as the Y-factor entries; only
            // the state checker, numeric argument, name and tag set it apart.
            return AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                               UpdateBehavior.UpdateAfterMeasurement, 1179682,
                                                               new Dictionary<string, Int32>
                                                               {
                                                                   { "SpecAnSignal", 0 },
                                                                   { "SpecAnResult", 0 }
                                                               }, true, true, "DUT Noise Figure",
                                                               AttributeTag.NF_Results_DUT_NoiseFigure.ToString(), _measurementFolder,
                                                               new DefaultStateChecker(), new Double[] { }, 0.0, new NoCoercionStrategy(),
                                                               new DefaultMetricUnitsChecker(Units.Decibel),
                                                               new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                               DoubleFormattingMode.FixedDigitsAfterDecimal, true);
        }

        /// <summary>
        /// DUT noise temperature: the only result built here in Kelvin, and the only DUT result
        /// without a trace in MeasurementTraces.
        /// </summary>
        public static IDriverAttribute CreateDUTNoiseTemperatureAttribute()
        {
            // The range bounds are still negative and positive infinity even though the units are
            // Kelvin, so the range checker is given no lower bound at zero.
            return AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                               UpdateBehavior.UpdateAfterMeasurement, 1179683,
                                                               new Dictionary<string, Int32>
                                                               {
                                                                   { "SpecAnSignal", 0 },
                                                                   { "SpecAnResult", 0 }
                                                               }, true, true, "DUT Noise Temperature",
                                                               AttributeTag.NF_Results_DUT_NoiseTemperature.ToString(), _measurementFolder,
                                                               new DefaultStateChecker(), new Double[] { }, 0.0, new NoCoercionStrategy(),
                                                               new DefaultMetricUnitsChecker(Units.Kelvin),
                                                               new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                               DoubleFormattingMode.FixedDigitsAfterDecimal, true);
        }

        /// <summary>
        /// Returns the attribute displayed as "DUT Gain" with tag NF_Results_DUT_Gain, in dB.
        /// MeasurementTraces uses it for the trace labelled "DUT Noise Gain", so renaming either
        /// label does not rename the other.
        /// </summary>
        public static IDriverAttribute CreateDUTNoiseGainAttribute()
        {
            // Built the same way as the DUT noise figure apart from the numeric argument, name and
            // tag, so both report to two fixed decimal places.
            return AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                                                               UpdateBehavior.UpdateAfterMeasurement, 1179684,
                                                               new Dictionary<string, Int32>
                                                               {
                                                                   { "SpecAnSignal", 0 },
                                                                   { "SpecAnResult", 0 }
                                                               }, true, true, "DUT Gain",
                                                               AttributeTag.NF_Results_DUT_Gain.ToString(), _measurementFolder,
                                                               new DefaultStateChecker(), new Double[] { }, 0.0, new NoCoercionStrategy(),
                                                               new DefaultMetricUnitsChecker(Units.Decibel),
                                                               new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity), 2,
                                                               DoubleFormattingMode.FixedDigitsAfterDecimal, true);
        }

        #region Member Variables

        /// <summary>
        /// Folder string passed to every result attribute built in this class, including those from
        /// the public factory methods; changing it moves all of them together.
        /// </summary>
        private static readonly string _measurementFolder = "NF";
        private static readonly string _measurementEnabledTag = AttributeTag.NF_MeasurementEnabled.ToString();

        #endregion
    }
}
