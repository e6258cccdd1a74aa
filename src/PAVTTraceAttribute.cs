/*
 * Read-only attribute for one PAVT trace segment, with decibel values over a time axis in seconds.
 * CheckState updates visibility and availability from the PAVT enabled attributes and computes the
 * units into _derivedUnits. Query fetches the trace for _segmentIndex through a delegate and
 * publishes it with those units. Query passes the units from the latest CheckState, so CheckState
 * should run first. Configure, QueryUnvalidated, QueryAuthorship and CheckForConfigure have empty
 * bodies, so this attribute never writes to the driver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    internal sealed class PAVTTraceAttribute : FloatWaveformAttribute, IRFmxTraceAttribute
    {
        private static readonly string _measurementTraceEnabledAttributeTag = AttributeTag.PAVT_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledAttributeTag = AttributeTag.PAVT_MeasurementEnabled.ToString();
        /// <summary>
        /// All instances share this dictionary, with both selector bases at index 0.
        /// </summary>
        private static readonly Dictionary<string, int> _baseSelectorString = new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } };
        private readonly IUnits _xUnits;
        /// <summary>
        /// Only CheckState assigns this, through UnitsChecker, and Query reads it.
        /// </summary>
        private IUnits? _derivedUnits;
        /// <summary>
        /// Each fetch receives this index, so each instance reads a single segment.
        /// </summary>
        private readonly int _segmentIndex;

        public PAVTTraceAttribute(int segmentIndex, string label, string tag, AttributeFactory.FetchPAVTTraceDelegate fetchPAVTTraceDelegate, IUnitsChecker unitsChecker)
            : base(AttributeUtility.GetAttributeAccessBehavior(AttributeAccess.ReadOnly, AttributeAccess.ReadOnly), UpdateBehavior.QueriedOnDeviceStatusChange, new HelpSource("RFSigAn." + tag), float.MinValue, float.MaxValue, UnitsFactory.CreateMetricUnits(Units.Decibel), true)
        {
            Identifier = 0;
            SelectorStringBuilder = new DefaultSelectorStringBuilder(_baseSelectorString);
            ConfigureToRFmx = true;

            Label = label;
            Tag = tag;
            Grouping = string.Empty;
            StateChecker = new MeasurementTraceStateChecker(_measurementEnabledAttributeTag, _measurementTraceEnabledAttributeTag);
            _segmentIndex = segmentIndex;
            FetchPAVTTraceDelegate = fetchPAVTTraceDelegate;
            UnitsChecker = unitsChecker;
            _xUnits = UnitsFactory.CreateMetricUnits(Units.Second);
            Viewable = true;
            MarkClean();
        }

        public int Identifier { get; private set; }

        public string Tag { get; private set; }

        public string Grouping { get; private set; }

        public IDictionary<string, int> SelectorStringDictionary => SelectorStringBuilder.BaseSelectorStringDictionary;

        public bool ConfigureToRFmx { get; private set; }

        public string SerializationKey => throw new NotImplementedException();

        public IUnits YAxisUnits => Units;

        public IUnits XAxisUnits => _xUnits;

        /// <summary>
        /// This is true only when the currently stored waveform holds at least one sample.
        /// </summary>
        public bool SamplesAvailable => CurrentValue.SampleCount > 0;

        /// <summary>
        /// This always returns false, so the trace never reports itself as user-authored.
        /// </summary>
        public bool IsAuthored => false;

        private ISelectorStringBuilder SelectorStringBuilder { get; set; }

        private IStateChecker StateChecker { get; set; }

        private AttributeFactory.FetchPAVTTraceDelegate FetchPAVTTraceDelegate { get; set; }

        private IUnitsChecker UnitsChecker { get; set; }

        public void Configure(IDriverOperations driverOperations, IChannelParameters? channelParameter = null)
        {
        }

        public void Query(IDriverOperations driverOperations, IChannelParameters? channelParameter = null)
        {
            if (!Available)
            {
                return;
            }

            // The delegate takes the waveform by ref, so it starts from the current value. If the
            // fetch fails, the method returns and CurrentValue stays as it was.
            var fetchedWaveform = CurrentValue;
            var calculatedSelectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.FetchActions);

            if (!this.TryQueryTrace(
                () => { FetchPAVTTraceDelegate(driverOperations, calculatedSelectorString, 2, _segmentIndex, ref fetchedWaveform); }))
            {
                return;
            }

            // The channel name comes from the fetched waveform, and the units come from the last
            // CheckState rather than from the constructor's decibel default.
            UpdateWaveform(
                fetchedWaveform,
                minimum: Minimum,
                maximum: Maximum,
                units: _derivedUnits!,
                channelName: fetchedWaveform.ChannelName);
        }

        public void QueryUnvalidated(IDriverOperations driverOperations)
        {
        }

        public void QueryAuthorship(IDriverOperations driverOperations)
        {
        }

        public void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            // Visibility, enabled state and availability all come from the same measurement-trace
            // checker. After that the units are recomputed for the next Query.
            StateChecker.CheckState(attributes, deviceCapabilities, out bool visible, out bool enabled);
            this.UpdateState(visible, enabled);
            StateChecker.CheckAvailability(deviceCapabilities, out bool isAvailable);
            this.UpdateAvailability(isAvailable);
            UnitsChecker.CheckUnits(attributes, deviceCapabilities, out _derivedUnits);
        }

        public void ResetAttribute() => throw new NotSupportedException();

        public void CheckForConfigure(
            IEnumerable<IDriverAttribute> attributes,
            IEnumerable<IDriverAttribute> changedAttributes,
            IDeviceCapabilities deviceCapabilities,
            IDriverOperations driverOperations)
        {
        }

        #region Not Supported Features

        /// <summary>
        /// Visibility depends only on the attributes that the state checker reports.
        /// </summary>
        public IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
            => StateChecker.GetAttributesCausingVisibilityChange(attributes);

        IDriverAttribute IDriverAttribute.Duplicate()
        {
            throw new NotImplementedException();
        }

        #endregion Not Supported Features

        /// <summary>
        /// Returns nominal offset from PointZero for setting attribute starting location to be near
        /// PointZero.
        /// </summary>
        /// <returns>double starting X location of marker</returns>
        public double GetInitialMarkerXLocation()
        {
            return 0;
        }

        /// <summary>
        /// Returns nominal offset from PointZero for setting attribute starting location to be near
        /// PointZero.
        /// </summary>
        /// <returns>double starting Y location of marker</returns>
        public double GetInitialMarkerYLocation()
        {
            return 0;
        }
    }
}
