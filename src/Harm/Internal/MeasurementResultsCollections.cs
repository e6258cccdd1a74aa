/*
 * Declares the harmonic measurement's read-only result attributes as one repeated collection whose
 * instances are per-harmonic groups. CreateResultsCollections pairs a number-of-harmonics count
 * attribute with a harmonic-index attribute and registers CreateHarmonicResultsInstance as the
 * delegate that builds the group for a given index. That delegate calls CreateHarmonicResults,
 * which creates frequency, RBW, average absolute power and average relative power attributes whose
 * selector dictionaries carry the index, so each group addresses one harmonic. Every attribute
 * here is read-only, placed in the Harmonics folder and gated by a MeasurementResultStateChecker
 * on the measurement-enabled tag; all but the harmonic-index attribute are flagged
 * IsMeasurementResult.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder name given to every attribute in this file, so changing it relocates all of them
        /// at once.
        /// </summary>
        private const string HarmonicMeasurementFolder = "Harmonics";
        private static readonly string _measurementEnabledTag = AttributeTag.Harm_MeasurementEnabled.ToString();


        /// <summary>
        /// Returns a list holding a single repeated collection, so callers enumerating it see
        /// exactly one entry.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            List<IRepeatedAttributesCollection> measurementResultCollections = new List<IRepeatedAttributesCollection>();

            // Integer, unitless count of harmonics, bounded to 0 through int.MaxValue; its
            // selector holds only SpecAnSignal 0, so it is not tied to any harmonic index the way
            // the per-harmonic results are.
            IRFmxAttribute numberOfHarmonicsAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.IsMeasurementResult,
                1069063,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                true,
                "Number of Harmonics",
                AttributeTag.Harm_Results_NumberofHarmonics.ToString(),
                HarmonicMeasurementFolder,
                new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                3,
                new DefaultMetricUnitsChecker(Units.None),
                new Range(0, int.MaxValue),
                true);

            // The count attribute and the harmonic-index attribute drive the collection, and
            // CreateHarmonicResultsInstance is the creator delegate for its instances. The index
            // attribute is flagged IsRepeatedAttributesModifier instead of IsMeasurementResult,
            // uses 0 as its attribute identifier, and lists the values 0, 1 and 2 with matching
            // text labels.
            measurementResultCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfHarmonicsAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.IsRepeatedAttributesModifier,
                    0,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    false,
                    true,
                    "Harmonic Index",
                    AttributeTag.Harm_Results_Harmonic_HarmonicIndex.ToString(),
                    HarmonicMeasurementFolder,
                    new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                    new Dictionary<long, string> { { 0, "0" }, { 1, "1" }, { 2, "2" } },
                    0,
                    true,
                    false),
                 new RepeatedAttributesCollectionFactory.CreateInstanceDelegate(CreateHarmonicResultsInstance)));

            return measurementResultCollections;
        }

        /// <summary>
        /// Builds one harmonic's group from index alone: the four result attributes bound to that
        /// index, plus an empty subcollection list.
        /// </summary>
        public static IRepeatedAttributeGroup CreateHarmonicResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            List<IDriverAttribute> driverAttributes = CreateHarmonicResults(index);

            // Capacity-zero empty list, because a harmonic group has no nested repeated
            // collections.
            List<IRepeatedAttributesCollection> subcollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(driverAttributes, subcollections);
        }


        /// <summary>
        /// Creates the four per-harmonic results in a fixed order: frequency, RBW, average absolute
        /// power, average relative power. Every selector is SpecAnSignal 0, SpecAnResult 0,
        /// harmonicsResult index. For example, for index 2 all four attributes read from
        /// harmonicsResult 2. Each attribute passes double.NaN and an unbounded range checker from
        /// negative to positive infinity.
        /// </summary>
        private static List<IDriverAttribute> CreateHarmonicResults(int index)
        {
            List<IDriverAttribute> results = new List<IDriverAttribute>();

            // Frequency and the RBW result below are both checked against Units.Hertz and
            // formatted with FrequencyFormatter.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.IsMeasurementResult,
                    1069076,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 },
                                                  { "SpecAnResult", 0 },
                                                  { "harmonicsResult", index } },
                    true,
                    true,
                    "Frequency",
                    AttributeTag.Harm_Results_Harmonic_Frequency.ToString(),
                    HarmonicMeasurementFolder,
                    new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));
            results.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.IsMeasurementResult,
                    1069077,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 },
                                                  { "SpecAnResult", 0 },
                                                  { "harmonicsResult", index } },
                    true,
                    true,
                    "RBW",
                    AttributeTag.Harm_Results_Harmonic_RBW.ToString(),
                    HarmonicMeasurementFolder,
                    new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));
            // The two power results use fixed-precision formatting with a precision value of 2
            // instead of FrequencyFormatter; this one is checked against Units.Dbm.
            results.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.IsMeasurementResult,
                    1069078,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 },
                                                  { "SpecAnResult", 0 },
                                                  { "harmonicsResult", index } },
                    true,
                    true,
                    "Average Absolute Power",
                    AttributeTag.Harm_Results_Harmonic_AverageAbsolutePower.ToString(),
                    HarmonicMeasurementFolder,
                    new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    2,
                    DoubleFormattingMode.FixedPrecision,
                    true));
             // Same shape as the absolute-power attribute above, but checked against Units.Db
             // instead of Units.Dbm.
             results.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.IsMeasurementResult,
                    1069079,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 },
                                                  { "SpecAnResult", 0 },
                                                  { "harmonicsResult", index } },
                    true,
                    true,
                    "Average Relative Power",
                    AttributeTag.Harm_Results_Harmonic_AverageRelativePower.ToString(),
                    HarmonicMeasurementFolder,
                    new MeasurementResultStateChecker(AttributeTag.Harm_MeasurementEnabled.ToString()),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Db),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    2,
                    DoubleFormattingMode.FixedPrecision,
                    true));

            return results;
        }

    }
}
