/*
 * Static factory methods that build the SpecAn attributes on top of the RFSigAn factory, plus the
 * delegate types those attributes use to call into the driver. Most methods wrap the supplied
 * selector dictionary in a DefaultSelectorStringBuilder and hand it to the attribute constructor.
 * The PAVT methods take no dictionary, and the all-segments variant receives a ready-made
 * ISelectorStringsBuilder instead. Each method returns the new attribute typed as IRFmxAttribute.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public class AttributeFactory : RFSigAn.AttributeFactory
    {
        /// <summary>
        /// Called by AMPMDownloadWaveformAttribute.Configure with the parsed waveform and with the
        /// idle-duration and signal-type values already converted to int.
        /// </summary>
        public delegate int ConfigureAMPMReferenceWaveformDelegate(IDriverOperations driverOperations, string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform, int idleDurationPresent, int signalType);

        /// <summary>
        /// Arguments are passed by position. hidden fills the constructor's configureToRFmx slot,
        /// readOnly its resultOnlyUsage, name its label, attributeId its tag, folder its grouping
        /// and resetDefault its initial value.
        /// </summary>
        public static IRFmxAttribute CreateAMPMDownloadWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, bool resetDefault, InstrumentFramework.RFSigAn.IDriverAttribute filePath, InstrumentFramework.RFSigAn.IDriverAttribute useWaveformIdleDurations, InstrumentFramework.RFSigAn.IDriverAttribute signalType, ConfigureAMPMReferenceWaveformDelegate configureReferenceWaveform)
        {
            var defaultSelectorStringBuilder = new DefaultSelectorStringBuilder(instrumentTypes);
            return new AMPMDownloadWaveformAttribute(access, updateBehavior, identifier, defaultSelectorStringBuilder, hidden, readOnly, name, attributeId, folder, stateChecker, resetDefault, filePath, useWaveformIdleDurations, signalType, configureReferenceWaveform);
        }

        /// <summary>
        /// The dictionary parameter named selectorString is the base selector dictionary, not a
        /// built string. recordNumber is kept by the attribute and passed on every fetch.
        /// </summary>
        public static IRFmxAttribute CreateIQTraceAttribute(
            AttributeAccess controllerModeAccess,
            UpdateBehavior updateBehavior,
            int identifier,
            IDictionary<string, int> selectorString,
            bool configureToRFmx,
            string label,
            string tag,
            string grouping,
            IStateChecker stateChecker,
            int recordNumber,
            FetchIQTraceDelegate fetchComplexArray,
            IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            DefaultSelectorStringBuilder defaultSelectorStringBuilder = new DefaultSelectorStringBuilder(selectorString);
            return new IQTraceAttribute(controllerModeAccess, updateBehavior, identifier, defaultSelectorStringBuilder, configureToRFmx, label, tag, grouping, stateChecker, recordNumber, fetchComplexArray, unitsChecker, plotLegendLabels);
        }

        /// <summary>
        /// Takes no access, update behavior or identifier, because NFFrequencyListModeAttribute
        /// fixes those in its own base call.
        /// </summary>
        public static IRFmxAttribute CreateNFFrequencyListModeAttribute(IDictionary<string, int> selectorString, string label, string tag, string grouping, IDictionary<NFFrequencyListMode, string> supportedEnumValuePairs, NFFrequencyListMode value, string startFrequencyTag, string stopFrequencyTag, string stepSizeTag, string numberOfPointsTag, string measurementEnabledTag, int frequencyListAttributeID, ConfigureNFFrequencyListStepDelegate configureNFFrequencyListStep, ConfigureNFFrequencyListPointsDelgate configureNFFrequencyListPoints)
        {
            return new NFFrequencyListModeAttribute(new DefaultSelectorStringBuilder(selectorString), label, tag, grouping, supportedEnumValuePairs, value, startFrequencyTag, stopFrequencyTag, stepSizeTag, numberOfPointsTag, measurementEnabledTag, frequencyListAttributeID, configureNFFrequencyListStep, configureNFFrequencyListPoints);
        }

        /// <summary>
        /// Visibility is decided by a collection of state checkers here, not by a single
        /// IStateChecker.
        /// </summary>
        public static IRFmxAttribute CreateNFRfsgPortAttribute(int identifier, IDictionary<string, int> selectorString, string label, string tag, bool configureToRFmx, IEnumerable<IStateChecker> visibilityStateCheckers)
        {
            DefaultSelectorStringBuilder defaultSelectorStringBuilder = new DefaultSelectorStringBuilder(selectorString);
            return new BasicSelectedPortAttribute(identifier, defaultSelectorStringBuilder, label, tag, configureToRFmx, visibilityStateCheckers);
        }

        /// <summary>
        /// Used in Points mode, where the list is given by a start, a stop and a count of points.
        /// </summary>
        public delegate int ConfigureNFFrequencyListPointsDelgate(IDriverOperations driverOperations, string selectorString, double startFrequency, double stopFrequency, int numberOfPoints);
        /// <summary>
        /// Used in Step mode, where the list is given by a start, a stop and a step size.
        /// </summary>
        public delegate int ConfigureNFFrequencyListStepDelegate(IDriverOperations driverOperations, string selectorString, double startFrequency, double stopFrequency, double stepSize);

        /// <summary>
        /// IQTraceAttribute passes a timeout of 2.0 and reads the records from the out parameter.
        /// There, an ArgumentException whose message holds its invalid-record code is swallowed.
        /// </summary>
        public delegate int FetchIQTraceDelegate(IDriverOperations driverOperations, string selectorString, double timeout, int recordNumber, out IEnumerable<GenericWaveform<ComplexSingle>> dataArray);
        /// <summary>
        /// The waveform is passed by ref, so the callee can fill or replace the caller's instance.
        /// </summary>
        public delegate int FetchPAVTTraceDelegate(IDriverOperations driverOperations, string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform);



        /// <summary>
        /// No selector builder is taken; the segment index is forwarded to the attribute.
        /// </summary>
        public static IRFmxAttribute CreatePAVTTraceAttribute(int segmentIndex, string label, string tag, FetchPAVTTraceDelegate fetchPAVTTraceDelegate, IUnitsChecker unitsChecker)
        {
            return new PAVTTraceAttribute(segmentIndex, label, tag, fetchPAVTTraceDelegate, unitsChecker);
        }

        /// <summary>
        /// The location-type attribute and the selector-strings builder are passed through
        /// unchanged. The fetch delegate is the RFSigAn waveform-array type, not one declared in
        /// this class.
        /// </summary>
        public static IRFmxAttribute CreatePAVTAllSegmentsTraceAttribute(EnumAttribute<long> measurementLocationTypeAttribute, string label, string tag, ISelectorStringsBuilder selectorStringsBuilder, RFSigAn.AttributeFactory.FetchWaveformArrayDelegate fetchPAVTTraceDelegate, IUnitsChecker unitsChecker)
        {
            return new PAVTAllSegmentsTraceAttribute(measurementLocationTypeAttribute, label, tag, selectorStringsBuilder, fetchPAVTTraceDelegate, unitsChecker);
        }


    }
}
