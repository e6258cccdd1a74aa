/*
 * Describes the per-harmonic settings as a repeated collection. A count attribute gives how many
 * instances exist, an index attribute selects one, and a builder creates each instance's
 * attributes. CreateRepeatedAttributesCollections wires these three together and passes
 * CreateHarmonicInstance as the builder, which calls CreateHarmonicAttributes for the given index.
 * Each per-harmonic attribute carries that index in its signal dictionary under the "harmonics"
 * key, and this key alone sets one instance's settings apart from another's. Defaults and checkers
 * are the same for every index.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>Provides definitions for the measurement repeated attribute collections.</summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        // Repetition Indexed Tagging pattern <RepeatedAttributesName><IndexKeySeparator><Index><IndexKeySeparator><AttributeTag>
        // Example: harmonics/1/Harmonics.RBW.Filter.Type

        private const string HarmonicMeasurementFolder = "Harmonic Configurations";

        /// <summary>
        /// Creates repeated attributes collection for current instance of this measurement
        /// </summary>
        /// <returns>created repeated attributes collections list</returns>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // Only one collection is added. Its count attribute mirrors Number of Harmonics from
            // MeasurementAttributes in this file's folder. The index attribute is unlike the
            // others here: rFmx id 0, isSimple false, MonitorModeReadOnly access, UpdateCommit,
            // and a value map of 0, 1 and 2, whose three entries match the count's default of 3.
            List<IRepeatedAttributesCollection> collectionList = new List<IRepeatedAttributesCollection>();

            // IRepeatedAttributesCollection root node properties
            collectionList.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    countAttribute: AttributeFactory.CreateIntegerCoercibleAttribute(
                        accessType: AttributeAccess.Public,
                        updateBehavior: UpdateBehavior.UpdateAll,
                        rFmxAttributeId: (int)PrivateAttributeID.Harm_NumberofHarmonics,
                        signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                        isSimple: true,
                        isVectorSetting: false,
                        displayName: "Number of Harmonics",
                        attributeTag: AttributeTag.Harm_NumberofHarmonics.ToString(),
                        measurementFolder: HarmonicMeasurementFolder,
                        stateChecker: new DefaultStateChecker(),
                        defaultValue: 3,
                        unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                        rangeChecker: new Range(0, int.MaxValue),
                        isConfiguration: true),
                    indexAttribute: AttributeFactory.CreateEnumAttribute(
                        accessType: AttributeAccessBehavior.MonitorModeReadOnly,
                        updateBehavior: UpdateBehavior.UpdateCommit,
                        rFmxAttributeId: 0,
                        signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                        isSimple: false,
                        isVectorSetting: false,
                        displayName: "Index",
                        attributeTag: AttributeTag.Harm_HarmonicIndex.ToString(),
                        measurementFolder: HarmonicMeasurementFolder,
                        stateChecker: new DefaultStateChecker(),
                        valueMap: new Dictionary<long, string> { { 0, "0" }, { 1, "1" }, { 2, "2" } },
                        defaultValue: 0,
                        visible: true,
                        isConfiguration: false),
                    instanceBuilder: CreateHarmonicInstance));

            // The single element carries CreateHarmonicInstance as a method-group delegate instead
            // of prebuilt instances.
            return collectionList;
        }

        /// <summary>
        /// Creates a repeated attribute instance
        /// </summary>
        /// <param name="parent">instance identifier</param>
        /// <param name="index">index value in the instance identifier of the node</param>
        /// <returns>created attributes</returns>
        public static IRepeatedAttributeGroup CreateHarmonicInstance(
            IRepeatedAttributesCollection parent,
            int index)
        {
            // Attributes for the requested index; for example, index 1 yields four attributes
            // whose signal dictionaries hold harmonics 1.
            List<IDriverAttribute> attributesList = CreateHarmonicAttributes(index);
            // Capacity 0 and no entries: a harmonic instance holds no nested repeated collections.
            List<IRepeatedAttributesCollection> childrenList = new List<IRepeatedAttributesCollection>(0);
            // The group pairs this instance's attributes with that empty child list.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributesList, childrenList);
        }

        #region Harmonics instance attribute builders

        /// <summary>
        /// Creates Harmonics instance attributes for a given index.
        /// </summary>
        /// <param name="index">Index used in attribute create functions.</param>
        /// <returns>Returns a list of IDriverAttribute instances.</returns>
        private static List<IDriverAttribute> CreateHarmonicAttributes(int index)
        {
            // Each call allocates a new list and new checker and formatter objects, so instances
            // for different indices share no objects.
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // The signal dictionary adds the index under "harmonics" beside SpecAnSignal 0; for
            // index 2 it is SpecAnSignal 0 and harmonics 2. All four entries here use
            // AutoAttributeStateChecker on the Auto Setup Enabled tag with false, a different
            // class and flag from the fundamental RBW's checker.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                accessType: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_Harmonic_Enabled,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "harmonics", index } },
                isSimple: true,
                isVectorSetting: false,
                displayName: "Enabled",
                attributeTag: AttributeTag.Harm_Harmonic_Enabled.ToString(),
                measurementFolder: HarmonicMeasurementFolder,
                stateChecker: new AutoAttributeStateChecker(AttributeTag.Harm_AutoSetupEnabled.ToString(), false),
                defaultValue: true,
                visible: true,
                isConfiguration: false));

            // Order defaults to 1 for every index, so index 0 and index 2 both start at order 1;
            // the range spans all of int, so 0 and negatives pass it.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                accessType: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_Harmonic_Order,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "harmonics", index } },
                isSimple: true,
                isVectorSetting: false,
                displayName: "Order",
                attributeTag: AttributeTag.Harm_Harmonic_Order.ToString(),
                measurementFolder: HarmonicMeasurementFolder,
                stateChecker: new AutoAttributeStateChecker(AttributeTag.Harm_AutoSetupEnabled.ToString(), false),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                rangeChecker: new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue),
                isConfiguration: true));

            // Bandwidth in hertz with default 100000 Hz (100 kHz) and no bounds in its range
            // checker.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_Harmonic_Bandwidth,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "harmonics", index } },
                isSimple: true,
                isVectorSetting: false,
                displayName: "Bandwidth",
                attributeTag: AttributeTag.Harm_Harmonic_Bandwidth.ToString(),
                measurementFolder: HarmonicMeasurementFolder,
                stateChecker: new AutoAttributeStateChecker(AttributeTag.Harm_AutoSetupEnabled.ToString(), false),
                defaultValue: 100000,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                isConfiguration: true));

            // Per-harmonic interval in seconds, default 1e-3 s (1 ms), unbounded like the
            // fundamental interval.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                accessType: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_Harmonic_MeasurementInterval,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "harmonics", index } },
                isSimple: true,
                isVectorSetting: false,
                displayName: "Measurement Interval",
                attributeTag: AttributeTag.Harm_Harmonic_MeasurementInterval.ToString(),
                measurementFolder: HarmonicMeasurementFolder,
                stateChecker: new AutoAttributeStateChecker(AttributeTag.Harm_AutoSetupEnabled.ToString(), false),
                defaultValue: 1e-3,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new SecondsFormatter(),
                isConfiguration: true));

            // Returned in the order Enabled, Order, Bandwidth, Measurement Interval.
            return attributes;
        }
        #endregion
    }
}
