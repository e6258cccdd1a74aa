using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal
{
    internal sealed class Measurement : BaseMeasurement
    {
        private readonly string _measurementEnabledTag = AttributeTag.PhaseNoise_MeasurementEnabled.ToString();
        private readonly string _setReferenceWaveformTag = AttributeTag.PhaseNoise_Cancellation_SetReferenceWaveform.ToString();

        private readonly IMeasurementSettingsPanel _settingsPanel;
        private IDriverAttribute _measurementEnabledAttribute;
        private IDriverAttribute _setReferenceWaveformAttribute;
        private IEnumerable<ITrace> _defaultVisibleTraces;
        private readonly IEnumerable<string> _primaryResultsTags = new List<string> { AttributeTag.PhaseNoise_Results_CarrierPower.ToString() };
        private IEnumerable<IDriverAttribute> _primaryResults;
        private IEnumerable<IDriverAttribute> _scalarResultAttributes;
        private PointWaveformAttribute _measuredTraceDataAttribute;
        private BooleanAttribute _cancellationEnabledResultAttribute;
        private DoubleArrayAttribute _cancellationReferencePhaseNoiseAttribute;
        private DoubleArrayAttribute _cancellationFrequencyAttribute;
        private const string MeasurementFolder = "PhaseNoise";

        /// <summary>
        /// Initializes an instance of <see cref="Measurement"/>
        /// </summary>
        /// <param name="modeAttributes">The initial set of driver attributes for <em>phase noise</em> mode</param>
        /// <param name="modeMarkerCollection">The initial collection of mode markers for <em>phase noise</em> mode</param>
        /// <param name="attributeCreationInfo">The information required to create driver attributes</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo) : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Gets the name of the measurement
        /// </summary>
        public static string MeasurementName
        {
            get { return Strings.PhaseNoise; }
        }

        /// <summary>
        /// Gets the measurement enabled attribute.
        /// </summary>
        /// <seealso cref="AttributeTag.PhaseNoise_MeasurementEnabled"/>
        public static int MeasurementEnabledAttributeIdentifier
        {
            // This must match the driver's identifier for the phase noise measurement-enabled
            // attribute.
            get { return 1245184; }
        }

        /// <inheritdoc/>
        public override string Name
        {
            get { return MeasurementName; }
        }

        /// <inheritdoc/>
        public override string ShortName
        {
            get
            {
                return NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources.Strings.PhaseNoise;
            }
        }

        /// <inheritdoc/>
        public override bool SupportsCompositeMeasurement
        {
            get
            {
                // Phase noise is not offered as part of a composite measurement.
                return false;
            }
        }

        /// <inheritdoc/>
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            get { return _measurementEnabledAttribute; }
        }

        /// <inheritdoc/>
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return _settingsPanel; }
        }

        /// <inheritdoc/>
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            get { return _defaultVisibleTraces; }
        }

        /// <inheritdoc/>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            get { return _primaryResults;}
        }

        /// <summary>
        /// Creates the attributes for the measurement.
        /// </summary>
        /// <returns>Returns a collection of <see cref="IDriverAttribute"/></returns>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            // The reference action is handed to the attribute factory. It runs whenever the
            // set-reference-waveform attribute triggers it, and it depends on fields set in the
            // constructor.
            var phaseNoiseAttributes = MeasurementAttributes.CreateMeasurementAttributes(CreateReferenceWaveformAction());
            _measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(phaseNoiseAttributes, _measurementEnabledTag);
            _setReferenceWaveformAttribute = AttributeUtility.GetAttributeFromTag(phaseNoiseAttributes, _setReferenceWaveformTag);
            return phaseNoiseAttributes;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // These are the settings that define the data capture: center frequency, start and
            // stop frequency, and RBW percentage.
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>
        /// Creates the results for the measurement
        /// </summary>
        /// <returns>Returns a collection of <see cref="IDriverAttribute"></see></returns>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            // This keeps the collection created in the constructor, so the cancellation-enabled
            // result stays the same object that the reference action reads.
            _scalarResultAttributes = _scalarResultAttributes == null ? MeasurementResults.CreateMeasurementResults() : _scalarResultAttributes;
            // ToArray fixes the primary results now, so later enumeration does not repeat the tag
            // lookups.
            _primaryResults = _primaryResultsTags.Select(resultsTag =>
                AttributeUtility.GetAttributeFromTag(_scalarResultAttributes, resultsTag)).ToArray();
            return _scalarResultAttributes;
        }

        /// <summary>
        /// Creates repeated attributes collections for the measurement.
        /// </summary>
        /// <param name="attributeCreationInfo">The information required to create driver attributes</param>
        /// <returns>Returns a collection of repeated attributes collections</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo)
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <summary>
        /// Creates the repeated result collections for the measurement.
        /// </summary>
        /// <returns>Returns a collection of repeated result collections</returns>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            // This measurement has no repeated result collections.
            return Enumerable.Empty<IRepeatedAttributesCollection>();
        }

        /// <summary>
        /// Creates the traces for the measurement.
        /// </summary>
        /// <param name="modeAttributes">Mode attributes</param>
        /// <param name="measurementResultCollections">Collections of repeated results for each subview and composite measurement created</param>
        /// <param name="markerCollection">Collection of markers</param>
        /// <returns>Returns a collection of traces</returns>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            // The modeAttributes and markerCollection passed here are used only when no traces
            // exist yet; later calls return the traces created by the first.
            CollectReferenceWaveformDependentAttributes(modeAttributes, markerCollection);
            return _defaultVisibleTraces;
        }

        /// <inheritdoc/>
        protected override void ResultsBasedCheckState(IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Only the set-reference-waveform attribute is rechecked against the current results,
            // because whether it can be used depends on them.
            _setReferenceWaveformAttribute.CheckState(modeAttributes, deviceCapabilities);
        }

        /// <inheritdoc/>
        protected override void UpdateAdditionalResults(IDriverOperations driverOperations)
        {
            ((IDriverAttribute)_cancellationEnabledResultAttribute).Query(driverOperations, null);
        }

        /// <inheritdoc/>
        protected override IEnumerable<IResultsTablesGrouping> CreateResultsTablesGroupings()
        {
            return CreateDefaultResultsTablesGroupings(new MeasurementResultsFormatter());
        }

        /// <summary>
        /// This runs from CreateTraces, once the measurement's own attributes and results exist, so
        /// the traces find their availability attributes and the results are reused through the
        /// null checks instead of being built a second time.
        /// </summary>
        private void CollectReferenceWaveformDependentAttributes(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
            _defaultVisibleTraces = _defaultVisibleTraces ?? MeasurementTraces.CreateMeasurementTraces(modeAttributes, modeMarkerCollection);
            _scalarResultAttributes = _scalarResultAttributes ?? MeasurementResults.CreateMeasurementResults();
            var allTraceDataAttributes = new List<IDriverAttribute>();
            _defaultVisibleTraces.ForEach(x => allTraceDataAttributes.AddRange(x.DataAttributes));
            _measuredTraceDataAttribute = (PointWaveformAttribute)allTraceDataAttributes.Find(x => x.Tag.Equals(AttributeTag.PhaseNoise_Measured_Trace.ToString()));
            _cancellationEnabledResultAttribute = (BooleanAttribute)_scalarResultAttributes.GetAttributeFromTag(AttributeTag.PhaseNoise_Results_Cancellation_Enabled.ToString());
            // These two are looked up in the base class Attributes, not in modeAttributes, so
            // Attributes must already be filled before this runs.
            _cancellationReferencePhaseNoiseAttribute = (DoubleArrayAttribute)Attributes.GetAttributeFromTag(AttributeTag.PhaseNoise_Cancellation_ReferencePhaseNoise.ToString());
            _cancellationFrequencyAttribute = (DoubleArrayAttribute)Attributes.GetAttributeFromTag(AttributeTag.PhaseNoise_Cancellation_Frequency.ToString());
        }

        private Action CreateReferenceWaveformAction()
        {
            // These locals are captured by the returned action and live as long as it does. They
            // are only written inside the action and never read back.
            double[] frequency = null;
            double[] phaseNoise = null;
            return () =>
            {
                // Cancellation must be off when the reference is taken; otherwise the measured
                // curve already has the reference removed, and saving it would store a cancelled
                // curve as the new reference. If cancellation is on or the trace has no points,
                // both reference arrays keep their previous values.
                var cancellationEnabled = _cancellationEnabledResultAttribute.CurrentValue;
                // The loop length comes from the waveform's Capacity, so it relies on Samples
                // holding at least that many points. For example, a capacity of 3 copies points 0,
                // 1 and 2.
                var arrayLength = _measuredTraceDataAttribute.CurrentValue.Capacity;
                if (!cancellationEnabled && arrayLength > 0)
                {
                    // New arrays are allocated on every run, so the arrays assigned to the
                    // attributes on an earlier run are not overwritten afterwards.
                    frequency = new double[arrayLength];
                    phaseNoise = new double[arrayLength];
                    var measuredPoints = _measuredTraceDataAttribute.CurrentValue.Samples;
                    for (int i = 0; i < arrayLength; i++)
                    {
                        frequency[i] = measuredPoints[i].X;
                        phaseNoise[i] = measuredPoints[i].Y;
                    }

                    // Phase noise is assigned before frequency. Both arrays come from the same
                    // points, so index i of each describes one offset, for example frequency[0]
                    // paired with phaseNoise[0].
                    _cancellationReferencePhaseNoiseAttribute.CurrentValue = phaseNoise;
                    _cancellationFrequencyAttribute.CurrentValue = frequency;
                }
            };
        }

        /// <summary>
        /// This is static and shared by all instances. Changing it changes which settings affect
        /// the capture configuration.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.CenterFrequency, AttributeTag.PhaseNoise_StartFrequency, AttributeTag.PhaseNoise_StopFrequency, AttributeTag.PhaseNoise_RBWPercentage
        };
    }
}
