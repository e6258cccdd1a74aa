/*
 * Defines the configurable per-carrier settings of the channel power measurement as one repeated
 * collection. CreateRepeatedAttributesCollections pairs a carrier-count attribute with an index
 * attribute. It passes CreateCarrierInstance as the factory the collection calls for each carrier.
 * That factory builds the carrier's attributes through CreateCarrierAttributes and wraps them in a
 * group with no nested collections. Every per-carrier attribute carries its index in a
 * "chpCarrier" dimension, so it addresses that carrier alone.
 */
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.ChP.Internal
{
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>
        /// Shared configuration group tag, so the count, the index and all four per-carrier
        /// settings are filed under the same folder.
        /// </summary>
        private const string MeasurementFolder = "Channel Power Carriers";

        /// <summary>
        /// Creates the list of Drivers for attributes
        /// </summary>
        /// <returns>Returns the list of repeated attribute collections</returns>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // Only one repeated collection is added, so the returned sequence holds a single
            // entry.
            var collections = new List<IRepeatedAttributesCollection>();

            // Maximum Number of Carriers
            IRFmxAttribute numberOfCarriers = AttributeFactory.CreateIntegerCoercibleAttribute(
                     AttributeAccess.Configurable,
                     UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                     tag: 1060888,
                     new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                     isRepeated: true,
                     isResult: false,
                     name: "Number of Carriers",
                     configurationTag: AttributeTag.ChP_Carrier_NumCarriers.ToString(),
                     configurationGroupTag: MeasurementFolder,
                     stateChecker: new DefaultStateChecker(),
                     defaultValue: 1,
                     unitsChecker: new DefaultMetricUnitsChecker(Units.NONE),
                     rangeChecker: new Range(1L, int.MaxValue),
                     coerces: true);



            // The index attribute starts with the single label 0 → "0", which matches the default
            // count of 1, and it is read-only in monitor mode. CreateCarrierInstance is passed as
            // a method group for the collection to call with each carrier index.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfCarriers,
                AttributeFactory.CreateEnumAttribute<long>(
                    accessBehavior: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.Hardware,
                    tag: 0,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    isRepeated: false,
                    isResult: false,
                    name: "Index",
                    configurationTag: AttributeTag.ChP_Carrier_CarrierIndex.ToString(),
                    configurationGroupTag: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    typeToLabelNameMap: new Dictionary<long, string> { { 0L, "0" } },
                    defaultValue: 0,
                    hasPessimisticCoercion: true,
                    coerces: false),
                CreateCarrierInstance));

            return collections;
        }

        /// <summary>
        /// Builds one carrier's group from the index it receives. The nested list has capacity 0
        /// because a carrier holds no further repeated collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(
           IRepeatedAttributesCollection parent,
           int index)
        {
            var collection = CreateCarrierAttributes(index);
            var nestedCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(collection, nestedCollections);
        }

        /// <summary>
        /// Returns one carrier's four settings in a fixed order: frequency, integration bandwidth,
        /// RRC filter enabled, RRC filter alpha. Each setting gets its own new dimension
        /// dictionary. For index 2 that dictionary is {SpecAnSignal: 0, chpCarrier: 2}.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(int index)
        {
            var collection = new List<IDriverAttribute>();

            // Carrier frequency in hertz with default 0. The range is unbounded in both
            // directions, so negative values also pass the range check.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Configurable,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                1060889,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "chpCarrier", index } },
                isRepeated: true,
                isResult: false,
                name: "Frequency",
                configurationTag: AttributeTag.ChP_Carrier_Frequency.ToString(),
                configurationGroupTag: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.HERTZ),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                coerces: true));

            // Integration bandwidth defaults to 1e6 Hz (1 MHz) and must be at least 1 Hz, so zero
            // or negative bandwidths fall outside the range.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Configurable,
               UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                1060866,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "chpCarrier", index } },
                isRepeated: true,
                isResult: false,
                name: "Integration Bandwidth",
                configurationTag: AttributeTag.ChP_Carrier_IntegrationBW.ToString(),
                configurationGroupTag: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1e6,
                unitsChecker: new DefaultMetricUnitsChecker(Units.HERTZ),
                rangeChecker: new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                coerces: true));


            // RRC filter switch, off by default. The alpha below is still created for every
            // carrier, whatever this switch is set to.
            collection.Add(AttributeFactory.CreateBooleanEnumAttribute(
                accessBehavior: AttributeAccess.Configurable,
                updateBehavior: UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                tag: 1060879,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "chpCarrier", index } },
                isRepeated: true,
                isResult: false,
                name: "RRC Filter Enabled",
                configurationTag: AttributeTag.ChP_Carrier_RRCFilterEnabled.ToString(),
                configurationGroupTag: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: false,
                coerces: true));

            // Unitless RRC roll-off with an inclusive range of 0 to 1 and a default of 0.1. It is
            // formatted as fixed point with precision 2.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.Configurable,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                1060880,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "chpCarrier", index } },
                isRepeated: true,
                isResult: false,
                name: "RRC Filter Alpha",
                configurationTag: AttributeTag.ChP_Carrier_RRCFilterAlpha.ToString(),
                configurationGroupTag: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 0.1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.NONE),
                rangeChecker: new DefaultDoubleRangeChecker(0.0, 1),
                valuePrecision: 2,
                formattingMode: DoubleFormattingMode.FixedPoint,
                coerces: true));
            return collection;
        }
    }
}
