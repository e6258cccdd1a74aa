/*
 * Defines the per-carrier results of the channel power measurement as one read-only repeated
 * collection, the result-side counterpart of the configured carriers. CreateResultsCollections
 * pairs a read-only carrier count with a carrier index attribute. It passes
 * CreateCarrierResultsInstance as the per-index factory, which calls CreateCarrierResultAttributes
 * and wraps that list in a group without nested collections. Every per-carrier result is addressed
 * by signal 0, result 0 and a "chpCarrierResult" entry holding the carrier's index. Each one
 * defaults to NaN and uses a state checker keyed to the measurement's enabled tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.ChP.Internal
{
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder for per-carrier results, separate from the "Channel Power" folder used by the
        /// scalar results.
        /// </summary>
        private static readonly string _measurementFolder = "Carrier";
        /// <summary>
        /// Passed to every MeasurementResultStateChecker in this class, so the index and all
        /// per-carrier results follow the measurement's enable switch.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.ChP_Enabled.ToString();

        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            var collections = new List<IRepeatedAttributesCollection>();

            // Maximum Number of Carriers
            IRFmxAttribute numberOfCarriers = AttributeFactory.CreateIntegerCoercibleAttribute(
                     AttributeAccess.ReadOnly,
                     UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                     tag: 1060888,
                     new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                     isRepeated: true,
                     isResult: true,
                     name: "Number of Carriers",
                     configurationTag: AttributeTag.ChP_Result_Carrier_NumberOfCarriers.ToString(),
                     configurationGroupTag: _measurementFolder,
                     stateChecker: new DefaultStateChecker(),
                     defaultValue: 1,
                     unitsChecker: new DefaultMetricUnitsChecker(Units.NONE),
                     rangeChecker: new Range(1L, 100L),
                     coerces: true);


            // The index attribute starts with the single label 0 → "0" to match the default count
            // of 1. It is a read-only result. The method group CreateCarrierResultsInstance is the
            // factory the collection calls for each index.
            collections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                numberOfCarriers,
                AttributeFactory.CreateEnumAttribute<long>(
                    accessBehavior: AttributeAccess.ReadOnly,
                    updateBehavior: UpdateBehavior.Hardware,
                    tag: 0,
                    new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    isRepeated: false,
                    isResult: true,
                    name: "Carrier Index",
                    configurationTag: AttributeTag.ChP_Result_Carrier_CarrierIndex.ToString(),
                    configurationGroupTag: _measurementFolder,
                    stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                    new Dictionary<long, string> { { 0L, "0" } },
                    defaultValue: 0,
                    hasPessimisticCoercion: true,
                    coerces: false),
                CreateCarrierResultsInstance));

            return collections;
        }

        /// <summary>
        /// Factory invoked once per carrier index. It builds that index's result list and a
        /// capacity-0 nested list, because carrier results contain no further repeated collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierResultsInstance(
           IRepeatedAttributesCollection parent,
           int index)
        {
            var collection = CreateCarrierResultAttributes(index);
            var nestedCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(collection, nestedCollections);
        }

        /// <summary>
        /// Builds five results for one carrier in this order: frequency offset, integration
        /// bandwidth, absolute power, relative power and PSD. For index 3 each attribute gets a new
        /// dictionary {SpecAnSignal: 0, SpecAnResult: 0, chpCarrierResult: 3}, so all five read the
        /// same carrier.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierResultAttributes(int index)
        {
            var collection = new List<IDriverAttribute>();

            // The two frequency-valued results, this one and integration bandwidth, use precision
            // 6 with ExceptFor0 formatting. The three power results use fixed point with precision
            // 2.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                accessBehavior: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                tag: 1060891,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "chpCarrierResult", index } },
                isRepeated: true,
                isResult: true,
                name: "Frequency Offset",
                configurationTag: AttributeTag.ChP_Result_Carrier_FrequencyOffset.ToString(),
                configurationGroupTag: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.HERTZ),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                valuePrecision: 6,
                formattingMode: DoubleFormattingMode.ExceptFor0,
                coerces: true));

            // Measured integration bandwidth in hertz. Unlike the configured bandwidth, which must
            // be at least 1 Hz, it has no lower bound and defaults to NaN.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                1060892,
                new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 }, { "chpCarrierResult", index } },
                isRepeated: true,
                isResult: true,
                name: "Integration Bandwidth",
                configurationTag: AttributeTag.ChP_Result_Carrier_IntegrationBW.ToString(),
                configurationGroupTag: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.HERTZ),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                valuePrecision: 6,
                formattingMode: DoubleFormattingMode.ExceptFor0,
                coerces: true));

            // Absolute carrier power is checked against dBm. The next two results switch to dB and
            // dBm/Hz, while keeping the same precision and formatting.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                1060885,
                new Dictionary<string, int>
                    {
                        {
                            "SpecAnSignal", 0
                        },
                        {
                            "SpecAnResult", 0
                        },
                        {
                            "chpCarrierResult", index
                        }
                    },
                isRepeated: true,
                isResult: true,
                name: "Absolute Power",
                configurationTag: AttributeTag.ChP_Result_Carrier_AbsolutePower.ToString(),
                configurationGroupTag: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBM),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                valuePrecision: 2,
                formattingMode: DoubleFormattingMode.FixedPoint,
                coerces: true));

            // Relative power is a ratio in dB rather than an absolute level, so its units checker
            // differs from the absolute power above.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                1060893,
                new Dictionary<string, int>
                    {
                        {
                            "SpecAnSignal", 0
                        },
                        {
                            "SpecAnResult", 0
                        },
                        {
                            "chpCarrierResult", index
                        }
                    },
                isRepeated: true,
                isResult: true,
                name: "Relative Power",
                configurationTag: AttributeTag.ChP_Result_Carrier_RelativePower.ToString(),
                configurationGroupTag: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DB),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                valuePrecision: 2,
                formattingMode: DoubleFormattingMode.FixedPoint,
                coerces: true));

            // Power spectral density in dBm per hertz, the last entry in the returned list.
            collection.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                1060886,
                new Dictionary<string, int>
                    {
                        {
                            "SpecAnSignal", 0
                        },
                        {
                            "SpecAnResult", 0
                        },
                        {
                            "chpCarrierResult", index
                        }
                    },
                isRepeated: true,
                isResult: true,
                name: "PSD",
                configurationTag: AttributeTag.ChP_Result_Carrier_PSD.ToString(),
                configurationGroupTag: _measurementFolder,
                stateChecker: new MeasurementResultStateChecker(_measurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBM_PER_HZ),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                valuePrecision: 2,
                formattingMode: DoubleFormattingMode.FixedPoint,
                coerces: true));
            return collection;
        }
    }
}
