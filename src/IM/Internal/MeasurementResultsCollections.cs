/*
 * Builds the read-only result attributes of the intermodulation measurement as one repeated
 * collection. A count attribute and an index attribute head the collection, and
 * CreateIntermodsResultsInstance is handed over as the factory for each repeated group. Each group
 * comes from CreateIntermodsResults, which puts the given index into the imIntermodResult repeat
 * cap of ten attributes, so results for different intermods differ only in that cap. Every
 * attribute shares the Intermod folder and gets a state checker keyed on the measurement-enabled
 * tag; both come from static members set once when the class is first used.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    /// <summary>
    /// Apart from its two read-only static members the class holds no state, so its methods can be
    /// called in any order and as often as needed. Each call goes back to the factories rather than
    /// reusing earlier results.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Tag string of the IM measurement-enabled attribute, computed once and passed to every
        /// MeasurementResultStateChecker built here. The checkers take the tag as a string, hence
        /// the ToString conversion.
        /// </summary>
        static readonly string _measurementEnabledTag = AttributeTag.IM_MeasurementEnabled.ToString();

        /// <summary>
        /// Folder name given to every attribute in this file, so the count, the index and the
        /// per-intermod results share one parent folder.
        /// </summary>
        private const string IntermodMeasurementFolder = "Intermod";

        /// <summary>
        /// Builds the single repeated collection for intermod results from three parts: the
        /// attribute holding the intermod count, the attribute holding the selected index, and the
        /// delegate that creates the attributes for one index.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var resultsCollections = new List<IRepeatedAttributesCollection>();

            // The count attribute is repeated only over SpecAnSignal 0, one level above the index
            // attribute, which adds SpecAnResult 0, and the per-group results, which add
            // imIntermodResult as well. It is a persisted, unitless, coercible integer marked
            // AffectsSweep. The index attribute is not persisted, invalidates settings, uses
            // UpdateBehavior.Unknown, is not user-implemented, and offers only the value 0 in its
            // enum range, which is also its default.
            resultsCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        rw: AttributeAccess.ReadOnly,
                        updateBehavior: UpdateBehavior.AffectsSweep,
                        id: 0x00110007,
                        repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                        persisted: true,
                        isUserInvokable : true,
                        displayName: "Number of Intermods",
                        tag: AttributeTag.IM_Result_Intermod_NumberofIntermods.ToString(),
                        parentFolder: IntermodMeasurementFolder,
                        stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                        min: 1,
                        unitsChecker: new DefaultMetricUnitsChecker(Units.Unitless),
                        rangeChecker: new Range(0, int.MaxValue),
                        userImplemented: true),
                    AttributeFactory.CreateEnumAttribute<long>(
                        rw: AttributeAccess.ReadOnly,
                        updateBehavior: UpdateBehavior.Unknown,
                        id: 0,
                        repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                        persisted: false,
                        isUserInvokable: true,
                        displayName: "Intermod Index",
                        tag: AttributeTag.IM_Result_Intermod_IntermodIndex.ToString(),
                        parentFolder: IntermodMeasurementFolder,
                        stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                        enumRanges: new Dictionary<long, string>() { { 0, "0" } },
                        defaultValue: 0,
                        invalidatesSettings: true,
                        userImplemented: false),
                        CreateIntermodsResultsInstance));
            // Exactly one collection is returned, and its groups hold no nested collections.
            return resultsCollections;
        }

        /// <summary>
        /// Group factory handed to the collection above; it builds the attributes for the intermod
        /// at index and wraps them in a group. For index 3, every attribute in the group carries
        /// the repeat caps SpecAnSignal 0, SpecAnResult 0 and imIntermodResult 3. The signature
        /// takes the parent collection alongside the index so that it fits the delegate the
        /// collection factory accepts.
        /// </summary>
        public static IRepeatedAttributeGroup CreateIntermodsResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            var results = CreateIntermodsResults(index);
            // Groups carry no nested repeated collections. An empty list is passed rather than
            // null, with capacity 0 because nothing is ever added to it.
            var innerCollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(results, innerCollections);
        }

        /// <summary>
        /// Builds the ten read-only result attributes for one intermod in this order: order; lower,
        /// upper and worst-case absolute power; lower, upper and worst-case relative power; then
        /// lower, upper and worst-case output intercept power. Ids are fixed per attribute and do
        /// not depend on index. Groups for different intermods therefore share ids and differ only
        /// in the imIntermodResult repeat cap.
        /// </summary>
        static List<IDriverAttribute> CreateIntermodsResults(int index)
        {
            var attributes = new List<IDriverAttribute>();
            // Order is the only integer result. It defaults to 0, is unitless, accepts the whole
            // int range, and is not created as coercible, unlike the count attribute.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110022,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Order",
                    tag: AttributeTag.IM_Results_Intermod_Order.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: 0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unitless),
                    rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                    userImplemented: true));

            // Absolute intermod powers are in dBm. Like every double result here, they default to
            // NaN, accept any value from negative to positive infinity, and format with at least
            // two significant digits.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110024,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Lower Intermod Power",
                    tag: AttributeTag.IM_Results_Intermod_LowerIntermodPower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Upper counterpart of the attribute above, differing only in id, display name and
            // tag.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110026,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Upper Intermod Power",
                    tag: AttributeTag.IM_Results_Intermod_UpperIntermodPower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Worst-case absolute power is still in dBm; the relative powers that follow switch to
            // dBc.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110032,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Worst Case Intermod Absolute Power",
                    tag: AttributeTag.IM_Results_Intermod_WorstCaseIntermodAbsolutePower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Relative powers use dBc units; their other settings match the absolute-power
            // attributes.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110030,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Lower Intermod Relative Power",
                    tag: AttributeTag.IM_Results_Intermod_LowerIntermodRelativePower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBc),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Upper relative power has the same settings as the lower one apart from id, name and
            // tag.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110031,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Upper Intermod Relative Power",
                    tag: AttributeTag.IM_Results_Intermod_UpperIntermodRelativePower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBc),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Worst-case relative power closes the dBc group; the three intercept attributes after
            // it return to dBm.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110033,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Worst Case Intermod Relative Power",
                    tag: AttributeTag.IM_Results_Intermod_WorstCaseIntermodRelativePower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBc),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Output intercept powers are in dBm and are otherwise configured like the intermod
            // power attributes.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110027,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Lower Output Intercept Power",
                    tag: AttributeTag.IM_Results_Intermod_LowerOutputInterceptPower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Upper intercept power differs from the lower one only in id, name and tag.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110028,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Upper Output Intercept Power",
                    tag: AttributeTag.IM_Results_Intermod_UpperOutputInterceptPower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));

            // Worst-case output intercept power completes the ten attributes. A new result needs
            // its own block here with its own id and tag, while index keeps supplying the
            // imIntermodResult cap.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    rw: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.AffectsSweep,
                    id: 0x00110029,
                    repeatCaps: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "imIntermodResult", index } },
                    persisted: true,
                    isUserInvokable: true,
                    displayName: "Worst Case Output Intercept Power",
                    tag: AttributeTag.IM_Results_Intermod_WorstCaseOutputInterceptPower.ToString(),
                    parentFolder: IntermodMeasurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    defaultValue: double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    numberOfSignificantDigits: 2,
                    formattingMode: DoubleFormattingMode.MinimumSignificantDigits,
                    userImplemented: true));
            // A new list is returned on each call, so groups for different indexes never share
            // this list.
            return attributes;
        }
    }
}
