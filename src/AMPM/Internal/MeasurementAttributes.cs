/*
 * Builds the complete set of driver attributes for the AMPM measurement in a single static call.
 * Every attribute goes under the same folder, and nearly all use the single instrument type key
 * "SpecAnSignal". Most attributes are created inline inside a list initializer. Three waveform
 * attributes are created first as locals, because the download-waveform attribute added later is
 * handed those exact instances. Several attributes are linked to another attribute by passing that
 * attribute's tag string to a state or units checker. The finished list is returned, and nothing
 * is kept in the class between calls.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using Strings = NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal
{
    /// <summary>
    /// Static class with no mutable state: apart from the folder constant, its only member is the
    /// factory method. Each call therefore rebuilds every attribute, and no two callers share a
    /// list object through this class.
    /// </summary>
    internal static class MeasurementAttributes
    {
        #region Constants

        /// <summary>
        /// Passed as the folder argument of every attribute the method creates, including the
        /// action attribute at the end. Changing this one value moves the whole group of attributes
        /// together.
        /// </summary>
        private const string MeasurementFolder = "AMPM";

        #endregion

        #region Methods

        /// <summary>
        /// The returned order is fixed. The list-initializer entries come first in source order,
        /// followed by the three waveform locals, the download-waveform attribute, then the
        /// compression-point, synchronization and action attributes in the order of the Add calls.
        /// Reordering the initializer or the Add calls changes the sequence callers enumerate. Some
        /// attributes refer to others only by tag string: the sample rate checker names the sample
        /// rate mode tag, the threshold level units checker names the threshold type tag, and two
        /// gain checkers name the gain reference tag. Renaming any of those tags must be matched in
        /// the attribute that carries it.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            #region Local Variables

            // Created before the attributes and used only by the Gain Reference Power attribute.
            // It is built from the Gain Reference tag string and the ReferencePower value, so that
            // attribute's state depends on Gain Reference holding ReferencePower. The User Defined
            // Gain attribute builds its own checker of the same type with UserDefined instead. The
            // link is purely by string, so the tag here must equal the attributeId given to the
            // Gain Reference attribute further down.
            EnumValueBasedVisibilityStateChecker<long> gainReferenceVisibilityChecker = new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.AMPM_CompressionPoint_Gain_Reference.ToString(), (long)AMPMCompressionPointGainReference.ReferencePower);

            #endregion

            #region Waveform Attributes

            // Kept in a local rather than created inline because this one instance is both added
            // to the returned list and passed as filePath to the download-waveform attribute.
            // Unlike most attributes in this method, it is not hidden. Its identifier is 0, the
            // same value the download-waveform attribute is given.
            IRFmxAttribute filePath = RFSigAn.AttributeFactory.CreateStringAttribute(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 0,
                instrumentTypes: new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 }
                },
                hidden: false,
                readOnly: false,
                name: "Waveform File Path",
                attributeId: AttributeTag.AMPM_Waveform_FilePath.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                resetDefault: string.Empty,
                validValuesExist: true);

            // Held in a local for the same reason as filePath: the download-waveform attribute
            // receives this instance as its useWaveformIdleDurations argument. It is a boolean
            // enum attribute whose reset default is false.
            IRFmxAttribute useWaveformIdleDurations = RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite, // Since the waveform idle durations attribute is hidden, the access should always be specified as ReadWrite
                updateBehavior: UpdateBehavior.None,
                identifier: 1105939,
                instrumentTypes: new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Idle Duration Present",
                attributeId: AttributeTag.AMPM_Waveform_IdleDurationPresent.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                resetDefault: false,
                validValuesExist: true);

            // The third local shared with the download-waveform attribute, passed as signalType.
            // Its two values, Modulated and Tones, are stored in the value-name map as long casts
            // of the AMPMSignalType members and are shown by the names given there. The reset
            // default is Modulated.
            IRFmxAttribute signalType = RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105930,
                instrumentTypes: new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Signal Type",
                attributeId: AttributeTag.AMPM_SignalType.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueNameMap: new Dictionary<long, string>()
                {
                    { (long)AMPMSignalType.Modulated, "Modulated" },
                    { (long)AMPMSignalType.Tones, "Tones" }
                },
                resetDefault: (long)AMPMSignalType.Modulated,
                validValuesExist: true,
                nimode: false);

            #endregion

            #region Measurement Attributes

            // Every entry here uses ReadWrite access, UpdateBehavior.None, the same one-entry
            // instrument type map, and hidden true. The measurement-enabled entry takes its
            // identifier from Measurement and carries 1105937 as a separate sequence number. The
            // AM-to-AM and AM-to-PM groups each contain one attribute named Order and one named
            // Type, so only the attributeId tells the pair apart. Ranges and defaults: sample rate
            // 120E6 Hz, i.e. 120 MHz; interval 1e-4 s, i.e. 100 µs; max timing error range 0 to
            // 20E-06 s with the default at the upper bound; threads 1 to 10, default 1; filter
            // length at least 3, default 21.
            List<IDriverAttribute> attributes = new List<IDriverAttribute>
            {
                RFSigAn.AttributeFactory.CreateMeasurementEnabledAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: Measurement.MeasurementEnabledAttributeIdentifier,
                    sequenceNumber: 1105937,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: Measurement.MeasurementName,
                    attributeId: AttributeTag.AMPM_MeasurementEnabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: false),

                RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105931,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Meas Sample Rate Mode",
                    attributeId: AttributeTag.AMPM_MeasurementSampleRate_Mode.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    valueNameMap: new Dictionary<long, string>()
                    {
                        { (long)AMPMMeasurementSampleRateMode.User, "User" },
                        { (long)AMPMMeasurementSampleRateMode.Waveform, "Reference Waveform" }
                    },
                    resetDefault: (long)AMPMMeasurementSampleRateMode.Waveform,
                    validValuesExist: true,
                    nimode: false),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105932,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Meas Sample Rate",
                    attributeId: AttributeTag.AMPM_MeasurementSampleRate_SampleRate.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new SampleRateStateChecker(AttributeTag.AMPM_MeasurementSampleRate_Mode.ToString()),
                    resetDefault: 120E6,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    formatter: new SampleRateFormatter(),
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105929,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Meas Interval",
                    attributeId: AttributeTag.AMPM_MeasurementInterval.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: 1e-4,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Second),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    formatter: new SecondsFormatter(),
                    validValuesExist: true),
                
                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105936,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "DUT Average Input Power",
                    attributeId: AttributeTag.AMPM_DUTAverageInputPower.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: -20.0,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    decimalPlaces: 2,
                    formattingMode: DoubleFormattingMode.DecimalPlaces,
                    validValuesExist: true),
                
                RFSigAn.AttributeFactory.CreateIntegerAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105922,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Order",
                    attributeId: AttributeTag.AMPM_AMtoAMCurveFit_Order.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: 7,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unitless),
                    rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105923,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Type",
                    attributeId: AttributeTag.AMPM_AMtoAMCurveFit_Type.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    valueNameMap: new Dictionary<long, string>()
                    {
                        { (long)AMPMAMtoAMCurveFitType.LeastSquare, "Least Square" },
                        { (long)AMPMAMtoAMCurveFitType.LeastAbsoluteResidual, "Least Absolute Residual" },
                        { (long)AMPMAMtoAMCurveFitType.Bisquare, "Bisquare" },
                    },
                    resetDefault: (long)AMPMAMtoAMCurveFitType.LeastAbsoluteResidual,
                    validValuesExist: true,
                    nimode: false),

                RFSigAn.AttributeFactory.CreateIntegerAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105924,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Order",
                    attributeId: AttributeTag.AMPM_AMtoPMCurveFit_Order.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: 7,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unitless),
                    rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105925,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Type",
                    attributeId: AttributeTag.AMPM_AMtoPMCurveFit_Type.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    valueNameMap: new Dictionary<long, string>()
                    {
                        { (long)AMPMAMtoPMSyncMethodType.LeastSquare, "Least Square" },
                        { (long)AMPMAMtoPMSyncMethodType.LeastAbsoluteResidual, "Least Absolute Residual" },
                        { (long)AMPMAMtoPMSyncMethodType.Bisquare, "Bisquare" }
                    },
                    resetDefault: (long)AMPMAMtoPMSyncMethodType.LeastAbsoluteResidual,
                    validValuesExist: true,
                    nimode: false),
                
                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105933,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Threshold Enabled",
                    attributeId: AttributeTag.AMPM_Threshold_Enabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: true,
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105934,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Threshold Type",
                    attributeId: AttributeTag.AMPM_Threshold_Type.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    valueNameMap: new Dictionary<long, string>()
                    {
                        { (long)AMPMThresholdType.Relative, "Relative" },
                        { (long)AMPMThresholdType.Absolute, "Absolute" }
                    },
                    resetDefault: (long)AMPMThresholdType.Relative,
                    validValuesExist: true,
                    nimode: false),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105935,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Threshold Level",
                    attributeId: AttributeTag.AMPM_Threshold_Level.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: -20.0,
                    unitsChecker: new LevelTypeUnitsChecker(AttributeTag.AMPM_Threshold_Type.ToString()),
                    rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    decimalPlaces: 2,
                    formattingMode: DoubleFormattingMode.DecimalPlaces,
                    validValuesExist: true),
                
                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105953,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Frequency Offset Correction Enabled",
                    attributeId: AttributeTag.AMPM_FrequencyOffsetCorrectionEnabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: true,
                    validValuesExist: true),
                
                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105961,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "I/Q Origin Offset Correction Enabled",
                    attributeId: AttributeTag.AMPM_IQOriginOffsetCorrectionEnabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: true,
                    validValuesExist: true),
                
                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105969,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "AM to AM Enabled",
                    attributeId: AttributeTag.AMPM_AMtoAM_Enabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: true,
                    validValuesExist: true),
                
                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105970,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "AM to PM Enabled",
                    attributeId: AttributeTag.AMPM_AMtoPM_Enabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: true,
                    validValuesExist: true),
                
                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105971,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "EVM Enabled",
                    attributeId: AttributeTag.AMPM_EVM_Enabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: true,
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105967,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Equalizer Mode",
                    attributeId: AttributeTag.AMPM_Equalizer_Mode.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    valueNameMap: new Dictionary<long, string>()
                    {
                        { (long)AMPMEqualizerMode.Off, "Off" },
                        { (long)AMPMEqualizerMode.Train, "Train" }
                    },
                    resetDefault: (long)AMPMEqualizerMode.Off,
                    validValuesExist: true,
                    nimode: false),

                RFSigAn.AttributeFactory.CreateIntegerAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105968,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Equalizer Filter Length",
                    attributeId: AttributeTag.AMPM_Equalizer_FilterLength.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: 21,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unitless),
                    rangeChecker: new DefaultIntegerRangeChecker(3, int.MaxValue),
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105926,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Averaging Enabled",
                    attributeId: AttributeTag.AMPM_Averaging_Enabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: false,
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateIntegerAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105927,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Averaging Count",
                    attributeId: AttributeTag.AMPM_Averaging_Count.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: 10,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unitless),
                    rangeChecker: new DefaultIntegerRangeChecker(1, int.MaxValue),
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateDoubleAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105954,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Maximum Timing Error",
                    attributeId: AttributeTag.AMPM_MaxTimingError.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: 20.0E-06,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Second),
                    rangeChecker: new DefaultDoubleRangeChecker(0.0, 20.0E-06),
                    formatter: new SecondsFormatter(),
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateBooleanAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105937,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "All Traces Enabled",
                    attributeId: AttributeTag.AMPM_AllTracesEnabled.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: true,
                    validValuesExist: true),

                RFSigAn.AttributeFactory.CreateIntegerAttribute(
                    access: AttributeAccess.ReadWrite,
                    updateBehavior: UpdateBehavior.None,
                    identifier: 1105938,
                    instrumentTypes: new Dictionary<string, int>()
                    {
                        { "SpecAnSignal", 0 }
                    },
                    hidden: true,
                    readOnly: false,
                    name: "Number of Analysis Threads",
                    attributeId: AttributeTag.AMPM_NumberofAnalysisThreads.ToString(),
                    folder: MeasurementFolder,
                    stateChecker: new DefaultStateChecker(),
                    resetDefault: 1,
                    unitsChecker: new DefaultMetricUnitsChecker(Units.Unitless),
                    rangeChecker: new DefaultIntegerRangeChecker(1, 10),
                    validValuesExist: true)
            };
            #endregion

            #region Undocumented Attributes

            // Added only after the initializer entries, so the waveform attributes come after
            // every measurement attribute in the returned sequence, even though they were created
            // first.
            attributes.Add(filePath);
            // This is the same instance the download-waveform attribute is given below. Creating a
            // second idle-duration attribute here instead would leave the list and the
            // download-waveform attribute holding different objects.
            attributes.Add(useWaveformIdleDurations);
            // Placed directly before the download-waveform attribute, which keeps the three
            // waveform attributes it refers to next to it in the returned order.
            attributes.Add(signalType);
            // Built by the unqualified AttributeFactory rather than RFSigAn.AttributeFactory, and
            // it takes AMPM-specific arguments. These are the three waveform attribute instances
            // and a method-group delegate to StaticModeOperations.ConfigureReferenceWaveform. It
            // is visible, uses identifier 0, and resets to false. Because it holds references to
            // the three locals, replacing any of them means passing the new instance here as well;
            // otherwise this attribute would hold objects other than those in the list.
            attributes.Add(AttributeFactory.CreateAMPMDownloadWaveformAttribute(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 0,
                instrumentTypes: new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 }
                },
                hidden: false,
                readOnly: false,
                name: "Download Waveform",
                attributeId: AttributeTag.AMPM_DownloadWaveform.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                resetDefault: false,
                filePath: filePath,
                useWaveformIdleDurations: useWaveformIdleDurations,
                signalType: signalType,
                configureReferenceWaveform: StaticModeOperations.ConfigureReferenceWaveform));
            // Two values, named "Input" and "Output", stored as long casts of the
            // AMPMReferencePowerType members ReferenceWaveformInput and ReferenceWaveformOutput.
            // The reset default is the input member.
            attributes.Add(RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105955,
                instrumentTypes: new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Reference Power Type",
                attributeId: AttributeTag.AMPM_ReferencePowerType.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueNameMap: new Dictionary<long, string>()
                {
                    { (long)AMPMReferencePowerType.ReferenceWaveformInput, "Input" },
                    { (long)AMPMReferencePowerType.ReferenceWaveformOutput, "Output" }
                },
                resetDefault: (long)AMPMReferencePowerType.ReferenceWaveformInput,
                validValuesExist: true,
                nimode: false));
            
            // The compression-point enabled flag, with reset default false. Its display name is
            // just "Enabled", so, like the Order and Type pairs, it is identified by its
            // attributeId rather than by name.
            attributes.Add(RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105956,
                instrumentTypes: new Dictionary<string, int>()
                {
                        { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Enabled",
                attributeId: AttributeTag.AMPM_CompressionPoint_Enabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                resetDefault: false,
                validValuesExist: true));

            // An array attribute, unlike the scalar doubles above. Its reset default is an empty
            // array, defaultForAll is 0.0, and it uses a NoCoercionStrategy. Units are checked as
            // dB, the range checker is unbounded in both directions, and values are formatted to 2
            // decimal places.
            attributes.Add(RFSigAn.AttributeFactory.CreateDoubleArrayAttribute(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105957,
                instrumentTypes: new Dictionary<string, int>()
                {
                        { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Compression Point Level",
                attributeId: AttributeTag.AMPM_CompressionPoint_Level.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                resetDefault: Array.Empty<double>(),
                defaultForAll: 0.0,
                coercionStrategy: new NoCoercionStrategy(),
                unitsChecker: new DefaultMetricUnitsChecker(Units.DB),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                decimalPlaces: 2,
                formattingMode: DoubleFormattingMode.DecimalPlaces,
                validValuesExist: true));
            
            // Four values: Auto, Reference Power, Max Gain and User Defined, with reset default
            // Auto. This attribute's tag string is the key that the state checkers of User Defined
            // Gain and Gain Reference Power both name. Changing the tag or the ReferencePower or
            // UserDefined enum members must therefore be mirrored in those checkers. With the
            // default Auto, neither checker's target value is selected.
            attributes.Add(RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105972,
                instrumentTypes: new Dictionary<string, int>()
                {
                        { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Gain Reference",
                attributeId: AttributeTag.AMPM_CompressionPoint_Gain_Reference.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueNameMap: new Dictionary<long, string>()
                {
                    { (long)AMPMCompressionPointGainReference.Auto, "Auto" },
                    { (long)AMPMCompressionPointGainReference.ReferencePower, "Reference Power" },
                    { (long)AMPMCompressionPointGainReference.MaxGain, "Max Gain" },
                    { (long)AMPMCompressionPointGainReference.UserDefined, "User Defined" }
                },
                resetDefault: (long)AMPMCompressionPointGainReference.Auto,
                validValuesExist: true,
                nimode: false));
            
            // Reset default 20.0 in dB, shown with a log-units formatter. Its state checker is
            // built inline from the Gain Reference tag and the UserDefined value. That ties it to
            // a different Gain Reference value than the shared checker used by Gain Reference
            // Power.
            attributes.Add(RFSigAn.AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105974,
                instrumentTypes: new Dictionary<string, int>()
                {
                        { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "User Defined Gain",
                attributeId: AttributeTag.AMPM_CompressionPoint_Gain_UserDefined.ToString(),
                folder: MeasurementFolder,
                stateChecker: new EnumValueBasedVisibilityStateChecker<long>(AttributeTag.AMPM_CompressionPoint_Gain_Reference.ToString(), (long)AMPMCompressionPointGainReference.UserDefined),
                resetDefault: 20.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DB),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                validValuesExist: true));
            
            // Uses the checker created at the top of the method, which is tied to Gain Reference
            // being Reference Power. Units are dBm and the reset default is -20.0. That matches
            // the DUT average input power default in number only; the two are separate attributes
            // with separate values.
            attributes.Add(RFSigAn.AttributeFactory.CreateDoubleAttribute(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105973,
                instrumentTypes: new Dictionary<string, int>()
                {
                        { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Gain Reference Power",
                attributeId: AttributeTag.AMPM_CompressionPoint_Gain_ReferencePower.ToString(),
                folder: MeasurementFolder,
                stateChecker: gainReferenceVisibilityChecker,
                resetDefault: -20.0,
                unitsChecker: new DefaultMetricUnitsChecker(Units.DBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                validValuesExist: true));
            
            // Offers Direct and Alias Protected, stored as long casts of AMPMSynchronizationMethod
            // members, with reset default Direct.
            attributes.Add(RFSigAn.AttributeFactory.CreateEnumAttribute<long>(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105962,
                instrumentTypes: new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Synchronization Method",
                attributeId: AttributeTag.AMPM_SynchronizationMethod.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                valueNameMap: new Dictionary<long, string>()
                {
                    { (long)AMPMSynchronizationMethod.Direct, "Direct" },
                    { (long)AMPMSynchronizationMethod.AliasProtected, "Alias Protected" }
                },
                resetDefault: (long)AMPMSynchronizationMethod.Direct,
                validValuesExist: true,
                nimode: false));
            
            // Its state checker is a dedicated type constructed with no arguments. The enum-based
            // checkers above are told which tag and value to follow, but any attribute this
            // checker depends on is chosen inside its own type rather than here. Reset default is
            // true.
            attributes.Add(RFSigAn.AttributeFactory.CreateBooleanEnumAttribute(
                access: AttributeAccess.ReadWrite,
                updateBehavior: UpdateBehavior.None,
                identifier: 1105963,
                instrumentTypes: new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 }
                },
                hidden: true,
                readOnly: false,
                name: "Auto Carrier Detection Enabled",
                attributeId: AttributeTag.AMPM_Carrier_Auto_Carrier_Detection_Enabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new AMPMSynchronizationMethodVisibilityStateChecker(),
                resetDefault: true,
                validValuesExist: true));

            // Added last. Unlike the other attributes, it has no identifier, instrument type map
            // or hidden flag, and it takes ActionBehavior.NonConfigurationChange. Its display name
            // comes from the Strings resources instead of a literal. The state checker is passed
            // positionally right after folder, and a ReferenceWaveformCustomVisualStrategy
            // supplies its custom visual.
            attributes.Add(RFSigAn.AttributeFactory.CreateActionAttribute(
                access: AttributeAccess.ReadWrite,
                actionBehavior: ActionBehavior.NonConfigurationChange,
                name: Strings.LoadReferenceWaveform,
                attributeId: AttributeTag.AMPM_LoadReferenceWaveformActionButton.ToString(),
                folder: MeasurementFolder,
                new DefaultStateChecker(),
            () => { },
                customVisualStrategy: new ReferenceWaveformCustomVisualStrategy()));
            #endregion

            // The list itself is returned, typed as IEnumerable. Since a new list is built on
            // every call, a caller that casts it back and changes it affects only its own copy.
            return attributes;
        }
        #endregion Methods
    }
}
