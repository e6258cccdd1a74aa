/*
 * Downloads an AM-PM reference waveform to the device when this boolean attribute is set. During
 * Configure, the base class applies the flag first. Then, if the flag is true and the path held by
 * the file-path attribute names an existing file, the file is parsed into a complex waveform. That
 * waveform goes to the injected configure delegate, together with the integer values of the
 * idle-duration and signal-type attributes. The three companion attributes are only read at
 * configure time, so their values at that moment decide what is sent.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public class AMPMDownloadWaveformAttribute : BooleanAttribute
    {
        /// <summary>
        /// Supplied by the factory; Configure ignores its int return value.
        /// </summary>
        private readonly AttributeFactory.ConfigureAMPMReferenceWaveformDelegate
            _configureAMPMReferenceWaveformDelegate;

        private readonly InstrumentFramework.RFSigAn.IDriverAttribute _filePathAttribute;
        private readonly InstrumentFramework.RFSigAn.IDriverAttribute _idleDurationPresentAttribute;
        private readonly InstrumentFramework.RFSigAn.IDriverAttribute _signalTypeAttribute;
        /// <summary>
        /// Holds the last waveform parsed; each download overwrites it, and nothing else in this
        /// class reads it.
        /// </summary>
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
            MarkClean();
        }

        /// <summary>
        /// With the flag set, reads the reference waveform from the file path and hands it, with
        /// the idle duration and signal type, to the device. A file that does not exist downloads
        /// nothing, so the device keeps the reference it had.
        /// </summary>
        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            // Runs first, whether or not a download follows.
            base.Configure(driverOperations, channelParameter);
            var filePath = (string)_filePathAttribute.Value;
            // A null path also returns here, since File.Exists is false for null.
            if (!CurrentValue || !File.Exists(filePath))
            {
                return;
            }

            _referenceWaveform = ReadReferenceWaveform(filePath);
            var selectorString = SelectorStringBuilder.GetSelectorString(driverOperations, SelectorStringUtility.ConfigureActions);
            // Both values go through Convert.ToInt32 with the invariant culture, so the string "1"
            // and the boolean true both become 1.
            _configureAMPMReferenceWaveformDelegate(driverOperations, selectorString, _referenceWaveform,
                Convert.ToInt32(_idleDurationPresentAttribute.Value, CultureInfo.InvariantCulture), Convert.ToInt32(_signalTypeAttribute.Value, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads a text file: the sample rate in samples per second on the first line, then one
        /// sample per line as "real,imaginary".
        /// </summary>
        private static ComplexWaveform<ComplexSingle> ReadReferenceWaveform(string filePath)
        {
            // Blank and whitespace-only lines are dropped before indexing, so empty lines
            // anywhere, including between samples, are ignored. A file with no non-blank line
            // makes lines[0] throw an index exception.
            var lines = File.ReadAllLines(filePath).Where(line => line.Trim().Length > 0).ToArray();
            var sampleRate = double.Parse(lines[0], CultureInfo.InvariantCulture);
            // Each sample line is split on commas and parts beyond the second are ignored. A line
            // without a comma throws when parts[1] is read. Spaces around the numbers, as in "
            // 0.5, -0.25", are accepted because float.Parse allows leading and trailing
            // whitespace.
            var samples = lines.Skip(1).Select(line => line.Split(','))
                .Select(parts => new ComplexSingle(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[1], CultureInfo.InvariantCulture)))
                .ToArray();
            // The timing gets a start of 0 and the per-sample interval 1 / sampleRate, so a first
            // line of 1000000 gives 1e-6 s. A rate of 0 gives an infinite interval rather than an
            // exception, since the division is floating point.
            return new ComplexWaveform<ComplexSingle>(samples, new PrecisionWaveformTiming(0, 1 / sampleRate));
        }
    }
}
