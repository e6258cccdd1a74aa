/*
 * Describes how the intermodulation settings repeat, as a data model and not as live values.
 * CreateRepeatedAttributesCollections builds one collection. Its size comes from a "Number of
 * Intermods" attribute, and it pairs that with an "Index" attribute and hands over
 * CreateIntermodsInstance as the delegate that builds the group for one index. That delegate calls
 * CreateIntermodsAttributes. It yields five per-intermod settings, all addressed by the signal
 * selector plus the intermod index. Every count and per-intermod attribute goes in the same
 * "Intermodulation Intermods" folder. Each is gated by the same AutoAttributeStateChecker on
 * IM_AutoIntermodsSetupEnabled with false.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
#pragma warning disable CA1515 // False positive for Internal namespaces.
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    #region MeasurementRepeatedAttributesCollections
    /// <summary>
    /// Holds no state, so its methods can be called in any order and any number of times; each call
    /// builds fresh attribute objects.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Name of the folder which houses measurement data
        /// </summary>
        private const string IntermodMeasurementFolder = @"Intermodulation Intermods";

        /// <summary>
        /// Returns a list that holds exactly one collection, the intermod list, and no other
        /// repeated collections.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            List<IRepeatedAttributesCollection> repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();
            // Count attribute for the intermod list. It uses only the signal selector because it
            // describes the whole list, not one entry. Its range is 0 to int.MaxValue, so zero
            // intermods is accepted. The value 1 sits in the position where the per-intermod
            // attributes below pass their start values.
            IRFmxAttribute numberOfIntermodsAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int) SpecAnSignalAttributeKey.IM_Intermod_NumberofIntermods,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                },
                true,
                false,
                @"Number of Intermods",
                AttributeTag.IM_Intermod_NumberofIntermods.ToString(),
                IntermodMeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), false),
                1,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new RFSigAn.Range(0L, int.MaxValue),
                true);
            // Pairs the count attribute with an index attribute and the per-index factory. The
            // index attribute uses MonitorModeReadOnly and CommitToHardware, takes key 0 instead
            // of a SpecAnSignalAttributeKey, and offers a single choice, 0 shown as "0".
            repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfIntermodsAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccessBehavior.MonitorModeReadOnly,
                    UpdateBehavior.CommitToHardware,
                    0,
                    new Dictionary<string, int>()
                    {
                        {NamedSelectorNames.SpecAnSignal, 0},
                    },
                    false,
                    false,
                    @"Index",
                    AttributeTag.IM_Intermod_IntermodIndex.ToString(),
                    IntermodMeasurementFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string>
                    {
                        { 0, "0" },
                    },
                    0,
                    true,
                    false),
                    CreateIntermodsInstance));

            // The caller gets the list through IEnumerable, so it cannot rely on list-only members
            // without a cast.
            return repeatedAttributesCollections;
        }

        /// <summary>
        /// Signature matches the delegate handed to the collection above. The index is the only
        /// input that shapes the result.
        /// </summary>
        public static IRepeatedAttributeGroup CreateIntermodsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The index ends up in every attribute's selector dictionary, which separates one
            // intermod's settings from another's.
            List<IDriverAttribute> attributes = CreateIntermodsAttributes(index);
            // Capacity 0 and never filled, so an intermod group has no nested repeated collections
            // beneath it.
            List<IRepeatedAttributesCollection> collections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Builds the five settings of one intermod, in this order: Enabled, Order, Side, Lower
        /// Frequency, Upper Frequency. For index 2, each one gets the selectors SpecAnSignal = 0
        /// and IM_Intermod = 2.
        /// </summary>
        private static List<IDriverAttribute> CreateIntermodsAttributes(int index)
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Boolean on/off switch for this intermod, carrying the same auto-setup state checker
            // as its siblings.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int)SpecAnSignalAttributeKey.IM_Intermod_Enabled,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                    {NamedSelectorNames.IM_Intermod,  index},
                },
                true,
                false,
                "Enabled",
                AttributeTag.IM_Intermod_Enabled.ToString(),
                IntermodMeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), false),
                true,
                true));

            // Intermod order, starting at 3. The range checker sets a lower bound of 2 and no
            // practical upper bound. Since CoerceValue is in the update flags, values are checked
            // against that range.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int)SpecAnSignalAttributeKey.IM_Intermod_Order,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                    {NamedSelectorNames.IM_Intermod, index},
                },
                true,
                false,
                "Order",
                AttributeTag.IM_Intermod_Order.ToString(),
                IntermodMeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), false),
                3,
                new DefaultMetricUnitsChecker(Units.Unknown),
                new DefaultIntegerRangeChecker(2, int.MaxValue),
                true));

            // Side choice, mapped as 0 "Lower", 1 "Upper" and 2 "Both". The 2 passed after the map
            // matches the start-value position, so "Both" is the initial selection.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int)SpecAnSignalAttributeKey.IM_Intermod_Side,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                    {NamedSelectorNames.IM_Intermod,  index},
                },
                true,
                false,
                "Side",
                AttributeTag.IM_Intermod_Side.ToString(),
                IntermodMeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), false),
                new Dictionary<long, string>
                {
                    { 0, "Lower" },
                    { 1, "Upper" },
                    { 2, "Both" },
                },
                2,
                true,
                false));

            // Lower intermod frequency in hertz, starting at -3e6 (-3 MHz). The range runs from
            // negative to positive infinity, so no bound limits the value, and FrequencyFormatter
            // handles its display.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int)SpecAnSignalAttributeKey.IM_Intermod_LowerFrequency,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                    {NamedSelectorNames.IM_Intermod,  index},
                },
                true,
                false,
                "Lower Frequency",
                AttributeTag.IM_Intermod_LowerFrequency.ToString(),
                IntermodMeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), false),
                -3e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Mirrors Lower Frequency with a start value of +3e6 (3 MHz), so the two defaults sit
            // symmetrically around zero.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CommitSignal | UpdateBehavior.CoerceValue,
                (int)SpecAnSignalAttributeKey.IM_Intermod_UpperFrequency,
                new Dictionary<string, int>()
                {
                    {NamedSelectorNames.SpecAnSignal, 0},
                    {NamedSelectorNames.IM_Intermod,  index},
                },
                true,
                false,
                "Upper Frequency",
                AttributeTag.IM_Intermod_UpperFrequency.ToString(),
                IntermodMeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IM_AutoIntermodsSetupEnabled.ToString(), false),
                3e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // The list order here is the order the group receives its attributes in.
            return attributes;
        }
    }
    #endregion MeasurementRepeatedAttributesCollections
}
