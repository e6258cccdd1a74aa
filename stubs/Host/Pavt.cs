// Stand-in for the instrument host's framework (not the real product): the PAVT segment names,
// selector keys and segment types the plug-in's PAVT collections use. The texts are the stand-in's own.
namespace NationalInstruments.InstrumentFramework.RFmx.Attributes
{
    /// <summary>Selector-dictionary keys; the plug-in's selector-string builder knows them.</summary>
    public static class RFmxSpecAnConstants
    {
        public const string InstrAnSignalScope = "SpecAnSignal";
        public const string InstrAnResultScope = "SpecAnResult";
        public const string AttributeInstanceSegmentScope = "pavtSegment";
        public const string AttributeInstanceResultScopePAVT = "pavtSegmentResult";
    }

    /// <summary>What a PAVT segment measures.</summary>
    public enum PAVTSegmentType
    {
        PhaseAndAmplitude = 0,
        Amplitude = 1,
        FrequencyErrorMeasurement = 2,
    }

    /// <summary>Names of the PAVT segment attributes and segment types.</summary>
    public static class PAVTStrings
    {
        public const string NumberOfSegmentsAttributeName = "Number of Segments";
        public const string SegmentIndexAttributeName = "Segment Index";
        public const string SegmentTypeAttributeName = "Segment Type";
        public const string MeasurementOffsetAttributeName = "Measurement Offset";
        public const string MeasurementLengthAttributeName = "Measurement Length";
        public const string MeanRelativePhaseAttributeName = "Mean Relative Phase";
        public const string MeanRelativeAmplitudeAttributeName = "Mean Relative Amplitude";
        public const string MeanAbsolutePhaseAttributeName = "Mean Absolute Phase";
        public const string MeanAbsoluteAmplitudeAttributeName = "Mean Absolute Amplitude";
        public const string FrequencyErrorMeanAttributeName = "Frequency Error Mean";
        public const string PhaseAndAmplitude = "Phase and Amplitude";
        public const string Amplitude = "Amplitude";
        public const string FrequencyErrorMeasurement = "Frequency Error Measurement";
    }
}
