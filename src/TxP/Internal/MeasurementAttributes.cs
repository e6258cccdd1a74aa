/*
 * Builds a new list of the user-editable Transmit Power settings. Each one is a read-write
 * attribute made through AttributeFactory with a display name, a tag string, the "Transmit Power"
 * folder, a state checker and a default; numeric settings also get a units checker, a range
 * checker and a formatter. The list begins with the enabled switch, whose identifier and name come
 * from Measurement, so that Measurement can find it afterwards by its tag. Most entries use
 * DefaultStateChecker, but the VBW pair and Threshold Level take checkers bound to the tag of
 * another setting in the same list.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.TxP.Internal
{
    internal static class MeasurementAttributes
    {
        #region Member Variables

        /// <summary>
        /// This is the grouping folder for every setting, and MeasurementResults uses the same text
        /// for its results.
        /// </summary>
        private const string MeasurementFolder = "Transmit Power";

        #endregion

        #region Public Methods

        /// <summary>
        /// A new list is built on each call, and no state is kept in this class between calls.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            var attributes = new List<IDriverAttribute>();

            // The enabled switch takes its identifier and display name from Measurement. Its tag
            // matches the one that Measurement.CreateAttributes searches for.
            attributes.Add( AttributeFactory.CreateMeasurementEnabledAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation,
                Measurement.MeasurementEnabledAttributeIdentifier, 1093648, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                Measurement.MeasurementName, AttributeTag.TxP_Enabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false ) );

            // The default is 0.001 s (1 ms), and values from 1e-6 s up to 100 s are accepted.
            attributes.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093634, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Measurement Interval", AttributeTag.TxP_MeasurementInterval.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.001, new DefaultMetricUnitsChecker( Units.Second ), new DefaultDoubleRangeChecker( 1e-6, 100.0 ), new SecondsFormatter(), true ) );

            // The default is 100e3 Hz, i.e. 100 kHz, with a lower bound of 1 Hz and no upper
            // bound.
            attributes.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093642, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "RBW", AttributeTag.TxP_RBW.ToString(), MeasurementFolder, new DefaultStateChecker(), 100e3, new DefaultMetricUnitsChecker( Units.Hertz ), new DefaultDoubleRangeChecker( 1.0, double.PositiveInfinity ), new FrequencyFormatter(), true ) );

            // The enum keys are not in order: the default 1L maps to "Gaussian", while "None" and
            // "RRC" use keys 5L and 6L. Values must therefore be picked by key, not by list
            // position.
            attributes.Add( AttributeFactory.CreateEnumAttribute<long>( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093643, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "RBW Filter Type", AttributeTag.TxP_RBWFilterType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>
                {
                    { 5L, "None" },
                    { 1L, "Gaussian" },
                    { 2L, "Flat" },
                    { 6L, "RRC" }
                }, 1L, true, false ) );

            // A fraction from 0 to 1 with a default of 0.1, shown fixed to 2 decimals (0.1
            // displays as 0.10).
            attributes.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093641, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "RRC Alpha", AttributeTag.TxP_RRCAlpha.ToString(), MeasurementFolder, new DefaultStateChecker(), 0.1, new DefaultMetricUnitsChecker( Units.Unitless ), new DefaultDoubleRangeChecker( 0.0, 1.0 ), 2, DoubleFormattingMode.FixedPrecision, true ) );

            // Auto VBW is on by default, and its tag is handed to the state checkers of the next
            // two settings.
            attributes.Add( AttributeFactory.CreateBooleanEnumAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093655, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Auto VBW", AttributeTag.TXP_VBWFilter_AutoBandwidth.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true ) );

            // The VBW checker gets the Auto VBW tag with false, and the ratio checker gets it with
            // true, so the two are keyed to opposite Auto VBW values. The default VBW is 30e3 Hz.
            attributes.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093656, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "VBW", AttributeTag.TXP_VBWFilter_Bandwidth.ToString(), MeasurementFolder, new VBWStateChecker(AttributeTag.TXP_VBWFilter_AutoBandwidth.ToString(), false), 30e3, new DefaultMetricUnitsChecker( Units.Hertz ), new DefaultDoubleRangeChecker( 1.0, double.PositiveInfinity ), new FrequencyFormatter(), true ) );

            // The default is 3.0 with a lower bound of 0, so unlike VBW itself a ratio of zero is
            // in range. It is shown with 3 digits in arbitrary-precision mode.
            attributes.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093657, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "VBW to RBW Ratio", AttributeTag.TXP_VBWFilter_VBWtoRBWRatio.ToString(), MeasurementFolder, new VBWStateChecker(AttributeTag.TXP_VBWFilter_AutoBandwidth.ToString(), true), 3.0, new DefaultMetricUnitsChecker( Units.Unitless ), new DefaultDoubleRangeChecker( 0, double.PositiveInfinity ), 3, DoubleFormattingMode.ArbitraryPrecision, true ) );

            attributes.Add( AttributeFactory.CreateBooleanEnumAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093644, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Threshold Enabled", AttributeTag.TxP_ThresholdEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true ) );

            // The default 0L is "Relative", and this tag is passed to the units checker of
            // Threshold Level.
            attributes.Add( AttributeFactory.CreateEnumAttribute<long>( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093646, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Threshold Type", AttributeTag.TxP_ThresholdType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0L, "Relative" }, { 1L, "Absolute" } }, 0L, true, false ) );

            // LevelTypeUnitsChecker is handed the Threshold Type tag instead of a fixed unit. The
            // default is -20.0, there is no range limit, and values show 2 decimals.
            attributes.Add( AttributeFactory.CreateDoubleAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093645, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Threshold Level", AttributeTag.TxP_ThresholdLevel.ToString(), MeasurementFolder, new DefaultStateChecker(), -20.0, new LevelTypeUnitsChecker( AttributeTag.TxP_ThresholdType.ToString() ), new DefaultDoubleRangeChecker( double.NegativeInfinity, double.PositiveInfinity ), 2, DoubleFormattingMode.FixedPrecision, true ) );

            attributes.Add( AttributeFactory.CreateBooleanEnumAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093638, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Averaging Enabled", AttributeTag.TxP_AveragingEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), false, true ) );

            // The default is 10 and the minimum is 1, so a count of zero falls outside the range
            // checker's bounds.
            attributes.Add( AttributeFactory.CreateIntegerAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093637, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Averaging Count", AttributeTag.TxP_AveragingCount.ToString(), MeasurementFolder, new DefaultStateChecker(), 10L, new DefaultMetricUnitsChecker( Units.Unitless ), new DefaultIntegerRangeChecker( 1, int.MaxValue ), true ) );

            // The default 0L selects "RMS", and keys 0 to 4 run in list order.
            attributes.Add( AttributeFactory.CreateEnumAttribute<long>( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093640, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Averaging Type", AttributeTag.TxP_AveragingType.ToString(), MeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0L, "RMS" }, { 1L, "Log" }, { 2L, "Scalar" }, { 3L, "Max" }, { 4L, "Min" } }, 0L, true, false ) );

            // This is a plain boolean rather than a boolean enum like the other switches, and it
            // defaults to true.
            attributes.Add( AttributeFactory.CreateBooleanAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093648, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "All Traces Enabled", AttributeTag.TxP_AllTracesEnabled.ToString(), MeasurementFolder, new DefaultStateChecker(), true, true ) );

            // An integer from 1 to 10, with a default of 1.
            attributes.Add( AttributeFactory.CreateIntegerAttribute( AttributeAccess.ReadWrite, UpdateBehavior.CommittedValueSoftwareInvalidation, 1093635, new Dictionary<string, int> { { "SpecAnSignal", 0 } }, true, false,
                "Number of Analysis Threads", AttributeTag.TxP_Num_AnalysisThreads.ToString(), MeasurementFolder, new DefaultStateChecker(), 1L, new DefaultMetricUnitsChecker( Units.Unitless ), new DefaultIntegerRangeChecker( 1, 10 ), true ) );

            return attributes;
        }

        #endregion
    }
}
