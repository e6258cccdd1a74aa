using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    /// <summary>
    /// Defines the Harmonics measurement. Several members stay null until their Create method runs:
    /// the enable attribute, the primary results and the default traces.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        /// <summary>
        /// A change to any of these settings marks the capture configuration as changed. Any
        /// setting that alters the capture has to be listed here.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.CenterFrequency,
            AttributeTag.Harm_AutoSetupEnabled,
            AttributeTag.Harm_NumberofHarmonics,
            AttributeTag.Harm_Fundamental_RBWFilter_Bandwidth,
            AttributeTag.Harm_Fundamental_MeasurementInterval,
            AttributeTag.Harm_Averaging_Enabled,
            AttributeTag.Harm_Averaging_Count
        };
        /// <summary>
        /// A new panel is created for each measurement instance in the constructor. SettingsPanel
        /// here resolves to a type in this namespace, not to the IM panel.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;
        private readonly string _measurementEnabledTag = AttributeTag.Harm_MeasurementEnabled.ToString();

        /// <summary>
        /// Total harmonic distortion is the only primary result. Its tag is resolved into an
        /// attribute when CreateResults runs.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>
        {
            AttributeTag.Harm_Results_TotalHarmonicDistortion.ToString()
        };
        /// <summary>
        /// This stays null until CreateAttributes runs, so MeasurementEnabledAttribute returns null
        /// before that call.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// This stays null until CreateTraces runs. Once set, it holds every created trace.
        /// </summary>
        private IEnumerable<ITrace> _defaultVisibleTraces;
        /// <summary>
        /// This stays null until CreateResults runs.
        /// </summary>
        private IEnumerable<IDriverAttribute> _primaryResults;

        /// <summary>
        /// Initializes a new instance of the Measurement.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="modeMarkerCollection">The collection of mode level markers in the mode.</param>
        /// <param name="attributeCreationInfo">Extra information required by the Baseline harmonics driver attributes.</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Gets the measurement name.
        /// </summary>
        public static string MeasurementName => Strings.Harmonics;

        /// <summary>
        /// Gets the attribute identifier used to enable or disable this measurement.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 1069056;

        /// <summary>
        /// Gets the measurement name.
        /// </summary>
        public override string Name => MeasurementName;

        /// <summary>
        /// Gets the short measurement name.
        /// </summary>
        public override string ShortName => Strings.Harmonics;

        /// <summary>
        /// Gets a value indicating whether the measurement supports composite measurements.
        /// </summary>
        public override bool SupportsCompositeMeasurement => false;

        /// <summary>
        /// Gets the measurement driver attribute which enables or disables measurement.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        /// <summary>
        /// Gets the measurement settings panel.
        /// </summary>
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <summary>
        /// Gets collection of default visible traces.
        /// </summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        /// <summary>
        /// Gets collection of default visible result attributes.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResults;

        /// <summary>
        /// Creates the measurement attributes.
        /// </summary>
        /// <returns>Measurement attributes.</returns>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var measurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();

            // The enable attribute is cached from the set just created, so calling this method
            // again replaces it with the attribute from the newer set.
            _measurementEnabledAttribute = measurementAttributes.GetAttributeFromTag(_measurementEnabledTag);
            return measurementAttributes;
        }

        /// <summary>
        /// Returns attributes that drive configuration for data capture.
        /// </summary>
        /// <returns>Attributes that drive configuration for data capture.</returns>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // This is evaluated lazily, so a new string sequence is produced each time it is
            // enumerated.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>
        /// Creates the measurement results attributes.
        /// </summary>
        /// <returns>Measurement results attributes.</returns>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            // ToArray resolves the tags once, here, against this set of results. Without it, the
            // lookup would run again on every enumeration of PrimaryResultsAttributes.
            _primaryResults = _primaryResultsTags.Select(resultsTag => results.GetAttributeFromTag(resultsTag)).ToArray();
            return results;
        }

        /// <summary>
        /// Creates the measurement repeated attribute collections.
        /// </summary>
        /// <param name="attributeCreationInfo">The extra information required by the Baseline harmonics driver attributes.</param>
        /// <returns>Measurement repeated attribute collections.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // The attributeCreationInfo parameter is not passed on, so the collections do not
            // depend on it.
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <summary>
        /// Creates result collections of the measurement.
        /// </summary>
        /// <returns>Result collections.</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <summary>
        /// Creates the traces.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="measurementResultCollections">The result collections.</param>
        /// <param name="markerCollection">The collection of markers in the mode.</param>
        /// <returns> Traces.</returns>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection)
        {
            var traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every trace created is visible by default. The same sequence is stored and returned,
            // so the default list matches the created one.
            _defaultVisibleTraces = traces;
            return traces;
        }
    }
}
