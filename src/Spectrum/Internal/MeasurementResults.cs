/*
 * Builds the fetch-only Spectrum result attributes for peak amplitude, peak frequency and
 * frequency resolution. Each is a get-only double in the Spectrum folder with a NaN default and an
 * unbounded range. Each is gated by a state checker tied to the Spectrum_Enabled tag. A new list
 * is built on every call.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum.Internal
{
    internal static class MeasurementResults
    {
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var attributes = new List<IDriverAttribute>();

            // Peak amplitude is gated only by the enabled tag, with no span condition. Its unit
            // check works from the Spectrum_Power_Units tag.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Get, UpdateBehavior.FetchOnly, 1085458, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true, "Peak Amplitude", AttributeTag.Spectrum_Result_PkAmplitude.ToString(), _measurementFolder, new MeasurementResultStateChecker(_measurementEnabledTag), double.NaN, new PowerUnitsChecker(AttributeTag.Spectrum_Power_Units.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new PowerLevelFormatter(), true));
            // The two frequency results check the Spectrum_Span attribute as well as the enabled
            // tag. They apply only to SpanType.NonZeroSpan, unlike the amplitude result above.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Get, UpdateBehavior.FetchOnly, 1085459, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true, "Peak Frequency", AttributeTag.Spectrum_Result_PkFrequency.ToString(), _measurementFolder, new SpanBasedResultStateChecker(AttributeTag.Spectrum_Span.ToString(), SpanType.NonZeroSpan, _measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.MetricFrequency), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Get, UpdateBehavior.FetchOnly, 1085460, new Dictionary<string, int>() { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } }, true, true, "Frequency Resolution", AttributeTag.Spectrum_Result_FreqResolution.ToString(), _measurementFolder, new SpanBasedResultStateChecker(AttributeTag.Spectrum_Span.ToString(), SpanType.NonZeroSpan, _measurementEnabledTag), double.NaN, new DefaultMetricUnitsChecker(Units.MetricFrequency), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new FrequencyFormatter(), true));

            return attributes;
        }

        /// <summary>
        /// Every attribute above uses this folder, and every state checker uses the enabled tag
        /// below.
        /// </summary>
        private static readonly string _measurementFolder = "Spectrum";
        private static readonly string _measurementEnabledTag = AttributeTag.Spectrum_Enabled.ToString();
    }
}
