/*
 * Defines three read-only Harmonics results: total harmonic distortion in percent, average
 * fundamental power in dBm and fundamental frequency in hertz. CreateMeasurementResults builds
 * them anew on each call. Each is addressed by SpecAnSignal 0 and SpecAnResult 0 and flagged as a
 * vector setting, and each defaults to NaN, so an unfilled result reads NaN rather than 0. Each
 * result's state checker is keyed to the measurement-enabled tag defined in MeasurementAttributes.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>
    /// This class provides the implementation to create IDriverAttribute result objects of Harmonics.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Same folder string as MeasurementAttributes, so results and settings name one folder.
        /// </summary>
        private static readonly string _measurementFolder = "Harmonics";
        private static readonly string _measurementEnabledTag = AttributeTag.Harm_MeasurementEnabled.ToString();

        /// <summary>
        /// Creates measurement results
        /// </summary>
        /// <returns>results as attribute definitions list</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // Three entries, returned in the order distortion, power, frequency.
            List<IDriverAttribute> attributesList = new List<IDriverAttribute>();

            // Distortion pairs percentage units with PercentageFormatter; its range checker has no
            // bounds.
            attributesList.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_Results_TotalHarmonicDistortion,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                isSimple: true,
                isVectorSetting: true,
                displayName: "Total Harmonic Distortion",
                attributeTag: AttributeTag.Harm_Results_TotalHarmonicDistortion.ToString(),
                measurementFolder: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Percentage),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new PercentageFormatter(),
                isConfiguration: true));
            // Power in dBm has no formatter object; it uses compact formatting with two coercion
            // table entries, as RRC Alpha does in MeasurementAttributes.
            attributesList.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_Results_AverageFundamentalPower,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                isSimple: true,
                isVectorSetting: true,
                displayName: "Average Fundamental Power",
                attributeTag: AttributeTag.Harm_Results_AverageFundamentalPower.ToString(),
                measurementFolder: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Dbm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formattingMode: DoubleFormattingMode.Compact,
                coercionTableEntries: 2,
                isConfiguration: true));
            // Frequency uses hertz units and FrequencyFormatter, the same pairing as the
            // fundamental RBW.
            attributesList.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_Results_FundamentalFrequency,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                isSimple: true,
                isVectorSetting: true,
                displayName: "Fundamental Frequency",
                attributeTag: AttributeTag.Harm_Results_FundamentalFrequency.ToString(),
                measurementFolder: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                isConfiguration: true));

            // isConfiguration is true on all three, as on the numeric settings in
            // MeasurementAttributes.
            return attributesList;
        }
    }
}
