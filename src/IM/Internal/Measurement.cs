/*
 * Describes the intermodulation measurement to the host framework: it reports names and flags,
 * hands out attribute, result, collection and trace sets built by helper classes, and lists which
 * attribute tags shape data capture. CreateAttributes and CreateTraces each keep part of what they
 * build, so MeasurementEnabledAttribute and DefaultVisibleTraces stay null until those two methods
 * have run. The settings panel is created once per instance in the constructor and returned
 * unchanged afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        #region Constants

        /// <summary>
        /// Tags whose settings shape the data capture; GetDataCaptureConfigurationAttributesTag
        /// turns each into its enum name, so CenterFrequency becomes "CenterFrequency".
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.IM_Fundamental_LowerToneFrequency,
            AttributeTag.IM_Fundamental_UpperToneFrequency,
            AttributeTag.IM_MaximumIntermodOrder,
            AttributeTag.IM_RBWFilter_AutoBandwidth,
            AttributeTag.IM_RBWFilter_Bandwidth,
            AttributeTag.IM_Averaging_Enabled,
            AttributeTag.IM_Averaging_Count
        };

        #endregion

        public static string MeasurementName => Strings.Intermodulation;

        /// <summary>
        /// Fixed identifier that MeasurementFactory reports as its own
        /// MeasurementEnabledAttributeIdentifier.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 1114112;

        public override string Name => MeasurementName;

        public override string ShortName => Strings.IM;
        public override bool SupportsCompositeMeasurement => true;

        #region Private Member
        /// <summary>
        /// Enum name used in CreateAttributes to find the enabled attribute by tag.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.IM_MeasurementEnabled.ToString();
        private readonly IMeasurementSettingsPanel _settingsPanel;
        #endregion

        #region BaseMeasurement Overriden Fundamental Methods

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        #endregion

        #region IMeasurement Members

        /// <summary>
        /// Set only by CreateAttributes; null before that call.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;
        /// <summary>
        /// Set only by CreateTraces, so every created trace is visible by default; null before that
        /// call.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;
        /// <summary>
        /// Always empty: no attribute is offered as a primary result.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Finds the enabled attribute in the freshly built set and caches it; each call
            // rebuilds the set and replaces the cached reference, so MeasurementEnabledAttribute
            // belongs to the most recent set.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Keeps the same sequence object that is returned, so the default visible traces are
            // exactly the created ones; a later call replaces them.
            _defaultVisibleTraces = traces;
            return traces;
        }

        #endregion

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the base class default grouping, with result values formatted by the
            // intermodulation results formatter.
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
