/*
 * Describes the Adjacent Channel Power measurement to the base measurement framework. Each Create*
 * method builds its items through a dedicated factory, and some of them also cache a subset in a
 * field. CreateAttributes stores the enabled attribute, CreateResults stores the primary results
 * and CreateTraces stores the default visible traces. Until those calls have run, the matching
 * properties return null, so callers must invoke the Create* methods before reading them.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly IMeasurementSettingsPanel _settingsPanel;
        
        //driver attributes
        private IDriverAttribute _measurementEnabledAttribute;
        
        //driver traces
        private IEnumerable<ITrace> _defaultVisibleTraces;

        //primary results
        private IEnumerable<IDriverAttribute> _primaryResults;

        //private fields
        private readonly string _measurementEnabledTag = AttributeTag.ACP_MeasurementEnabled.ToString();
        /// <summary>
        /// Currently, only total carrier power is a primary result.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string>()
        { 
            AttributeTag.ACP_Results_TotalCarrierPower.ToString()
        };
        
        /// <summary>
        /// Tags whose attributes configure data capture, handed out as strings by
        /// GetDataCaptureConfigurationAttributesTag.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.ACP_Carrier_IntegrationBandwidthAtFirstCarrier,
            AttributeTag.ACP_RBWFilter_AutoBandwidth,
            AttributeTag.ACP_RBWFilter_Bandwidth,
            AttributeTag.ACP_SweepTime_Auto,
            AttributeTag.ACP_SweepTime_Interval,
            AttributeTag.ACP_Averaging_Enabled,
            AttributeTag.ACP_Averaging_Count
        };

        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo) : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName
        {
            get { return Strings.AdjacentChannelPower; }
        }

        public static int MeasurementEnabledAttributeIdentifier
        {
            // The factory reports this same identifier for the measurement.
            get { return 0x101000; }
        }

        public override string Name
        {
            get { return MeasurementName; }
        }

        public override string ShortName
        {
            get { return Strings.ACP; }
        }

        public override bool SupportsCompositeMeasurement
        {
            // Reports that ACP can take part in a composite measurement.
            get { return true; }
        }

        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get
            {
                return _measurementEnabledAttribute;
            }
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
            // The enabled attribute is looked up by tag from the newly created set, so
            // MeasurementEnabledAttribute is valid only after this call.
            IEnumerable<IDriverAttribute> createdMeasurementAttributes = MeasurementAttributes.CreateMeasurementAttributes();

            // Get the attributes needed in this class as early as possible.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(createdMeasurementAttributes, _measurementEnabledTag);
            
            return createdMeasurementAttributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();

            // ToArray runs the lookups once, so each result tag is matched against this call's
            // result set and later reads see a fixed array in the order of the tag list.
            _primaryResults = _primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();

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

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections,
            IMarkerCollection markerCollection)
        {
            IEnumerable<ITrace> createdTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes,
                measurementResultCollections, markerCollection);

            // Every created trace is treated as visible by default; the field holds the same
            // sequence that is returned.
            _defaultVisibleTraces = createdTraces;
            
            return createdTraces;
        }

        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            // Results tables use the default groupings, with values formatted by the ACP results
            // formatter.
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }
    }
}
