/*
 * Sorts the phase noise result tags into three labelled groups for display: the carrier scalars,
 * the spot noise arrays and the integrated noise arrays. GetResultGroupings returns each group's
 * tags converted to strings, keyed by the group label.
 */
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal
{
    internal sealed class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// These go in the group keyed by string.Empty.
        /// </summary>
        private static readonly AttributeTag[] _scalarResultAttributeTags = new AttributeTag[] { AttributeTag.PhaseNoise_Results_CarrierPower, AttributeTag.PhaseNoise_Results_CarrierFrequency };
        private static readonly AttributeTag[] _spotNoiseArrayAttributeTags = new AttributeTag[] { AttributeTag.PhaseNoise_Results_SpotNoise_Frequency, AttributeTag.PhaseNoise_Results_SpotPhaseNoise };
        /// <summary>
        /// Inside this group, start and stop frequency come first, which is not the order
        /// CreateMeasurementResults uses.
        /// </summary>
        private static readonly AttributeTag[] _integratedNoiseArrayAttributeTags = new AttributeTag[] {
                AttributeTag.PhaseNoise_Results_IntegratedNoise_StartFrequency,
                AttributeTag.PhaseNoise_Results_IntegratedNoise_StopFrequency,
                AttributeTag.PhaseNoise_Results_IntegratedNoise_PhaseNoise,
                AttributeTag.PhaseNoise_Results_IntegratedNoise_ResidualPM_IN_RADIAN,
                AttributeTag.PhaseNoise_Results_IntegratedNoise_ResidualPM_IN_DEGREE,
                AttributeTag.PhaseNoise_Results_IntegratedNoise_ResidualFM,
                AttributeTag.PhaseNoise_Results_IntegratedNoise_Jitter };
        public MeasurementResultsFormatter()
        {
        }

        public override IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings()
        {
            // The collection initializer calls Dictionary.Add, so the call throws
            // ArgumentException if either label resource equals string.Empty or the two labels are
            // equal. A new dictionary is returned on each call.
            return new Dictionary<string, IEnumerable<string>>
            {
                { string.Empty, _scalarResultAttributeTags.ToStringArray() },
                { Strings.PhaseNoiseSpotNoiseGroupLabel, _spotNoiseArrayAttributeTags.ToStringArray() },
                { Strings.PhaseNoiseIntegratedNoiseGroupLabel, _integratedNoiseArrayAttributeTags.ToStringArray() },
            };
        }
    }
}
