/*
 * Describes how ACP results are laid out as a two-level lookup. A group identifier maps to its
 * sub-group names, and each sub-group name maps to an ordered list of pairs, each pairing an
 * attribute identifier with a display label. A caller first asks GetSubgroups for a group's
 * sub-groups, then passes each sub-group name back to get its column pairs. That second step hands
 * the lookup to the base class along with this class's sub-group table. All tables are static and
 * shared by every instance.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Acp.Internal
{
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// The order here sets the order of the returned sub-groups, Lower before Upper. Each name
        /// must also be a key in _subGroupDictionary, or the second lookup has no entry to find.
        /// </summary>
        private static readonly string[] _offsetSubGroups =
            [
                "Lower",
                "Upper"
            ];

        /// <summary>
        /// Only "Offset" is a known group, so any other identifier gets an empty sequence from
        /// GetSubgroups.
        /// </summary>
        private static readonly Dictionary<string, string[]> _groupDictionary =
            new Dictionary<string, string[]>()
            {
                {"Offset", _offsetSubGroups}
            };

        /// <summary>
        /// The lower and upper lists use the same labels in the same order and differ only in their
        /// attribute tags, so both sub-groups show identical columns.
        /// </summary>
        private static readonly List<(string AttributeIdentifier, string DisplayName)> _lowerOffsetAttributeList =
            [
                (AttributeTag.ACP_Results_LowerOffset_Frequency.ToString(), Strings.OffsetFrequencyColumnHeaderLabel),
                (AttributeTag.ACP_Results_LowerOffset_IntegrationBandwidth.ToString(), Strings.OffsetIntegrationBandWidthColumnHeaderLabel),
                (AttributeTag.ACP_Results_LowerOffset_PowerReferenceCarrier.ToString(), Strings.OffsetPowerReferenceCarrierColumnHeaderLabel),
                (AttributeTag.ACP_Results_LowerOffset_AbsolutePower.ToString(), Strings.OffsetAbsolutePowerColumnHeaderLabel),
                (AttributeTag.ACP_Results_LowerOffset_RelativePower.ToString(), Strings.OffsetRelativePowerColumnHeaderLabel),
                (AttributeTag.ACP_Results_LowerOffset_FrequencyReferenceCarrier.ToString(), Strings.OffsetFrequencyReferenceCarrierColumnHeaderLabel)
            ];

        private static readonly List<(string AttributeIdentifier, string DisplayName)> _upperOffsetAttributeList =
            [
                (AttributeTag.ACP_Results_UpperOffset_Frequency.ToString(), Strings.OffsetFrequencyColumnHeaderLabel),
                (AttributeTag.ACP_Results_UpperOffset_IntegrationBandwidth.ToString(), Strings.OffsetIntegrationBandWidthColumnHeaderLabel),
                (AttributeTag.ACP_Results_UpperOffset_PowerReferenceCarrier.ToString(), Strings.OffsetPowerReferenceCarrierColumnHeaderLabel),
                (AttributeTag.ACP_Results_UpperOffset_AbsolutePower.ToString(), Strings.OffsetAbsolutePowerColumnHeaderLabel),
                (AttributeTag.ACP_Results_UpperOffset_RelativePower.ToString(), Strings.OffsetRelativePowerColumnHeaderLabel),
                (AttributeTag.ACP_Results_UpperOffset_FrequencyReferenceCarrier.ToString(), Strings.OffsetFrequencyReferenceCarrierColumnHeaderLabel)
            ];

        /// <summary>
        /// Keys must exactly match the entries of _offsetSubGroups under the default case-sensitive
        /// string comparer.
        /// </summary>
        private static readonly Dictionary<string, List<(string AttributeIdentifier, string DisplayName)>>
            _subGroupDictionary = new Dictionary<string, List<(string AttributeIdentifier, string DisplayName)>>()
            {
                {"Lower", _lowerOffsetAttributeList},
                {"Upper", _upperOffsetAttributeList}
            };

        public override IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            // An unknown key such as "Carrier" returns the empty collection instead of throwing. A
            // null key still throws ArgumentNullException from the dictionary lookup.
            return _groupDictionary.GetValueOrDefault(groupIdentifier, []);
        }

        public override IEnumerable<(string AttributeIdentifier, string DisplayName)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            // Passes this measurement's sub-group table to the base overload, which does the
            // actual lookup.
            return GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subGroupIdentifier, _subGroupDictionary);
        }
    }
}
