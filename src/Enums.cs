using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Specifies whether the frequency list is defined by fixed step size, list of points or list of frequencies.
    /// </summary>
    public enum NFFrequencyListMode
    {
        /// <summary>
        /// Specifies the frequency list to consist of a range of points from Start frequency to Stop frequency chosen at fixed frequency intervals specified by Step Size.
        /// </summary>
        Step,

        /// <summary>
        /// Specifies the frequency list to consist of a range of points from Start frequency to Stop frequency with Points number of points chosen at equal intervals.
        /// </summary>
        Points,

        /// <summary>
        /// Specifies the frequency list to be a user defined list of frequencies.
        /// </summary>
        FrequencyList,
    }

    /// <summary>
    /// Specifies the type of frequency RFmx uses to tune the RF hardware.
    /// </summary>
    public enum NFFrequencyContext
    {
        /// <summary>
        /// Specifies frequency as the DUT frequency.
        /// </summary>
        RF,

        /// <summary>
        /// Specifies frequency as the intermediate frequency.
        /// </summary>
        IF
    }

    /// <summary>
    /// Specifies the DUT type for frequency tracking and LO leakage calibration. 
    /// </summary>
    public enum NFDUTType
    {
        /// <summary>
        /// Specifies the DUT to be an amplifier.
        /// </summary>
        Amplifier,

        /// <summary>
        /// Specifies the DUT to be a downconverter. 
        /// </summary>
        Downconverter,

        /// <summary>
        /// Specifies the DUT to be an upconverter.
        /// </summary>
        Upconverter
    }

    /// <summary>
    /// Specifies the noise figure measurement method.
    /// </summary>
    public enum NFMeasurementMethod
    {
        /// <summary>
        /// Specifies the Y-factor measurement method.
        /// </summary>
        YFactor,

        /// <summary>
        /// Specifies the cold-source method.
        /// </summary>
        ColdSource
    }

    /// <summary>
    /// Specifies the integrated noise measurement range definition.
    /// </summary>
    public enum PNIntegratedNoiseRangeDefinition
    {
        /// <summary>
        /// Specifies the measurement will ignore the integrated noise.
        /// </summary>
        None,

        /// <summary>
        /// Specifies the measurement range offset of integrated noise calculated is the same as main noise measurement.
        /// </summary>
        Measurement,

        /// <summary>
        /// Specifies a custom measurement range for the integrated noise.
        /// </summary>
        Custom,
    }

    /// <summary>
    /// Specifies the type of span used for acquisition.
    /// </summary>
    public enum SpanType
    {
        /// <summary>
        /// Specifies zero span type.
        /// </summary>
        ZeroSpan,

        /// <summary>
        /// Specifies nonzero span type.
        /// </summary>
        NonZeroSpan
    }

    /// <summary>
    /// Specifies whether the reference power should be set manually or be calculated by the measurement.
    /// </summary>
    public enum RangeDefinition
    {
        /// <summary>
        /// Specifies whether the reference power should be set by the user.
        /// </summary>
        Manual,

        /// <summary>
        /// Specifies whether the reference power should be calculated by the measurement.
        /// </summary>
        Auto
    }

    /// <summary>
    /// Specifies whether the PAVT segment list should be defined by a fixed step size, or a user defined list.
    /// </summary>
    public enum PAVTSegmentListMode
    {
        /// <summary>
        /// Specifies the segment list to consist of a range of points from the Measurement Start Time to the segment list size, chosen at fixed intervals specified by Measurement Interval.
        /// </summary>
        Step,

        /// <summary>
        /// Specifies the segment list to be a user defined list of segment start times.
        /// </summary>
        List,
    }

    /// <summary>
    /// Specifies the processed waveform type.
    /// </summary>
    public enum ProcessedWaveformType
    {
        /// <summary>
        /// Specifies the processed waveform as a real waveform.
        /// </summary>
        Real,

        /// <summary>
        /// Specifies the processed waveform as an imaginary waveform.
        /// </summary>
        Imaginary,
    }

    /// <summary>
    /// Specifies whether PAVT measurement's segment start times are spaced at uniform intervals or at variable intervals.
    /// </summary>
    public enum PAVTMeasurementIntervalMode
    {
        /// <summary>
        /// Specifies that the measurement start times of successive acquisitions are spaced at uniform intervals.
        /// </summary>
        Uniform,

        /// <summary>
        /// Specifies that the segment start times are taken from the list provided through the Segment Start Time property.
        /// </summary>
        Variable,
    }

    /// <summary>
    /// Specifies the PAVT segment boundaries location type.
    /// </summary>
    public enum PAVTMeasurementLocationType
    {
        /// <summary>
        /// Specifies the segment boundaries to correspond to the times given in the segment list.
        /// </summary>
        Time,

        /// <summary>
        /// Specifies the segment boundaries to be set at the subsequent trigger position.
        /// </summary>
        Trigger,
    }
}
