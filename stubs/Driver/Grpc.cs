// Stand-in for the device driver, not the real product: the enums of the driver's remote
// (gRPC) flavour the plug-in names. Values follow the plug-in's own enums in the same order.
namespace NationalInstruments.RFmx.SpecAnMX.Grpc
{
    public enum NFDUTType
    {
        NfDutTypeAmplifier = 0,
        NfDutTypeDownconverter = 1,
        NfDutTypeUpconverter = 2
    }

    public enum NFFrequencyContext
    {
        NfFrequencyContextRf = 0,
        NfFrequencyContextIf = 1
    }

    public enum NFSideband
    {
        NfSidebandLsb = 0,
        NfSidebandUsb = 1
    }

    public enum NFMeasurementMethod
    {
        NfMeasurementMethodYFactor = 0,
        NfMeasurementMethodColdSource = 1
    }

    public enum NFYFactorNoiseSourceType
    {
        NfYFactorNoiseSourceTypeExternalNoiseSource = 0,
        NfYFactorNoiseSourceTypeRfSignalGenerator = 1
    }
}
