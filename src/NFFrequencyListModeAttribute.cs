/*
 * Chooses how the noise-figure frequency list is defined: an explicit list, start/stop with a step
 * size, or start/stop with a number of points. It sends the matching range to the driver through
 * the injected step or points delegate. CheckForConfigure does the work: it finds the sibling
 * attributes by tag on first use, then reacts either to the measurement being enabled or to a
 * change in any attribute that shapes the list. Enabling the measurement forces Step mode, but
 * only when the driver reports the list attribute as authored by RFmx. Query changes the value
 * only in the Tx debug state, setting it to FrequencyList.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.InstrMX;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public class NFFrequencyListModeAttribute: EnumAttribute<NFFrequencyListMode>
    {

        private readonly string _startFrequencyTag;
        private readonly string _stopFrequencyTag;
        private readonly string _stepSizeTag;
        private readonly string _numberOfPointsTag;
        private readonly string _measurementEnabledTag;
        /// <summary>
        /// The driver attribute whose authorship is checked before enabling the measurement may
        /// switch the mode to Step.
        /// </summary>
        private readonly int _frequencyListAttributeID;
        private readonly AttributeFactory.ConfigureNFFrequencyListStepDelegate _configureNFFrequencyListStepDelegate;
        private readonly AttributeFactory.ConfigureNFFrequencyListPointsDelgate _configureNFFrequencyListPointsDelegate;
        /// <summary>
        /// Includes this attribute's own Tag, so changing the mode resends the range in the new
        /// mode. The measurement-enabled tag is left out and handled separately.
        /// </summary>
        private readonly List<string> _attributeTagsDeterminingFrequencyListConfigure;
        /// <summary>
        /// Filled lazily by CacheAttributes from the attribute collection and reused after that.
        /// </summary>
        private DoubleAttribute _startFrequencyAttribute;
        private DoubleAttribute _stopFrequencyAttribute;
        private DoubleAttribute _stepSizeAttribute;
        private IntegerAttribute _numberOfPointsAttribute;
        private BooleanAttribute _measurementEnabledAttribute;


        /// <summary>
        /// The base call fixes identifier 0, ConfigureOnce updates, no controller mode and a
        /// DefaultStateChecker. Access combines ReadWrite with ReadOnly.
        /// </summary>
        public NFFrequencyListModeAttribute(ISelectorStringBuilder selectorStringBuilder, string label, string tag, string grouping, IDictionary<NFFrequencyListMode, string> supportedEnumValuePairs, NFFrequencyListMode value, string startFrequencyTag, string stopFrequencyTag, string stepSizeTag, string numberOfPointsTag, string measurementEnabledTag, int frequencyListAttributeID, AttributeFactory.ConfigureNFFrequencyListStepDelegate configureNFFrequencyListStepDelegate, AttributeFactory.ConfigureNFFrequencyListPointsDelgate configureNFFrequencyListPointsDelegate) :
            base(AttributeUtility.GetAttributeAccessBehavior(AttributeAccess.ReadWrite, AttributeAccess.ReadOnly),
                UpdateBehavior.ConfigureOnce, identifier: 0,
                selectorStringBuilder, controllerMode: false, resultOnlyUsage: false, label, tag, grouping, new DefaultStateChecker(),
                EnumAttribute<NFFrequencyListMode>.ConvertEnumStringPairsToInformationPairs(supportedEnumValuePairs), value, true, false)

        {
            _startFrequencyTag = startFrequencyTag;
            _stopFrequencyTag = stopFrequencyTag;
            _stepSizeTag = stepSizeTag;
            _numberOfPointsTag = numberOfPointsTag;
            _measurementEnabledTag = measurementEnabledTag;
            _frequencyListAttributeID = frequencyListAttributeID;
            _configureNFFrequencyListStepDelegate = configureNFFrequencyListStepDelegate;
            _configureNFFrequencyListPointsDelegate = configureNFFrequencyListPointsDelegate;
            _attributeTagsDeterminingFrequencyListConfigure = new List<string>
            {
                _startFrequencyTag,
                _stopFrequencyTag,
                _stepSizeTag,
                _numberOfPointsTag,
                Tag
            };
            MarkClean();
        }

        public override void CheckForConfigure(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
        {
            CacheAttributes(attributes);

            // Matches by tag, so any overlap with the tracked list is enough; for example, a
            // change to the stop frequency alone counts.
            var isFrequencyListAttributeChanged = changedAttributes.Select(attribute => attribute.Tag).Intersect(_attributeTagsDeterminingFrequencyListConfigure).Any();
            var isMeasurementEnabledAttributeChanged = changedAttributes.Select(attribute => attribute.Tag).Contains(_measurementEnabledTag);
            var calculatedSelectorString = SelectorStringBuilder.GetSelectorString((RFSigAn.IDriverOperations)driverOperations, SelectorStringUtility.ConfigureActions);
            //derive current value from configured attributes
            if (isMeasurementEnabledAttributeChanged && _measurementEnabledAttribute.CurrentValue)
            {
                // If authorship cannot be read, nothing changes in this pass.
                if (!((RFSigAn.IDriverOperations)driverOperations).TryGetAttributeAuthorship(calculatedSelectorString, _frequencyListAttributeID, out var attributeAuthor))
                    return;
                // Any author other than RFmx leaves the mode and the list as they were.
                if (attributeAuthor != RFmxInstrMXAttributeAuthor.RFmx)
                    return;
                // The mode is set before sending, and the step range is sent whatever the previous
                // mode was.
                this.CurrentValue = NFFrequencyListMode.Step;
                ConfigureFrequencyListStep(driverOperations, calculatedSelectorString);
            }
            else
            {
                // With no change to a tracked tag nothing is sent, even when the enabled flag has
                // just gone to false.
                if (!isFrequencyListAttributeChanged)
                {
                    return;
                }
                switch (CurrentValue)
                {
                    // In FrequencyList mode no range is sent from here. A value outside the three
                    // cases also sends nothing.
                    case NFFrequencyListMode.FrequencyList:
                        break;
                    case NFFrequencyListMode.Step:
                        ConfigureFrequencyListStep(driverOperations, calculatedSelectorString);
                        break;
                    case NFFrequencyListMode.Points:
                        ConfigureFrequencyListPoints(driverOperations, calculatedSelectorString);
                        break;
                }
            }


        }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            var specAnDriverOperations = (RFSigAn.IDriverOperations)driverOperations;
            var actualInstrumentDebugState = MonitorModeUtility.GetInstrumentDebugState(specAnDriverOperations.MonitorMode, specAnDriverOperations.DebugStatus);
            // Any other debug state leaves the value untouched.
            if (actualInstrumentDebugState == Debug.InstrumentDebugState.Tx)
                this.CurrentValue = NFFrequencyListMode.FrequencyList;
        }

        private void CacheAttributes(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            // The ?? keeps the first non-null lookup for the life of the attribute, so later
            // collections are not searched again. A null lookup is retried on the next call. A tag
            // that maps to another attribute type throws InvalidCastException.
            _startFrequencyAttribute = _startFrequencyAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _startFrequencyTag);
            _stopFrequencyAttribute = _stopFrequencyAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _stopFrequencyTag);
            _stepSizeAttribute = _stepSizeAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _stepSizeTag);
            _numberOfPointsAttribute = _numberOfPointsAttribute ?? (IntegerAttribute)AttributeUtility.GetAttributeFromTag(attributes, _numberOfPointsTag);
            _measurementEnabledAttribute = _measurementEnabledAttribute ?? (BooleanAttribute)AttributeUtility.GetAttributeFromTag(attributes, _measurementEnabledTag);
        }

        private void ConfigureFrequencyListStep(IDriverOperations driverOperations, string calculatedSelectorString)
        {
            // Requires CacheAttributes to have found these attributes; a missing one gives a
            // NullReferenceException here. Values are read at call time.
            var startFrequency = _startFrequencyAttribute.CurrentValue;
            var stopFrequency = _stopFrequencyAttribute.CurrentValue;
            var stepSize = _stepSizeAttribute.CurrentValue;
            _configureNFFrequencyListStepDelegate(driverOperations, calculatedSelectorString, startFrequency,
                stopFrequency, stepSize);
        }

        private void ConfigureFrequencyListPoints(IDriverOperations driverOperations, string calculatedSelectorString)
        {
            var startFrequency = _startFrequencyAttribute.CurrentValue;
            var stopFrequency = _stopFrequencyAttribute.CurrentValue;
            // The number of points is cast to int for the delegate. The step size is not used in
            // this mode.
            var numberOfPoints = (int)_numberOfPointsAttribute.CurrentValue;
            _configureNFFrequencyListPointsDelegate(driverOperations, calculatedSelectorString, startFrequency,
                stopFrequency, numberOfPoints);
        }
    }
}
