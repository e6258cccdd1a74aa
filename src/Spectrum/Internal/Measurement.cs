#nullable enable

using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spectrum.Internal
{
    /// <summary>
    /// Spectrum measurement, the mode's default. Its settings, results and traces are built by the
    /// static factories of this folder, and references into them are cached here.
    /// </summary>
    internal sealed class Measurement : BaseMeasurement
    {
        #region Member Variables
        private readonly IMeasurementSettingsPanel _settingsPanel;

        /// <summary>
        /// Lookup key for the enabled attribute; the traces use the same tag for their availability.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.Spectrum_Enabled.ToString();
        private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.Spectrum_Result_PkAmplitude.ToString(), AttributeTag.Spectrum_Result_PkFrequency.ToString() };

        private IDriverAttribute? _measurementEnabledAttribute;
        private IEnumerable<ITrace>? _defaultVisibleTraces;
        private IEnumerable<IDriverAttribute>? _primaryResults;

        /// <summary>
        /// Settings that define the data capture, as opposed to its display or analysis.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration =
        {
            AttributeTag.CenterFrequency,
            AttributeTag.Spectrum_Span,
            AttributeTag.Spectrum_AutoRBW,
            AttributeTag.Spectrum_RBW,
            AttributeTag.Spectrum_Sweep_Time_Auto,
            AttributeTag.Spectrum_Sweep_Time,
            AttributeTag.Spectrum_Averaging_Enabled,
            AttributeTag.Spectrum_Averaging_Count
        };
        #endregion

        #region Constructors

        public Measurement( IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo )
            : base( modeAttributes, modeMarkerCollection, attributeCreationInfo )
        {
            _settingsPanel = new SettingsPanel();
        }
        #endregion

        #region Member Properties

        public static string MeasurementName => Strings.Spectrum;
        /// <summary>
        /// The enabled attribute's identifier, the base of the Spectrum identifier block (its
        /// settings and results are 1085442 and up).
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 1085440;
        public override string Name => MeasurementName;
        public override string ShortName => Strings.Spectrum;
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
            _primaryResults = _primaryResultsTags
                .Select( resultsTag => AttributeUtility.GetAttributeFromTag( results, resultsTag ) )
                .ToArray();
            return results;
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections( AttributeCreationInfo attributeCreationInfo )
        {
            // Spectrum has no repeated setting groups.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        public override IEnumerable<ITrace> CreateTraces( IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection? markerCollection )
        {
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces( modeAttributes, measurementResultCollections, markerCollection! );
            // Both traces are visible by default; their state checkers show the one the span allows.
            _defaultVisibleTraces = traces;
            return traces;
        }

        #endregion
    }
}
