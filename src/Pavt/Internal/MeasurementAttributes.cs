/*
 * Builds the PAVT measurement's attribute list, which Measurement.CreateAttributes searches by tag
 * for the enabled and segment list mode entries. Most entries come from AttributeFactory with
 * read-write access, commit update behavior, a numeric identifier, a selector map keyed
 * "SpecAnSignal", the "PAVT" folder and a state checker. Typed entries also take a default, a
 * unit, a range and a formatter. Two entries are dedicated classes built directly. Visibility
 * checkers tie offset and length to the Uniform interval mode, and segment-zero start time to the
 * Time location type and the Step segment list mode.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Pavt.Internal
{

    internal static class MeasurementAttributes
    {
        /// <summary>
        /// This folder name is passed to every AttributeFactory call below.
        /// </summary>
        private const string MeasurementFolder = "PAVT";

        /// <summary>
        /// Builds a fresh list on every call. The defaults follow from the factory arguments.
        /// Measurement length starts at 1.0e-3 s (1 ms) and offset at 0 s, and both are limited to
        /// zero or more. Bandwidth starts at 1e7 Hz (10 MHz). Both enum attributes start at 0L,
        /// which maps to "Time" for location type and "Uniform" for interval mode. Analysis threads
        /// start at 1, within a range of 1 to 10.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Each entry carries its own AttributeTag string, which is how Measurement later finds
            // the enabled and segment list mode entries.
            var list = new List<IDriverAttribute>();
            //Enabled
            list.Add(AttributeFactory.CreateMeasurementEnabledAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, Measurement.MeasurementEnabledAttributeIdentifier, 1077255,
                new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, Measurement.MeasurementName, AttributeTag.PAVT_MeasurementEnabled.ToString(), MeasurementFolder,
                new DefaultStateChecker(), false));

            //Measurement Location Type
            list.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077250, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Measurement Location Type", AttributeTag.PAVT_MeasurementLocationType.ToString(), MeasurementFolder, new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Time" }, { 1L, "Trigger" } }, 0L, true, false));

            //Measurement Offset
            list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077253, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Measurement Offset", AttributeTag.PAVT_MeasurementOffset.ToString(), MeasurementFolder,
                    new PAVTMeasurementIntervalModeBasedVisibilityStateChecker(PAVTMeasurementIntervalMode.Uniform), 0, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));

            //Measurement Length
            list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077254, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Measurement Length", AttributeTag.PAVT_MeasurementLength.ToString(), MeasurementFolder,
                    new PAVTMeasurementIntervalModeBasedVisibilityStateChecker(PAVTMeasurementIntervalMode.Uniform), 1.0e-3, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));

            //Measurement Bandwidth
            list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077261, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Measurement Bandwidth", AttributeTag.PAVT_MeasurementBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), 1e7, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new FrequencyFormatter(), true));

            //Measurement Interval Mode
            list.Add(AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077269, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Measurement Interval Mode", AttributeTag.PAVT_MeasurementIntervalMode.ToString(), MeasurementFolder, new DefaultStateChecker(),
                new Dictionary<long, string> { { 0L, "Uniform" }, { 1L, "Variable" } }, 0L, true, false));

            // Segment list mode and segment interval use their own attribute classes rather than
            // the factory. The list mode entry is the one Measurement resets to its default on
            // every measurement-specific reset.
            list.Add(new PAVTSegmentListModeAttribute());
            list.Add(new PAVTSegmentIntervalAttribute());

            // Segment-zero start time is the only entry whose selector map also carries a
            // "pavtSegment" key, with both keys at 0. Its visibility checker is built from a Time
            // location-type check and a Step segment-list-mode check. It defaults to 0 s, ranges
            // from 0 to positive infinity and uses the seconds formatter.
            list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077252, new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "pavtSegment", 0 } }, true, false, "Segment0 Start Time", AttributeTag.PAVT_SegmentZeroMeasurementStartTime.ToString(), MeasurementFolder,
                    new VisibilityStateChecker(new List<IStateChecker>
                    {
                        new PAVTMeasurementLocationTypeBasedVisibilityStateChecker(PAVTMeasurementLocationType.Time),
                        new PAVTSegmentListModeBasedVisibilityStateChecker(PAVTSegmentListMode.Step)
                    }), 0d, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), new SecondsFormatter(), true));

            //Phase Unwrap Enabled
            list.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077267, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Phase Unwrap Enabled", AttributeTag.PAVT_PhaseUnwrapEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            //Frequency Offset Correction Enabled
            list.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077260, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Frequency Offset Correction Enabled", AttributeTag.PAVT_FrequencyOffsetCorrectionEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            //Frequency Tracking Enabled
            list.Add(AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077270, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Frequency Tracking Enabled", AttributeTag.PAVT_FrequencyTrackingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true));

            //All Traces Enabled
            list.Add(AttributeFactory.CreateBooleanAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077255, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "All Traces Enabled", AttributeTag.PAVT_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true));

            //Number of Analysis Threads
            list.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.ReadWrite, UpdateBehavior.Commit, 1077257, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false, "Number of Analysis Threads", AttributeTag.PAVT_NumberofAnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(1, 10), true));

            // Measurement.CreateAttributes caches entries from this list and then returns the list
            // itself.
            return list;
        }
    }
}
