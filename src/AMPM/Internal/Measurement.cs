/*
 * Describes the AMPM measurement to the host framework. It builds the measurement's attributes,
 * results, repeated attribute collections and traces through helper factories, and keeps some of
 * the created objects for later queries. Each Create method returns new objects and also fills a
 * cached field. Because of that, MeasurementEnabledAttribute, PrimaryResultsAttributes and
 * DefaultVisibleTraces stay null until CreateAttributes, CreateResults and CreateTraces have run.
 * The settings panel is made once in the constructor; the name, short name and enabled-attribute
 * identifier are fixed values.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Tags whose values shape the data capture. GetDataCaptureConfigurationAttributesTag hands
        /// them out as enum-name strings. The array is static and shared by every instance.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.AMPM_MeasurementInterval,
            AttributeTag.AMPM_MeasurementSampleRate_Mode,
            AttributeTag.AMPM_MeasurementSampleRate_SampleRate,
            AttributeTag.AMPM_Averaging_Enabled,
            AttributeTag.AMPM_Averaging_Count,
        };
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Enum name of the enabled flag; CreateAttributes uses it to find that attribute in the
        /// newly created attribute set.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.AMPM_MeasurementEnabled.ToString();
        /// <summary>
        /// Set by CreateAttributes. It is null before the first call and is replaced by each later
        /// call.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute> _primaryResults;
        /// <summary>
        /// Tags that CreateResults looks up to fill _primaryResults. Only mean linear gain is
        /// listed, so that array holds one entry.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>
        {
            AttributeTag.AMPM_Results_MeanLinearGain.ToString(),
        };

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName
        {
            get { return Strings.AMPM; }
        }

        public static int MeasurementEnabledAttributeIdentifier
        {
            // Fixed identifier, exposed statically so MeasurementFactory can report it without
            // building a Measurement.
            get { return 1105920; }
        }

        public override string Name
        {
            get { return MeasurementName; }
        }

        public override string ShortName
        {
            get { return Strings.AMPM; }
        }

        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get { return _measurementEnabledAttribute; }
        }

        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return _settingsPanel; }
        }

        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return _defaultVisibleTraces; }
        }

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get { return _primaryResults; }
        }

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();

            // Cached from this exact set, so MeasurementEnabledAttribute returns the same object
            // that is handed back to the caller below.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is deferred, so each enumeration converts the static tags to strings again.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();

            // ToArray runs the lookups now, against this results set, rather than each time
            // PrimaryResultsAttributes is enumerated.
            _primaryResults = _primaryResultsTags.Select(resultsTag =>
            {
                return AttributeUtility.GetAttributeFromTag(results, resultsTag);
            }).ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurmentRepeatedAttributeCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            // AMPM creates no repeated result collections, so an empty sequence is returned.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The first trace becomes the default visible one. Take is deferred over the returned
            // sequence, and an empty trace list yields no default trace.
            _defaultVisibleTraces = traces.Take(1);
            return traces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
