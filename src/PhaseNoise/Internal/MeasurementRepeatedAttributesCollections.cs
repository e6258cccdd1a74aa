/*
 * Builds the attribute definitions for the phase noise measurement's list of ranges, all shown
 * under one folder. CreateRepeatedAttributesCollections returns one collection, sized by a "Number
 * of Ranges" attribute and keyed by a "Range Index" attribute. It hands CreateRangeInstance to the
 * collection factory so a group can be built for a given index. CreateRangeInstance gets four
 * per-range attributes from CreateRangeAttributes and wraps them in a group with no nested
 * collections. Every attribute here uses the same state checker, tied to the range definition
 * attribute being Manual.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal
{
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Shared folder name, so the count, index and per-range attributes appear together.
        /// </summary>
        private const string RangeMeasurementFolder = "PhaseNoise Range";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // Holds only the range collection; callers get it as an IEnumerable.
            var collectionList = new List<IRepeatedAttributesCollection>();

            #region Range Collection
            // The count attribute has a minimum of 1 and a range of 1 to int.MaxValue, so the list
            // never asks for zero ranges. The index attribute lists only the value 0 and defaults
            // to 0. It is not stored in the database, ignores changes and is not cloneable.
            collectionList.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AttributeAutoCommitsDirectlyManagedByDriver, 1245192, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, storeInDatabase: true, isAdvanced: false, displayName: "Number of Ranges", tag: AttributeTag.PhaseNoise_Range_NumberofRanges.ToString(), folderName: RangeMeasurementFolder, stateChecker: new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Manual), minimumValue: 1, new DefaultMetricUnitsChecker(Units.Unspecified), new Range(1, int.MaxValue), suppressZero: true),
                    AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.IgnoreChanges, 0, new Dictionary<string, int>() { { "SpecAnSignal", 0 } }, storeInDatabase: false, isAdvanced: false, displayName: "Range Index", tag: AttributeTag.PhaseNoise_Range_RangeIndex.ToString(), folderName: RangeMeasurementFolder, stateChecker: new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Manual), values: new Dictionary<long, string> { { 0, "0" } }, defaultValue: 0, includeInKeyAttributeCollection: true, isCloneable: false), CreateRangeInstance));
            #endregion

            return collectionList;
        }

        /// <summary>
        /// parent is not used; the group depends only on index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateRangeInstance(IRepeatedAttributesCollection parent, int index)
        {
            // index flows into each attribute's selector dictionary. That makes each range's
            // attributes distinct.
            var repeatedAttributes = CreateRangeAttributes(index);
            // Capacity 0 because a range has no repeated collections beneath it.
            var repeatedAttributeCollection = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(repeatedAttributes, repeatedAttributeCollection);
        }

        private static List<IDriverAttribute> CreateRangeAttributes(int index)
        {
            // Every attribute below keys on "SpecAnSignal" 0 plus "phaseNoiseRange" set to index.
            // For example, index 2 yields the selector {SpecAnSignal: 0, phaseNoiseRange: 2}.
            var repeatedAttributes = new List<IDriverAttribute>();

            // Start frequency defaults to 1e3 Hz. Its range checker spans negative to positive
            // infinity, so nothing here forces start to be below stop.
            repeatedAttributes.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AttributeAutoCommitsDirectlyManagedByDriver, 1245193, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "phaseNoiseRange", index } }, storeInDatabase: true, isAdvanced: false, displayName: "Start Frequency", tag: AttributeTag.PhaseNoise_Range_StartFrequency.ToString(), folderName: RangeMeasurementFolder, stateChecker: new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Manual), 1e3, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), includeInKeyAttributeCollection: true));
            // Stop frequency defaults to 1e6 Hz, three decades above the default start, and uses
            // the same unbounded checker.
            repeatedAttributes.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AttributeAutoCommitsDirectlyManagedByDriver, 1245194, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "phaseNoiseRange", index } }, storeInDatabase: true, isAdvanced: false, displayName: "Stop Frequency", tag: AttributeTag.PhaseNoise_Range_StopFrequency.ToString(), folderName: RangeMeasurementFolder, stateChecker: new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Manual), 1e6, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), includeInKeyAttributeCollection: true));
            // RBW is a percentage, defaulting to 10. It is bounded from double.Epsilon to 100,
            // which keeps it above zero.
            repeatedAttributes.Add(
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AttributeAutoCommitsDirectlyManagedByDriver, 1245195, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "phaseNoiseRange", index } }, storeInDatabase: true, isAdvanced: false, displayName: "RBW Percentage", tag: AttributeTag.PhaseNoise_Range_RBWPercentage.ToString(), folderName: RangeMeasurementFolder, stateChecker: new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Manual), 10.0, new DefaultMetricUnitsChecker(Units.Percentage), new DefaultDoubleRangeChecker(double.Epsilon, 100.0), new PercentageFormatter(), includeInKeyAttributeCollection: true));
            // Averaging count defaults to 10 and must be at least 1.
            repeatedAttributes.Add(
                AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.AttributeAutoCommitsDirectlyManagedByDriver, 1245196, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "phaseNoiseRange", index } }, storeInDatabase: true, isAdvanced: false, displayName: "Averaging Count", tag: AttributeTag.PhaseNoise_Range_AveragingCount.ToString(), folderName: RangeMeasurementFolder, stateChecker: new RangeDefinitionStateChecker(AttributeTag.PhaseNoise_RangeDefinition.ToString(), RangeDefinition.Manual), 10, new DefaultMetricUnitsChecker(Units.Unspecified), new DefaultIntegerRangeChecker(1, int.MaxValue), includeInKeyAttributeCollection: true));

            // Order in this list is the order the four attributes are handed to the group factory.
            return repeatedAttributes;
        }
    }
}
