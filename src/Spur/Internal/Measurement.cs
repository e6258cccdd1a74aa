/*
 * Defines the spurious-emissions measurement by supplying attributes, results, repeated-attribute
 * collections, traces and results-table groupings to the BaseMeasurement framework. Each Create
 * method gets its items from a static helper, and some keep a reference in a field so that a
 * property can return it later. Those fields start out null, so MeasurementEnabledAttribute,
 * PrimaryResultsAttributes and DefaultVisibleTraces return null until CreateAttributes,
 * CreateResults and CreateTraces have run. The settings panel is different: the constructor builds
 * it, so it is available at once.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly IMeasurementSettingsPanel _settingsPanel;
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute> _primaryResults;
        private IEnumerable<IRepeatedAttributesCollection> _resultCollections;
        /// <summary>
        /// Tags are held as strings because AttributeUtility.GetAttributeFromTag looks attributes
        /// up by string. ToString on an AttributeTag gives the member's name.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.Spur_MeasurementEnabled.ToString();
        /// <summary>
        /// This holds a single tag, so PrimaryResultsAttributes ends up with exactly one element:
        /// the measurement status result.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.Spur_Results_MeasurementStatus.ToString() };
        private readonly string _numberOfRangesTag = AttributeTag.Spur_Range_NumberofRanges.ToString();
        private readonly string _rangeIndexTag = AttributeTag.Spur_Results_Spur_Range_RangeIndex.ToString();
        private readonly string _numberOfDetectedSpursTag = AttributeTag.Spur_Results_Range_Spur_NumberofDetectedSpurs.ToString();
        private readonly string _spurRangeResultSpecifier = "spurRangeResult";

        /// <summary>
        /// This array is static and shared by every instance.
        /// GetDataCaptureConfigurationAttributesTag reports these two averaging settings by name.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.Spur_Averaging_Enabled,
            AttributeTag.Spur_Averaging_Count,
        };

        public Measurement(
             IEnumerable<IDriverAttribute> modeAttributes,
             IMarkerCollection modeMarkerCollection,
             AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Resources.Strings.SpuriousEmissions;

        public static int MeasurementEnabledAttributeIdentifier
        {
            get { return 1089536; }
        }

        /// <inheritdoc/>
        public override string Name => MeasurementName;

        /// <inheritdoc/>
        public override string ShortName => Resources.Strings.Spur;

        /// <inheritdoc/>
        public override bool SupportsCompositeMeasurement => false;

        /// <inheritdoc/>
        public override IDriverAttribute MeasurementEnabledAttribute { get { return _measurementEnabledAttribute; } }

        /// <inheritdoc/>
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <inheritdoc/>
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResults;

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();

            // Takes the enabled-state attribute from the set just created, so the property refers
            // to the same instance that is returned to the caller. A second call replaces it with
            // the attribute from the new set.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);

            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Select is deferred, so the enum-to-string conversion runs again each time the
            // returned sequence is enumerated. The static array itself is never changed.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            // The primary results are found in this same set. ToArray runs the tag lookup once, so
            // later reads of PrimaryResultsAttributes reuse these attributes instead of searching
            // again.
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();

            // Initialize primaryResultAttributes field
            _primaryResults = _primaryResultsTags
                .Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag))
                      .ToArray<IDriverAttribute>();

            return results;
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <inheritdoc/>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            // Initialize resultCollections field
            _resultCollections = MeasurementResultsCollections.CreateResultsCollections();

            return _resultCollections;
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> CreateTraces(
            IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection)
        {
            var measurementTraces = MeasurementTraces.CreateMeasurementTraces(
                modeAttributes,
                measurementResultCollections,
                markerCollection);

            // Every trace that is created is also stored as default-visible, so all of them are
            // shown by default. The property reflects the latest CreateTraces call.
            _defaultVisibleTraces = measurementTraces;

            return measurementTraces;
        }

        /// <inheritdoc/>
        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // The table layout comes from the base class's default groupings. Only the formatter
            // is specific to this measurement.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
