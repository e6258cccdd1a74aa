/*
 * Builds the AMPM carrier settings as one repeated attribute collection: a "Number of Carriers"
 * size attribute, an "Index" attribute, and a factory callback that produces each carrier's group.
 * CreateRepeatedAttributesCollections passes CreateCarrierInstance as that callback, and
 * CreateCarrierInstance asks CreateCarrierAttributes for the offset and bandwidth attributes of
 * the given index. All four attributes share one folder and one pair of visibility conditions: the
 * auto carrier detection attribute, read without inversion, and the AMPM synchronization method
 * checker.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal
{
    static class MeasurmentRepeatedAttributeCollections
    {
        /// <summary>
        /// All four attributes built in this class are placed under this folder, so the count,
        /// index and per-carrier values appear together.
        /// </summary>
        private const string MeasurementFolder = "AMPM Carriers";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // The list starts empty and receives exactly one collection below, so callers always
            // get a one-element sequence.
            var repeatedAttributesCollection = new List<IRepeatedAttributesCollection>()
            {
            };

            // This checker pair is shared by the size and index attributes only;
            // CreateCarrierAttributes builds its own pair on each call.
            var autoCarrierDetectionCheck = new AutoAttributeBasedVisibilityStateChecker(
                driverTag: AttributeTag.AMPM_Carrier_Auto_Carrier_Detection_Enabled.ToString(),
                invertAttributeValue: false);

            var synchronizationMethodCheck = new AMPMSynchronizationMethodVisibilityStateChecker();

            // The size attribute is keyed only by SpecAnSignal 0, not by carrier. It defaults to 1
            // with a range of 1 to int.MaxValue, so the configured count starts at one carrier.
            // The index attribute is read-only in monitor mode and maps only the value 0 to "0".
            repeatedAttributesCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                sizeAttribute: AttributeFactory.CreateIntegerCoercibleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.MeasureAndCommit,
                    attributeId: 1105964,
                    attributeKey: new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    isNullable: true,
                    isOptional: false,
                    displayName: "Number of Carriers",
                    driverTag: AttributeTag.AMPM_Carrier_Number_Of_Carriers.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new VisibilityStateChecker
                (stateCheckers: new List<IStateChecker> { autoCarrierDetectionCheck, synchronizationMethodCheck }),
                    defaultValue: 1L,
                    unitsChecker: new DefaultMetricUnitsChecker(),
                    rangeChecker: new Range(1L, int.MaxValue)),

                indexAttribute: AttributeFactory.CreateEnumAttribute<long>(
                    access: AttributeAccessBehavior.MonitorModeReadOnly,
                    updateBehavior: UpdateBehavior.MeasurementReadOnly,
                    attributeId: 0,
                    attributeKey: new Dictionary<string, int>() { { "SpecAnSignal", 0 } },
                    isNullable: false,
                    isOptional: false,
                    displayName: "Index",
                    driverTag: AttributeTag.AMPM_Carrier_CarrierIndex.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new VisibilityStateChecker
                (stateCheckers: new List<IStateChecker> { autoCarrierDetectionCheck, synchronizationMethodCheck }),
                    valueMap: new Dictionary<long, string>() { { 0, "0" } },
                    defaultValue: 0L),

                CreateCarrierInstance));

            // The List is returned through the IEnumerable interface without copying.
            return repeatedAttributesCollection;
        }

        /// <summary>
        /// This method matches the factory delegate passed above. It ignores the parent and
        /// forwards only the index.
        /// </summary>
        public static IRepeatedAttributeGroup CreateCarrierInstance(
            IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateCarrierAttributes(index);
            // A carrier group has no nested repeated collections, so an empty list with capacity 0
            // is passed.
            var repeatedAttributesCollection = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup
                (repeatedAttributes: attributes, repeatedAttributesCollections: repeatedAttributesCollection);
        }

        /// <summary>
        /// Each key adds "ampmCarrier" with the index, so carrier 2's offset is keyed
        /// {SpecAnSignal: 0, ampmCarrier: 2}. This keeps carriers apart even though every carrier
        /// uses the same attribute IDs and driver tags.
        /// </summary>
        private static List<IDriverAttribute> CreateCarrierAttributes(int index)
        {
            // New checker instances are built for each carrier group, so no checker object is
            // shared between carriers or with the size and index attributes.
            var autoCarrierDetectionCheck = new AutoAttributeBasedVisibilityStateChecker(
                driverTag: AttributeTag.AMPM_Carrier_Auto_Carrier_Detection_Enabled.ToString(),
                invertAttributeValue: false);

            var synchronizationMethodCheck = new AMPMSynchronizationMethodVisibilityStateChecker();

            // Both values are in hertz and use the frequency formatter. The offset defaults to 0.0
            // Hz and the bandwidth defaults to 20.0e6, which is 20 MHz. Neither value has a range
            // narrower than the default double range checker.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateDoubleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.MeasureAndCommit,
                    attributeId: 1105965,
                    attributeKey: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "ampmCarrier", index } },
                    isNullable: true,
                    isOptional: false,
                    displayName: "Carrier Offset",
                    driverTag: AttributeTag.AMPM_Carrier_CarrierOffset.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new VisibilityStateChecker
                (stateCheckers: new List<IStateChecker> { autoCarrierDetectionCheck, synchronizationMethodCheck }),
                    defaultValue: 0.0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                    rangeChecker: new DefaultDoubleRangeChecker(),
                    formatter: new FrequencyFormatter()),
                AttributeFactory.CreateDoubleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.MeasureAndCommit,
                    attributeId: 1105966,
                    attributeKey: new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "ampmCarrier", index } },
                    isNullable: true,
                    isOptional: false,
                    displayName: "Carrier Bandwidth",
                    driverTag: AttributeTag.AMPM_Carrier_CarrierBandwidth.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new VisibilityStateChecker
                (stateCheckers: new List<IStateChecker> { autoCarrierDetectionCheck, synchronizationMethodCheck }),
                    defaultValue: 20.0e6,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                    rangeChecker: new DefaultDoubleRangeChecker(),
                    formatter: new FrequencyFormatter())
            };
        }
    }
}
