/*
 * Builds the single spectrum trace of the channel power measurement. CreateMeasurementTraces looks
 * up mode attributes by tag to feed the trace's sources. CreateSpectrumAttribute supplies the
 * read-only spectrum data, which is fetched through a static delegate.
 * CreateAttributesDeterminingTraceAvailability collects the two enable switches on which the trace
 * depends.
 */
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.ChP.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Tag of the switch that enables all traces. It is used together with the measurement
        /// enabled tag, both in the spectrum's state checker and in the availability list.
        /// </summary>
        private static readonly string _measurementTraceEnabledTag = AttributeTag.ChP_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledTag = AttributeTag.ChP_Enabled.ToString();

        private static readonly string _carrierResultIndexAttribute = AttributeTag.ChP_Result_Carrier_CarrierIndex.ToString();
        private static readonly string _carrierFrequencyOffsetResultTag = AttributeTag.ChP_Result_Carrier_FrequencyOffset.ToString();
        private static readonly string _carrierIntegrationBandwidthResultTag = AttributeTag.ChP_Result_Carrier_IntegrationBW.ToString();
        private static readonly string _carrierAbsolutePowerResultTag = AttributeTag.ChP_Result_Carrier_AbsolutePower.ToString();
        private static readonly string _traceLabel = Strings.TraceLabel;

        /// <summary>
        /// Creates the list of Traces this measurement mode produces.
        /// </summary>
        /// <param name="modeAttributes">Configuration Attributes for this measurement mode</param>
        /// <param name="modeRepeatedAttributesCollections">Repeated attributes associated with primary measurement mode</param>
        /// <param name="modeMarkerCollection">The collection of markers associated with this measurment mode.</param>
        /// <returns>List of traces that this MeasurementMode creates.</returns>
        public static IEnumerable<ITrace> CreateMeasurementTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections,
            IMarkerCollection modeMarkerCollection)
        {
            // Returns a list with exactly one trace. Its sources are found in modeAttributes with
            // AttributeUtility.GetAttributeFromTag, so these lookups rely on modeAttributes
            // holding attributes with those tags. A new spectrum attribute is created on every
            // call.
            return new List<ITrace>()
            {
                TraceFactory.CreateChPTrace(
                    frequencyDataSource: CreateSpectrumAttribute(),
                    startFrequencySource: AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.CenterFrequency.ToString()),
                    binWidthSource: AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevelInDbmUnit.ToString()),
                    attributesDeterminingTraceAvailability: CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    useV2Name: true,
                    markerCollection: modeMarkerCollection,
                    cacheIndex: 3L,
                    name: _traceLabel,
                    visibilityString: ConfigurationLexicon.CHPTrace)
            };
        }

        /// <summary>
        /// The spectrum is addressed by signal 0 and result 0, the same as the scalar results, and
        /// its values come from StaticModeOperations.FetchChPSpectrum. Its state checker receives
        /// both the measurement enabled tag and the all-traces tag.
        /// </summary>
        private static IDriverAttribute CreateSpectrumAttribute()
        {
            return AttributeFactory.CreateFloatSpectrumAttribute(
                accessBehavior: AttributeAccess.ReadOnly,
                updateBehavior: UpdateBehavior.Hardware | UpdateBehavior.CommitRequired,
                tag: 0,
                coerces: true,
                valueDimensions: new Dictionary<string, int>
                {
            { "SpecAnSignal", 0 },
            { "SpecAnResult", 0 }
                },
                name: "CHP Trace",
                configurationTag: AttributeTag.ChP_Trace_SpectrumTrace.ToString(),
                description: string.Empty,
                stateChecker: new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementTraceEnabledTag),
                fetchSpectrum: StaticModeOperations.FetchChPSpectrum,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBM));
        }

        /// <summary>
        /// Returns the measurement enable attribute followed by the all-traces enable attribute,
        /// both taken from modeAttributes by tag.
        /// </summary>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(
            IEnumerable<IDriverAttribute> modeAttributes)
        {
            return new List<IDriverAttribute>
            {
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementTraceEnabledTag)
            };
        }
    }
}
