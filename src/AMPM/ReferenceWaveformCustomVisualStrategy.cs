/*
 * Prepares the action that opens the reference-waveform popup. SetPreRequisites picks out the
 * waveform file path, idle-duration, signal type and download attributes and stores a closure that
 * passes them to the settings panel builder. ToExecute returns null until SetPreRequisites has
 * run.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.AMPM
{
    internal sealed class ReferenceWaveformCustomVisualStrategy : ActionAttributeCustomVisualStrategy
    {
        private Action _toExecute;

        public ReferenceWaveformCustomVisualStrategy()
        {
        }

        public override Action ToExecute
        {
            get { return _toExecute; }
        }

        public void SetPreRequisites(Dictionary<string, IDriverAttribute> attributeDictionary, ISettingsPanelBuilder settingsPanelBuilder)
        {
            // The indexer throws KeyNotFoundException if any tag is missing; in that case
            // _toExecute is left unchanged.
            var fileNameAttribute = attributeDictionary[AttributeTag.AMPM_Waveform_FilePath.ToString()];
            var idleDurationPresentAttribute = attributeDictionary[AttributeTag.AMPM_Waveform_IdleDurationPresent.ToString()];
            var signalTypeAttribute = attributeDictionary[AttributeTag.AMPM_SignalType.ToString()];
            var downloadWaveformAttribute = attributeDictionary[AttributeTag.AMPM_DownloadWaveform.ToString()];
            // The lookups happen now, not when the action runs, so replacing dictionary entries
            // later does not reach an already built action.
            _toExecute = () =>
                settingsPanelBuilder.CreateReferenceWaveformPopup(fileNameAttribute, idleDurationPresentAttribute, signalTypeAttribute, downloadWaveformAttribute);
        }
    }
}
