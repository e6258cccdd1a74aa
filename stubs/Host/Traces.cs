// Stand-in for the instrument host's framework (not the real product): trace data attributes, which
// fill their value by calling the fetch delegate the plug-in hands them, and the traces built from
// them. Nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A read-only attribute whose value the host fetches from the device.</summary>
    public abstract class TraceDataAttribute<T> : DriverAttribute<T>, IRFmxTraceAttribute
    {
        protected TraceDataAttribute()
        {
            Access = AttributeAccess.ReadOnly;
        }

        protected TraceDataAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString,
            string label, string tag, string grouping, IStateChecker stateChecker, IUnitsChecker unitsChecker)
            : base(AttributeAccess.ReadOnly, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, label, tag, grouping, stateChecker, default(T))
        {
            UnitsChecker = unitsChecker;
        }

        public IUnits YAxisUnits { get; protected set; }
        public IUnits XAxisUnits { get; protected set; }

        public virtual bool SamplesAvailable => CurrentValue != null;

        public override string FormattedValue => CurrentValue == null ? "(no data)" : CurrentValue.ToString();

        public double GetInitialMarkerXLocation() => 0.0;

        public double GetInitialMarkerYLocation() => 0.0;

        protected override T Parse(string text) => throw new System.NotSupportedException(Tag + " is a trace");

        protected override void SetValueFromDevice(object value) => CurrentValue = (T)value;

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            base.CheckState(attributes, deviceCapabilities);
            YAxisUnits = DerivedUnits;
        }

        /// <summary>The selector string of this trace, with the fetch actions (snapshot results).</summary>
        protected string FetchSelectorString(IDriverOperations driverOperations)
            => SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.FetchActions);
    }

    /// <summary>One analog waveform, e.g. power versus time.</summary>
    public class FloatWaveformAttribute : TraceDataAttribute<AnalogWaveform<float>>
    {
        private readonly AttributeFactory.FetchAnalogWaveformDelegate _fetch;

        public FloatWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, HelpSource helpSource, float minimum, float maximum, IUnits units, bool viewable)
        {
            UpdateBehavior = updateBehavior;
            Minimum = minimum;
            Maximum = maximum;
            Units = units as Units;
            Viewable = viewable;
        }

        internal FloatWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string label, string tag,
            string grouping, IStateChecker stateChecker, AttributeFactory.FetchAnalogWaveformDelegate fetch, IUnitsChecker unitsChecker, Units xAxisUnits)
            : base(access, updateBehavior, identifier, selectorString, label, tag, grouping, stateChecker, unitsChecker)
        {
            _fetch = fetch;
            XAxisUnits = xAxisUnits;
            Minimum = float.MinValue;
            Maximum = float.MaxValue;
        }

        public float Minimum { get; }
        public float Maximum { get; }
        public Units Units { get; protected set; }

        public override bool SamplesAvailable => CurrentValue != null && CurrentValue.SampleCount > 0;

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            var waveform = CurrentValue;
            _fetch(driverOperations, FetchSelectorString(driverOperations), 10.0, ref waveform);
            UpdateWaveform(waveform, Minimum, Maximum, Units, waveform?.ChannelName);
        }

        /// <summary>Shows a new waveform.</summary>
        protected void UpdateWaveform(AnalogWaveform<float> waveform, float minimum, float maximum, IUnits units, string channelName)
        {
            CurrentValue = waveform;
        }
    }

    /// <summary>Several analog waveforms fetched with one selector string each.</summary>
    public class FloatWaveformArrayAttribute : TraceDataAttribute<AnalogWaveform<float>[]>
    {
        private readonly ISelectorStringsBuilder _selectorStringsBuilder;
        private readonly AttributeFactory.FetchWaveformArrayDelegate _fetch;

        public FloatWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, IncrementalUpdate incrementalUpdate, IDictionary<string, int> baseSelectorStringDictionary,
            bool configureToRFmx, string label, string tag, string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder,
            AttributeFactory.FetchWaveformArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
            : base(access, updateBehavior, 0, baseSelectorStringDictionary, label, tag, grouping, stateChecker, unitsChecker)
        {
            _selectorStringsBuilder = selectorStringsBuilder;
            _fetch = fetch;
            PlotLegendLabels = plotLegendLabels?.ToList();
        }

        public IReadOnlyList<string> PlotLegendLabels { get; }

        public override bool SamplesAvailable => CurrentValue != null && CurrentValue.Any(w => w != null && w.SampleCount > 0);

        /// <summary>Stand-in: the selector strings the builder gives, one per waveform.</summary>
        public string[] GetSelectorStrings(IDriverOperations driverOperations) => _selectorStringsBuilder.GetSelectorStrings(driverOperations);

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            base.CheckState(attributes, deviceCapabilities);
            _selectorStringsBuilder.UpdateRequiredAttributes(attributes);
        }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            _fetch(driverOperations, _selectorStringsBuilder.GetSelectorStrings(driverOperations), 10.0, out var waveforms);
            UpdateWaveform(waveforms);
        }

        protected void UpdateWaveform(AnalogWaveform<float>[] waveforms)
        {
            CurrentValue = waveforms;
        }
    }

    /// <summary>One spectrum.</summary>
    public class FloatSpectrumAttribute : TraceDataAttribute<Spectrum<float>>
    {
        private readonly AttributeFactory.FetchSpectrumDelegate _fetch;

        internal FloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string label, string tag,
            string grouping, IStateChecker stateChecker, AttributeFactory.FetchSpectrumDelegate fetch, IUnitsChecker unitsChecker)
            : base(access, updateBehavior, identifier, selectorString, label, tag, grouping, stateChecker, unitsChecker)
        {
            _fetch = fetch;
            XAxisUnits = Units.Hertz;
        }

        public override bool SamplesAvailable => CurrentValue != null && CurrentValue.SampleCount > 0;

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            var spectrum = CurrentValue;
            _fetch(driverOperations, FetchSelectorString(driverOperations), 10.0, ref spectrum);
            CurrentValue = spectrum;
        }
    }

    /// <summary>Several spectra fetched with one selector string each.</summary>
    public class FloatSpectrumArrayAttribute : TraceDataAttribute<Spectrum<float>[]>
    {
        private readonly ISelectorStringsBuilder _selectorStringsBuilder;
        private readonly AttributeFactory.FetchSpectrumArrayDelegate _fetch;

        internal FloatSpectrumArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string label, string tag,
            string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, AttributeFactory.FetchSpectrumArrayDelegate fetch, IUnitsChecker unitsChecker)
            : base(access, updateBehavior, identifier, selectorString, label, tag, grouping, stateChecker, unitsChecker)
        {
            _selectorStringsBuilder = selectorStringsBuilder;
            _fetch = fetch;
            XAxisUnits = Units.Hertz;
        }

        public override bool SamplesAvailable => CurrentValue != null && CurrentValue.Any(s => s != null && s.SampleCount > 0);

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            base.CheckState(attributes, deviceCapabilities);
            _selectorStringsBuilder.UpdateRequiredAttributes(attributes);
        }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            _fetch(driverOperations, _selectorStringsBuilder.GetSelectorStrings(driverOperations), 10.0, out var spectra);
            CurrentValue = spectra;
        }
    }

    /// <summary>One x-y point waveform.</summary>
    public class PointWaveformAttribute : TraceDataAttribute<PointWaveform>
    {
        private readonly AttributeFactory.FetchPointWaveformDelegate _fetch;

        internal PointWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string label, string tag,
            string grouping, IStateChecker stateChecker, AttributeFactory.FetchPointWaveformDelegate fetch, Units xAxisUnits, IUnitsChecker unitsChecker)
            : base(access, updateBehavior, identifier, selectorString, label, tag, grouping, stateChecker, unitsChecker)
        {
            _fetch = fetch;
            XAxisUnits = xAxisUnits;
        }

        public override bool SamplesAvailable => CurrentValue != null && CurrentValue.Capacity > 0;

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            var waveform = CurrentValue;
            _fetch(driverOperations, FetchSelectorString(driverOperations), 10.0, ref waveform);
            CurrentValue = waveform;
        }
    }

    /// <summary>Several x-y point waveforms (e.g. measured and curve fit).</summary>
    public class PointWaveformArrayAttribute : TraceDataAttribute<IEnumerable<PointWaveform>>
    {
        private readonly ISelectorStringsBuilder _selectorStringsBuilder;
        private readonly AttributeFactory.FetchPointArrayDelegate _fetch;

        internal PointWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string label, string tag,
            string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, AttributeFactory.FetchPointArrayDelegate fetch,
            IUnitsChecker unitsChecker, Units xAxisUnits, IEnumerable<string> plotLegendLabels)
            : base(access, updateBehavior, identifier, selectorString, label, tag, grouping, stateChecker, unitsChecker)
        {
            _selectorStringsBuilder = selectorStringsBuilder;
            _fetch = fetch;
            XAxisUnits = xAxisUnits;
            PlotLegendLabels = plotLegendLabels?.ToList();
        }

        public IReadOnlyList<string> PlotLegendLabels { get; }

        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            base.CheckState(attributes, deviceCapabilities);
            _selectorStringsBuilder.UpdateRequiredAttributes(attributes);
        }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            _fetch(driverOperations, _selectorStringsBuilder.GetSelectorStrings(driverOperations), 10.0, out var waveforms);
            CurrentValue = waveforms?.ToList();
        }
    }

    /// <summary>Complex waveforms (I/Q records); the plug-in's subclass does the fetching.</summary>
    public class ComplexSingleEnumerableArrayAttribute : TraceDataAttribute<GenericWaveform<ComplexSingle>[]>
    {
        public ComplexSingleEnumerableArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, HelpSource helpSource, IEnumerable<string> plotLegendLabels)
        {
            UpdateBehavior = updateBehavior;
            PlotLegendLabels = plotLegendLabels?.ToList();
            CurrentValue = new GenericWaveform<ComplexSingle>[0];
        }

        public IReadOnlyList<string> PlotLegendLabels { get; }

        protected void UpdateData(GenericWaveform<ComplexSingle>[] data)
        {
            CurrentValue = data;
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>A trace the host can show: its data attributes and what decides whether it is available.</summary>
    public interface ITrace
    {
        IEnumerable<IDriverAttribute> GetAttributesDeterminingTraceAvailability();

        /// <summary>Stand-in: the trace's label.</summary>
        string Name { get; }

        /// <summary>Stand-in: the key the configuration lexicon gives the trace.</summary>
        string Key { get; }

        /// <summary>Stand-in: the attributes holding the trace data (for a record trace, one per instance).</summary>
        IEnumerable<IDriverAttribute> DataAttributes { get; }

        /// <summary>Stand-in: the other attributes the trace reads (axes, reference level, power units).</summary>
        IEnumerable<IDriverAttribute> AxisAttributes { get; }

        /// <summary>Stand-in: the marker trace number that points markers at this trace, or -1.</summary>
        long MarkerTraceIndex { get; }

        /// <summary>Stand-in: the record or segment collection whose instances hold the data, or null.</summary>
        IRepeatedAttributesCollection Records { get; }
    }

    internal sealed class Trace : ITrace
    {
        private readonly IReadOnlyList<IDriverAttribute> _dataAttributes;
        private readonly IRepeatedAttributesCollection _collection;
        private readonly IReadOnlyList<IDriverAttribute> _availability;

        public Trace(string name, string key, IEnumerable<IDriverAttribute> dataAttributes, IEnumerable<IDriverAttribute> axisAttributes,
            IEnumerable<IDriverAttribute> availability, long markerTraceIndex = -1, IRepeatedAttributesCollection collection = null)
        {
            Name = name;
            Key = key;
            _dataAttributes = dataAttributes.ToList();
            AxisAttributes = axisAttributes.Where(a => a != null).ToList();
            _availability = (availability ?? Enumerable.Empty<IDriverAttribute>()).ToList();
            MarkerTraceIndex = markerTraceIndex;
            _collection = collection;
        }

        public string Name { get; }
        public string Key { get; }
        public IEnumerable<IDriverAttribute> AxisAttributes { get; }
        public long MarkerTraceIndex { get; }
        public IRepeatedAttributesCollection Records => _collection;

        public IEnumerable<IDriverAttribute> DataAttributes
            => _collection == null ? _dataAttributes : _collection.Instances.SelectMany(group => group.Attributes).ToList();

        public IEnumerable<IDriverAttribute> GetAttributesDeterminingTraceAvailability() => _availability;

        public override string ToString() => Name;
    }

    /// <summary>Builds the traces of the measurements.</summary>
    public static class TraceFactory
    {
        public static ITrace CreateAnalogPowerTrace(IDriverAttribute waveform, IDriverAttribute referenceLevel, IEnumerable<IDriverAttribute> availability, bool useV2Name,
            IMarkerCollection markerCollection, long markerTraceIndex, string traceLabel, string name, string key)
            => new Trace(name, key, new[] { waveform }, new[] { referenceLevel }, availability, markerTraceIndex);

        public static ITrace CreateSpectrumTrace(IDriverAttribute spectrum, IDriverAttribute centerFrequency, IDriverAttribute referenceLevel, IEnumerable<IDriverAttribute> availability,
            IDriverAttribute powerUnits, bool useV2Name, IMarkerCollection markerCollection, long markerTraceIndex, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { spectrum }, new[] { centerFrequency, referenceLevel, powerUnits }, availability, markerTraceIndex);

        public static ITrace CreateSpectrumPowerTrace(IDriverAttribute waveform, IDriverAttribute referenceLevel, IEnumerable<IDriverAttribute> availability, IDriverAttribute powerUnits,
            bool useV2Name, IMarkerCollection markerCollection, int markerTraceIndex, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { waveform }, new[] { referenceLevel, powerUnits }, availability, markerTraceIndex);

        public static ITrace CreateChPTrace(IDriverAttribute frequencyDataSource, IDriverAttribute startFrequencySource, IDriverAttribute binWidthSource,
            IEnumerable<IDriverAttribute> attributesDeterminingTraceAvailability, bool useV2Name, IMarkerCollection markerCollection, long cacheIndex, string name, string visibilityString)
            => new Trace(name, visibilityString, new[] { frequencyDataSource }, new[] { startFrequencySource, binWidthSource }, attributesDeterminingTraceAvailability, cacheIndex);

        public static ITrace CreateAcpTrace(IDriverAttribute spectrum, IDriverAttribute absolutePowers, IDriverAttribute centerFrequency, IDriverAttribute referenceLevel,
            IEnumerable<IDriverAttribute> availability, IDriverAttribute powerUnits, bool useV2Name, IMarkerCollection markerCollection, int stackOrder, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { spectrum, absolutePowers }, new[] { centerFrequency, referenceLevel, powerUnits }, availability, stackOrder);

        public static ITrace CreateSemTrace(IDriverAttribute spectrum, IDriverAttribute absoluteMask, IDriverAttribute relativeMask, IDriverAttribute centerFrequency,
            IDriverAttribute referenceLevel, IEnumerable<IDriverAttribute> availability, IDriverAttribute powerUnits, bool useV2Name, IMarkerCollection markerCollection,
            long markerTraceIndex, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { spectrum, absoluteMask, relativeMask }, new[] { centerFrequency, referenceLevel, powerUnits }, availability, markerTraceIndex);

        public static ITrace CreateCCDFTrace(IDriverAttribute gaussian, IDriverAttribute probabilities, IEnumerable<IDriverAttribute> availability, bool useV2Name,
            IMarkerCollection markerCollection, int markerTraceIndex, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { gaussian, probabilities }, Enumerable.Empty<IDriverAttribute>(), availability, markerTraceIndex);

        public static ITrace CreateHarmTrace(IDriverAttribute waveforms, IDriverAttribute first, IDriverAttribute second, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { waveforms }, new[] { first, second }, availability);

        public static ITrace CreateIMTrace(IDriverAttribute spectra, IDriverAttribute first, IDriverAttribute second, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { spectra }, new[] { first, second }, availability);

        public static ITrace CreateSpurTrace(IDriverAttribute spectra, IDriverAttribute first, IDriverAttribute second, IEnumerable<IDriverAttribute> availability,
            IDriverAttribute powerUnits, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { spectra }, new[] { first, second, powerUnits }, availability);

        public static ITrace CreateNFTrace(IDriverAttribute frequencyList, IDriverAttribute values, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { values }, new[] { frequencyList }, availability);

        public static ITrace CreatePhaseNoiseTrace(IDriverAttribute smoothed, IDriverAttribute measured, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { smoothed, measured }, Enumerable.Empty<IDriverAttribute>(), availability);

        public static ITrace CreateIQVsTimeTrace(IRepeatedAttributesCollection records, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => new Trace(traceLabel, key, Enumerable.Empty<IDriverAttribute>(), Enumerable.Empty<IDriverAttribute>(), availability, -1, records);

        public static ITrace CreateIVsTimeTrace(IRepeatedAttributesCollection records, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => CreateIQVsTimeTrace(records, availability, traceLabel, key);

        public static ITrace CreateQVsTimeTrace(IRepeatedAttributesCollection records, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => CreateIQVsTimeTrace(records, availability, traceLabel, key);

        public static ITrace CreatePAVTTrace(IRepeatedAttributesCollection segments, IEnumerable<IDriverAttribute> availability, string xAxisLabel, string traceLabel, string key)
            => new Trace(traceLabel, key, Enumerable.Empty<IDriverAttribute>(), Enumerable.Empty<IDriverAttribute>(), availability, -1, segments);

        public static ITrace CreatePAVTAllSegmentsTrace(IDriverAttribute waveforms, IEnumerable<IDriverAttribute> availability, string yAxisLabel, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { waveforms }, Enumerable.Empty<IDriverAttribute>(), availability);

        public static ITrace CreateAMPMPointWaveformsTrace(IDriverAttribute waveforms, IEnumerable<IDriverAttribute> availability, string xAxisLabel, string yAxisLabel, string traceLabel,
            Units yAxisUnits, int yMinimum, int yMaximum, string key)
            => new Trace(traceLabel, key, new[] { waveforms }, Enumerable.Empty<IDriverAttribute>(), availability);

        public static ITrace CreateAMPMProcessedAnalogWaveformTrace(IDriverAttribute waveforms, IEnumerable<IDriverAttribute> availability, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { waveforms }, Enumerable.Empty<IDriverAttribute>(), availability);

        public static ITrace CreateAMPMAnalogWaveformTrace(IDriverAttribute waveform, IEnumerable<IDriverAttribute> availability, string yAxisLabel, string traceLabel, string key)
            => new Trace(traceLabel, key, new[] { waveform }, Enumerable.Empty<IDriverAttribute>(), availability);
    }
}
