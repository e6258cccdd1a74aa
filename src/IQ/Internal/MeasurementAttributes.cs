/*
 * Builds the eight read-write settings of the IQ measurement, each filtered on SpecAnSignal index
 * 0, using the IQ update behavior and placed in the IQ folder. Measurement.CreateAttributes calls
 * CreateMeasurementAttributes and then finds the enabled flag in the result by its tag.
 * Measurement also names the sample-rate and acquisition-time tags as data-capture settings, so
 * these tag strings must not change.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IQ.Internal
{
    /// <summary>
    /// Creates the attributes of the IQ measurement.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Every attribute here shares this folder; the record attributes in MeasurementTraces use
        /// "Record" instead.
        /// </summary>
        private const string MeasurementFolder = "IQ";

        /// <summary>
        /// Builds a new list on each call. Measurement finds the enabled flag by its tag, not by
        /// its position in this list.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> rv = new List<IDriverAttribute>();

            // The enabled flag reuses Measurement's identifier and name, so the factory and the
            // measurement report the same values. Its tag must match the tag that Measurement and
            // MeasurementTraces search for.
            rv.Add(AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                Measurement.MeasurementEnabledAttributeIdentifier,
                new Dictionary<string, int> {{"SpecAnSignal", 0}},
                true,
                false,
                Measurement.MeasurementName,
                AttributeTag.IQ_MeasurementEnabled.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                false,
                true));

            // Sample rate defaults to 50000000 samples per second. It has a lower bound of 1.0 and
            // no upper bound.
            rv.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110274,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Sample Rate",
                AttributeTag.IQ_SampleRate.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                50000000,
                new DefaultMetricUnitsChecker(Units.SamplesPerSecond),
                new DefaultDoubleRangeChecker(1.0, double.PositiveInfinity),
                new SampleRateFormatter(),
                true));

            // Acquisition time defaults to 1e-3 s, which is one millisecond, and accepts zero or
            // any positive value.
            rv.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110276,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Acquisition Time",
                AttributeTag.IQ_AcquisitionTime.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1e-3,
                new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // Pretrigger time defaults to zero and has the same zero-to-infinity range as
            // acquisition time.
            rv.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110277,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Pretrigger Time",
                AttributeTag.IQ_PretriggerTime.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                0,
                new DefaultMetricUnitsChecker(Units.Seconds),
                new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                new SecondsFormatter(),
                true));

            // Auto Bandwidth defaults to true, and Bandwidth below refers to it by its tag.
            rv.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110280,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Auto Bandwidth",
                AttributeTag.IQ_Bandwidth_Auto.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            // Bandwidth takes its state from an AutoAttributeStateChecker that watches the
            // IQ_Bandwidth_Auto tag, so renaming that tag would break the link between the two
            // settings. It defaults to 1e6 Hz.
            rv.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110281,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Bandwidth",
                AttributeTag.IQ_Bandwidth_Value.ToString(),
                MeasurementFolder,
                new AutoAttributeStateChecker(AttributeTag.IQ_Bandwidth_Auto.ToString(), false),
                1e6,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(0.0, double.PositiveInfinity),
                new FrequencyFormatter(),
                true));

            // Number of Records defaults to 1 and must lie between 1 and int.MaxValue.
            // MeasurementTraces builds a coercible twin of this attribute with the same identifier
            // and tag.
            rv.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110275,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Number of Records",
                AttributeTag.IQ_NumberofRecords.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Units.Unknown),
                new DefaultIntegerRangeChecker(1, int.MaxValue),
                true));

            rv.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110282,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Delete Record on Fetch",
                AttributeTag.IQ_DeleteRecordonFetch.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                true,
                true));

            return rv;
        }
    }
}
