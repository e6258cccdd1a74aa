/*
 * Defines the CCDF measurement for the spectrum analysis mode. It reports the measurement's names,
 * builds its attributes, results and traces through static helper classes, and caches selected
 * parts of each for later property reads. MeasurementEnabledAttribute, PrimaryResultsAttributes
 * and DefaultVisibleTraces stay null until CreateAttributes, CreateResults and CreateTraces have
 * run, so callers must invoke those creation methods first. No repeated attribute or result
 * collections are produced.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.CCDF.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        public static string MeasurementName
        {
            get { return Strings.CCDF; }
        }

        /// <summary>
        /// MeasurementFactory returns this value unchanged, so the factory and the measurement
        /// always report the same identifier.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            get { return 1056768; }
        }

        public override string Name
        {
            get { return MeasurementName; }
        }

        public override string ShortName
        {
            get { return Strings.CCDF; }
        }

        public override bool SupportsCompositeMeasurement
        {
            get { return true; }
        }

        /// <summary>
        /// Tag string that CreateAttributes uses to pick the enabled attribute out of the freshly
        /// created attribute list.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.CCDF_MeasurementEnabled.ToString();

        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Each tag here is resolved to a result attribute in CreateResults, so this list sets the
        /// content and order of PrimaryResultsAttributes.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>() { AttributeTag.CCDF_Results_MeanPower.ToString() };

        /// <summary>
        /// Attributes that affect data capture; GetDataCaptureConfigurationAttributesTag hands them
        /// out as tag strings.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.CCDF_MeasurementInterval,
            AttributeTag.CCDF_RBWFilter_Bandwidth
        };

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

        /// <summary>
        /// Filled by the Create methods below and read back by the matching override properties.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute> _primaryResults;

        public Measurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo
        ) : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Stored so that MeasurementEnabledAttribute can return it; before this call that
            // property yields null.
            _measurementEnabledAttribute = attributes.GetAttributeFromTag(_measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is deferred, so the tag strings are produced again on each enumeration.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            // ToArray runs the tag lookups now, against this results list, instead of on each
            // later enumeration of PrimaryResultsAttributes.
            _primaryResults = _primaryResultsTags.Select((resultsTag) => results.GetAttributeFromTag(resultsTag)).ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections
            (AttributeCreationInfo attributeCreationInfo)
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces
            (IEnumerable<IDriverAttribute> modeAttributes,
             IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
             IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // The full trace sequence becomes the default visible set, so every created trace
            // starts out visible.
            _defaultVisibleTraces = traces;
            return traces;
        }
    }
}
