using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;


namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IQ.Internal
{
    /// <summary>
    /// An implementation of the IQ measurement.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly IMeasurementSettingsPanel _settingsPanel;
        private IDriverAttribute _measurementEnabledAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        /// <summary>
        /// The tag is taken from the same AttributeTag member that MeasurementAttributes uses for
        /// the enabled flag, so the lookup in CreateAttributes finds that attribute.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.IQ_MeasurementEnabled.ToString();
        /// <summary>
        /// Only center frequency, sample rate and acquisition time are reported as data capture
        /// configuration; pretrigger time, bandwidth and record settings are not listed here.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new[]
        {
            AttributeTag.CenterFrequency,
            AttributeTag.IQ_SampleRate,
            AttributeTag.IQ_AcquisitionTime
        };

        /// <summary>
        /// Gets the string identifier of this measurement.
        /// </summary>
        public static string MeasurementName => Strings.IQ;

        /// <summary>
        /// Gets the int identifier of MeasurementEnabled attribute.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 1110272;

        /// <summary>
        /// Initializes a new instance of the <see cref="Measurement"/> class.
        /// </summary>
        /// <param name="modeAttributes">The mode attribute collection.</param>
        /// <param name="modeMarkerCollection">The mode marker collection.</param>
        /// <param name="attributeCreationInfo">The attribute creation info.</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            // The settings panel is created once per measurement and the same instance is returned
            // by SettingsPanel every time.
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Gets the unlocalized name of this measurement.
        /// </summary>
        public override string Name => MeasurementName;

        /// <summary>
        /// Gets the localized name of this measurement.
        /// </summary>
        public override string ShortName => Strings.IQ;

        /// <summary>
        /// Gets a value indicating whether this measurement supports composite
        /// measurements.
        /// </summary>
        public override bool SupportsCompositeMeasurement => true;

        /// <summary>
        /// Gets the MeasurementEnabled attribute of this measurement.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        /// <summary>
        /// Gets the settings panel for this measurement.
        /// </summary>
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <summary>
        /// Gets the list of traces that will be visible even with the minimum plot layout
        /// </summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        /// <summary>
        /// This measurement has no scalar results, so no primary results attributes are exposed.
        /// </summary>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        /// <summary>
        /// Creates the attributes for this measurement.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            // Each call makes a fresh attribute list, and the enabled attribute field is rebound
            // to the new list every time.
            var rv = MeasurementAttributes.CreateMeasurementAttributes();
            // MeasurementEnabledAttribute stays null until this method has run, so callers must
            // create the attributes before reading it.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(rv, _measurementEnabledTag);
            return rv;
        }

        /// <inheritdoc />
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // The tags are produced lazily as strings from the static array; the array order
            // decides the order returned.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>
        /// Create the results for this measurement.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            // Results here come only from traces, so no result attributes are created.
            return Enumerable.Empty<IDriverAttribute>();
        }

        /// <summary>
        /// Creates the repeated attribute collections for this measurement.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            // No repeated settings collections; the record collection belongs to the traces
            // instead.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <summary>
        /// Create the repeated results collections for this measurement.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <summary>
        /// Creates the traces for this measurement.
        /// </summary>
        /// <param name="modeAttributes">The mode attributes.</param>
        /// <param name="measurementResultCollections">The measurement result collections.</param>
        /// <param name="markerCollection">The marker collection.</param>
        /// <returns>
        /// The collection of traces for the IQ measurement.
        /// </returns>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var rv = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Take(1) keeps the first trace, the IQ versus time trace, visible in the minimum
            // layout; the list order in MeasurementTraces therefore matters. DefaultVisibleTraces
            // is null until this runs.
            _defaultVisibleTraces = rv.Take(1);
            return rv;
        }
    }
}
