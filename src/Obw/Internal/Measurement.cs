/*
 * Plugs the occupied bandwidth measurement into the base measurement framework. It hands the
 * creation of attributes, results and traces to static factory classes and caches selected pieces
 * of what they return. CreateAttributes keeps the enabled attribute, CreateResults keeps the
 * primary results and CreateTraces keeps all traces as default visible. The matching properties
 * therefore stay null until the corresponding Create method has run. The measurement declares no
 * repeated attribute or result collections.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Obw.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Tags whose values make up the data capture configuration;
        /// GetDataCaptureConfigurationAttributesTag turns them into strings. The list includes
        /// CenterFrequency, which CreateMeasurementAttributes does not create. It leaves out
        /// settings such as power units, FFT window and the analysis thread count.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.CenterFrequency,
            AttributeTag.OBW_Span,
            AttributeTag.OBW_BandwidthPercentage,
            AttributeTag.OBW_RBWFilter_AutoBandwidth,
            AttributeTag.OBW_RBWFilter_Bandwidth,
            AttributeTag.OBW_SweepTime_Auto,
            AttributeTag.OBW_SweepTime_Interval,
            AttributeTag.OBW_Averaging_Enabled,
            AttributeTag.OBW_Averaging_Count,
        };

        private readonly string _measurementEnabledTag = AttributeTag.OBW_MeasurementEnabled.ToString();
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Tags of results reported as primary; CreateResults resolves each one against the results
        /// list it has just created.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.OBW_Results_OccupiedBandwidth.ToString() };
        private IDriverAttribute? _measurementEnabledAttribute;
        private IEnumerable<ITrace>? _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute>? _primaryResults;

        static public string MeasurementName => Resources.Strings.OccupiedBandwidth;
        static public int MeasurementEnabledAttributeIdentifier => 1073152;

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo) : base(modeAttributes, modeMarkerCollection, attributeCreationInfo) => _settingsPanel = new SettingsPanel();

        public override string Name => MeasurementName;
        public override string ShortName => Resources.Strings.OBW;
        public override bool SupportsCompositeMeasurement => true;
        public override IDriverAttribute? MeasurementEnabledAttribute => _measurementEnabledAttribute;
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;
        public override IEnumerable<ITrace>? DefaultVisibleTraces => _defaultVisibleTraces;
        public override IEnumerable<IDriverAttribute>? PrimaryResultsAttributes => _primaryResults;

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Cached so that MeasurementEnabledAttribute returns the instance from the latest
            // call; calling again replaces it with an attribute taken from the new list.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag() => _attributesForDataCaptureConfiguration.Select(x => x.ToString());

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            var primaryResults = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag));
            // ToArray runs the lazy Select now, so the tag lookup happens once against this
            // results list rather than each time PrimaryResultsAttributes is enumerated.
            _primaryResults = primaryResults.ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo) => Array.Empty<IRepeatedAttributesCollection>();
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections() => Array.Empty<IRepeatedAttributesCollection>();

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The same sequence is both cached as the default visible traces and returned, so
            // every created trace starts out visible.
            _defaultVisibleTraces = traces;
            return traces;
        }
    }
}
