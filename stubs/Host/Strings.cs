// Stand-in for the instrument host's framework (not the real product): the host's resource
// strings the plug-in reads. The texts are the stand-in's own.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public static string ACP => "ACP";
        public static string AMPM => "AMPM";
        public static string AMtoAMTraceLabel => "AM to AM";
        public static string AMtoPMTraceLabel => "AM to PM";
        public static string AbsoluteMask => "Absolute Mask";
        public static string AdjacentChannelPower => "Adjacent Channel Power";
        public static string CCDF => "CCDF";
        public static string CHP => "CHP";
        public static string Calibrate => "Calibrate";
        public static string ChannelPower => "Channel Power";
        public static string FewSecondsProgressMessage => "This may take a few seconds...";
        public static string GaussianProbabilitiesTrace => "Gaussian Probabilities";
        public static string Harmonics => "Harmonics";
        public static string IM => "IM";
        public static string IQ => "IQ";
        public static string IQvsTimeTraceLabel => "IQ vs Time";
        public static string Intermodulation => "Intermodulation";
        public static string IvsTimeTraceLabel => "I vs Time";
        public static string IvsTimeTracePlotLabel => "I";
        public static string LoadReferenceWaveform => "Load Reference Waveform";
        public static string NF => "NF";
        public static string NFApplyRecommendReferenceLevel => "Apply Recommended Reference Level";
        public static string NoiseFigure => "Noise Figure";
        public static string OBW => "OBW";
        public static string OffsetAbsolutePowerColumnHeaderLabel => "Offset Absolute Power";
        public static string OffsetFrequencyColumnHeaderLabel => "Offset Frequency";
        public static string OffsetFrequencyReferenceCarrierColumnHeaderLabel => "Offset Frequency Reference Carrier";
        public static string OffsetIntegrationBandWidthColumnHeaderLabel => "Offset Integration Band Width";
        public static string OffsetMarginAbsolutePowerColumnHeaderLabel => "Offset Margin Absolute Power";
        public static string OffsetMarginColumnHeaderLabel => "Offset Margin";
        public static string OffsetMarginFrequencyColumnHeaderLabel => "Offset Margin Frequency";
        public static string OffsetMarginRelativePowerColumnHeaderLabel => "Offset Margin Relative Power";
        public static string OffsetMeasurementStatusColumnHeaderLabel => "Offset Measurement Status";
        public static string OffsetPeakAbsolutePowerColumnHeaderLabel => "Offset Peak Absolute Power";
        public static string OffsetPeakFrequencyColumnHeaderLabel => "Offset Peak Frequency";
        public static string OffsetPeakRelativePowerColumnHeaderLabel => "Offset Peak Relative Power";
        public static string OffsetPowerReferenceCarrierColumnHeaderLabel => "Offset Power Reference Carrier";
        public static string OffsetRelativePowerColumnHeaderLabel => "Offset Relative Power";
        public static string OffsetStartFrequencyColumnHeaderLabel => "Offset Start Frequency";
        public static string OffsetStopFrequencyColumnHeaderLabel => "Offset Stop Frequency";
        public static string OffsetTotalAbsolutePowerColumnHeaderLabel => "Offset Total Absolute Power";
        public static string OffsetTotalRelativePowerColumnHeaderLabel => "Offset Total Relative Power";
        public static string PhaseNoiseMeasuredTrace => "Measured";
        public static string PhaseNoiseSmoothedTrace => "Smoothed";
        public static string PowerTrace => "Power";
        public static string ProbabilitiesTrace => "Probabilities";
        public static string QvsTimeTraceLabel => "Q vs Time";
        public static string QvsTimeTracePlotLabel => "Q";
        public static string RelativeMask => "Relative Mask";
        public static string SEM => "SEM";
        public static string SecondsAxisLabel => "Time (s)";
        public static string SinglePointCalibrate => "Single Point Calibrate";
        public static string SpectralEmissionMask => "Spectral Emission Mask";
        public static string Spectrum => "Spectrum";
        public static string Spur => "Spur";
        public static string StartFrequencyLabel => "Start Frequency";
        public static string StopFrequencyLabel => "Stop Frequency";
        public static string TXP => "TXP";
        public static string TraceLabel => "Trace";
        public static string TransmitPower => "Transmit Power";
    }
}

namespace NationalInstruments.InstrumentFramework.Resources
{
    public static class Strings
    {
        public static string AngleDegrees => "Angle (deg)";
        public static string DbLabel => "dB";
        public static string Dbm => "dBm";
        public static string DegreesLabel => "deg";
        public static string V => "V";
    }
}
