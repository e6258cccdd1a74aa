/*
 * Describes the read-only results of the AMPM measurement as driver attribute descriptors, which a
 * caller gets from one static factory method. The method first builds two state checkers, then
 * creates sixteen attributes: eleven scalar doubles, two float arrays of curve-fit coefficients
 * and three double arrays of compression-point values. Thirteen attributes use the
 * measurement-enabled checker directly, and the three compression-point arrays share a composite
 * checker that holds that same instance. Two static readonly fields supply the folder path set on
 * every attribute and the tag string the enabled checker is built with.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFSigAn;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal
{
    /// <summary>
    /// Keeps no instance state: its output depends only on the static method and its two static
    /// readonly fields. The attributes it defines line up with the groupings in
    /// MeasurementResultsFormatter, which lists the same sixteen AttributeTag members in the same
    /// order they are created here, split into scalar, compression-point and curve-fit-coefficient
    /// sets. A result attribute added to this list therefore needs its tag added to one of those
    /// sets before it is placed in a group.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Every entry has the same base settings: AttributeAccess.Read,
        /// UpdateBehavior.SingleRecord, isSerializable true, groupingIsUserDefined true,
        /// id128IsPredefined true, _measurementFolder as its folder path, and an id128 made by
        /// calling ToString on its AttributeTag member. No two entries in the list share a numeric
        /// id, so a new entry needs an id not already used here. The method takes no arguments and
        /// reads no instrument values; it only describes attributes, so its result depends on
        /// nothing but this code and the two static fields.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            // This one instance is the stateChecker of eleven scalars and both coefficient arrays,
            // and it is also the first member of the composite below, so every attribute in the
            // returned list depends on it, either directly or through the composite. It is built
            // from _measurementEnabledTag, which the method can read even though the field is
            // declared after it: static field initializers run before a static field is first
            // read, so where the field sits in the file does not matter.
            var measurementEnabledStateChecker = new MeasurementResultStateChecker(_measurementEnabledTag);
            // Used only by the three compression-point arrays (level, input and output). It is
            // built from three checkers in this order: the shared measurement-enabled instance, an
            // AutoAttributeBasedVisibilityStateChecker keyed on the AMPM_CompressionPoint_Enabled
            // tag string with the argument true, and a CompressionPointLevelArraySizeStateChecker.
            // The scalar 1 dB Compression Point and Gain Reference results use the plain enabled
            // checker instead, so they are not tied to the compression-point enable tag. Moving an
            // attribute from one checker to the other changes which state it depends on.
            var visibilityStateChecker = new VisibilityStateChecker(new List<IStateChecker>
            {
                measurementEnabledStateChecker,
                new AutoAttributeBasedVisibilityStateChecker(AttributeTag.AMPM_CompressionPoint_Enabled.ToString(), true),
                new CompressionPointLevelArraySizeStateChecker()
            });

            // Entries come in two shapes. The eleven scalars pass maximumValue NaN and an
            // inclusive range from negative to positive infinity. The five arrays use the same
            // unbounded range and add an empty default array, maximumValue 0.0 and
            // NoCoercionStrategy. Formatting differs by result: Mean Phase Error, both curve-fit
            // residuals and both coefficient arrays use three digits in SignificantDigits mode,
            // while the other eleven use two digits in PrecisionDigits mode. Compression Point
            // Level is the only entry whose signalTypeModeDirectionIndices maps SpecAnSignal
            // alone, without the SpecAnResult entry that every other attribute has.
            var driverAttributes = new List<IDriverAttribute>
            {
                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105942,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Mean Linear Gain",
                    id128: AttributeTag.AMPM_Results_MeanLinearGain.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                 CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105949,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "1 dB Compression Point",
                    id128: AttributeTag.AMPM_Results_1dBCompressionPoint.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105975,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Gain Reference",
                    id128: AttributeTag.AMPM_Results_CompressionPoint_GainReference.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105976,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Peak Reference Power",
                    id128: AttributeTag.AMPM_Results_PeakReferencePower.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105977,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Peak Reference Power Gain",
                    id128: AttributeTag.AMPM_Results_PeakReferencePowerGain.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105944,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Mean RMS EVM",
                    id128: AttributeTag.AMPM_Results_MeanRMSEVM.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Percent),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105947,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Gain Error Range",
                    id128: AttributeTag.AMPM_Results_GainErrorRange.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105948,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Phase Error Range",
                    id128: AttributeTag.AMPM_Results_PhaseErrorRange.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Degrees),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105943,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Mean Phase Error",
                    id128: AttributeTag.AMPM_Results_MeanPhaseError.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Degrees),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 3,
                    formattingMode: DoubleFormattingMode.SignificantDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105945,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "AM to AM Curve Fit Residual",
                    id128: AttributeTag.AMPM_Results_AMtoAMCurveFitResidual.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 3,
                    formattingMode: DoubleFormattingMode.SignificantDigits,
                    isSerializable: true),

                CreateDoubleAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105946,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "AM to PM Curve Fit Residual",
                    id128: AttributeTag.AMPM_Results_AMtoPMCurveFitResidual.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    maximumValue: Double.NaN,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Degrees),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 3,
                    formattingMode: DoubleFormattingMode.SignificantDigits,
                    isSerializable: true),

                CreateFloatArrayAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105940,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "AM to AM Curve Fit Coefficient",
                    id128: AttributeTag.AMPM_Results_AMtoAMCurveFitCoefficients.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    defaultValue: new Double[0],
                    maximumValue: 0.0,
                    coercer: new NoCoercionStrategy(),
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 3,
                    formattingMode: DoubleFormattingMode.SignificantDigits,
                    isSerializable: true),

                CreateFloatArrayAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105941,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "AM to PM Curve Fit Coefficient",
                    id128: AttributeTag.AMPM_Results_AMtoPMCurveFitCoefficients.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: measurementEnabledStateChecker,
                    defaultValue: new Double[0],
                    maximumValue: 0.0,
                    coercer: new NoCoercionStrategy(),
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 3,
                    formattingMode: DoubleFormattingMode.SignificantDigits,
                    isSerializable: true),

                CreateDoubleArrayAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105957,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Compression Point Level",
                    id128: AttributeTag.AMPM_Results_CompressionPoint_Level.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: visibilityStateChecker,
                    defaultValue: new Double[0],
                    maximumValue: 0.0,
                    coercer: new NoCoercionStrategy(),
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Decibel),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleArrayAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105958,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Input Compression Point",
                    id128: AttributeTag.AMPM_Results_InputCompressionPoint.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: visibilityStateChecker,
                    defaultValue: new Double[0],
                    maximumValue: 0.0,
                    coercer: new NoCoercionStrategy(),
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),

                CreateDoubleArrayAttribute(
                    access: AttributeAccess.Read,
                    updateBehaviorType: UpdateBehavior.SingleRecord,
                    id: 1105959,
                    signalTypeModeDirectionIndices: new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } },
                    groupingIsUserDefined: true,
                    id128IsPredefined: true,
                    displayName: "Output Compression Point",
                    id128: AttributeTag.AMPM_Results_OutputCompressionPoint.ToString(),
                    nonStandardFolderPath: _measurementFolder,
                    stateChecker: visibilityStateChecker,
                    defaultValue: new Double[0],
                    maximumValue: 0.0,
                    coercer: new NoCoercionStrategy(),
                    unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
                    rangeChecker: new DefaultDoubleRangeChecker(minimumInclusive: Double.NegativeInfinity, maximumInclusive: Double.PositiveInfinity),
                    significantDigits: 2,
                    formattingMode: DoubleFormattingMode.PrecisionDigits,
                    isSerializable: true),
            };

            // Hands back the List itself under the IEnumerable type. Each call creates a new list,
            // new attributes and new checkers, so lists from separate calls share no attribute or
            // checker instances. Within one list, the two checker objects built at the top are
            // shared.
            return driverAttributes;
        }

        /// <summary>
        /// Passed as nonStandardFolderPath to all sixteen attributes, so every AMPM result sits
        /// under one path and changing this value moves all of them together.
        /// </summary>
        private static readonly string _measurementFolder = "AMPM";
        /// <summary>
        /// Enum ToString yields the member name, so the enabled checker receives AttributeTag in
        /// the same string form the attributes use for their id128 values. Both come from ToString,
        /// so the name the checker uses matches the ids.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.AMPM_MeasurementEnabled.ToString();

    }
}
