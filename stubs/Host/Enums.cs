// Stand-in for the instrument host's framework (not the real product): the value enums the plug-in
// names. Several spellings of one member, written by files from different versions, are aliases of
// one value.
using System;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Who may read and write an attribute.</summary>
    public enum AttributeAccess
    {
        ReadWrite = 0,
        Configurable = ReadWrite,
        Coercive = ReadWrite,
        Public = ReadWrite,
        Range = ReadWrite,
        ReadWriteLocalServer = ReadWrite,
        Read = 1,
        ReadOnly = Read,
        Get = Read,
        OutputAttribute = Read,
        Write = 2,
        WriteOnly = Write,
        Private = 3,
    }

    /// <summary>Access of an attribute as the host applies it; monitor mode makes it read-only.</summary>
    public static class AttributeAccessBehavior
    {
        public const AttributeAccess MonitorModeReadOnly = AttributeAccess.ReadWrite;
    }

    /// <summary>How an action attribute is triggered.</summary>
    public enum ActionBehavior
    {
        ExplicitSet = 0,
        ActionTriggeredOnSet = 1,
        NonConfigurationChange = 2,
        ReadOnly = 3,
    }

    /// <summary>Why the host resets measurement attributes.</summary>
    public enum AttributeResetReason
    {
        ChannelOrRelatedSettingsChanged = 0,
    }

    /// <summary>How a waveform array attribute updates its value.</summary>
    public enum IncrementalUpdate
    {
        NotSpecified = 0,
    }

    /// <summary>How the intervals of a power-versus-time measurement are set.</summary>
    public enum PowerMeasurementIntervalMode
    {
        Uniform = 0,
        Variable = 1,
        Threshold = 2,
    }

    /// <summary>What the segment boundaries of a power-versus-time measurement refer to.</summary>
    public enum PowerMeasurementLocationType
    {
        Time = 0,
        Trigger = 1,
        SwitchTime = 2,
    }

    /// <summary>Trigger types of the mode's trigger attribute.</summary>
    public enum RFmxTriggerType
    {
        None = 0,
        DigitalEdge = 1,
        IQPowerEdge = 2,
        Software = 3,
    }

    /// <summary>Marker kinds.</summary>
    public enum MarkerType
    {
        Off = 0,
        Normal = 1,
        Delta = 2,
        Fixed = 4,
    }

    /// <summary>Peak-search requests of a marker; the spellings of each step are aliases.</summary>
    public enum MarkerPeakSearch
    {
        NoPeakSearch = 0,
        Peak = 1,
        NextPeakToTheLeft = 2,
        Left = NextPeakToTheLeft,
        NextMinimumPeakToTheLeft = 3,
        NextHighest = NextMinimumPeakToTheLeft,
        NextPeakToTheRight = 4,
        Right = NextPeakToTheRight,
    }

    /// <summary>Kinds of result a mode can show.</summary>
    public enum ResultType
    {
        ActiveResult = 0,
        NamedResult = 1,
        SnapshotResult = 2,
    }

    /// <summary>How a number is written; the many spellings fall into four ways.</summary>
    public enum DoubleFormattingMode
    {
        Automatic = 0,
        Standard = Automatic,
        DefaultRound = Automatic,
        Compact = Automatic,
        CompactString = Automatic,
        CompactDecimalNotation = Automatic,
        SmartWidth = Automatic,
        SmartScientificFormatting = Automatic,
        UseAmbientSignificantDigitsAndUnit = Automatic,
        GeneralWithPrefix = Automatic,
        ExceptFor0 = Automatic,
        CustomFormat = Automatic,
        Decibels = Automatic,
        ArbitraryPrecision = 1,
        SignificantDigits = ArbitraryPrecision,
        DigitsOfPrecision = ArbitraryPrecision,
        PrecisionDigits = ArbitraryPrecision,
        MinimumSignificantDigits = ArbitraryPrecision,
        ROUND_TO_3_SIGNIFICANT_DIGITS = ArbitraryPrecision,
        LsdLimited = ArbitraryPrecision,
        PrecisionCharacters = ArbitraryPrecision,
        FixedPrecision = 2,
        FixedPoint = FixedPrecision,
        FixedDecimalPlaces = FixedPrecision,
        FixedDigits = FixedPrecision,
        FixedDigitsAfterDecimal = FixedPrecision,
        DecimalPlaces = FixedPrecision,
        Engineering = 3,
        CompactEngineeringForm = Engineering,
    }

    /// <summary>Instrument-level attribute tags the panels name.</summary>
    public enum InstrAttributeTag
    {
        ExternalPreSelectorCenterFrequency,
        TriggerEventHoldoffEnabled,
        PsuSmu1PsOn,
        PsuSmu1Switch,
        PsuSmu2PsOn,
        PsuSmu2Switch,
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>When the host refreshes or commits an attribute. Only kept, never acted on here.</summary>
    [Flags]
    public enum UpdateBehavior : long
    {
        None = 0,
        Unknown = None,
        Static = None,
        UpdateNotNeeded = None,
        NoInvalidation = None,
        IgnoreChanges = None,
        Immutable = None,
        B = 1 << 0,
        C = 1 << 1,
        CommittedValueSoftwareInvalidation = 1 << 2,
        InvalidatesConfigurationForInactiveInstrument = CommittedValueSoftwareInvalidation,
        Hardware = 1 << 3,
        CommitToHardware = Hardware,
        CommitToDevice = Hardware,
        Device = Hardware,
        CommitRequired = 1 << 4,
        Commit = CommitRequired,
        OnCommit = CommitRequired,
        UpdateCommit = CommitRequired,
        CommitSignal = CommitRequired,
        MeasureAndCommit = CommitRequired,
        ToBeUpdatedOnEveryCommit = CommitRequired,
        FetchOnDemand = 1 << 5,
        FetchOnly = FetchOnDemand,
        GetFromDriver = FetchOnDemand,
        RefetchOnRead = FetchOnDemand,
        NoRefetch = FetchOnDemand,
        Lazy = FetchOnDemand,
        QueriedOnDeviceStatusChange = 1 << 6,
        OnMeasurementEvent = QueriedOnDeviceStatusChange,
        UpdateAfterMeasurement = QueriedOnDeviceStatusChange,
        AfterGetInstantaneousMeasurement = QueriedOnDeviceStatusChange,
        IsMeasurementResult = QueriedOnDeviceStatusChange,
        MeasurementReadOnly = QueriedOnDeviceStatusChange,
        ReadOnlyValueCanChange = QueriedOnDeviceStatusChange,
        SpectrumAttribute = QueriedOnDeviceStatusChange,
        SingleRecord = QueriedOnDeviceStatusChange,
        IQ = QueriedOnDeviceStatusChange,
        AllowWhileMeasurementRunning = 1 << 7,
        DeferrableUpdate = AllowWhileMeasurementRunning,
        SelfCalibratePort = 1 << 8,
        Configuration = 1 << 9,
        ConfigureOnce = Configuration,
        ExplicitConfigureNeeded = Configuration,
        InitializationAndResetProperty = Configuration,
        IsRepeatedAttributesModifier = Configuration,
        AffectsSweep = Configuration,
        Auto = 1 << 10,
        AutoComputeOnly = Auto,
        AutoUpdateValueAndState = Auto,
        CoerceValue = Auto,
        AttributeAutoCommitsDirectlyManagedByDriver = Auto,
        StateUpdateRequired = 1 << 11,
        EnabledOnly = StateUpdateRequired,
        GrayedAndHidden = StateUpdateRequired,
        UpdateAll = StateUpdateRequired,
        UpdateIfConfigured = StateUpdateRequired,
        UpdateIfInvalid = StateUpdateRequired,
        UpdateTriggered = StateUpdateRequired,
        Indirect = StateUpdateRequired,
        Synchronous = 1 << 12,
        SynchronousNowRead = Synchronous,
        WaitUntilDone = Synchronous,
        LockRequired = Synchronous,
    }
}
