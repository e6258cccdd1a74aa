/*
 * Builds the attribute descriptions for the spur measurement's repeated range settings.
 * CreateRepeatedAttributesCollections returns a list holding one collection. That collection is
 * made from a Number of Ranges count attribute, a Range Index attribute and the
 * CreateRangeInstance method group, which it can call back with a parent and an index.
 * CreateRangeInstance asks CreateRangeAttributes for that index's attributes and wraps them in a
 * group with no child collections. Every per-range attribute gets a selector that pins
 * SpecAnSignal to 0 and spurRange to the range index, and every attribute is filed under the Spur
 * Range Configurations folder.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using RFmxSpecAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    /// <summary>
    /// Static holder for the spur range attribute definitions; it keeps no per-call state, so each
    /// call builds new attribute objects.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        #region Private property

        /// <summary>
        /// Folder name passed to every attribute here, so the count, the index and all per-range
        /// settings are grouped under one heading.
        /// </summary>
        const string RangeMeasurementFolder = "Spur Range Configurations";
        #endregion

        #region Public method
        /// <summary>
        /// Returns the top-level repeated collections for the spur measurement; the ranges are the
        /// only repeated collection it builds.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // A new list per call, so callers never share collection objects between calls.
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>();

        // The count attribute's selector holds only SpecAnSignal 0, with no spurRange key, because
        // the count applies to the signal as a whole rather than to one range. Its Range(1,
        // int.MaxValue) makes 1 the smallest count, and 1 is also the value passed before its
        // unitless checker. The second factory argument is the Range Index enum, which is
        // monitor-mode read-only and immutable, with a map holding only {0, "0"}.
        // CreateRangeInstance is passed as the callback that builds one range's group for a given
        // index.
        repeatedAttributesCollections.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(
            AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
            NISpecAnAttributeIds.SpurNumberOfRanges,
                                new Dictionary<string, int>()
                                    {
                                        { "SpecAnSignal", 0 },
                                    },
            true,
            false,
            "Number of Ranges",
            AttributeTag.Spur_Range_NumberofRanges.ToString(),
            RangeMeasurementFolder,
            new DefaultStateChecker(),
            1,
            new DefaultMetricUnitsChecker(Units.None),
            new Range(1, int.MaxValue),
            true
            ),

                AttributeFactory.CreateEnumAttribute<Int64>(
                    AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.Immutable,
                    0,
                    new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 },
                    },
            false,
            false,
                    "Range Index",
                    AttributeTag.Spur_Range_RangeIndex.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                    new Dictionary<long, string>(){
                    {0, "0"}
                    },
                    0,
                    true,
                    false),
                    CreateRangeInstance
            )
        );

        // The returned list holds exactly one collection, the spur ranges.
        return repeatedAttributesCollections;
        }


        /// <summary>
        /// Callback for the range collection: given an index, it builds that range's attributes and
        /// wraps them in a group. For example, index 2 yields attributes whose selector carries
        /// spurRange 2.
        /// </summary>
        public static IRepeatedAttributeGroup CreateRangeInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The index flows into the selector of every attribute built for this range.
            var attributes = CreateRangeAttributes(index);
            // The empty list, with capacity 0, means a range group has no nested repeated
            // collections.
            var childRepeatedAttributesCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, childRepeatedAttributesCollections);
         }

        /// <summary>
        /// Builds the full set of settings for one spur range, in a fixed sequence, each bound to
        /// this range through the shared selector values.
        /// </summary>
        private static List<IDriverAttribute> CreateRangeAttributes(int index)
        {
            // The selector addresses the driver value for this signal and range. For index 3 it is
            // {SpecAnSignal: 0, spurRange: 3}. The same selector is also passed to the auto state
            // checkers below, so they read the auto flag of this range and not of another one.
            var selector = new Dictionary<string, int>()
                                    {
                                        { "SpecAnSignal", 0 },
                                        {"spurRange", index }
                                    };

            // A new list per call, so each range gets its own attribute objects.
            var attributes = new List<IDriverAttribute>();

            // Per-range Enabled flag, read-write, with true passed as the value after its default
            // state checker.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                     AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                     NISpecAnAttributeIds.SpurRangeEnabled,
                     selector,
                    true,
                    false,
                     "Enabled",
                    AttributeTag.Spur_Range_Enabled.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                     true,
                     true)
                     );
            
            // Start frequency in hertz. The literal 500000000 is 500 MHz. The range checker
            // accepts values from 1.0 Hz up to positive infinity, and FrequencyFormatter handles
            // its display.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeStartFrequency,
                    selector,
                    true,
                    false,
                    "Start Frequency",
                    AttributeTag.Spur_Range_StartFrequency.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                    500000000,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(1.0, Double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true)
                    );

            // Stop frequency with the same units, range and formatter as the start. The literal
            // 1500000000 is 1.5 GHz, so by default the range spans 500 MHz to 1.5 GHz.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeStopFrequency,
                    selector,
                    true,
                    false,
                    "Stop Frequency",
                    AttributeTag.Spur_Range_StopFrequency.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                     1500000000,
                     new DefaultMetricUnitsChecker(Units.Hertz),
                     new DefaultDoubleRangeChecker(1.0, Double.PositiveInfinity),
                     new FrequencyFormatter(),
                     true)
                     );

            // Auto RBW flag; its tag is the one the RBW attribute's state checker looks up.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                     AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                     NISpecAnAttributeIds.SpurRangeRBWFilterAutoBandwidth,
                     selector,
                     true,
                     false,
                     "Auto RBW",
                     AttributeTag.Spur_Range_RBWFilter_AutoBandwidth.ToString(),
                     RangeMeasurementFolder,
                     new DefaultStateChecker(),
                     true,
                     true)
                     );

            // RBW value. The AutoRepeatedAttributeStateChecker gets the Auto RBW tag plus this
            // range's selector, so this attribute's state follows the Auto RBW flag of the same
            // range. The literal 10000.0 is 10 kHz, and the smallest value accepted is 1.0 Hz.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeRBWFilterBandwidth,
                    selector,
                    true,
                    false,
                    "RBW",
                    AttributeTag.Spur_Range_RBWFilter_Bandwidth.ToString(),
                    RangeMeasurementFolder,
                    new AutoRepeatedAttributeStateChecker(AttributeTag.Spur_Range_RBWFilter_AutoBandwidth.ToString(), selector),
                        10000.0,
                        new DefaultMetricUnitsChecker(Units.Hertz),
                        new DefaultDoubleRangeChecker(1.0, Double.PositiveInfinity),
                        new FrequencyFormatter(),
                        true)
                    );

            // RBW filter type enum that maps the RFmx filter-type values to the labels FFT Based,
            // Gaussian and Flat. Gaussian is the value passed after the map.
            attributes.Add(
                AttributeFactory.CreateEnumAttribute<Int64>(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeRBWFilterType,
                        selector,
                    true,
                    false,
                        "RBW Filter Type",
                        AttributeTag.Spur_Range_RBWFilter_Type.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        new Dictionary<long, string>() {
                    { (long)RFmxSpecAnRBWFilterType.Fft , "FFT Based"},
                    { (long)RFmxSpecAnRBWFilterType.Gaussian , "Gaussian"},
                    { (long)RFmxSpecAnRBWFilterType.Flat , "Flat"}},
                        (long)RFmxSpecAnRBWFilterType.Gaussian,
                        true,
                        false)
            );

            // RBW definition enum that maps three RFmx bandwidth-definition values to 3dB, Bin
            // Width and ENBW, with the 3 dB entry passed after the map. The member spelling
            // Three_Db_Wdith is the one the RFmx enum uses.
            attributes.Add(
                AttributeFactory.CreateEnumAttribute<Int64>(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeRBWFilterBandwidthDefinition,
                   selector,
                    true,
                    false,
                        "RBW Definition",
                        AttributeTag.Spur_Range_RBWFilter_BandwidthDefinition.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        new Dictionary<long, string>() {
                    { (long)RFmxSpecAnRBWFilterBandwidthDefinition.Three_Db_Wdith , "3dB"},
                    { (long)RFmxSpecAnRBWFilterBandwidthDefinition.Bin_Width , "Bin Width"},
                    { (long)RFmxSpecAnRBWFilterBandwidthDefinition.Eq_Noise_Bw , "ENBW"}},
                        (long)RFmxSpecAnRBWFilterBandwidthDefinition.Three_Db_Wdith,
                        true,
                        false)
                    );

            // VBW Auto flag; both the VBW and the VBW to RBW Ratio state checkers below key off
            // this tag.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                         AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                        NISpecAnAttributeIds.SpurRangeVBWFilterAutoBandwidth,
                         selector,
                         true,
                         false,
                        "VBW Auto",
                        AttributeTag.Spur_Range_VBWFilter_AutoBandwidth.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        true,
                        true)
                        );

             // VBW value. Its AutoRepeatedVBWStateChecker is built with false, while the ratio's
             // checker on the same VBW Auto tag is built with true. The two attributes therefore
             // get opposite settings from the one flag. The literal 30000.0 is 30 kHz.
             attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                         AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                        NISpecAnAttributeIds.SpurRangeVBWFilterBandwidth,
                        selector,
                        true,
                        false,
                        "VBW",
                        AttributeTag.Spur_Range_VBWFilter_Bandwidth.ToString(),
                        RangeMeasurementFolder,
                        new AutoRepeatedVBWStateChecker(AttributeTag.Spur_Range_VBWFilter_AutoBandwidth.ToString(),false, selector),
                        30000.0,
                        new DefaultMetricUnitsChecker(Units.Hertz),
                        new DefaultDoubleRangeChecker(1.0, Double.PositiveInfinity),
                        new FrequencyFormatter(),
                        true)
                        );

            // Unitless VBW to RBW ratio. Unlike the frequencies, its range starts at 0.0, so zero
            // is accepted. It is displayed with 3 significant digits, so for example 3.0 shows in
            // that mode.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                          AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                        NISpecAnAttributeIds.SpurRangeVBWFilterVBWToRBWRatio,
                         selector,
                         true,
                         false,
                        "VBW to RBW Ratio",
                        AttributeTag.Spur_Range_VBWFilter_VBWtoRBWRatio.ToString(),
                        RangeMeasurementFolder,
                        new AutoRepeatedVBWStateChecker(AttributeTag.Spur_Range_VBWFilter_AutoBandwidth.ToString(),true, selector),
                        3.0,
                        new DefaultMetricUnitsChecker(Units.None),
                        new DefaultDoubleRangeChecker(0.0, Double.PositiveInfinity),
                        3,
                        DoubleFormattingMode.SignificantDigits,
                        true)
                        );

            // Sweep Time Auto flag, the tag that the sweep time interval's state checker looks up
            // for this range.
            attributes.Add(
                AttributeFactory.CreateBooleanEnumAttribute(
                     AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeSweepTimeAuto,
                     selector,
                     true,
                     false,
                    "Sweep Time Auto",
                    AttributeTag.Spur_Range_SweepTime_Auto.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                    true,
                    true)
                    );

            // Sweep time interval in seconds. The literal 1.0E-03 is 1 ms, and SecondsFormatter
            // handles its display. Its state is tied to the Sweep Time Auto flag of the same
            // range, and the range checker puts no bound on the value in either direction.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeSweepTimeInterval,
                    selector,
                    true,
                    false,
                    "Sweep Time Interval",
                    AttributeTag.Spur_Range_SweepTime_Interval.ToString(),
                    RangeMeasurementFolder,
                    new AutoRepeatedAttributeStateChecker(AttributeTag.Spur_Range_SweepTime_Auto.ToString(), selector),
                    1.0E-03,
                    new DefaultMetricUnitsChecker(Units.Seconds),
                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    new SecondsFormatter(),
                    true)
                    );

            // Detector type enum with eight entries, from None through the three averaging modes.
            // None is the value passed after the map.
            attributes.Add(
                AttributeFactory.CreateEnumAttribute<Int64>(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeDetectorType,
                    selector,
                    true,
                    false,
                        "Detector Type",
                        AttributeTag.Spur_Range_Detector_Type.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        new Dictionary<long, string>() {
                    { (long)RFmxSpecAnRangeDetectorType.None , "None"},
                    { (long)RFmxSpecAnRangeDetectorType.Sample , "Sample"},
                    { (long)RFmxSpecAnRangeDetectorType.Normal , "Normal"},
                    { (long)RFmxSpecAnRangeDetectorType.Peak , "Peak"},
                    { (long)RFmxSpecAnRangeDetectorType.NegativePeak , "Negative Peak"},
                    { (long)RFmxSpecAnRangeDetectorType.AverageRms , "Average RMS"},
                    { (long)RFmxSpecAnRangeDetectorType.AverageVoltage , "Average Voltage"},
                    { (long)RFmxSpecAnRangeDetectorType.AverageLog , "Average Log"}},
                        (long)RFmxSpecAnRangeDetectorType.None,
                        true,
                        false)
        );

            // Integer detector point count. The literal 1001 is passed before the unitless
            // checker, and the integer range is 1 to Int32.MaxValue, so zero points is rejected.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeDetectorPoints,
                        selector,
                    true,
                    false,
                    "Detector Points",
                    AttributeTag.Spur_Range_Detector_Points.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                    1001,
                    new DefaultMetricUnitsChecker(Units.None),
                    new DefaultIntegerRangeChecker(1, Int32.MaxValue),
                    true)
            );

            // Absolute limit mode enum with two entries, Manual and Couple. Couple is passed after
            // the map.
            attributes.Add(
                AttributeFactory.CreateEnumAttribute<Int64>(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeAbsoluteLimitMode,
                        selector,
                    true,
                    false,
                        "Absolute Limit Mode",
                        AttributeTag.Spur_Range_AbsoluteLimit_Mode.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        new Dictionary<long, string>() {
                    { (long)RFmxSpecAnRangeAbsoluteLimitMode.Manual , "Manual"},
                    { (long)RFmxSpecAnRangeAbsoluteLimitMode.Couple , "Couple"}
                        },
                        (long)RFmxSpecAnRangeAbsoluteLimitMode.Couple,
                        true,
                        false)
        );

            // Absolute limit at the start of the range in dBm. The literal -10.0 is passed, and
            // the value is shown with 2 in CustomFormat mode. It has no range bound.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeAbsoluteLimitStart,
                    selector,
                    true,
                    false,
                    "Absolute Limit Start",
                    AttributeTag.Spur_Range_AbsoluteLimit_Start.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                    -10.0,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                        2,  
                        DoubleFormattingMode.CustomFormat,
                        true)
            );

            // Absolute limit at the stop of the range, with the same dBm units, -10.0 literal,
            // formatting and unbounded range as the start limit.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeAbsoluteLimitStop,
                    selector,
                    true,
                    false,
                    "Absolute Limit Stop",
                    AttributeTag.Spur_Range_AbsoluteLimit_Stop.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                    -10.0,
                    new DefaultMetricUnitsChecker(Units.Dbm),
                    new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                    2,
                    DoubleFormattingMode.CustomFormat,
                    true)
            );

            // Relative attenuation in dB. The literal 0.0 is passed, it has no range bound, and it
            // uses the same 2-digit custom formatting.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeRelativeAttenuation,
                        selector,
                    true,
                    false,
                        "Relative Attenuation",
                        AttributeTag.Spur_Range_RelativeAttenuation.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        0.0,
                        new DefaultMetricUnitsChecker(Units.Db),
                        new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                        2,
                        DoubleFormattingMode.CustomFormat,
                        true
             )
             );

            // Peak threshold in dBm. The literal -200.0 is passed, and any double is accepted.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangePeakThreshold,
                   selector,
                    true,
                    false,
                        "Peak Threshold",
                        AttributeTag.Spur_Range_PeakThreshold.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        -200.0,
                        new DefaultMetricUnitsChecker(Units.Dbm),
                        new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
                        2,
                        DoubleFormattingMode.CustomFormat,
                        true)
            );
            // Peak excursion in dB. Its range starts at 0.0, so negative excursions are rejected.
            // The literal 0.0 sits at that lower bound.
            attributes.Add(
                AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangePeakExcursion,
                    selector,
                    true,
                    false,
                        "Peak Excursion",
                        AttributeTag.Spur_Range_PeakExcursion.ToString(),
                        RangeMeasurementFolder,
                        new DefaultStateChecker(),
                        0.0,
                        new DefaultMetricUnitsChecker(Units.Db),
                        new DefaultDoubleRangeChecker(0.0, Double.PositiveInfinity),
                        2,
                        DoubleFormattingMode.CustomFormat,
                        true)
            );

            // Number of spurs to report. The literal 10 is passed. Its integer range starts at 0,
            // unlike detector points, so zero is accepted.
            attributes.Add(
                AttributeFactory.CreateIntegerAttribute(
                    AttributeAccess.ReadWrite, UpdateBehavior.GrayedAndHidden,
                    NISpecAnAttributeIds.SpurRangeNumberofSpurstoReport,
                       selector,
                    true,
                    false,
                    "Number of Spurs to Report",
                    AttributeTag.Spur_Range_NumberofSpurstoReport.ToString(),
                    RangeMeasurementFolder,
                    new DefaultStateChecker(),
                    10,
                    new DefaultMetricUnitsChecker(Units.None),
                        new DefaultIntegerRangeChecker(0, Int32.MaxValue),
                        true)
            );

            // Returns the 21 attributes for this range, in the order they were added.
            return attributes;

        }
        #endregion
    }
}
