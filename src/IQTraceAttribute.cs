/*
 * Exposes fetched IQ records as a viewable trace attribute. Query builds a fetch selector string,
 * calls the injected fetch delegate for the stored record number, and keeps the records both as
 * the current value and as plot data. New Y units appear only if CheckState runs before Query:
 * CheckState stores the units checker's result in a staging field, and Query copies it to
 * YAxisUnits. The X axis is fixed to hertz. Configure, QueryUnvalidated, QueryAuthorship and
 * CheckForConfigure do nothing, while Duplicate, ResetAttribute and SerializationKey throw
 * NotSupportedException.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    internal sealed class IQTraceAttribute:
        ComplexSingleEnumerableArrayAttribute,
        IRFmxTraceAttribute
    {

        /// <summary>
        /// Matched as a substring of the exception message, not as a numeric error code.
        /// </summary>
        private static readonly string _invalidRecordErrorCode = "-379451";
        /// <summary>
        /// Written by CheckState and published to _yUnits only on the next Query.
        /// </summary>
        private IUnits _derivedUnits;
        private readonly IUnits _xUnits;
        private IUnits _yUnits;
        /// <summary>
        /// Fixed at construction and passed on every fetch.
        /// </summary>
        private readonly int _recordNumber;

        /// <summary>
        /// The help source is keyed "RFSigAn." plus the tag. Access combines a ReadWrite default
        /// with the given controller-mode access.
        /// </summary>
        public IQTraceAttribute(
             AttributeAccess controllerModeAccess,
              UpdateBehavior updateBehavior,
              int identifier,
             ISelectorStringBuilder selectorStringBuilder,
                bool configureToRFmx,
                string label, string tag,
                string grouping,
                IStateChecker stateChecker,
                int recordNumber,
                AttributeFactory.FetchIQTraceDelegate fetchDataDelegate,
                IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
            : base(
                 AttributeUtility.GetAttributeAccessBehavior(
                     AttributeAccess.ReadWrite,
                     controllerModeAccess),
                 updateBehavior,
                 new HelpSource("RFSigAn." + tag),
                 plotLegendLabels)
        {
            Identifier = identifier;
            SelectorStringBuilder = selectorStringBuilder;
            ConfigureToRFmx = configureToRFmx;
            Label = label;
            Tag = tag;
            Grouping = grouping;
            StateChecker = stateChecker;
            _recordNumber = recordNumber;
            FetchDataDelegate = fetchDataDelegate;
            UnitsChecker = unitsChecker;
            // X units are set once here and never change. Y units stay null until the first Query
            // that follows a CheckState.
            _xUnits = UnitsFactory.CreateMetricUnits(Units.Hertz);
           
            Viewable = true;
            MarkClean();
        }

        public int Identifier { get; private set; }
        public string Tag { get; private set; }
        public string Grouping { get; private set; }
        private ISelectorStringBuilder SelectorStringBuilder { get; set; }
        public IDictionary<string, int> SelectorStringDictionary => SelectorStringBuilder.BaseSelectorStringDictionary;
        public bool ConfigureToRFmx { get; private set; }

        private IStateChecker StateChecker { get; set; }
         private AttributeFactory.FetchIQTraceDelegate FetchDataDelegate { get; set; }
        private IUnitsChecker UnitsChecker { get; set; }

        /// <summary>
        /// Reading this property throws, so this attribute cannot be serialized by key.
        /// </summary>
        public string SerializationKey => throw new NotSupportedException();

        public IUnits YAxisUnits => _yUnits;

        public IUnits XAxisUnits => _xUnits;



        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
        }

        public void Query(
            IDriverOperations driverOperations,
             IChannelParameters channelParameter = null)
        {
            // The cast requires RFSigAn driver operations; any other implementation fails here
            // with an InvalidCastException.
            var selectorString = SelectorStringBuilder.GetSelectorString(
                (RFSigAn.IDriverOperations)driverOperations,
                SelectorStringUtility.FetchActions);
            try
            {
                // 2.0 is the delegate's timeout argument. A failed fetch leaves the current value
                // and plot data as they were.
                FetchDataDelegate(
                driverOperations,
                selectorString,
                2.0,
                _recordNumber, out var dataArray);
                // The sequence is enumerated twice, so the current value and the plot get separate
                // arrays.
                this.CurrentValue = dataArray.ToArray();
                UpdateData(dataArray.ToArray());
            }
            catch (ArgumentException e) when (e.Message.Contains(_invalidRecordErrorCode))
            {
                //Sometime we query before looking at list status or running the device
                //In such cases the error is ignored.
            }
            // Reached both after a successful fetch and after the invalid-record error is
            // swallowed, so units from the latest CheckState are published even when no new data
            // arrived.
            _yUnits = _derivedUnits;
        }

        /// <summary>
        /// False when the last stored array is empty.
        /// </summary>
        public bool SamplesAvailable => CurrentValue.Length != 0;

        public void QueryUnvalidated(IDriverOperations driverOperations)
        {
        }

        public bool IsAuthored => false;

        public void QueryAuthorship(IDriverOperations driverOperations)
        {
        }

        /// <summary>
        /// Runs in this order: visibility and enabled state, then availability, then the units
        /// check. The units result waits in _derivedUnits until the next Query.
        /// </summary>
        public void CheckState(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities)
        {
            StateChecker.CheckState(attributes, deviceCapabilities, out var visible, out var enabled);
            RFmxAttributeExtensions.UpdateState(this, visible, enabled);
            StateChecker.CheckAvailability(deviceCapabilities, out var isAvailable);
            RFmxAttributeExtensions.UpdateAvailability(this, isAvailable);
            UnitsChecker.CheckUnits(attributes, deviceCapabilities, out _derivedUnits);
        }

        public void ResetAttribute()
        {
            throw new NotSupportedException();
        }

        public void CheckForConfigure(
            IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes,
            IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> changedAttributes,
            IDeviceCapabilities deviceCapabilities,
            IDriverOperations driverOperations)
        {
        }

        public IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            return StateChecker.GetAttributesCausingVisibilityChange(attributes);
        }
        /// <summary>
        /// Explicit implementation, so it is reachable only through the IDriverAttribute interface,
        /// where it throws.
        /// </summary>
        IDriverAttribute IDriverAttribute.Duplicate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both initial marker positions are fixed at 0.0, whatever the data.
        /// </summary>
        public double GetInitialMarkerXLocation()
        {
            return 0.0;
        }

        public double GetInitialMarkerYLocation()
        {
            return 0.0;
        }
    }
}
