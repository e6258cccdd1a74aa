/*
 * Defines how the noise figure results are grouped. All ten result tags, with the frequency list
 * first, go into a single group keyed by the empty string.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.NF.Internal
{
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public MeasurementResultsFormatter()
        {
        }

        /// <summary>
        /// Holds the same ten tags as the attributes MeasurementResults builds. A result added
        /// there but not listed here is left out of this grouping.
        /// </summary>
        private static readonly AttributeTag[] _arrayResultAttributeTags =
        {
            AttributeTag.NF_Results_FrequencyList,
            AttributeTag.NF_Results_DUT_NoiseFigure,
            AttributeTag.NF_Results_DUT_NoiseTemperature,
            AttributeTag.NF_Results_DUT_Gain,
            AttributeTag.NF_Results_AnalyzerNoiseFigure,
            AttributeTag.NF_Results_YFactor_MeasurementYFactor,
            AttributeTag.NF_Results_YFactor_CalibrationYFactor,
            AttributeTag.NF_Results_YFactor_HotPower,
            AttributeTag.NF_Results_YFactor_ColdPower,
            AttributeTag.NF_Results_ColdSource_Power
        };

        /// <summary>
        /// Builds a new dictionary on each call, so callers never share or alter one instance. The
        /// tag order in the array above sets the order within the group.
        /// </summary>
        public override IReadOnlyDictionary<string,IEnumerable<String>> GetResultGroupings()
        {
            return new Dictionary<string, IEnumerable<string>>()
                       {
                           { string.Empty, _arrayResultAttributeTags.ToStringArray() }
                       };
        }
    }
}
