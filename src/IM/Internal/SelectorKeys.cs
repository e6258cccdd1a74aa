namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.IM.Internal
{
    /// <summary>
    /// Selector dictionary keys; they are the names ModeOperations.GetSelectorString knows.
    /// </summary>
    internal static class NamedSelectorNames
    {
        public const string SpecAnSignal = "SpecAnSignal";
        public const string SpecAnResult = "SpecAnResult";
        public const string IM_Intermod = "imIntermod";
    }

    /// <summary>
    /// Driver attribute identifiers of the intermod settings. The count keeps the id the
    /// intermod results give it; the others fill the free places before the measurement method.
    /// </summary>
    internal enum SpecAnSignalAttributeKey
    {
        IM_Intermod_NumberofIntermods = 1114119,
        IM_Intermod_Enabled = 1114120,
        IM_Intermod_Order = 1114121,
        IM_Intermod_Side = 1114122,
        IM_Intermod_LowerFrequency = 1114123,
        IM_Intermod_UpperFrequency = 1114124,
    }

    /// <summary>Driver attribute identifiers of the fundamental tone results.</summary>
    internal enum ResultAttributeKey
    {
        IM_Results_Fundamental_LowerTonePower = 1114144,
        IM_Results_Fundamental_UpperTonePower = 1114145,
    }
}
