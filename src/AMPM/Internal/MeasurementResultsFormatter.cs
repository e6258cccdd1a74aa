/*
 * Splits the AMPM result tag names into labeled sections by overriding GetResultGroupings of the
 * base formatter. Three static tag arrays hold the scalar, compression-point and
 * curve-fit-coefficient results, matching the sixteen attributes MeasurementResults creates. Each
 * call converts the arrays to strings and keys them by label.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM.Internal
{
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            // Builds a new dictionary on each call. The scalar group is keyed by string.Empty
            // instead of a label from Strings, and a tag left out of all three arrays appears in
            // no group.
            return new Dictionary<string, IEnumerable<string>>
            {
                { string.Empty, _scalarResultAttributeTags.ToStringArray() },
                { Strings.AMPMCompressionPointResultsLabel, _compressionPointArrayAttributeTags.ToStringArray() },
                { Strings.AMPMCurveFitCoefficientsResultsLabel, _curveFitCoefficientsArrayAttributeTags.ToStringArray() },
            };
        }

        /// <summary>
        /// The same eleven tags, in the same order, as the scalar attributes in MeasurementResults.
        /// </summary>
        private static readonly AttributeTag[] _scalarResultAttributeTags = new[]
        {
            AttributeTag.AMPM_Results_MeanLinearGain,
            AttributeTag.AMPM_Results_1dBCompressionPoint,
            AttributeTag.AMPM_Results_CompressionPoint_GainReference,
            AttributeTag.AMPM_Results_PeakReferencePower,
            AttributeTag.AMPM_Results_PeakReferencePowerGain,
            AttributeTag.AMPM_Results_MeanRMSEVM,
            AttributeTag.AMPM_Results_GainErrorRange,
            AttributeTag.AMPM_Results_PhaseErrorRange,
            AttributeTag.AMPM_Results_MeanPhaseError,
            AttributeTag.AMPM_Results_AMtoAMCurveFitResidual,
            AttributeTag.AMPM_Results_AMtoPMCurveFitResidual
        };

        private static readonly AttributeTag[] _curveFitCoefficientsArrayAttributeTags = new[]
        {
            AttributeTag.AMPM_Results_AMtoAMCurveFitCoefficients,
            AttributeTag.AMPM_Results_AMtoPMCurveFitCoefficients
        };

        private static readonly AttributeTag[] _compressionPointArrayAttributeTags = new[]
        {
            AttributeTag.AMPM_Results_CompressionPoint_Level,
            AttributeTag.AMPM_Results_InputCompressionPoint,
            AttributeTag.AMPM_Results_OutputCompressionPoint
        };
    }
}
