/*
 * Tells the shared results formatter how to group IM results. One group, under the localized
 * fundamental label, lists the lower and upper fundamental tone power tags as strings.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        static readonly AttributeTag[] _fundamentalResultAttributeTags =
            new AttributeTag[]
            {
                AttributeTag.IM_Results_Fundamental_LowerTonePower,
                AttributeTag.IM_Results_Fundamental_UpperTonePower,
            };

        public MeasurementResultsFormatter()
        {
        }

        /// <summary>
        /// Builds a new dictionary from the static tag array on each call, holding that single
        /// fundamental group.
        /// </summary>
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            return new Dictionary<string, IEnumerable<string>>()
            {
                { Strings.FundamentalLabel, _fundamentalResultAttributeTags.ToStringArray() }
            };
        }
    }
}
