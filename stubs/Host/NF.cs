// Stand-in for the instrument host's framework (not the real product): the noise figure attribute
// identifiers the plug-in reads from the host's metadata. The frequency list keeps the identifier
// under which the NF results and the device hold it; the others are distinct.
namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class MetadataConstants
    {
        public const int NFYFactorModeIdentifier = 0x120002;
        public const int NFColdSourceModeIdentifier = 0x120003;
        public const int NFDUTTypeAttributeIdentifier = 0x120005;
        public const int NFFrequencyConverterLOFrequencyAttributeIdentifier = 0x120006;
        public const int NFFrequencyConverterFrequencyContextAttributeIdentifier = 0x120007;
        public const int NFFrequencyConverterSidebandAttributeIdentifier = 0x120008;
        public const int NFFrequencyConverterImageRejectionIdentifier = 0x120009;
        public const int NFFrequencyListAttributeIdentifier = 0x120004;
        public const int NFMeasurementBandwidthAttributeIdentifier = 0x12000a;
        public const int NFMeasurementIntervalAttributeIdentifier = 0x12000b;
        public const int NFAveragingEnabledAttributeIdentifier = 0x12000c;
        public const int NFAveragingCountAttributeIdentifier = 0x12000d;
        public const int NFCalibrationSetupIDIdentifier = 0x12000e;
        public const int NFExternalPreampPresentAttributeIdentifier = 0x12000f;
        public const int NFExternalPreampFrequencyAttributeIdentifier = 0x120010;
        public const int NFExternalPreampGainAttributeIdentifier = 0x120011;
        public const int NFLossDUTInputCompensationEnabledAttributeIdentifier = 0x120012;
        public const int NFLossDUTInputFrequencyAttributeIdentifier = 0x120013;
        public const int NFLossDUTInputLossAttributeIdentifier = 0x120014;
        public const int NFLossDUTInputAmbientTemperatureAttributeIdentifier = 0x120015;
        public const int NFLossDUTOutputCompensationEnabledAttributeIdentifier = 0x120016;
        public const int NFLossDUTOutputFrequencyAttributeIdentifier = 0x120017;
        public const int NFLossDUTOutputLossAttributeIdentifier = 0x120018;
        public const int NFLossDUTOutputAmbientTemperatureAttributeIdentifier = 0x120019;
        public const int NFLossCalibrationCompensationEnabledIdentifier = 0x12001a;
        public const int NFLossCalibrationFrequencyAttributeIdentifier = 0x12001b;
        public const int NFLossCalibrationLossAttributeIdentifier = 0x12001c;
        public const int NFLossCalibrationAmbientTemperatureAttributeIdentifier = 0x12001d;
        public const int NFMeasurementMethodIdentifier = 0x12001e;
        public const int NFYFactorNoiseSourceENRFrequencyAttributeIdentifier = 0x12001f;
        public const int NFYFactorNoiseSourceENRAttributeIdentifier = 0x120020;
        public const int NFYFactorNoiseSourceENRColdTemperatureAttributeIdentifier = 0x120021;
        public const int NFYFactorNoiseSourceTypeAttributeIdentifier = 0x12002b;
        public const int NFYFactorNoiseSourceOffTemperatureAttributeIdentifier = 0x12002c;
        public const int NFYFactorNoiseSourceSettlingTimeAttributeIdentifier = 0x12002d;
        public const int NFYFactorNoiseSourceLossCompensationEnabledAttributeIdentifier = 0x12002e;
        public const int NFYFactorNoiseSourceLossFrequencyAttributeIdentifier = 0x12002f;
        public const int NFYFactorNoiseSourceLossAttributeIdentifier = 0x120030;
        public const int NFYFactorNoiseSourceLossTemperatureAttributeIdentifier = 0x120031;
        public const int NFColdSourceInputVSWRAttributeIdentifier = 0x120032;
        public const int NFColdSourceInputVSWRFrequencyAttributeIdentifier = 0x120033;
        public const int NFColdSourceInputTemperatureAttributeIdentifier = 0x120034;
        public const int NFColdSourceDUTSParametersFrequencyAttributeIdentifier = 0x120035;
        public const int NFColdSourceDUTS21AttributeIdentifier = 0x120036;
        public const int NFColdSourceDUTS12AttributeIdentifier = 0x120037;
        public const int NFColdSourceDUTS11AttributeIdentifier = 0x120038;
        public const int NFColdSourceDUTS22AttributeIdentifier = 0x120039;
        public const int NFNumberOfAnalysisThreadsAttributeIdentifier = 0x12003a;
        public const int NFAdvancedDeviceTemperatureToleranceAttributeIdentifier = 0x12003b;
    }
}
