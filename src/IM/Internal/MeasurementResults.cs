/*
 * Builds the read-only result attributes of the IM measurement: the lower and upper fundamental
 * tone powers, both in dBm. Both use the signal selector 0 and the result selector 0, sit in the
 * "IM" folder, and start at NaN. Both are gated by a MeasurementResultStateChecker keyed on the
 * IM_MeasurementEnabled tag. They are formatted to 2 digits in LsdLimited mode.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
#pragma warning disable CA1515 // False positive for Internal namespaces.
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    #region MeasurementResults
    /// <summary>
    /// Sealed, with only static members; callers use CreateMeasurementResults and never need an
    /// instance.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Name of the folder which houses measurement data
        /// </summary>
        private static readonly string _measurementFolder = "IM";

        /// <summary>
        ///  Measurement Enabled String Tag
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.IM_MeasurementEnabled.ToString();

        /// <summary>
        /// Each call returns a new list of exactly two attributes, lower tone power first.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> measurementResults = new List<IDriverAttribute>();

            // ReadOnly access shows that this value comes from the measurement rather than from
            // the user. NaN as the start value marks that no result exists yet.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int)ResultAttributeKey.IM_Results_Fundamental_LowerTonePower,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                    {NamedSelectorNames.SpecAnResult, 0},
                },
                true,
                true,
                "Lower Tone Power",
                AttributeTag.IM_Results_Fundamental_LowerTonePower.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.LsdLimited,
                true));

            // Same setup as the lower tone power except for the result key, name and tag. A change
            // to shared settings must be made in both places.
            measurementResults.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int)ResultAttributeKey.IM_Results_Fundamental_UpperTonePower,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                    {NamedSelectorNames.SpecAnResult, 0},
                },
                true,
                true,
                "Upper Tone Power",
                AttributeTag.IM_Results_Fundamental_UpperTonePower.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                double.NaN,
                new DefaultMetricUnitsChecker(Units.Dbm),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                2,
                DoubleFormattingMode.LsdLimited,
                true));

            // Exposed as IEnumerable, so callers should only enumerate it.
            return measurementResults;
        }
    }
    #endregion MeasurementResults
}
