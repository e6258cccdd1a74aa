// Stand-in for the device driver, not the real product: the SEM attribute identifiers and enums
// the plug-in names in the older driver style. The carrier and offset counts keep the ids the
// plug-in's SEM result tables give (1081346, 1081355); the others take unused numbers of the SEM
// id block, in the order the plug-in declares the settings.
namespace NationalInstruments.RFmx.SpecAnMX
{
    public static class RFmxSpecAnAttributeID
    {
        public const int SemCarrierCount = 1081346;
        public const int SemCarrierFrequency = 1081348;
        public const int SemCarrierIntegrationBandwidth = 1081349;
        public const int SemCarrierChannelBandwidth = 1081350;
        public const int SemCarrierRbwFilterAutoBandwidth = 1081351;
        public const int SemCarrierRbwFilterBandwidth = 1081352;
        public const int SemCarrierRbwFilterType = 1081353;
        public const int SemCarrierRbwFilterBandwidthDefinition = 1081354;
        public const int SemOffsetCount = 1081355;
        public const int SemCarrierRrcFilterEnabled = 1081356;
        public const int SemCarrierRrcFilterAlpha = 1081357;
        public const int SemOffsetEnabled = 1081359;
        public const int SemOffsetStartFrequency = 1081360;
        public const int SemOffsetStopFrequency = 1081361;
        public const int SemOffsetSideband = 1081362;
        public const int SemOffsetRbwFilterAutoBandwidth = 1081363;
        public const int SemOffsetRbwFilterBandwidth = 1081364;
        public const int SemOffsetRbwFilterType = 1081365;
        public const int SemOffsetRbwFilterBandwidthDefinition = 1081366;
        public const int SemOffsetBandwidthIntegral = 1081367;
        public const int SemOffsetLimitFailMask = 1081368;
        public const int SemOffsetAbsoluteLimitMode = 1081369;
        public const int SemOffsetAbsoluteLimitStart = 1081370;
        public const int SemOffsetAbsoluteLimitStop = 1081371;
        public const int SemOffsetRelativeLimitMode = 1081419;
        public const int SemOffsetRelativeLimitStart = 1081420;
        public const int SemOffsetRelativeLimitStop = 1081421;
        public const int SemOffsetFrequencyDefinition = 1081422;
    }

    /// <summary>The values the plug-in's RBW definition lists give.</summary>
    public enum RbwFilterBandwidthDefinition
    {
        ThreeDecibels = 0
    }

    public enum RFmxSpecAnSemCompositeMeasurementStatus
    {
        Fail = 0,
        Pass = 1
    }
}
