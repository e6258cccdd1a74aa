using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IQ.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// Configures all of the traces on this measurement.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
        {
            // Order matters here: Measurement.CreateTraces takes only the first element as the
            // default visible trace, so IQ vs time must stay first. Each trace gets its own
            // collection and its own availability list; nothing is shared between them.
            return new List<ITrace>
           {
               TraceFactory.CreateIQVsTimeTrace(CreateTraceRepeatedAttributesCollection(CreateIQVsTimeRecordInstance),
                                                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                                                    Strings.IQvsTimeTraceLabel,
                                                    ConfigurationLexicon.IQVsTimeTrace),

               TraceFactory.CreateIVsTimeTrace(CreateTraceRepeatedAttributesCollection(CreateIVsTimeRecordInstance),
                                                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                                                    Strings.IvsTimeTraceLabel,
                                                    ConfigurationLexicon.IVsTimeTrace),

               TraceFactory.CreateQVsTimeTrace(CreateTraceRepeatedAttributesCollection(CreateQVsTimeRecordInstance),
                                                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                                                    Strings.QvsTimeTraceLabel,
                                                    ConfigurationLexicon.QVsTimeTrace)
           };
        }


        /// <summary>
        /// Creates the trace attribute collection.
        /// </summary>
        /// <param name="createRecordInstance">The create record instance.</param>
        /// <returns>Repeated attribute collection.</returns>
        public static IRepeatedAttributesCollection CreateTraceRepeatedAttributesCollection(RepeatedAttributesCollectionFactory.CreateInstanceDelegate createRecordInstance)
        {
            // This uses the same identifier and tag as the Number of Records setting in
            // MeasurementAttributes. Here it is coercible, sits in the "Record" folder and is
            // bounded by a Range of 1 to int.MaxValue.
            var numberOfRecords = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.IQ,
                1110275,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                true,
                false,
                "Number of Records",
                AttributeTag.IQ_NumberofRecords.ToString(),
                "Record",
                new DefaultStateChecker(),
                1,
                new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Units.Unknown),
                new Range(1, int.MaxValue),
                true);

            // The record index starts with a single choice, 0 displayed as "0", and defaults to 0.
            // Unlike the other attributes, it uses identifier 0 and UpdateBehavior.None.
            var recordIndex = AttributeFactory.CreateEnumAttribute<long>(
                 AttributeAccess.ReadWrite,
                 UpdateBehavior.None,
                 0,
                 new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                 false,
                 false,
                 "Record Index",
                 AttributeTag.IQ_Record_index.ToString(),
                 "Record",
                 new DefaultStateChecker(),
                 new Dictionary<long, string> { { 0, "0" } },
                 0,
                 true,
                 false);

            // The factory combines the record count, the record index and the delegate that builds
            // one record group from its parent collection and index.
            return RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(numberOfRecords, recordIndex, createRecordInstance);
        }

        /// <summary>
        /// Each of the three record-instance methods matches the factory's delegate shape of parent
        /// and index, and differs only in the legend labels it passes.
        /// </summary>
        private static IRepeatedAttributeGroup CreateIQVsTimeRecordInstance(IRepeatedAttributesCollection parent, int index)
        {
            return CreateRecordInstance(parent, index, new List<string> { Strings.IvsTimeTracePlotLabel, Strings.QvsTimeTracePlotLabel });
        }

        private static IRepeatedAttributeGroup CreateIVsTimeRecordInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The single-component traces pass empty label lists rather than null.
            return CreateRecordInstance(parent, index, new List<string>());
        }

        private static IRepeatedAttributeGroup CreateQVsTimeRecordInstance(IRepeatedAttributesCollection parent, int index)
        {
            return CreateRecordInstance(parent, index, new List<string>());
        }

        /// <summary>
        /// Each record group holds exactly one attribute, the trace, and an empty list of nested
        /// collections. The index is passed on to the trace attribute together with the fetch
        /// operation.
        /// </summary>
        private static IRepeatedAttributeGroup CreateRecordInstance(IRepeatedAttributesCollection parent, int index, IEnumerable<string> plotLegendLabels)
        {
            // The trace filters on both SpecAnSignal and SpecAnResult at index 0, whereas the
            // settings filter only on SpecAnSignal.
            var channelFilters = new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } };

            // The trace attribute is read-only because its data comes from FetchIQTrace. Its state
            // checker is given the measurement-enabled tag for both of its tag arguments.
            IRFmxAttribute trace = AttributeFactory.CreateIQTraceAttribute(
                                                            AttributeAccess.ReadOnly,
                                                            UpdateBehavior.IQ,
                                                            0,
                                                            channelFilters,
                                                            true,
                                                            "IQ Trace",
                                                            AttributeTag.IQ_Trace.ToString(),
                                                            string.Empty,
                                                            new MeasurementTraceStateChecker(_measurementEnabledTag, _measurementEnabledTag),
                                                            index,
                                                            StaticModeOperations.FetchIQTrace,
                                                            new DefaultMetricUnitsChecker(Units.Iteration),
                                                            plotLegendLabels);

            var attributes = new List<IDriverAttribute> { trace };
            var collections = new List<IRepeatedAttributesCollection>();
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collections);
        }

        /// <summary>
        /// Gets the attributes necessary to determine trace availability.
        /// </summary>
        /// <returns>The collection of attributes necessary to determine trace availability.</returns>
        private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Returns a new one-element list on each call, holding the enabled attribute found by
            // tag among modeAttributes.
            return new List<IDriverAttribute>
                   {
                       AttributeUtility.GetAttributeFromTag(modeAttributes, _measurementEnabledTag),
                   };
        }

        /// <summary>
        /// This holds the same tag string that Measurement keeps privately and that
        /// MeasurementAttributes assigns to the enabled flag. Because it is a static readonly
        /// field, it is initialized before the static methods above read it.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.IQ_MeasurementEnabled.ToString();
    }
}
