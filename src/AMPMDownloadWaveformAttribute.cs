using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Boolean flag holding the settings for downloading an AM-PM reference waveform; the related
    /// file path, idle duration and signal type attributes are kept so the waveform can be
    /// configured from them.
    /// </summary>
    public class AMPMDownloadWaveformAttribute : BooleanAttribute
    {
        private readonly AttributeFactory.ConfigureAMPMReferenceWaveformDelegate
            _configureAMPMReferenceWaveformDelegate;

        private readonly InstrumentFramework.RFSigAn.IDriverAttribute _filePathAttribute;
        private readonly InstrumentFramework.RFSigAn.IDriverAttribute _idleDurationPresentAttribute;
        private readonly InstrumentFramework.RFSigAn.IDriverAttribute _signalTypeAttribute;
        private ComplexWaveform<ComplexSingle> _referenceWaveform;

        public AMPMDownloadWaveformAttribute(AttributeAccess controllerModeAccess, UpdateBehavior updateBehavior,
            int identifier,
            ISelectorStringBuilder selectorStringBuilder, bool configureToRFmx, bool resultOnlyUsage,
            string label, string tag, string grouping, IStateChecker stateChecker, bool value,
            InstrumentFramework.RFSigAn.IDriverAttribute filePathAttribute, InstrumentFramework.RFSigAn.IDriverAttribute idleDurationPresentAttribute,
            InstrumentFramework.RFSigAn.IDriverAttribute signalTypeAttribute,
            AttributeFactory.ConfigureAMPMReferenceWaveformDelegate configureAMPMReferenceWaveformDelegate) : base(
            controllerModeAccess, updateBehavior, identifier, selectorStringBuilder, configureToRFmx,
            resultOnlyUsage, label, tag, grouping, stateChecker, value, true)
        {
            _filePathAttribute = filePathAttribute;
            _idleDurationPresentAttribute = idleDurationPresentAttribute;
            _signalTypeAttribute = signalTypeAttribute;
            _configureAMPMReferenceWaveformDelegate = configureAMPMReferenceWaveformDelegate;
            // Cleared after construction so storing the initial value is not treated as a pending
            // change to configure.
            MarkClean();
        }
    }
}
