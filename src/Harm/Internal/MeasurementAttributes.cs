/*
 * Builds the flat list of Harmonics measurement settings for the SpecAn signal: a
 * measurement-enabled switch, numeric settings for the fundamental, averaging, threading and
 * harmonic count, and enumerated or boolean choices. CreateMeasurementAttributes keeps no state.
 * Each call allocates a new list and new dictionaries, checkers and formatters, so no two
 * attributes share a checker instance. Every entry carries the same signal dictionary
 * (SpecAnSignal at 0) and the same folder, and entries differ by RFmx id and AttributeTag string.
 * Two state checkers refer to another entry by its tag string, the Auto Setup Enabled tag.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>Provides methods to create Harmonics measurement attribute objects.</summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Folder name passed to every entry below; MeasurementResults uses the same "Harmonics"
        /// string for its results.
        /// </summary>
        private const string MeasurementFolder = "Harmonics";

        /// <summary>Creates a list of GenericAttribute instances belonging to the Harmonics measurement attribute interface.</summary>
        /// <returns>
        /// Returns the list of Harmonics measurement attribute definition objects.
        /// </returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // Entries are appended in a fixed order and returned in that order; typing the list as
            // IDriverAttribute lets the double, integer, enum and boolean factory results share
            // it.
            List<IDriverAttribute> attributesList = new List<IDriverAttribute>();

            // Measurement-enabled switch built by its own factory method, with identifier and name
            // taken from Measurement; it passes isResult false rather than isConfiguration. The
            // three results in MeasurementResults name its tag, Harm_MeasurementEnabled, in their
            // state checkers.
            attributesList.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                accessType: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.UpdateAll,
                attributeIdentifier: Measurement.MeasurementEnabledAttributeIdentifier,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_AllTracesEnabled,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                isSimple: true,
                isVectorSetting: false,
                measurementName: Measurement.MeasurementName,
                attributeTag: AttributeTag.Harm_MeasurementEnabled.ToString(),
                measurementFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                isResult: false));

            // Fundamental RBW in hertz: the default 100000 Hz is 100 kHz, and the range checker's
            // lower bound is 1 Hz with no upper bound, so 0.5 Hz falls outside the range. Its
            // state checker is keyed to the Auto Setup Enabled tag with the flag true, the same
            // pairing used for the fundamental measurement interval.
            attributesList.Add(AttributeFactory.CreateDoubleAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_Fundamental_RBWFilter_Bandwidth,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "RBW",
               attributeTag: AttributeTag.Harm_Fundamental_RBWFilter_Bandwidth.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new AutoAttributeBasedVisibilityStateChecker(AttributeTag.Harm_AutoSetupEnabled.ToString(), true),
               defaultValue: 100000,
               unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
               rangeChecker: new DefaultDoubleRangeChecker(1, double.PositiveInfinity),
               formatter: new FrequencyFormatter(),
               isConfiguration: true));

            // Map keys are the raw filter-type values, not list positions: None is 5 and RRC is 6,
            // so a value of 0 or 3 has no label. The default 1 is one of the keys.
            attributesList.Add(AttributeFactory.CreateEnumAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_Fundamental_RBWFilter_Type,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "RBW Filter Type",
               attributeTag: AttributeTag.Harm_Fundamental_RBWFilter_Type.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               valueMap: new Dictionary<long, string> { { 5, "None" }, { 1, "Gaussian" }, { 2, "Flat" }, { 6, "RRC" } },
               defaultValue: 1, // Rbw_Filter_Type.Rbw_Filter_Type_Gaussian
               visible: true,
               isConfiguration: false));

            // Unitless alpha, bounded to 0 through 1 with default 0.1, shown in compact formatting
            // instead of through a unit formatter. Its state checker is the default one, so
            // nothing here ties its state to the filter type being RRC.
            attributesList.Add(AttributeFactory.CreateDoubleAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_Fundamental_RBWFilter_Alpha,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "RRC Alpha",
               attributeTag: AttributeTag.Harm_Fundamental_RBWFilter_Alpha.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               defaultValue: 0.1,
               unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
               rangeChecker: new DefaultDoubleRangeChecker(0, 1),
               coercionTableEntries: 2,
               formattingMode: DoubleFormattingMode.Compact,
               isConfiguration: true));

            // Fundamental interval in seconds: the default 1e-3 s is 1 ms, and the range checker
            // is unbounded on both sides, so zero and negative values pass it. It uses the same
            // Auto Setup Enabled checker pairing as RBW.
            attributesList.Add(AttributeFactory.CreateDoubleAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_Fundamental_MeasurementInterval,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "Measurement Interval",
               attributeTag: AttributeTag.Harm_Fundamental_MeasurementInterval.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new AutoAttributeBasedVisibilityStateChecker(AttributeTag.Harm_AutoSetupEnabled.ToString(), true),
               defaultValue: 1e-3,
               unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
               rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
               formatter: new SecondsFormatter(),
               isConfiguration: true));

            // Auto Setup Enabled, default true. The RBW and interval checkers above, and every
            // per-harmonic attribute in MeasurementRepeatedAttributesCollections, name this entry
            // through AttributeTag.Harm_AutoSetupEnabled.ToString() rather than a literal, so they
            // follow the enum member name.
            attributesList.Add(AttributeFactory.CreateBooleanEnumAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_AutoSetupEnabled,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "Auto Setup Enabled",
               attributeTag: AttributeTag.Harm_AutoSetupEnabled.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               defaultValue: true,
               visible: true,
               isConfiguration: false));

            // Two-choice enum whose keys are PrivateMeasurementMethod values cast to long, each
            // paired with a display label; the default is Time.
            attributesList.Add(AttributeFactory.CreateEnumAttribute<long>(
                accessType: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_MeasurementMethod,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                isSimple: true,
                isVectorSetting: false,
                displayName: "Measurement Method",
                attributeTag: AttributeTag.Harm_MeasurementMethod.ToString(),
                measurementFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueMap: new Dictionary<long, string>
                        {
                            { (long)PrivateMeasurementMethod.Time, "Time Domain" },
                            { (long)PrivateMeasurementMethod.DynamicRange, "Dynamic Range" },
                        },
                defaultValue: (long)PrivateMeasurementMethod.Time,
                visible: true,
                isConfiguration: false));

            // Noise compensation flag, default false; it is the only entry here whose state
            // checker is SpectralNoiseCompensationStateChecker, which takes no tag argument.
            attributesList.Add(AttributeFactory.CreateBooleanEnumAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_NoiseCompensation_Enabled,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "Noise Compensation Enabled",
               attributeTag: AttributeTag.Harm_NoiseCompensation_Enabled.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new SpectralNoiseCompensationStateChecker(),
               defaultValue: false,
               visible: true,
               isConfiguration: false));

            // Averaging switch, default false. The averaging count and type entries below keep
            // default state checkers, so nothing in this list links their state to this flag.
            attributesList.Add(AttributeFactory.CreateBooleanEnumAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_Averaging_Enabled,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "Averaging Enabled",
               attributeTag: AttributeTag.Harm_Averaging_Enabled.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               defaultValue: false,
               visible: true,
               isConfiguration: false));

            // Averaging count, default 10; the integer range is 1 through int.MaxValue, so 0 or a
            // negative count falls outside it.
            attributesList.Add(AttributeFactory.CreateIntegerAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_Averaging_Count,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "Averaging Count",
               attributeTag: AttributeTag.Harm_Averaging_Count.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               defaultValue: 10,
               unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
               rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
               isConfiguration: true));

            // Five averaging types keyed by AveragingType values cast to long, default RMS.
            attributesList.Add(AttributeFactory.CreateEnumAttribute<long>(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_Averaging_Type,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "Averaging Type",
               attributeTag: AttributeTag.Harm_Averaging_Type.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               valueMap: new Dictionary<long, string>
                        {
                            { (long)AveragingType.RMS, "RMS" },
                            { (long)AveragingType.Log, "Log" },
                            { (long)AveragingType.Scalar, "Scalar" },
                            { (long)AveragingType.Max, "Max" },
                            { (long)AveragingType.Min, "Min" },
                        },
               defaultValue: (long)AveragingType.RMS,
               visible: true,
               isConfiguration: false));

            // Plain boolean attribute, unlike the boolean-enum flags above, with default true.
            attributesList.Add(AttributeFactory.CreateBooleanAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_AllTracesEnabled,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "All Traces Enabled",
               attributeTag: AttributeTag.Harm_AllTracesEnabled.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               defaultValue: true,
               visible: true,
               isConfiguration: false));

            // Analysis thread count, default 1, limited to 1 through 10 by the range checker, so 0
            // or 11 falls outside it.
            attributesList.Add(AttributeFactory.CreateIntegerAttribute(
               accessType: AttributeAccess.Public,
               updateBehavior: UpdateBehavior.UpdateAll,
               rFmxAttributeId: (int)PrivateAttributeID.Harm_NumberofAnalysisThreads,
               signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
               isSimple: true,
               isVectorSetting: false,
               displayName: "Number of Analysis Threads",
               attributeTag: AttributeTag.Harm_NumberofAnalysisThreads.ToString(),
               measurementFolder: MeasurementFolder,
               stateChecker: new DefaultStateChecker(),
               defaultValue: 1,
               unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
               rangeChecker: new DefaultIntegerRangeChecker(1, 10),
               isConfiguration: true));

            // Coercible integer bounded by a Range object instead of DefaultIntegerRangeChecker,
            // and 0 harmonics is inside that range. The count attribute in
            // MeasurementRepeatedAttributesCollections repeats this id, tag, default 3 and range,
            // differing only in folder.
            attributesList.Add(AttributeFactory.CreateIntegerCoercibleAttribute(
                accessType: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.UpdateAll,
                rFmxAttributeId: (int)PrivateAttributeID.Harm_NumberofHarmonics,
                signalDictionary: new Dictionary<string, int> { { "SpecAnSignal", 0 } },
                isSimple: true,
                isVectorSetting: false,
                displayName: "Number of Harmonics",
                attributeTag: AttributeTag.Harm_NumberofHarmonics.ToString(),
                measurementFolder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 3,
                unitsChecker: new DefaultMetricUnitsChecker(Units.Unknown),
                rangeChecker: new Range(0, int.MaxValue),
                isConfiguration: true));

            // In this list the numeric entries pass isConfiguration true and the enum and boolean
            // entries pass false.
            return attributesList;
        }
    }
}
