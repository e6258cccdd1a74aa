/*
 * Describes the Transmit Power measurement to the base measurement framework by handing out
 * factory-built settings, results and traces. Each Create method builds its collection through a
 * helper and caches one part of it in a field: CreateAttributes keeps the enabled switch,
 * CreateResults keeps the primary result, and CreateTraces keeps the traces. The matching
 * properties therefore stay null until those calls have run. Static name and identifier members
 * are shared with MeasurementAttributes, so the enabled attribute it builds carries these same
 * values.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.TxP.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        #region Member Variables
        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Tag strings come from enum ToString, which yields the member name (for example
        /// "TxP_Enabled"). They must match the strings that the attribute and result builders pass
        /// in.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.TxP_Enabled.ToString();
        /// <summary>
        /// There is only one tag here, so the primary results end up as a one-element array.
        /// </summary>
        private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.TxP_Result_AverageMeanPower.ToString() };

        private IDriverAttribute? _measurementEnabledAttribute;
        private IEnumerable<ITrace>? _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute>? _primaryResults;

        /// <summary>
        /// These are the settings that GetDataCaptureConfigurationAttributesTag reports, and the
        /// order here is the order of the returned tags.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.TxP_MeasurementInterval,
            AttributeTag.TxP_RBW,
            AttributeTag.TxP_AveragingEnabled,
            AttributeTag.TxP_AveragingCount
        };
        #endregion

        #region Constructors

        public Measurement( IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo )
            : base( modeAttributes, modeMarkerCollection, attributeCreationInfo )
        {
            // Each measurement gets one panel, and the SettingsPanel property returns this same
            // instance every time.
            _settingsPanel = new SettingsPanel();
        }
        #endregion

        #region Member Properties

        public static string MeasurementName => Strings.TransmitPower;
        public static int MeasurementEnabledAttributeIdentifier => 1093632;
        public override string Name => MeasurementName;
        public override string ShortName => Strings.TXP;
        public override bool SupportsCompositeMeasurement => true;
        public override IDriverAttribute? MeasurementEnabledAttribute => _measurementEnabledAttribute;
        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;
        public override IEnumerable<ITrace>? DefaultVisibleTraces => _defaultVisibleTraces;
        public override IEnumerable<IDriverAttribute>? PrimaryResultsAttributes => _primaryResults;
        #endregion

        #region Member Methods

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Caches the enabled switch so that MeasurementEnabledAttribute can return it; before
            // this call that property is null.
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag( attributes, _measurementEnabledTag );
            return attributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select( x => x.ToString() );
        }

        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();
            // ToArray resolves the lookup once, against this results list. A lazy Select would
            // repeat the lookup against the captured list on each enumeration.
            _primaryResults = _primaryResultsTags
                .Select( resultsTag => AttributeUtility.GetAttributeFromTag( results, resultsTag ) )
                .ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections( AttributeCreationInfo attributeCreationInfo )
        {
            // This measurement has no repeated attribute groups, and the creation info is not
            // used.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces( IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection? markerCollection )
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces( modeAttributes, measurementResultCollections, markerCollection );
            // All traces built here become the default visible set; DefaultVisibleTraces holds the
            // same reference that is returned to the caller.
            _defaultVisibleTraces = traces;
            return traces;
        }

        #endregion
    }
}
