// Stand-in for the device driver, not the real product: the older driver names the Spur
// tables use. Values follow the ids and value maps the plug-in's other Spur tables give for the
// same setting; the rest are unused ids of the Spur block.
namespace RFmxSpecAn
{
    public static class NISpecAnAttributeIds
    {
        public const int SpurNumberOfRanges = 1089540;
        public const int SpurRangeNumberofSpurstoReport = 1089543;
        public const int SpurRangeStartFrequency = 1089544;
        public const int SpurRangeStopFrequency = 1089545;
        public const int SpurRangeRBWFilterAutoBandwidth = 1089555;
        public const int SpurRangeRBWFilterBandwidth = 1089556;
        public const int SpurRangeEnabled = 1089537;
        public const int SpurRangeRBWFilterType = 1089538;
        public const int SpurRangeRBWFilterBandwidthDefinition = 1089541;
        public const int SpurRangeVBWFilterAutoBandwidth = 1089542;
        public const int SpurRangeVBWFilterBandwidth = 1089548;
        public const int SpurRangeVBWFilterVBWToRBWRatio = 1089550;
        public const int SpurRangeSweepTimeAuto = 1089552;
        public const int SpurRangeSweepTimeInterval = 1089553;
        public const int SpurRangeDetectorType = 1089554;
        public const int SpurRangeDetectorPoints = 1089557;
        public const int SpurRangeAbsoluteLimitMode = 1089558;
        public const int SpurRangeAbsoluteLimitStart = 1089559;
        public const int SpurRangeAbsoluteLimitStop = 1089561;
        public const int SpurRangeRelativeAttenuation = 1089569;
        public const int SpurRangePeakThreshold = 1089570;
        public const int SpurRangePeakExcursion = 1089571;
        public const int SpurMeasurementStatus = 1089573;
    }

    public enum RFmxSpecAnMeasurementStatus
    {
        Fail = 0,
        Pass = 1
    }

    public enum RFmxSpecAnRBWFilterType
    {
        Fft = 0,
        Gaussian = 1,
        Flat = 2
    }

    public enum RFmxSpecAnRBWFilterBandwidthDefinition
    {
        Three_Db_Wdith = 0,
        Bin_Width = 2,
        Eq_Noise_Bw = 3
    }

    public enum RFmxSpecAnRangeDetectorType
    {
        None = 0,
        Sample = 1,
        Normal = 2,
        Peak = 3,
        NegativePeak = 4,
        AverageRms = 5,
        AverageVoltage = 6,
        AverageLog = 7
    }

    public enum RFmxSpecAnRangeAbsoluteLimitMode
    {
        Manual = 0,
        Couple = 1
    }
}

namespace NationalInstruments.RFmx.SpecAnMX.Attributes
{
    /// <summary>
    /// The Spur attribute names one Spur table aliases as its tags.
    /// </summary>
    public enum SpurAttribute
    {
        Spur_MeasurementEnabled,
        Spur_Averaging_Enabled,
        Spur_Averaging_Count,
        Spur_Averaging_Type,
        Spur_FFT_Window,
        Spur_TraceRangeIndex,
        Spur_AmplitudeCorrectionType,
        Spur_AllTracesEnabled,
        Spur_NumberofAnalysisThreads,
        Spur_Range_NumberofRanges,
        Spur_Range_StartFrequencyAtFirstRange,
        Spur_Range_StopFrequencyAtFirstRange,
        Spur_Range_RBWFilter_AutoBandwidthAtFirstRange,
        Spur_Range_RBWFilter_BandwidthAtFirstRange
    }
}
