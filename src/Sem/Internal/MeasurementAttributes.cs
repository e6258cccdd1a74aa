/*
 * Builds the fixed set of driver attribute descriptors for one measurement: the enabled flag,
 * power units, reference type, sweep time (auto flag and interval), averaging (enabled, count,
 * type), FFT window and padding, amplitude correction type, all-traces flag and analysis thread
 * count. Every descriptor comes from an AttributeFactory method and gets the same public access,
 * automatic update behaviour, "SpecAnSignal" scope at index 0, acquisition flag,
 * non-reset-sensitive flag and folder. The class holds no state between calls, and each call
 * builds new descriptors. The only link between descriptors is that the sweep time interval's
 * state checker names the auto sweep time attribute by its tag string.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    /// <summary>
    /// Static holder with no fields besides the folder constant, so the method can be called any
    /// number of times without shared mutable state.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Shared folder name passed to every descriptor below, so all of them are grouped under
        /// one folder.
        /// </summary>
        private const string MeasurementFolder = "Spectral Emission Mask";

        #region Measurement

        /// <summary>
        /// Returns measurement specific attributes that are dynamically created through API.
        /// These are collected from the constants defined in <see cref="AttributeTag"/> to ensure consistency.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A new list per call, so callers never share descriptor or checker instances; entries
            // keep the order of the Add calls below.
            var attributes = new List<IDriverAttribute>();

            // The enabled flag uses a dedicated factory method that also takes the identifier and
            // measurement name from Measurement. The state checker and disableAbort are passed
            // after the named arguments; that is legal C# only because they sit in their own
            // parameter positions.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            id: Measurement.MeasurementEnabledAttributeIdentifier,
            publicId: 1081383,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            measurementName: Measurement.MeasurementName,
            name: AttributeTag.SEM_MeasurementEnabled.ToString(),
            folder: MeasurementFolder,
            new DefaultStateChecker(),
            disableAbort: false));

            // Enum attributes map long codes to display strings. The default must be one of the
            // dictionary keys: here 0L selects "dBm", and 1L selects "dBm/Hz".
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081372,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Power Units",
            name: AttributeTag.SEM_PowerUnits.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
             new Dictionary<long, string>
            {
                { 0L, "dBm" },
                { 1L, "dBm/Hz" }
            },
            defaultValue: 0L,
            useOldValue: true,
            checkSimulation: false));

            // Same enum pattern with two codes; the default 0L selects "Integration" rather than
            // "Peak".
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081380,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Reference Type",
            name: AttributeTag.SEM_ReferenceType.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            new Dictionary<long, string>
            {
                { 0L, "Integration" },
                { 1L, "Peak" },
            },
            defaultValue: 0L,
            useOldValue: true,
            checkSimulation: false));

            // Boolean-enum attribute defaulting to true. Its tag string is reused below by the
            // sweep time interval's state checker, so the two tags must stay in step.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
           access: AttributeAccess.Public,
           updateBehavior: UpdateBehavior.Auto,
            publicId: 1081381,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Auto Sweep Time",
            name: AttributeTag.SEM_SweepTime_Auto.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: true,
            useOldValue: true));

            // The state checker is built from the auto sweep time tag, which ties this interval's
            // state to the flag above. The default 1.000E-03 is in seconds, so one millisecond,
            // with seconds units and a SecondsFormatter. The range checker gets negative and
            // positive infinity as its bounds.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081382,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Sweep Time",
            name: AttributeTag.SEM_SweepTime_Interval.ToString(),
            folder: MeasurementFolder,
            stateChecker: new SweepTimeStateChecker(AttributeTag.SEM_SweepTime_Auto.ToString()),
            defaultValue: 1.000E-03,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Seconds),
            rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
            formatter: new SecondsFormatter(),
            useOldValue: true));

            // Averaging is split into three descriptors (enabled, count, type). This switch
            // defaults to false, so the count and type defaults below apply only when averaging is
            // turned on.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081375,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Averaging Enabled",
            name: AttributeTag.SEM_Averaging_Enabled.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: false,
            useOldValue: true));

            // Integer range 1 to Int32.MaxValue excludes zero and negative counts; the default of
            // 10 lies inside it. Units.None marks the value as a plain count.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081374,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Averaging Count",
            name: AttributeTag.SEM_Averaging_Count.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: 10,
            unitsChecker: new DefaultMetricUnitsChecker(Units.None),
            rangeChecker: new DefaultIntegerRangeChecker(1, Int32.MaxValue),
            useOldValue: true));

            // Five codes, 0L through 4L; the default 0L selects "RMS".
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081377,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Averaging Type",
            name: AttributeTag.SEM_Averaging_Type.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
             new Dictionary<long, string>
            {
                { 0L, "RMS" },
                { 1L, "Log" },
                { 2L, "Scalar" },
                { 3L, "Max" },
                { 4L, "Min" }
            },
            defaultValue: 0L,
            useOldValue: true,
            checkSimulation: false));

            // Eight window codes, 0L through 7L. The default is 1L, which selects "Flat Top", not
            // the "None" entry at 0L.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081378,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "FFT Window",
            name: AttributeTag.SEM_FFT_Window.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
             new Dictionary<long, string>
            {
                { 0L, "None" },
                { 1L, "Flat Top" },
                { 2L, "Hanning" },
                { 3L, "Hamming" },
                { 4L, "Gaussian" },
                { 5L, "Blackman" },
                { 6L, "Blackman-Harris" },
                { 7L, "Kaiser-Bessel" },
            },
            defaultValue: 1L,
            useOldValue: true,
            checkSimulation: false));

            // Defaults to -1.0 and gives the range checker infinite bounds, while a separate
            // maximumValue of 2 is also passed. It takes a formatting mode that rounds to three
            // significant digits instead of a formatter object, so -1 displays as "-1.00".
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081379,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "FFT Padding",
            name: AttributeTag.SEM_FFT_Padding.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: -1.000E+00,
            unitsChecker: new DefaultMetricUnitsChecker(Units.None),
            rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
            maximumValue: 2,
            formattingMode: DoubleFormattingMode.ROUND_TO_3_SIGNIFICANT_DIGITS,
            useOldValue: true));

            // Two codes; the default 0L selects "RF Center Frequency" over "Spectrum Frequency
            // Bin".
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
            access: AttributeAccess.Public,
            updateBehavior: UpdateBehavior.Auto,
            publicId: 1081423,
            scope: new Dictionary<string, int>
            {
                {
                    "SpecAnSignal", 0
                }
            },
            isAcquisitionAttribute: true,
            isResetSensitive: false,
            displayName: "Amplitude Correction Type",
            name: AttributeTag.SEM_AmplitudeCorrectionType.ToString(),
            folder: MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            new Dictionary<long, string>
            {
                { 0L, "RF Center Frequency" },
                { 1L, "Spectrum Frequency Bin" }
            },
            defaultValue: 0L,
            useOldValue: true,
            checkSimulation: false));

            // Uses the plain boolean factory method rather than the boolean-enum one used for the
            // sweep time and averaging switches, and defaults to true.
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                access: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.Auto,
                publicId: 1081383,
                scope: new Dictionary<string, int>
                {
            {
                "SpecAnSignal", 0
            }
                },
                isAcquisitionAttribute: true,
                isResetSensitive: false,
                displayName: "All Traces Enabled",
                name: AttributeTag.SEM_AllTracesEnabled.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: true,
                useOldValue: true));

            // Thread count is limited by the integer range checker to 1 through 10 inclusive; the
            // default of 1 is the lower bound.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                access: AttributeAccess.Public,
                updateBehavior: UpdateBehavior.Auto,
                publicId: 1081373,
                scope: new Dictionary<string, int>
                {
                    {
                        "SpecAnSignal", 0
                    }
                },
                isAcquisitionAttribute: true,
                isResetSensitive: false,
                displayName: "Number of Analysis Threads",
                name: AttributeTag.SEM_NumberofAnalysisThreads.ToString(),
                folder: MeasurementFolder,
                stateChecker: new DefaultStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(Units.None),
                rangeChecker: new DefaultIntegerRangeChecker(1, 10),
                useOldValue: true));

            // Every Add above runs with no condition, so the returned sequence always holds
            // thirteen descriptors in the order they were added.
            return attributes;
        }

        #endregion
    }
}
