/*
 * Exports the Spectrum Analyzer mode for discovery through composition. Lazily imported
 * measurement factories are filtered down to those whose metadata names the SpecAn mode. The
 * supported-measurement list, the enabled-attribute map and the created measurements all come from
 * that filtered set. Most other members pass the work on to ModeAttributes, ModeMarkerCollection,
 * ModeOperations or ModeSettingsPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal;
using NationalInstruments.RFmx.InstrMX;
using NationalInstruments.RFmx.SpecAnMX;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// This class exports the mode factory for the SpecAn mode.
    /// </summary>
    [ExportModeFactory("SpecAn", RFmxInstrMXPersonalities.SpecAn, "Spectrum Analyzer", "SpecAn", PackageNameForSpecAnRuntime,
        new[] {RegistryLocationForSpecAnCRuntime}, new[] {"NationalInstruments.InstrumentFramework.RFSigAn"}, Weight, true)]
    public sealed class ModeFactory : IModeFactory
    {
        #region Private Members

        // Used in the export attribute above, together with the package name and weight below.
        private const string RegistryLocationForSpecAnCRuntime = @"RFmx\SpecAn\C Runtime Support";
        private const string PackageNameForSpecAnRuntime = "ni-rfmx-specan-c-runtime";
        private const double Weight = 1d;

        // Built on first read of MeasurementEnabledAttributeIdentifiersByName and kept for the
        // life of the instance.
        private Dictionary<string, int> _measurementEnabledAttributeIdentifiersByName;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a collection of lazily instantiated mode objects along with its associated metadata.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> MeasurementFactories { get; set; }

        /// <inheritdoc cref="IModeFactory.MeasurementEnabledAttributeIdentifiersByName" />
        public IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName
        {
            get
            {
                // Only the first read fills the map, so factories that are imported later are
                // never added.
                if (_measurementEnabledAttributeIdentifiersByName == null)
                {
                    _measurementEnabledAttributeIdentifiersByName = new Dictionary<string, int>();
                    // Reading Value creates each factory. Add throws if two SpecAn factories
                    // report the same measurement name.
                    GetSupportedMeasurementFactories().ForEach(factory => _measurementEnabledAttributeIdentifiersByName.Add(factory.Value.MeasurementName, factory.Value.MeasurementEnabledAttributeIdentifier));
                }

                return _measurementEnabledAttributeIdentifiersByName;
            }
        }

        /// <inheritdoc cref="IModeFactory.IsCaptureRawIQDataSupported" />
        public bool IsCaptureRawIQDataSupported => true;

        /// <inheritdoc cref="IModeFactory.IsImportGenerationConfigurationFileSupported" />
        public bool IsImportGenerationConfigurationFileSupported => false;

        /// <inheritdoc cref="IModeFactory.IsForceAllTracesEnabledSupported" />
        public bool IsForceAllTracesEnabledSupported => true;

        /// <summary>
        /// Gets a RFmxAttributeInfo instance containing information about the selected port.
        /// </summary>
        public RFmxAttributeInfo SelectedPortAttributeInfo => new RFmxAttributeInfo(1052669, "SpecAnSignal", AttributeTag.SelectedPort.ToString());

        /// <summary>
        /// Gets a RFmxAttributeInfo instance containing information about the deembedding file path.
        /// </summary>
        public RFmxAttributeInfo DeembeddingFilePathAttributeInfo => new RFmxAttributeInfo("SpecAnSignal", AttributeTag.DeembeddingFilePath.ToString());

        /// <inheritdoc cref="IModeFactory.LimitedConfigurationChangeAttributeInfo" />
        public RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo => new RFmxEnumAttributeInfo(1048590,
            "SpecAnSignal", LimitedConfigurationChangeAttribute.LimitedConfigurationChangeAttributeTag, RFSigAn.Constants.DefaultLimitedConfigurationChangeAttributeSupportedEnumValuePairs);

        #endregion

        #region Public Methods

        /// <inheritdoc cref="IModeFactory.CreateModeOperations" />
        public IModeOperations CreateModeOperations()
        {
            // Passes a newly built limited-configuration-change attribute info, because the
            // property creates a new instance on each read.
            return new ModeOperations(LimitedConfigurationChangeAttributeInfo);
        }

        /// <inheritdoc cref="IModeFactory.CreateModeAttributes" />
        public IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo)
        {
            // Attribute creation is handled by ModeAttributes.
            return ModeAttributes.CreateModeAttributes(attributeCreationInfo);
        }

        /// <inheritdoc cref="IModeFactory.CreateModeRepeatedAttributesCollections" />
        public IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // This mode has no repeated attribute collections.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <inheritdoc cref="IModeFactory.CreateSettingsPanel" />
        public IModeSettingsPanel CreateSettingsPanel()
        {
            // Each property read builds a new attribute info object for the panel.
            return new ModeSettingsPanel(SelectedPortAttributeInfo, DeembeddingFilePathAttributeInfo);
        }

        /// <inheritdoc cref="IModeFactory.GetAttributesThatOverrideDriverDefault" />
        public IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag)
        {
            // Only the attributes keyed by tag are passed on, and the repeated-collection argument
            // is not used.
            return ModeAttributes.GetAttributesThatOverrideDriverDefault(modeAttributesByTag);
        }

        /// <inheritdoc cref="IModeFactory.GetAttributesThatNeedToBeQueriedInErroredState" />
        public IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes)
        {
            // Both arguments are passed on to ModeAttributes without change.
            return ModeAttributes.GetAttributesThatNeedTobeQueriedInErroredState(modeAttributesByTag, attributes);
        }

        /// <inheritdoc cref="IModeFactory.CreateModeMarkerCollection" />
        public IMarkerCollection CreateModeMarkerCollection()
        {
            // ModeMarkerCollection builds the marker collection.
            return ModeMarkerCollection.CreateModeMarkerCollection();
        }

        /// <inheritdoc cref="IModeFactory.CreateMeasurements" />
        public IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
        {
            // A new list is built on every call, so each call returns new measurements from every
            // SpecAn factory, in import order.
            var measurements = new List<IMeasurement>();
            GetSupportedMeasurementFactories().ForEach(factory => measurements.Add(factory.Value.CreateMeasurement(modeAttributes, modeMarkerCollection, attributeCreationInfo)));

            return measurements;
        }

        /// <inheritdoc cref="IModeFactory.GetDataCaptureConfigurationAttributesTag" />
        public IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return ModeAttributes.GetDataCaptureConfigurationAttributesTag();
        }

        /// <inheritdoc cref="IModeFactory.GetSupportedMeasurements" />
        public IEnumerable<string> GetSupportedMeasurements()
        {
            // Names come back in the same order as the filtered factories.
            var measurements = new List<string>();
            GetSupportedMeasurementFactories().ForEach(factory => measurements.Add(factory.Value.MeasurementName));

            return measurements;
        }

        // The filter runs again on every call and is not cached.
        private IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> GetSupportedMeasurementFactories()
        {
            // The match is ordinal and case-sensitive, so metadata with a different case, such as
            // "specan", is left out.
            return MeasurementFactories.Where(factory => factory.Metadata.ModeName.Equals("SpecAn"));
        }

        #endregion
    }
}
