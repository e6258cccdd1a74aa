/*
 * Defines the noise figure measurement for the base measurement framework, building its settings
 * attributes, results and traces through helper factories that all receive the same analyzer noise
 * figure attribute instance. CreateAttributes has to run before any reset, because it captures the
 * enabled attribute and the list of attributes that ResetMeaurementSpecificAttributes restores to
 * defaults. CreateTraces likewise decides which traces are shown by default. The measurement has
 * no repeated attribute or result collections and no primary results attributes.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.NF.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Settings that shape the data capture configuration, handed out as tag strings by
        /// GetDataCaptureConfigurationAttributesTag.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.NF_MeasurementMethod,
            AttributeTag.NF_MeasurementBandwidth,
            AttributeTag.NF_MeasurementInterval,
            AttributeTag.NF_CalibrationSetupID,
        };

        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// One instance per measurement, passed to the attribute, result and trace factories so all
        /// three work with the same attribute object.
        /// </summary>
        private readonly IDriverAttribute _analyzerNoiseFigureAttribute = MeasurementResults.CreateAnalyzerNoiseFigureAttribute();
        /// <summary>
        /// Tags are converted to strings once, because attribute lookup and the reset filter both
        /// match on string tags.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.NF_MeasurementEnabled.ToString();
        private readonly string _frequencyListModeTag = AttributeTag.NF_FrequencyList_Mode.ToString();
        private readonly string _startFrequencyTag = AttributeTag.NF_FrequencyList_StartFrequency.ToString();
        private readonly string _stopFrequencyTag = AttributeTag.NF_FrequencyList_StopFrequency.ToString();
        private readonly string _stepSizeTag = AttributeTag.NF_FrequencyList_StepSize.ToString();
        private readonly string _numberOfPointsTag = AttributeTag.NF_FrequencyList_Points.ToString();
        private readonly string _recommendReferenceLevelTag = AttributeTag.NF_RecommendReferenceLevel.ToString();
        private readonly string _recommendReferenceLevelDUTMaxGainTag = AttributeTag.NF_RecommendReferenceLevel_DUTMaxGain.ToString();
        private readonly string _recommendReferenceLevelDUTMaxNoiseFigureTag = AttributeTag.NF_RecommendReferenceLevel_DUTMaxNoiseFigure.ToString();

        /// <summary>
        /// Stays null until CreateAttributes runs, so MeasurementEnabledAttribute returns null
        /// before then.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Set only by CreateAttributes; ResetMeaurementSpecificAttributes enumerates it, so that
        /// method relies on CreateAttributes having been called first.
        /// </summary>
        private IEnumerable<IDriverAttribute> _attributesToReset;
        /// <summary>
        /// Starts empty rather than null so DefaultVisibleTraces can be enumerated before
        /// CreateTraces runs.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces = Enumerable.Empty<ITrace>();

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Strings.NoiseFigure;
        public static int MeasurementEnabledAttributeIdentifier => 1179649;
        internal const string SpecAnSignalPortNameInternal = "SpecAnSignal";

        public override string Name => MeasurementName;
        public override string ShortName => Strings.NF;

        public override bool SupportsCompositeMeasurement => false;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var measurementAttributes = MeasurementAttributes.CreateMeasurementAttributes(_analyzerNoiseFigureAttribute);

            var attributesToReset = new List<IDriverAttribute>();

            // The enabled attribute is stored on its own and is not added to the reset list, so
            // resets leave it unchanged.
            _measurementEnabledAttribute = measurementAttributes.GetAttributeFromTag(_measurementEnabledTag);
            // Eight attributes are collected here: the five frequency list settings and the three
            // reference level recommendation settings.
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_frequencyListModeTag));
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_startFrequencyTag));
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_stopFrequencyTag));
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_stepSizeTag));
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_numberOfPointsTag));
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_recommendReferenceLevelTag));
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_recommendReferenceLevelDUTMaxGainTag));
            attributesToReset.Add(measurementAttributes.GetAttributeFromTag(_recommendReferenceLevelDUTMaxNoiseFigureTag));

            _attributesToReset = attributesToReset;

            return measurementAttributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // The projection is lazy, so each enumeration converts the static tags to strings
            // again.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults(_analyzerNoiseFigureAttribute);
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var measurementTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, markerCollection, _analyzerNoiseFigureAttribute);

            // Take(1) marks only the first trace as visible; with three traces, just the first is
            // shown by default, and an empty trace list leaves nothing visible.
            _defaultVisibleTraces = measurementTraces.Take(1);

            return measurementTraces;
        }

        protected override void ResetMeaurementSpecificAttributes(AttributeResetReason attributeResetReason)
        {
            switch (attributeResetReason)
            {
                // A channel change restores only the frequency list mode, keeping start, stop,
                // step, point count and the reference level recommendation settings as they were.
                case AttributeResetReason.ChannelOrRelatedSettingsChanged:
                    _attributesToReset
                        .Where(x => x.Tag == _frequencyListModeTag)
                        .ForEach(x => x.ResetValueToDefault());
                    break;
                // Any other reason restores all eight collected attributes to their defaults.
                default:
                    _attributesToReset.ForEach(x => x.ResetValueToDefault());
                    break;
            }
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Results tables use the framework's default grouping, with values formatted by this
            // measurement's formatter.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
