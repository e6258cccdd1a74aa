using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal
{
    /// <summary>
    /// Represents methods that use a selector string to perform operations on RFmx SpecAn.
    /// </summary>
    internal interface IModeOperationsInternal : IModeOperations
    {
        /// <summary>
        /// Fetches the measured IM spectrum measurement.
        /// </summary>
        int FetchIMSpectrum(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);

        /// <summary>
        /// Fetches the measured I/Q trace.
        /// </summary>
        int FetchIQTrace(string selectorString, double timeout, int recordNumber, out IEnumerable<GenericWaveform<ComplexSingle>> dataArray);

        /// <summary>
        /// Fetches the measured ChP spectrum measurement
        /// </summary>
        int FetchChPSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

        /// <summary>
        /// Fetches the measured spectrum measurement. The acquired trace depends on the value of the SpecAn Span Type.
        /// </summary>
        int FetchSpectrumSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

        /// <summary>
        /// Fetches the power trace for the measured spectrum. This trace is acquired after FetchSpectrumSpectrum is called.
        /// </summary>
        int FetchSpectrumPowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the measured OBW spectrum measurement.
        /// </summary>
        int FetchObwSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

        /// <summary>
        /// Fetches the SEM measured power spectrum
        /// </summary>
        int FetchSemSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

        /// <summary>
        /// Fetches the SEM absolute mask trace.
        /// </summary>
        int FetchSemAbsoluteMaskTrace(string selectorString, double timeout, ref Spectrum<float> spectrum);

        /// <summary>
        /// Fetches the SEM relative mask trace for a carrier using a relative mask.
        /// </summary>
        int FetchSemRelativeMaskTrace(string selectorString, double timeout, ref Spectrum<float> spectrum);

        /// <summary>
        /// Fetches the measured power waveforms used by the TxP measurement algorithm.
        /// </summary>
        int FetchTxPAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the gated Spurious emission spectrum. The Segment is obtained from the SpecAn Spur Segment Index attribute. RFmx Spectrum Mask Type is used to determine the Segment frequency ranges.
        /// </summary>
        int FetchSpurSpectrum(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);

        /// <summary>
        /// Fetches the harmonic power traces. The harmonics order can be set by the RFmx SpecAn Harmonics Order attribute (the harmonic order values are from 1 to 10).
        /// </summary>
        int FetchHarmAnalogWaveform(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms);

        /// <summary>
        /// Fetches the measured power spectrum
        /// </summary>
        int FetchAcpSpectrum(string selectorString, double timeout, ref Spectrum<float> spectrum);

        /// <summary>
        /// Fetches the absolute power trace.
        /// </summary>
        int FetchAbsolutePowerTrace(string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums);

        /// <summary>
        /// Configures the Noise Figure frequency list in user defined fixed step size mode.
        /// </summary>
        int ConfigureNFFrequencyListStepSize(string selectorString, double startFrequency, double stopFrequency, double stepSize);

        /// <summary>
        /// Configures the Noise Figure frequency list in user defined specific points mode.
        /// </summary>
        int ConfigureNFFrequencyListPoints(string selectorString, double startFrequency, double stopFrequency, int points);

        /// <summary>
        /// Recommends the value for the reference level to RFmx. RFmx recommends an optimal value for the reference level based on the inputs and the minimum dynamic range required for the cold noise source based measurement.
        /// </summary>
        int NFRecommendReferenceLevel(string selectorString, double dutMaxGain, double dutMaxNoiseFigure);

        /// <summary>
        /// Configures the points at which the middle of the measurement occurs for which PAVT is calculated.
        /// </summary>
        int ConfigurePavtMeasurementStartTimeStep(string selectorString, int numberOfSegments, double segmentZeroMeasurementStartTime, double segmentInterval);

        /// <summary>
        /// Fetches the CCDF Gaussian probabilities waveform.
        /// </summary>
        int FetchCCDFGaussianProbabilitiesAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the CCDF probabilities waveform.
        /// </summary>
        int FetchCCDFProbabilitiesAnalogWaveform(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the point waveform in which AMAM and AMPM results are smoothened using Locally Weighted Scatter plot Smoothing (LOWESS) interpolation technique.
        /// </summary>
        int FetchSmoothedPointWaveform(string selectorString, double timeout, out PointWaveform pointWaveform);

        /// <summary>
        /// Fetches the point waveform of AMAM or AMPM measurement results.
        /// </summary>
        int FetchMeasuredPointWaveform(string selectorString, double timeout, out PointWaveform pointWaveform);

        /// <summary>
        /// Configures the reference waveform for the AMAM and AMPM measurements. If a reference waveform is not configured, RFmx Spectrum will use the acquisition waveform.
        /// </summary>
        int ConfigureReferenceWaveform(string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform, int idleDurationPresent, int signalType);

        /// <summary>
        /// Fetches datasets of N number of AMAM PointWaveforms. N is determined from the value of the PVT Number of Segments attribute.
        /// </summary>
        int FetchAMToAMPointWaveforms(string selectorString, double timeout, out IEnumerable<PointWaveform> amtoAmPointWaveforms);

        /// <summary>
        /// Fetches datasets of N number of AMPM PointWaveforms. N is determined from the value of the PVT Number of Segments attribute.
        /// </summary>
        int FetchAMToPMPointWaveforms(string selectorString, double timeout, out IEnumerable<PointWaveform> amtoPmPointWaveforms);

        /// <summary>
        /// Fetches the phase of the relative power trace averaged across the number of reference segments.
        /// </summary>
        int FetchRelativePhaseTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the magnitude of the relative power trace averaged across the number of reference segments.
        /// </summary>
        int FetchRelativePowerTrace(string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the processed waveform. Additionally, configures the PAVT configured Number of Segments.
        /// </summary>
        int FetchAMPMProcessedWaveform(string[] selectorStrings, double timeout, ProcessedWaveformType waveformType, out AnalogWaveform<float>[] analogWaveforms);

        /// <summary>
        /// Fetches the phase trace of the processed waveform. Additionally, configures the PAVT Segment Index and PAVT Number of Segments
        /// </summary>
        int FetchPAVTPhaseTrace(string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the phase trace of the processed waveform for each segment index. PAVT configured Number of Segments will be used.
        /// </summary>
        int FetchPAVTAllSegmentsPhaseTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms);

        /// <summary>
        /// Fetches the amplitude trace of the processed waveform. Additionally, configures the PAVT Segment Index and PAVT Number of Segments
        /// </summary>
        int FetchPAVTAmplitudeTrace(string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform);

        /// <summary>
        /// Fetches the amplitude trace of the processed waveform for each segment index. PAVT configured Number of Segments will be used.
        /// </summary>
        int FetchPAVTAllSegmentsAmplitudeTrace(string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms);
    }
}
