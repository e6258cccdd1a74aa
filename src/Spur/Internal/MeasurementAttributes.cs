/*
 * Builds the settings list for the Spur measurement by calling the framework's attribute factory
 * once per setting and collecting the results in insertion order. All thirteen entries are
 * read-write, use UpdateBehavior.Configuration, are filed under the same "Spur" folder and key the
 * first SpecAnSignal instance (index 0). The last four entries also fix the spurRange index at 0,
 * so they address only the first frequency range. Several entries take their state checker or
 * range checker from another attribute's tag, chiefly the number-of-ranges tag, which ties their
 * behaviour to that attribute's value at run time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using AttributeTag = NationalInstruments.RFmx.SpecAnMX.Attributes.SpurAttribute;
using MX = NationalInstruments.RFmx.SpecAnMX;
using RFSigAn = NationalInstruments.RFmx.SpecAnMX;
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using static NationalInstruments.InstrumentFramework.RFmx.RFSigAn.AttributeFactory;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    /// <summary>
    /// Stateless holder with one factory method; it keeps no fields, so every call gives a new set
    /// of attribute objects and nothing is shared between callers.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Passed as measurementFolder or attributeFolder to every attribute below, so all thirteen
        /// settings share one folder; changing this string moves all of them together.
        /// </summary>
        private const string MeasurementFolder = "Spur";

        /// <summary>
        /// Each call allocates a new list and new dictionary and checker instances per attribute,
        /// so callers may hold or change the result without affecting later calls. The method never
        /// returns null or an empty sequence.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // List<T> keeps insertion order, so the sequence returned below matches the order of
            // the Add calls, with the enable switch first and the range-level RBW last.
            var list = new List<IDriverAttribute>();
            // The enable switch is built with the dedicated measurement-enabled factory rather
            // than a generic one, takes its identifier and name from Measurement, and is the only
            // entry created with isSelectable set to false besides Averaging Enabled.
            list.Add(
#pragma warning disable format
             CreateMeasurementEnabledAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , attributeIdentifier:	Measurement.MeasurementEnabledAttributeIdentifier
                , iviNativeValue:	1089560
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , measurementName: Measurement.MeasurementName
                , attributeTag: AttributeTag.Spur_MeasurementEnabled.ToString()
                , measurementFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
#pragma warning restore format
                , isSelectable: false
#pragma warning disable format
             )
#pragma warning restore format
            );
            // Averaging on/off, defaulting to true; it is not selectable and, with
            // DefaultStateChecker, its state does not depend on any other attribute.
            list.Add(
#pragma warning disable format
             CreateBooleanEnumAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089547
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Averaging Enabled"
                , attributeTag: AttributeTag.Spur_Averaging_Enabled.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
                , isSelectable: false
                , defaultValue: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Averaging count defaults to 10 and is range-checked from 1 to 2147483647, which is
            // int.MaxValue, so zero and negative counts fall outside the allowed range while any
            // positive int is in range.
            list.Add(
#pragma warning disable format
             CreateIntegerAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089546
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Averaging Count"
                , attributeTag: AttributeTag.Spur_Averaging_Count.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
                , defaultValue: 10
                , originalUnits: new DefaultMetricUnitsChecker(Units.Unknown)
                , rangeChecker: new DefaultIntegerRangeChecker(1,2147483647)
                , isSelectable: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // The map turns the native long value into the string shown to the user; for example
            // the default native 0 is shown as "RMS" and native 3 as "Max". The keys 0 to 4 are
            // the only values this map can show.
            list.Add(
#pragma warning disable format
             CreateEnumAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089549
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Averaging Type"
                , attributeTag: AttributeTag.Spur_Averaging_Type.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
                , enumNativeToUserStringMap: new Dictionary<long, string>()
                    {
                        { 0, "RMS" },
                        { 1, "Log" },
                        { 2, "Scalar" },
                        { 3, "Max" },
                        { 4, "Min" }
                    }
                , defaultValue: 0
                , isSelectable: true
                , isAdvanced: false
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Window choice with eight native values 0 to 7; the default of 1 maps to "Flat Top",
            // not to "None", which is native 0.
            list.Add(
#pragma warning disable format
             CreateEnumAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089551
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "FFT Window"
                , attributeTag: AttributeTag.Spur_FFT_Window.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
                , enumNativeToUserStringMap: new Dictionary<long, string>()
                    {
                        { 0, "None" },
                        { 1, "Flat Top" },
                        { 2, "Hanning" },
                        { 3, "Hamming" },
                        { 4, "Gaussian" },
                        { 5, "Blackman" },
                        { 6, "Blackman-Harris" },
                        { 7, "Kaiser-Bessel" }
                    }
                , defaultValue: 1
                , isSelectable: true
                , isAdvanced: false
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Unlike the other integer settings, both checkers here read the number-of-ranges
            // attribute by its tag: the state checker is given that tag with a count of 2, and the
            // range checker uses the same tag, so which index values are accepted depends on how
            // many ranges are configured. The default is -1.
            list.Add(
#pragma warning disable format
             CreateIntegerAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089568
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Trace Range Index"
                , attributeTag: AttributeTag.Spur_TraceRangeIndex.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new MinimumCountValueBasedVisiblityStateChecker(AttributeTag.Spur_Range_NumberofRanges.ToString(), 2)
                , defaultValue: -1
                , originalUnits: new DefaultMetricUnitsChecker(Units.Unknown)
                , rangeChecker: new TraceRangeIndexRangeChecker(AttributeTag.Spur_Range_NumberofRanges.ToString())
                , isSelectable: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Two-value enum: native 0 is shown as "RF Center Frequency" and is the default,
            // native 1 as "Spectrum Frequency Bin".
            list.Add(
#pragma warning disable format
             CreateEnumAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089572
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Amplitude Correction Type"
                , attributeTag: AttributeTag.Spur_AmplitudeCorrectionType.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
                , enumNativeToUserStringMap: new Dictionary<long, string>()
                    {
                        { 0, "RF Center Frequency" },
                        { 1, "Spectrum Frequency Bin" }
                    }
                , defaultValue: 0
                , isSelectable: true
                , isAdvanced: false
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Plain boolean on/off built with CreateBooleanAttribute rather than the boolean-enum
            // factory used for Averaging Enabled and Auto RBW, and defaulting to true.
            list.Add(
#pragma warning disable format
             CreateBooleanAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089560
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "All Traces Enabled"
                , attributeTag: AttributeTag.Spur_AllTracesEnabled.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
                , defaultValue: true
                , isSelectable: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Thread count defaults to 1 and the range checker limits it from 1 to 10, unlike
            // Averaging Count, whose upper limit is int.MaxValue.
            list.Add(
#pragma warning disable format
             CreateIntegerAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089539
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Number of Analysis Threads"
                , attributeTag: AttributeTag.Spur_NumberofAnalysisThreads.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new DefaultStateChecker()
                , defaultValue: 1
                , originalUnits: new DefaultMetricUnitsChecker(Units.Unknown)
                , rangeChecker: new DefaultIntegerRangeChecker(1,10)
                , isSelectable: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // From here on, the repeated-capability map adds spurRange index 0, so each of these
            // settings applies to the first range only. The state checker is keyed on the
            // number-of-ranges tag. Its default of 500000000 in Hertz units is 500 MHz, shown
            // through FrequencyFormatter, and the range checker accepts any value from 1 Hz up to
            // positive infinity.
            list.Add(
#pragma warning disable format
             CreateDoubleAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089544
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }, { "spurRange", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Start Frequency"
                , attributeTag: AttributeTag.Spur_Range_StartFrequencyAtFirstRange.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new SingleRepeatedCollectionStateChecker(AttributeTag.Spur_Range_NumberofRanges.ToString())
                , defaultValue: 500000000
                , originalUnits: new DefaultMetricUnitsChecker(Units.Hertz)
                , rangeChecker: new DefaultDoubleRangeChecker(1,double.PositiveInfinity)
                , formatter: new FrequencyFormatter()
                , isSelectable: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Same map, checkers and formatter as Start Frequency; the default of 1500000000 Hz is
            // 1.5 GHz, which gives a default first range 1 GHz wide starting at 500 MHz. The range
            // checker here does not compare stop against start; each value is only bounded below
            // by 1 Hz.
            list.Add(
#pragma warning disable format
             CreateDoubleAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089545
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }, { "spurRange", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Stop Frequency"
                , attributeTag: AttributeTag.Spur_Range_StopFrequencyAtFirstRange.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new SingleRepeatedCollectionStateChecker(AttributeTag.Spur_Range_NumberofRanges.ToString())
                , defaultValue: 1500000000
                , originalUnits: new DefaultMetricUnitsChecker(Units.Hertz)
                , rangeChecker: new DefaultDoubleRangeChecker(1,double.PositiveInfinity)
                , formatter: new FrequencyFormatter()
                , isSelectable: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Per-range auto switch for the resolution bandwidth, defaulting to true; its tag is
            // the one the RBW entry below reads in its state checker, so these two entries depend
            // on each other through that tag.
            list.Add(
#pragma warning disable format
             CreateBooleanEnumAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089555
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }, { "spurRange", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "Auto RBW"
                , attributeTag: AttributeTag.Spur_Range_RBWFilter_AutoBandwidthAtFirstRange.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new SingleRepeatedCollectionStateChecker(AttributeTag.Spur_Range_NumberofRanges.ToString())
                , isSelectable: true
                , defaultValue: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // The state checker combines two checks in a VisibilityStateChecker: the single-range
            // check on the number-of-ranges tag, and an AutoRepeatedAttributeStateChecker that
            // reads the Auto RBW attribute above. It uses the same SpecAnSignal 0 and spurRange 0
            // map, so it reads the first range's auto setting. Its default of 10000 Hz (10 kHz) is
            // bounded only below by 1 Hz.
            list.Add(
#pragma warning disable format
             CreateDoubleAttribute(
                  access:	AttributeAccess.ReadWrite
                , updateBehavior: UpdateBehavior.Configuration
                , iviNativeValue:	1089556
                , repeatedCapabilityNamePrefixToIndexMap:	new Dictionary<string, int>() {{ "SpecAnSignal", 0 }, { "spurRange", 0 }}
                , configuration:	true
                , useViSessionForRead:	false
                , attributeName: "RBW"
                , attributeTag: AttributeTag.Spur_Range_RBWFilter_BandwidthAtFirstRange.ToString()
                , attributeFolder: MeasurementFolder
                , stateChecker: new VisibilityStateChecker(new IStateChecker[]{ new SingleRepeatedCollectionStateChecker(AttributeTag.Spur_Range_NumberofRanges.ToString()),  new AutoRepeatedAttributeStateChecker(AttributeTag.Spur_Range_RBWFilter_AutoBandwidthAtFirstRange.ToString(), new Dictionary<string, int>() {{ "SpecAnSignal", 0 }, { "spurRange", 0 }})})
                , defaultValue: 10000
                , originalUnits: new DefaultMetricUnitsChecker(Units.Hertz)
                , rangeChecker: new DefaultDoubleRangeChecker(1,double.PositiveInfinity)
                , formatter: new FrequencyFormatter()
                , isSelectable: true
#pragma warning restore format
            )
#pragma warning restore format
            );
            // Returns the filled list as IEnumerable, with thirteen entries in the order added
            // above.
            return list;
        }
    }
}
