/*
 * Supplies the fixed string keys that name each spectrum-analysis measurement trace. Each key is a
 * private string constant, and a public static read-only property of matching name returns it.
 * Callers read the properties, so each key's text is defined in one place. Nothing is computed or
 * stored at run time, and every property returns the same literal on each call.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
	public static class ConfigurationLexicon
	{
		/// <summary>
		/// Changing a literal here changes the key that every caller of the matching property
		/// receives; the literal does not always match the property name, for example HarmTrace
		/// returns "HarmonicsTrace".
		/// </summary>
		private const string ACPTraceKey = "ACPTrace";
		private const string CHPTraceKey = "CHPTrace";
		private const string IMTraceKey = "IMTrace";
		private const string OBWTraceKey = "OBWTrace";
		private const string SEMTraceKey = "SEMTrace";
		private const string SpectrumTraceKey = "SpectrumTrace";
		private const string SpurTraceKey = "SpurTrace";
		private const string TXPTraceKey = "TXPTrace";
		private const string CCDFTraceKey = "CCDFTrace";
		private const string SpectrumPowerTraceKey = "SpectrumPowerTrace";
		private const string HarmTraceKey = "HarmonicsTrace";
		private const string IQVsTimeTraceKey = "IQTTrace";
		private const string IVsTimeTraceKey = "ITTrace";
		private const string QVsTimeTraceKey = "QTTrace";
		private const string NFAnalyzerNoiseFigureTraceKey = "NFAnalyzerNoiseFigureTrace";
		private const string NFDUTNoiseFigureTraceKey = "NFDUTNoiseFigureTrace";
		private const string NFDUTNoiseGainTraceKey = "NFDUTNoiseGainTrace";
		private const string PhaseNoiseTraceKey = "PhaseNoiseTrace";
		private const string AMAMTraceKey = "AMAMTrace";
		private const string AMPMTraceKey = "AMPMTrace";
		/// <summary>
		/// The real and imaginary parts of the processed AM-PM waveform have separate keys that
		/// differ only by the "_Real" and "_Imaginary" suffix.
		/// </summary>
		private const string AMPMProcessedWaveformTraceRealKey = "AMPMProcessedWaveformTrace_Real";
		private const string AMPMProcessedWaveformTraceImaginaryKey = "AMPMProcessedWaveformTrace_Imaginary";
		private const string AMPMRelativePowerTraceKey = "AMPMRelativePowerTrace";
		private const string AMPMRelativePhaseTraceKey = "AMPMRelativePhaseTrace";
		private const string PAVTPhaseTraceKey = "PAVTPhaseTrace";
		private const string PAVTAmplitudeTraceKey = "PAVTAmplitudeTrace";
		/// <summary>
		/// The "ForAllSegments" keys differ from the single PAVT phase and amplitude keys above, so
		/// the two kinds are looked up under different names.
		/// </summary>
		private const string PAVTPhaseTraceForAllSegmentsKey = "PAVTPhaseTraceForAllSegments";
		private const string PAVTAmplitudeTraceForAllSegmentsKey = "PAVTAmplitudeTraceForAllSegments";

		/// <summary>
		/// Properties are used instead of public constants, so callers read the key through an
		/// accessor at run time and do not get the literal copied into their own assemblies when
		/// they compile.
		/// </summary>
		public static string ACPTrace => ACPTraceKey;
		public static string CHPTrace => CHPTraceKey;
		public static string IMTrace => IMTraceKey;
		public static string OBWTrace => OBWTraceKey;
		public static string SEMTrace => SEMTraceKey;
		public static string SpectrumTrace => SpectrumTraceKey;
		public static string SpurTrace => SpurTraceKey;
		public static string TXPTrace => TXPTraceKey;
		public static string CCDFTrace => CCDFTraceKey;
		public static string SpectrumPowerTrace => SpectrumPowerTraceKey;
		public static string HarmTrace => HarmTraceKey;

		/// <summary>
		/// The time-domain keys are short ("ITTrace", "IQTTrace", "QTTrace") and do not match their
		/// property names, so search by property rather than by key text.
		/// </summary>
		public static string IVsTimeTrace => IVsTimeTraceKey;
		public static string IQVsTimeTrace => IQVsTimeTraceKey;
		public static string QVsTimeTrace => QVsTimeTraceKey;

		#region NFMeasurement
		public static string NFAnalyzerNoiseFigureTrace => NFAnalyzerNoiseFigureTraceKey;
		public static string NFDUTNoiseFigureTrace => NFDUTNoiseFigureTraceKey;
		public static string NFDUTNoiseGainTrace => NFDUTNoiseGainTraceKey;
		#endregion

		#region Phase Noise Measurement
		public static string PhaseNoiseTrace => PhaseNoiseTraceKey;
		#endregion

		#region AMPM Measurement
		public static string AMAMTrace => AMAMTraceKey;
		public static string AMPMTrace => AMPMTraceKey;
		public static string AMPMProcessedWaveformTrace_Real => AMPMProcessedWaveformTraceRealKey;
		public static string AMPMProcessedWaveformTrace_Imaginary => AMPMProcessedWaveformTraceImaginaryKey;
		public static string AMPMRelativePowerTrace => AMPMRelativePowerTraceKey;
		public static string AMPMRelativePhaseTrace => AMPMRelativePhaseTraceKey;
		#endregion

		#region PAVT Measurement
		public static string PAVTPhaseTrace => PAVTPhaseTraceKey;
		public static string PAVTAmplitudeTrace => PAVTAmplitudeTraceKey;
		public static string PAVTPhaseTraceForAllSegments => PAVTPhaseTraceForAllSegmentsKey;
		public static string PAVTAmplitudeTraceForAllSegments => PAVTAmplitudeTraceForAllSegmentsKey;
		#endregion
	}
}
