// Stand-in for the instrument host's framework (not the real product): the attribute factory. The
// calling forms are in AttributeFactory.Forms.cs; the methods here build the attributes. The class
// is not static so that the plug-in's own AttributeFactory can derive from it and its bare calls
// reach these members.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public partial class AttributeFactory
    {
        protected AttributeFactory()
        {
        }

        public delegate int FetchAnalogWaveformDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);

        public delegate int FetchWaveformArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms);

        public delegate int FetchSpectrumDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum);

        public delegate int FetchSpectrumArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);

        public delegate int FetchPointWaveformDelegate(IDriverOperations driverOperations, string selectorString, double timeout, ref PointWaveform pointWaveform);

        public delegate int FetchPointArrayDelegate(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out IEnumerable<PointWaveform> pointWaveforms);

        #region Attributes of the mode

        public static IDriverAttribute CreateAutoLevelActionAttribute(string tag, Action action)
            => new ActionAttribute(AttributeAccess.ReadWrite, ActionBehavior.ExplicitSet, "Auto Level", tag, string.Empty, new DefaultStateChecker(), action, null);

        public static IDriverAttribute CreateAutoLevelAttributeWithBandwidth(string tag, IStateChecker stateChecker, IDoubleAttribute measurementIntervalAttribute, IDoubleAttribute measurementBandwidthAttribute)
            => new AutoLevelAttribute(tag, stateChecker, measurementIntervalAttribute) { MeasurementBandwidthAttribute = measurementBandwidthAttribute };

        public static DoubleAttribute CreateAutoLevelMeasurementIntervalAttribute(IDictionary<string, int> selectorString, string tag, double defaultValue, IRangeChecker<double> rangeChecker)
            => DoubleCore(AttributeAccess.ReadWrite, UpdateBehavior.None, 0, selectorString, "Measurement Interval", tag, string.Empty, null, defaultValue, new DefaultMetricUnitsChecker(Units.Second), rangeChecker, new SecondsFormatter());

        /// <summary>The reference level shown in dBm, read from the reference level attribute on the device.</summary>
        public static IDriverAttribute CreateReferenceLevelInDbmUnitAttribute(IDictionary<string, int> selectorString, string tag, string folder, int referenceLevelIdentifier)
            => DoubleCore(AttributeAccess.Read, UpdateBehavior.None, referenceLevelIdentifier, selectorString, "Reference Level (dBm)", tag, folder, null, 0, new DefaultMetricUnitsChecker(Units.DBm), null, new PowerLevelFormatter());

        /// <summary>The reference level in the measurement's power units.</summary>
        public static IDriverAttribute CreateReferenceLevelInPowerUnitAttribute(IDictionary<string, int> selectorString, string tag, string folder, int rfArbIdReferenceLevel, int rfArbIdPowerUnit)
            => new ReferenceLevelInPowerUnitAttribute(selectorString, tag, folder, rfArbIdReferenceLevel, rfArbIdPowerUnit);

        public static IDriverAttribute CreateSelectedPathAttribute(int identifier, IDictionary<string, int> selectorString, string tag, string label, IStateChecker stateChecker)
            => new StringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.None, identifier, new DefaultSelectorStringBuilder(selectorString), true, label, tag, string.Empty, stateChecker, string.Empty);

        /// <summary>Start of a start / stop pair that the device keeps as centre frequency and span.</summary>
        public static IDriverAttribute CreateStartFrequencyAttribute(IDictionary<string, int> selectorString, string label, string tag, string folder, string otherTag,
            int rfArbIdStart, int rfArbIdStop, IRangeChecker<double> rangeChecker, ValueFormatter formatter)
            => new StartStopFrequencyAttribute(true, selectorString, label, tag, folder, otherTag, rfArbIdStart, rfArbIdStop, rangeChecker, formatter);

        public static IDriverAttribute CreateStopFrequencyAttribute(IDictionary<string, int> selectorString, string label, string tag, string folder, string otherTag,
            int rfArbIdStart, int rfArbIdStop, IRangeChecker<double> rangeChecker, ValueFormatter formatter)
            => new StartStopFrequencyAttribute(false, selectorString, label, tag, folder, otherTag, rfArbIdStart, rfArbIdStop, rangeChecker, formatter);

        public static IDriverAttribute CreateTriggerTypeAttribute(int identifier, IDictionary<string, int> selectorString, string tag, string folder, int defaultValue,
            int digitalEdgeTriggerSourceAttribute, int iqPowerEdgeTriggerLevelAttribute)
            => EnumCore(AttributeAccess.ReadWrite, UpdateBehavior.None, identifier, selectorString, "Trigger Type", tag, folder, null,
                new Dictionary<long, string>
                {
                    { (long)RFmxTriggerType.None, "None" },
                    { (long)RFmxTriggerType.DigitalEdge, "Digital Edge" },
                    { (long)RFmxTriggerType.IQPowerEdge, "IQ Power Edge" },
                    { (long)RFmxTriggerType.Software, "Software" },
                },
                (long)defaultValue);

        #endregion

        #region Attributes of a marker

        public static IDriverAttribute CreateMarkerTypeAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString,
            bool hwReadOnly, string identifier, string label, string folder, IStateChecker stateChecker, IDictionary<long, string> typeValues, int defaultValue,
            string numberOfMarkersAttribute, string xLocationAttribute, string yLocationAttribute, string traceAttribute, string typeAttribute,
            string referenceMarkerNumberAttribute, string fixedReferenceDeltaAttribute, Dictionary<long, string> markerTraceToTraceTag, Dictionary<long, MarkerType> markerTypeToMarkerTypeEnum)
            => EnumCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, stateChecker, typeValues, (long)defaultValue);

        public static IDriverAttribute CreateReferenceMarkerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString,
            string identifier, string label, string folder, Dictionary<long, string> values, int defaultValue, int markerIndex, string typeAttribute, string numberOfMarkersAttribute)
            => new ReferenceMarkerAttribute(access, updateBehavior, identifierValue, new DefaultSelectorStringBuilder(selectorString), identifier, label, folder, values, defaultValue,
                markerIndex, numberOfMarkersAttribute);

        public static IDriverAttribute CreateMarkerPeakSearchAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString,
            bool coerced, string identifier, string label, string folder, IStateChecker stateChecker, Dictionary<MarkerPeakSearch, string> values, MarkerPeakSearch defaultValue,
            IDriverAttribute xLocationAttribute)
            => EnumCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, stateChecker, values, defaultValue);

        public static IDriverAttribute CreateMarkerXLocationAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString,
            bool coerced, string identifier, string label, string folder, int defaultValue, IRangeChecker<double> rangeChecker, string typeAttribute, int markerIndex,
            string traceAttribute, Dictionary<long, string> markerTraceToTraceTag)
            => DoubleCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, null, defaultValue, null, rangeChecker, null);

        public static IDriverAttribute CreateMarkerYLocationAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString,
            bool coerced, string identifier, string label, string folder, int defaultValue, IRangeChecker<double> rangeChecker, string typeAttribute, int markerIndex,
            string traceAttribute, Dictionary<long, string> markerTraceToTraceTag, int xLocationIdentifier)
            => DoubleCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, null, defaultValue, null, rangeChecker, null);

        #endregion

        #region The implementations every calling form hands on to

        internal static DoubleAttribute DoubleCore(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string name,
            string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter)
            => new DoubleAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, false, name, tag, folder, stateChecker, defaultValue,
                unitsChecker, rangeChecker, formatter, true);

        internal static IntegerAttribute IntegerCore(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string name,
            string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool coercible)
            => coercible
                ? new IntegerCoercibleAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker)
                : new IntegerAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker);

        /// <summary>Without a given default, a setting starts on and a result off, until the device reports it.</summary>
        internal static BooleanAttribute BooleanCore(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string name,
            string tag, string folder, IStateChecker stateChecker, bool? defaultValue, bool asEnum)
            => asEnum
                ? new BooleanEnumAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, name, tag, folder, stateChecker, defaultValue ?? access != AttributeAccess.Read)
                : new BooleanAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, false, name, tag, folder, stateChecker, defaultValue ?? access != AttributeAccess.Read, false);

        internal static EnumAttribute<T> EnumCore<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string name,
            string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue)
            => new EnumAttribute<T>(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, name, tag, folder, stateChecker, valueMap, defaultValue);

        internal static StringEnumAttribute StringEnumCore(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string name,
            string tag, string folder, IStateChecker stateChecker, IDictionary<string, string> valueMap, string defaultValue)
            => new StringEnumAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), name, tag, folder, stateChecker, valueMap.Keys, defaultValue);

        internal static StringAttribute StringCore(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string name,
            string tag, string folder, IStateChecker stateChecker, string defaultValue)
            => new StringAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, name, tag, folder, stateChecker, defaultValue);

        internal static DoubleArrayAttribute DoubleArrayCore(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, string name,
            string tag, string folder, IStateChecker stateChecker, double[] defaultValue, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker,
            ValueFormatter formatter)
            => new DoubleArrayAttribute(access, updateBehavior, identifier, new DefaultSelectorStringBuilder(selectorString), true, name, tag, folder, stateChecker, defaultValue,
                coercionStrategy, unitsChecker, rangeChecker, formatter);

        #endregion
    }
}
