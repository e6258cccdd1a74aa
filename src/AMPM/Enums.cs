namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Type of the AM-PM reference waveform.
    /// </summary>
    public enum AMPMSignalType
    {
        Modulated = 0,
        Tones = 1,
    }

    /// <summary>
    /// Curve fit of the AM to AM trace.
    /// </summary>
    public enum AMPMAMtoAMCurveFitType
    {
        LeastSquare = 0,
        LeastAbsoluteResidual = 1,
        Bisquare = 2,
    }

    /// <summary>
    /// Curve fit of the AM to PM trace.
    /// </summary>
    public enum AMPMAMtoPMSyncMethodType
    {
        LeastSquare = 0,
        LeastAbsoluteResidual = 1,
        Bisquare = 2,
    }

    /// <summary>
    /// How the AM-PM threshold level is given.
    /// </summary>
    public enum AMPMThresholdType
    {
        Relative = 0,
        Absolute = 1,
    }

    /// <summary>
    /// Whether the AM-PM equalizer is trained.
    /// </summary>
    public enum AMPMEqualizerMode
    {
        Off = 0,
        Train = 1,
    }

    /// <summary>
    /// Where the AM-PM reference power is taken.
    /// </summary>
    public enum AMPMReferencePowerType
    {
        ReferenceWaveformInput = 0,
        ReferenceWaveformOutput = 1,
    }

    /// <summary>
    /// Gain the AM-PM compression points are measured from.
    /// </summary>
    public enum AMPMCompressionPointGainReference
    {
        Auto = 0,
        ReferencePower = 1,
        MaxGain = 2,
        UserDefined = 3,
    }

    /// <summary>
    /// How the acquired waveform is aligned with the reference.
    /// </summary>
    public enum AMPMSynchronizationMethod
    {
        Direct = 0,
        AliasProtected = 1,
    }
}
