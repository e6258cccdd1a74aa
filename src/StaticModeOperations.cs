using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.SpecAn.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using RFSigAnDriverOperations = NationalInstruments.InstrumentFramework.RFmx.RFSigAn.IDriverOperations;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Provides static APIs for configuring the spectral analysis driver in static mode.
    /// </summary>
    public static class StaticModeOperations
    {
        /// <summary>
        /// Fetches the channel power spectrum trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrum">The fetched spectrum.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchChPSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // Every method in this class uses the same double cast. driverOperations must be the
            // RFSigAn driver type and its ModeOperations must implement IModeOperationsInternal,
            // or an InvalidCastException is thrown. A null driverOperations passes the cast but
            // throws NullReferenceException on ModeOperations.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchChPSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the spectrum trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrum">The fetched spectrum.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchSpectrumSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The spectrum is passed by ref, so the caller's current object goes to the internal
            // fetch rather than a fresh one. The returned int is the status code and is not
            // checked here.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchSpectrumSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the occupied bandwidth spectrum trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrum">The fetched spectrum.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchObwSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // This is the same cast chain and ref forwarding as the other spectrum fetches. The
            // status code is returned to the caller unexamined.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchObwSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the transmit power trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchTxPAnalogWaveform(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            // The analog waveform is forwarded by ref. Any driverOperations that is not the
            // RFSigAn driver type fails the cast with InvalidCastException.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchTxPAnalogWaveform(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the spectral emission mask spectrum trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrum">The fetched spectrum.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchSemSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // This is a pure pass-through for the spectral emission mask spectrum. Selector,
            // timeout and spectrum reach the internal call unchanged.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchSemSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the spectral emission mask absolute mask trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrum">The fetched spectrum.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchSemAbsoluteMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The absolute mask trace comes back as a Spectrum and is forwarded by ref, like the
            // measured spectrum fetch.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchSemAbsoluteMaskTrace(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the spectral emission mask relative mask trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrum">The fetched spectrum.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchSemRelativeMaskTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // The relative mask trace is forwarded the same way as the absolute mask trace,
            // differing only in the internal method called.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchSemRelativeMaskTrace(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the intermodulation spectrum traces.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrums">The fetched spectrums.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchIMSpectrum(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            // Multiple selectors yield an out array of spectra. No length check is done here on
            // the selector array before forwarding.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchIMSpectrum(selectorStrings, timeout, out spectrums);
        }

        /// <summary>
        /// Fetches the spurious emissions spectrum traces.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrums">The fetched spectrums.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchSpurSpectrum(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            // The selector array is forwarded as is, and the spectra array is produced entirely by
            // the internal call through out.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchSpurSpectrum(selectorStrings, timeout, out spectrums);
        }

        /// <summary>
        /// Fetches the adjacent channel power spectrum trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrum">The fetched spectrum.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchAcpSpectrum(IDriverOperations driverOperations, string selectorString, double timeout, ref Spectrum<float> spectrum)
        {
            // This is a pass-through for the adjacent channel power spectrum. The cast
            // requirements are the same as every other method in this class.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchAcpSpectrum(selectorString, timeout, ref spectrum);
        }

        /// <summary>
        /// Fetches the absolute power traces.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="spectrums">The fetched spectrums.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchAbsolutePowerTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out Spectrum<float>[] spectrums)
        {
            // Although named a power trace, the result type here is an array of Spectrum, filled
            // through out from the selector array.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchAbsolutePowerTrace(selectorStrings, timeout, out spectrums);
        }

        /// <summary>
        /// Fetches the CCDF Gaussian probabilities trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchCCDFGaussianProbabilitiesAnalogWaveform(IDriverOperations driverOperations, string selectorString, double timeout,  ref AnalogWaveform<float> analogWaveform)
        {
            // The Gaussian reference curve is fetched separately from the measured probabilities
            // below, and both use ref waveforms.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchCCDFGaussianProbabilitiesAnalogWaveform(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the CCDF probabilities trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchCCDFProbabilitiesAnalogWaveform(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            // The measured probabilities trace is forwarded by ref, matching the Gaussian fetch
            // above.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchCCDFProbabilitiesAnalogWaveform(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the spectrum power trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchSpectrumPowerTrace(IDriverOperations driverOperations, string selectorString, double timeout,  ref AnalogWaveform<float> analogWaveform)
        {
            // This power trace returns an AnalogWaveform rather than a Spectrum and is forwarded
            // by ref.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchSpectrumPowerTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the I/Q trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="recordNumber">The record number of the I/Q trace to fetch.</param>
        /// <param name="dataArray">The fetched I/Q data.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchIQTrace(IDriverOperations driverOperations, string selectorString, double timeout, int recordNumber, out IEnumerable<GenericWaveform<ComplexSingle>> dataArray) 
        {
            // recordNumber is passed through without validation. The I/Q data comes back as an
            // enumerable of waveforms through out.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchIQTrace(selectorString, timeout, recordNumber, out dataArray);
        }

        /// <summary>
        /// Configures an equally spaced noise figure frequency list using the specified step size.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="startFrequency">The start frequency of the list.</param>
        /// <param name="stopFrequency">The stop frequency of the list.</param>
        /// <param name="stepSize">The frequency step size.</param>
        /// <returns>
        /// Returns an error or warning code.
        /// </returns>
        public static int ConfigureNFFrequencyListStepMode(IDriverOperations driverOperations, string selectorString, double startFrequency, double stopFrequency, double stepSize)
        {
            // The public name says StepMode while the internal call is
            // ConfigureNFFrequencyListStepSize. The arguments are passed through unchanged, in
            // start, stop, step order.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).ConfigureNFFrequencyListStepSize(selectorString, startFrequency, stopFrequency, stepSize);
        }

        /// <summary>
        /// Configures an equally spaced noise figure frequency list in the specified range using the specified number of points.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="startFrequency">The start frequency of the list.</param>
        /// <param name="stopFrequency">The stop frequency of the list.</param>
        /// <param name="points">The number of points.</param>
        /// <returns>
        /// Returns an error or warning code.
        /// </returns>
        public static int ConfigureNFFrequencyListPointsMode(IDriverOperations driverOperations, string selectorString, double startFrequency, double stopFrequency, int points)
        {
            // The public PointsMode name maps to the internal ConfigureNFFrequencyListPoints call.
            // Start, stop and the point count go through in that order with no range check here.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).ConfigureNFFrequencyListPoints(selectorString, startFrequency, stopFrequency, points);
        }

        /// <summary>
        /// Configures the measurement start times of the PAVT segments.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="numberOfSegments">The number of segments.</param>
        /// <param name="segmentZeroMeasurementStartTime">The measurement start time of the first segment.</param>
        /// <param name="segmentInterval">The interval between segments.</param>
        /// <returns>
        /// Returns an error or warning code.
        /// </returns>
        public static int ConfigurePavtMeasurementStartTimeStep(IDriverOperations driverOperations, string selectorString, int numberOfSegments, double segmentZeroMeasurementStartTime, double segmentInterval)
        {
            // The segment count, first start time and interval are forwarded unchanged. No check
            // against zero or negative values is made here.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).ConfigurePavtMeasurementStartTimeStep(selectorString, numberOfSegments, segmentZeroMeasurementStartTime, segmentInterval);
        }

        /// <summary>
        /// Fetches the Harmonics analog waveform.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveforms">The fetched waveforms.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchHarmAnalogWaveform(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            // Harmonic waveforms come back as an out array built from the selector array.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchHarmAnalogWaveform(selectorStrings, timeout, out analogWaveforms);
        }

        /// <summary>
        /// Recommends the noise figure reference level.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="dutMaxGain">The maximum gain (dB) of the device under test.</param>
        /// <param name="dutMaxNoiseFigure">The maximum noise figure (dB) of the device under test.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int NFRecommendReferenceLevel(IDriverOperations driverOperations, string selectorString, double dutMaxGain, double dutMaxNoiseFigure)
        {
            // The DUT gain and noise figure in dB are passed straight through. This call
            // configures rather than fetches, so only the status code returns.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).NFRecommendReferenceLevel(selectorString, dutMaxGain, dutMaxNoiseFigure);
        }

        /// <summary>
        /// Fetches the smoothed point waveform.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="pointWaveform">The fetched point waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchSmoothedPointWaveform(IDriverOperations driverOperations, string selectorString, double timeout, ref PointWaveform pointWaveform)
        {
            // The public parameter is ref, but it is forwarded as out. Whatever object the caller
            // passes in is never read and is always replaced by the fetched point waveform.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchSmoothedPointWaveform(selectorString, timeout, out pointWaveform);
        }

        /// <summary>
        /// Fetches the measured point waveform.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="pointWaveform">The fetched point waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchMeasuredPointWaveform(IDriverOperations driverOperations, string selectorString, double timeout, ref PointWaveform pointWaveform)
        {
            // The ref parameter is forwarded as out, so the caller's incoming point waveform is
            // ignored and always overwritten, the same as the smoothed fetch.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchMeasuredPointWaveform(selectorString, timeout, out pointWaveform);
        }

        /// <summary>
        /// Configures the Reference Waveform.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="referenceWaveform">Specifies the reference waveform to use for AMPM measurements.</param>
        /// <param name="idleDurationPresent">Specifies whether the idle time is present in the input signal.</param>
        /// <param name="signalType">Specifies the reference waveform signal type.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int ConfigureReferenceWaveform(IDriverOperations driverOperations, string selectorString, ComplexWaveform<ComplexSingle> referenceWaveform, int idleDurationPresent, int signalType)
        {
            // idleDurationPresent and signalType are plain ints handed to the driver as is. Their
            // permitted values are not checked here.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).ConfigureReferenceWaveform(selectorString, referenceWaveform, idleDurationPresent, signalType);
        }

        /// <summary>
        /// Fetches the AM to AM point waveforms.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector strings; the first one is used.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="amtoAmPointWaveforms">The fetched AM to AM point waveforms.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchAMToAMPointWaveforms(IDriverOperations driverOperations, string[] selectorString, double timeout, out IEnumerable<PointWaveform> amtoAmPointWaveforms)
        {
            // Only the first entry of the selector array is forwarded and any further entries are
            // ignored. A null array throws NullReferenceException and an empty array throws
            // IndexOutOfRangeException before the driver is reached.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchAMToAMPointWaveforms(selectorString[0], timeout, out amtoAmPointWaveforms);
        }

        /// <summary>
        /// Fetches the AM to PM point waveforms.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector strings; the first one is used.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="amtoPmPointWaveforms">The fetched AM to PM point waveforms.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchAMToPMPointWaveforms(IDriverOperations driverOperations, string[] selectorString, double timeout, out IEnumerable<PointWaveform> amtoPmPointWaveforms)
        {
            // As with the AM to AM fetch, only the first selector is used. A null array throws
            // NullReferenceException and an empty array throws IndexOutOfRangeException, so
            // callers must pass at least one entry.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchAMToPMPointWaveforms(selectorString[0], timeout, out amtoPmPointWaveforms);
        }

        /// <summary>
        /// Fetches the real components of the AMPM processed waveforms.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveforms">The fetched waveforms.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchAMPMProcessedWaveformReal(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            // Real and imaginary fetches share one internal call. ProcessedWaveformType selects
            // the component, so changing that argument changes which half of the complex data
            // comes back.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchAMPMProcessedWaveform(selectorStrings, timeout, ProcessedWaveformType.Real, out analogWaveforms);
        }

        /// <summary>
        /// Fetches the imaginary components of the AMPM processed waveforms.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveforms">The fetched waveforms.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchAMPMProcessedWaveformImaginary(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            // This is the same internal call as the real fetch, with only
            // ProcessedWaveformType.Imaginary differing. Keep the two methods in step when the
            // shared call changes.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchAMPMProcessedWaveform(selectorStrings, timeout, ProcessedWaveformType.Imaginary, out analogWaveforms);
        }

        /// <summary>
        /// Fetches the AMPM relative phase trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int  FetchRelativePhaseTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            // The relative phase trace is forwarded by ref, like the relative power trace below.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchRelativePhaseTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the AMPM relative power trace.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchRelativePowerTrace(IDriverOperations driverOperations, string selectorString, double timeout, ref AnalogWaveform<float> analogWaveform)
        {
            // The relative power trace uses the same ref forwarding as the relative phase trace.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchRelativePowerTrace(selectorString, timeout, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the PAVT phase trace of a segment.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="segmentIndex">Specifies the segment index.</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchPAVTPhaseTrace(IDriverOperations driverOperations, string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform)
        {
            // segmentIndex selects one segment and is forwarded without range checking.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchPAVTPhaseTrace(selectorString, timeout, segmentIndex, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the PAVT phase traces of all segments.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveforms">The fetched waveforms.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchPAVTAllSegmentsPhaseTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            // The all-segments variant takes a selector array and returns an out array instead of
            // taking a segment index.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchPAVTAllSegmentsPhaseTrace(selectorStrings, timeout, out analogWaveforms);
        }

        /// <summary>
        /// Fetches the PAVT amplitude trace of a segment.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorString">Selector string.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="segmentIndex">Specifies the segment index.</param>
        /// <param name="analogWaveform">The fetched waveform.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchPAVTAmplitudeTrace(IDriverOperations driverOperations, string selectorString, double timeout, int segmentIndex, ref AnalogWaveform<float> analogWaveform)
        {
            // This mirrors the phase trace fetch above, with segmentIndex forwarded unchecked.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchPAVTAmplitudeTrace(selectorString, timeout, segmentIndex, ref analogWaveform);
        }

        /// <summary>
        /// Fetches the PAVT amplitude traces of all segments.
        /// </summary>
        /// <param name="driverOperations">Driver operations.</param>
        /// <param name="selectorStrings">Selector strings.</param>
        /// <param name="timeout">Timeout (s).</param>
        /// <param name="analogWaveforms">The fetched waveforms.</param>
        /// <returns>Returns an error or warning code.</returns>
        public static int FetchPAVTAllSegmentsAmplitudeTrace(IDriverOperations driverOperations, string[] selectorStrings, double timeout, out AnalogWaveform<float>[] analogWaveforms)
        {
            // This mirrors the all-segments phase fetch, returning the amplitude waveforms through
            // out.
            return ((IModeOperationsInternal)((RFSigAnDriverOperations)driverOperations).ModeOperations).FetchPAVTAllSegmentsAmplitudeTrace(selectorStrings, timeout, out analogWaveforms);
        }
    }
}
