namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Harm.Internal
{
    /// <summary>
    /// Driver attribute identifiers of the Harmonics settings and results. Ids the other Harm
    /// tables give keep their values; the rest fill the free places of the Harm block.
    /// </summary>
    internal enum PrivateAttributeID
    {
        Harm_Fundamental_RBWFilter_Bandwidth = 1069057,
        Harm_Fundamental_RBWFilter_Type = 1069058,
        Harm_Fundamental_RBWFilter_Alpha = 1069059,
        Harm_Fundamental_MeasurementInterval = 1069060,
        Harm_AutoSetupEnabled = 1069061,
        Harm_MeasurementMethod = 1069062,
        Harm_NumberofHarmonics = 1069063,
        Harm_Harmonic_Enabled = 1069064,
        Harm_Harmonic_Order = 1069065,
        Harm_Harmonic_Bandwidth = 1069066,
        Harm_Harmonic_MeasurementInterval = 1069067,
        Harm_NoiseCompensation_Enabled = 1069068,
        Harm_Averaging_Enabled = 1069069,
        Harm_Averaging_Count = 1069070,
        Harm_Averaging_Type = 1069071,
        Harm_AllTracesEnabled = 1069072,
        Harm_NumberofAnalysisThreads = 1069073,
        Harm_Results_TotalHarmonicDistortion = 1069074,
        Harm_Results_AverageFundamentalPower = 1069075,
        Harm_Results_FundamentalFrequency = 1069080,
    }

    /// <summary>How the harmonics are measured.</summary>
    internal enum PrivateMeasurementMethod
    {
        Time = 0,
        DynamicRange = 1,
    }

    /// <summary>How the acquisitions are averaged.</summary>
    internal enum AveragingType
    {
        RMS = 0,
        Log = 1,
        Scalar = 2,
        Max = 3,
        Min = 4,
    }
}
