/*
 * Plugs the PAVT measurement into the base measurement framework. CreateAttributes builds the
 * attribute list through MeasurementAttributes and caches two of its entries, which later feed
 * MeasurementEnabledAttribute and the reset step. Traces are built around the mode's measurement
 * location type attribute. Results, primary results and composite support are all empty or
 * disabled. CreateAttributes must run before MeasurementEnabledAttribute is read or the reset
 * runs, because both cached fields stay null until then.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt.Internal
{

    internal sealed class Measurement : BaseMeasurement
    {
        private readonly IMeasurementSettingsPanel _settingsPanel;
        /// <summary>
        /// Tags are kept as strings because GetAttributeFromTag matches attributes by the string
        /// form of the tag.
        /// </summary>
        private readonly string _measurementEnabledTag = AttributeTag.PAVT_MeasurementEnabled.ToString();
        private readonly string _segmentListModeAttributeTag = AttributeTag.PAVT_SegmentListMode.ToString();
        private IDriverAttribute _measurementEnabledAttribute;
        /// <summary>
        /// Filled by CreateAttributes with a one-item sequence holding only the segment list mode
        /// attribute.
        /// </summary>
        private IEnumerable<IDriverAttribute> _attributesToReset;

        /// <summary>
        /// These tags are returned as strings, in this order, by
        /// GetDataCaptureConfigurationAttributesTag.
        /// </summary>
        private static readonly AttributeTag[] _attributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.PAVT_MeasurementIntervalMode,
            AttributeTag.PAVT_MeasurementLocationType,
            AttributeTag.PAVT_NumberofSegments,
            AttributeTag.PAVT_MeasurementOffset,
            AttributeTag.PAVT_MeasurementLength
        };

        public Measurement(
            IEnumerable<IDriverAttribute> modeAttributes,
            IMarkerCollection modeMarkerCollection,
            AttributeCreationInfo attributeCreationInfo)
            : base(modeAttributes, modeMarkerCollection, attributeCreationInfo)
        {
            _settingsPanel = new SettingsPanel();
        }

        public static string MeasurementName => Strings.PAVT;

        /// <summary>
        /// MeasurementFactory reports this same value, and MeasurementAttributes passes it as the
        /// identifier of the enabled attribute, so both refer to one attribute.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier => 1077248;

        public override string Name => MeasurementName;

        public override string ShortName => MeasurementName;

        public override bool SupportsCompositeMeasurement => false;

        public override IDriverAttribute MeasurementEnabledAttribute => _measurementEnabledAttribute;

        public override IMeasurementSettingsPanel SettingsPanel => _settingsPanel;

        /// <summary>
        /// Picks the second and fourth traces by position, so Traces must hold at least four
        /// entries or ElementAt throws.
        /// </summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces => new[] { Traces.ElementAt(1), Traces.ElementAt(3), };

        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            var list = MeasurementAttributes.CreateMeasurementAttributes();
            _measurementEnabledAttribute = list.GetAttributeFromTag(_measurementEnabledTag);
            _attributesToReset = list.GetAttributeFromTag(_segmentListModeAttributeTag).ToEnumerable();

            return list;
        }

        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            return _attributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        public override IEnumerable<IDriverAttribute> CreateResults() => Enumerable.Empty<IDriverAttribute>();

        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections(AttributeCreationInfo attributeCreationInfo) => MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();

        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections() => MeasurementResultsCollections.CreateResultsCollections();

        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            // The cast throws if the location-type attribute in the mode attributes is not an
            // EnumAttribute<long>. MeasurementTraces keeps it and builds the traces from the same
            // inputs this method receives.
            var measurementLocationAttribute = (EnumAttribute<long>)modeAttributes.GetAttributeFromTag(AttributeTag.PAVT_MeasurementLocationType.ToString());
            var measurementTraces = new MeasurementTraces(measurementLocationAttribute);
            return measurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
        }

        protected override void ResetMeaurementSpecificAttributes(AttributeResetReason attributeResetReason)
        {
            // Resets only the segment list mode attribute, whatever the reset reason. It relies on
            // CreateAttributes having filled _attributesToReset first.
            _attributesToReset.ForEach(x => x.ResetValueToDefault());
        }
    }
}
