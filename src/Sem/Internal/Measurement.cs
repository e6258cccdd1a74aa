/*
 * Builds the spectral emission mask measurement for the RFmx SpecAn host and hands back its driver
 * attributes, results, repeated collections and traces, all made by static creator helpers. Three
 * create calls also cache what later properties return. CreateAttributes fills
 * MeasurementEnabledAttribute, CreateResults fills PrimaryResultsAttributes and CreateTraces fills
 * DefaultVisibleTraces. Those properties read null until the matching create method has run. A
 * fixed tag list names the settings that shape data capture.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        #region Private Fields

        /// <summary>
        /// GetDataCaptureConfigurationAttributesTag hands out these tags as enum names.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.CenterFrequency,
            AttributeTag.SEM_SweepTime_Auto,
            AttributeTag.SEM_SweepTime_Interval,
            AttributeTag.SEM_Averaging_Enabled,
            AttributeTag.SEM_Averaging_Count
        };

        /// <summary>
        /// Set once in the constructor and returned by SettingsPanel for the life of the
        /// measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Null until CreateAttributes runs, which looks it up by _measurementEnabledTag in the
        /// list it creates.
        /// </summary>
        private IDriverAttribute _measurementEnabledAttribute;

        private readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        private IEnumerable<ITrace> _defaultVisibleTraces;

        /// <summary>
        /// The composite measurement status is the only primary result, and CreateResults resolves
        /// this tag into _primaryResults.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.SEM_Results_CompositeMeasurementStatus.ToString() };
        private IEnumerable<IDriverAttribute> _primaryResults;

        #endregion
        #region Public constructor and properties

        /// <summary>
        /// Passes the mode attributes, markers and creation info to the base class. Only the
        /// settings panel is set here, and the other cached members wait for their create methods.
        /// </summary>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Strings.SpectralEmissionMask;

        /// <summary>
        /// This is the fixed identifier the factory reports. The attribute object itself is found
        /// by tag and not by this number.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 1081344;

        #endregion
        #region IMeasurement Properties

        public override string Name => MeasurementName;

        public override string ShortName => Strings.SEM;

        public override bool SupportsCompositeMeasurement => true;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        public override IEnumerable<ITrace> DefaultVisibleTraces => _defaultVisibleTraces;

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => _primaryResults;

        #endregion
        #region Methods
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var attributeList = MeasurementAttributes.CreateMeasurementAttributes();
            // Caches the enabled attribute for MeasurementEnabledAttribute. A later call replaces
            // it with the attribute from the new list.
            _measurementEnabledAttribute = attributeList.GetAttributeFromTag(_measurementEnabledTag);
            return attributeList;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Deferred projection to enum names, so AttributeTag.SEM_Averaging_Count becomes
            // "SEM_Averaging_Count". The static array is enumerated again on each pass.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            var results = MeasurementResults.CreateMeasurementResults();
            // ToArray resolves the tags now, so the cached primary results hold the attributes of
            // this result list and not a query run again later.
            _primaryResults = _primaryResultsTags.Select(resultsTag => results.GetAttributeFromTag(resultsTag)).ToArray();

            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            var measurementTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            // Every created trace is visible by default, and the same sequence is both cached and
            // returned.
            _defaultVisibleTraces = measurementTraces;

            return measurementTraces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Uses the base class default tables with a formatter for this measurement.
            return base.CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
        #endregion
    }
}
