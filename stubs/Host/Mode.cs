// Stand-in for the instrument host's framework (not the real product): the mode and measurement
// contracts a plug-in exports through MEF, the mode operations interface and results.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>Exports a mode factory; the host picks the factory by the mode name in its metadata.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportModeFactoryAttribute : ExportAttribute
    {
        public ExportModeFactoryAttribute(string modeName, RFmxInstrMXPersonalities personality, string displayName, string shortName,
            string runtimePackageName, string[] registryLocations, string[] supportedFrameworks, double weight, bool isVisible)
            : base(typeof(IModeFactory))
        {
            ModeName = modeName;
            DisplayName = displayName;
            ShortName = shortName;
            Weight = weight;
        }

        public string ModeName { get; }
        public string DisplayName { get; }
        public string ShortName { get; }
        public double Weight { get; }
    }

    /// <summary>Metadata view of an exported mode factory.</summary>
    public interface IModeFactoryInformation
    {
        string ModeName { get; }
        string DisplayName { get; }
    }

    /// <summary>Exports a measurement factory under a measurement name and the mode it belongs to.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportMeasurementFactoryAttribute : ExportAttribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName)
            : base(typeof(IMeasurementFactory))
        {
            MeasurementName = measurementName;
            ModeName = modeName;
        }

        public string MeasurementName { get; }
        public string ModeName { get; }
    }

    /// <summary>Metadata view of an exported measurement factory.</summary>
    public interface IMeasurementFactoryInformation
    {
        string MeasurementName { get; }
        string ModeName { get; }
    }

    public interface IMeasurementFactory
    {
        string MeasurementName { get; }
        int MeasurementEnabledAttributeIdentifier { get; }
        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);
    }

    public interface IModeFactory
    {
        IEnumerable<Lazy<IMeasurementFactory, IMeasurementFactoryInformation>> MeasurementFactories { get; set; }
        IDictionary<string, int> MeasurementEnabledAttributeIdentifiersByName { get; }
        bool IsCaptureRawIQDataSupported { get; }
        bool IsImportGenerationConfigurationFileSupported { get; }
        bool IsForceAllTracesEnabledSupported { get; }
        RFmxEnumAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }
        IModeOperations CreateModeOperations();
        IEnumerable<IDriverAttribute> CreateModeAttributes(AttributeCreationInfo attributeCreationInfo);
        IEnumerable<IRepeatedAttributesCollection> CreateModeRepeatedAttributesCollections(IEnumerable<IDriverAttribute> modeAttributes);
        IModeSettingsPanel CreateSettingsPanel();
        IEnumerable<IDriverAttribute> GetAttributesThatOverrideDriverDefault(IDictionary<string, IDriverAttribute> modeAttributesByTag, IDictionary<string, IRepeatedAttributesCollection> modeRepeatedAttributesCollectionsByIndexTag);
        IEnumerable<IDriverAttribute> GetAttributesThatNeedToBeQueriedInErroredState(IDictionary<string, IDriverAttribute> modeAttributesByTag, IEnumerable<IDriverAttribute> attributes);
        IMarkerCollection CreateModeMarkerCollection();
        IEnumerable<IMeasurement> CreateMeasurements(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection, AttributeCreationInfo attributeCreationInfo);
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        IEnumerable<string> GetSupportedMeasurements();
    }

    /// <summary>What the host asks of a mode while it runs on a device session.</summary>
    public interface IModeOperations : IDisposable
    {
        string ActiveSignalName { get; }
        string CurrentResultName { get; }
        Result CurrentResult { get; }
        RFmxInstrMXPersonalities PersonalityID { get; }
        bool CachedResultAvailable { get; }
        RFmxAttributeInfo LimitedConfigurationChangeAttributeInfo { get; }
        void Initialize(string signalName, RFmxInstrMX instrSession);
        void InitializeForMonitorMode(string signalName, Result result, RFmxInstrMX instrSession);
        void ChangeSignalConfigurationName(string newSignalName, RFmxInstrMX instrSession);
        void ChangeResult(Result newResult);
        IEnumerable<Result> GetAllResults();
        int AbortMeasurements(string selectorString);
        int Commit(string selectorString);
        int GetSelectorString(IDictionary<string, int> selectorStringDictionary, out string value, SelectorStringActionBuilder selectorStringActionBuilder = null);
        void GetSnapshotStringSpecifiers(IDictionary<string, int> selectorStringDictionary, ref string selectorString);
        int Initiate();
        void AnalyzeIQWaveform(ComplexWaveform<ComplexSingle> waveform);
        void AnalyzeSpectrumWaveform(Spectrum<float> spectrum);
        int WaitForMeasurementComplete(double timeout, IInstrumentNotificationCollection notificationCollection);
        int PeakSearch(string selectorString, out int numberOfPeaks);
        int NextPeak(string selectorString, MarkerPeakSearch markerPeakSearch, out bool peaksFound);
        int FetchXY(string selectorString, out double xLocation, out double yLocation);
        int ResetAttribute(string selectorString, int identifier);
        int ImportGenerationConfiguration(string filePath);
        int ConfigureMarkerXLocation(string selectorString, double xLocation);
        int ConfigureMarkerYLocation(string selectorString, double yLocation);
        int ConfigureFrequencyStartStop(string selectorString, double startFrequency, double stopFrequency);
        bool IsMeasurementDone();
        int EnableDefaultMeasurement();
        void AutoLevel(double measurementInterval, double measurementBandwidth);
        void GetSelectedPorts(out string selectedPorts);
        void SendSoftwareEdgeTrigger();
    }

    /// <summary>Notifications a host collects while it waits; the stand-in collects none.</summary>
    public interface IInstrumentNotificationCollection
    {
    }

    /// <summary>The mode's settings panel.</summary>
    public interface IModeSettingsPanel
    {
        string ModeName { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx
{
    /// <summary>Names a driver attribute the host creates for a mode: identifier, signal key and tag.</summary>
    public class RFmxAttributeInfo
    {
        public RFmxAttributeInfo(string signalName, string tag)
            : this(0, signalName, tag)
        {
        }

        public RFmxAttributeInfo(int identifier, string signalName, string tag)
        {
            Identifier = identifier;
            SignalName = signalName;
            Tag = tag;
        }

        public int Identifier { get; }
        public string SignalName { get; }
        public string Tag { get; }

        /// <summary>Stand-in: the attribute the host makes for this information (a text setting).</summary>
        public virtual IDriverAttribute CreateAttribute()
            => new StringAttribute(AttributeAccess.ReadWrite, UpdateBehavior.None, Identifier, new DefaultSelectorStringBuilder(new Dictionary<string, int> { { SignalName, 0 } }),
                true, Tag, Tag, string.Empty, new DefaultStateChecker(), string.Empty);
    }

    /// <summary>A driver enum attribute the host creates for a mode, with its choices.</summary>
    public class RFmxEnumAttributeInfo : RFmxAttributeInfo
    {
        public RFmxEnumAttributeInfo(int identifier, string signalName, string tag, IDictionary<long, string> supportedEnumValuePairs)
            : base(identifier, signalName, tag)
        {
            SupportedEnumValuePairs = supportedEnumValuePairs;
        }

        public IDictionary<long, string> SupportedEnumValuePairs { get; }

        /// <summary>Stand-in: the attribute the host makes for this information (a choice).</summary>
        public override IDriverAttribute CreateAttribute()
            => new EnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.None, Identifier, new DefaultSelectorStringBuilder(new Dictionary<string, int> { { SignalName, 0 } }),
                true, Tag, Tag, string.Empty, new DefaultStateChecker(), SupportedEnumValuePairs, SupportedEnumValuePairs.Keys.FirstOrDefault());
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>One result of a signal: active, named, or a snapshot kept under its own name.</summary>
    public class Result
    {
        public Result(string resultName, ResultType resultType)
            : this(resultName, string.Empty, resultType)
        {
        }

        public Result(string resultName, string snapshotResultName, ResultType resultType)
        {
            ResultName = resultName;
            SnapshotResultName = snapshotResultName;
            ResultType = resultType;
        }

        public string ResultName { get; }
        public string SnapshotResultName { get; }
        public ResultType ResultType { get; }

        public bool IsSnapshot() => ResultType == ResultType.SnapshotResult;

        public override string ToString() => ResultType + " '" + ResultName + "'" + (SnapshotResultName.Length > 0 ? " (" + SnapshotResultName + ")" : string.Empty);
    }
}
