/*
 * Describes the SEM results table as one "Offset" group split into "Lower" and "Upper" subgroups,
 * each with an ordered list of attribute tag and column header pairs. A caller first asks
 * GetSubgroups for a group's subgroup names, then passes each name to
 * GetAttributeIdentifierAndDisplayNamePairsForSubGroup to get that subgroup's columns. All tables
 * are static and read-only, so every instance shares them. The names returned for "Offset" only
 * resolve to columns because the same strings are keys in _subGroupDictionary, so renaming one
 * side without the other leaves a subgroup without a match there.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    /// <summary>
    /// MeasurementResultsFormatter is responsible for the population of the measurement results table and the formatting of the measurement results grid.
    /// </summary>
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// Subgroup names for the "Offset" group, in display order; each must also appear as a key
        /// in _subGroupDictionary.
        /// </summary>
        private static readonly string[] _offsetSubGroups = new[] { "Lower", "Upper" };

        /// <summary>
        /// Maps a group identifier to its subgroup names. Static initializers run in textual order,
        /// so _offsetSubGroups must stay declared above this field or the dictionary would hold
        /// null for "Offset".
        /// </summary>
        private static readonly Dictionary<string, string[]> _groupDictionary = new Dictionary<string, string[]>()
        {
            { "Offset", _offsetSubGroups}
        };

        /// <summary>
        /// Columns for the lower offset, as pairs of the attribute tag's enum name and its
        /// localized header. It has 13 entries, and the upper list uses the same headers in the
        /// same order, so lower and upper columns line up one to one.
        /// </summary>
        private static readonly List<(string, string)> _lowerOffsetAttributeList = new List<(string attributeTag, string columnName)>()
        {
            (AttributeTag.SEM_Results_LowerOffset_MeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_StartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_StopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_Margin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_MarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_MarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_MarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_TotalAbsolutePower.ToString(), Strings.OffsetTotalAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_TotalRelativePower.ToString(), Strings.OffsetTotalRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_PeakAbsolutePower.ToString(), Strings.OffsetPeakAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_PeakRelativePower.ToString(), Strings.OffsetPeakRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_PeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_LowerOffset_PowerReferenceCarrier.ToString(), Strings.OffsetPowerReferenceCarrierColumnHeaderLabel)
        };

        /// <summary>
        /// Upper-offset counterpart of _lowerOffsetAttributeList; keep both lists the same length
        /// and order so their columns stay aligned.
        /// </summary>
        private static readonly List<(string, string)> _upperOffsetAttributeList = new List<(string attributeTag, string columnName)>()
        {
            (AttributeTag.SEM_Results_UpperOffset_MeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_StartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_StopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_Margin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_MarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_MarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_MarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_TotalAbsolutePower.ToString(), Strings.OffsetTotalAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_TotalRelativePower.ToString(), Strings.OffsetTotalRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_PeakAbsolutePower.ToString(), Strings.OffsetPeakAbsolutePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_PeakRelativePower.ToString(), Strings.OffsetPeakRelativePowerColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_PeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
            (AttributeTag.SEM_Results_UpperOffset_PowerReferenceCarrier.ToString(), Strings.OffsetPowerReferenceCarrierColumnHeaderLabel)
        };

        /// <summary>
        /// Maps each subgroup name to its column list. Both lists are declared above this field, so
        /// they are already set when this initializer runs; moving them below would store null
        /// values.
        /// </summary>
        private static readonly Dictionary<string, List<(string, string)>> _subGroupDictionary = new Dictionary<string, List<(string, string)>>()
        {
            { "Lower", _lowerOffsetAttributeList}, { "Upper", _upperOffsetAttributeList}
        };

        /// <summary>
        /// Returns the subgroups for the given group.
        /// </summary>
        public override IEnumerable<string> GetSubgroups(string groupIdentifier)
        {
            // An identifier not in _groupDictionary, such as "Lower", yields an empty array rather
            // than null, so callers can enumerate the result without a check.
            return _groupDictionary.GetValueOrDefault(groupIdentifier, Array.Empty<string>());
        }

        /// <summary>
        /// Returns the attribute identifier and display name for the given subgroup.
        /// </summary>
        public override IEnumerable<(string, string)> GetAttributeIdentifierAndDisplayNamePairsForSubGroup(string subGroupIdentifier)
        {
            // Hands the lookup to the base class overload together with this formatter's subgroup
            // table, so only the table is specific to SEM.
            return GetAttributeIdentifierAndDisplayNamePairsForSubGroup(subGroupIdentifier, _subGroupDictionary);
        }
    }
}
