// Stand-in for the device driver, not the real product: the phase noise result identifiers the
// plug-in reads. They follow the phase noise settings' identifiers and are distinct.
namespace NationalInstruments.RFmx.SpecAnMX
{
    public enum RFmxSpecAnPhaseNoiseAttributeId
    {
        CarrierFrequency = 1245219,
        CarrierPower,
        SpotNoise_Frequency,
        SpotPhaseNoise,
        IntegratedNoise_StartFrequency,
        IntegratedNoise_StopFrequency,
        IntegratedPhaseNoise,
        ResidualPM_IN_RADIAN,
        ResidualPM_IN_DEGREE,
        ResidualFM,
        Jitter,
        CancellationEnabled
    }
}
