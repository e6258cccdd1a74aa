/*
 * A one-shot trigger. When set to true, it calls StaticModeOperations.NFRecommendReferenceLevel
 * with the current DUT maximum gain and maximum noise figure values, then resets itself to false.
 * The work happens in CheckForConfigure, which finds those two attributes by tag on first use. It
 * acts only when this attribute's own tag is among the changed attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public class NFRecommendReferenceLevelAttribute : BooleanAttribute
    {
        /// <summary>
        /// Shared by all instances; the selector is built from the SpecAnSignal key at index 0.
        /// </summary>
        private static readonly Dictionary<string, int> _baseSelectorString = new Dictionary<string, int>
        {
            {"SpecAnSignal", 0}
        };
        private readonly string _dutMaxGainTag = AttributeTag.NF_RecommendReferenceLevel_DUTMaxGain.ToString();
        private readonly string _dutMaxNoiseFigureTag = AttributeTag.NF_RecommendReferenceLevel_DUTMaxNoiseFigure.ToString();
        private DoubleAttribute _dutMaxGainAttribute;
        private DoubleAttribute _dutMaxNoiseFigureAttribute;

        /// <summary>
        /// Fixed to read-only access, ConfigureOnce updates, identifier 0, the label "Reference
        /// Level" and an empty grouping, starting at false.
        /// </summary>
        public NFRecommendReferenceLevelAttribute() : base(AttributeAccess.ReadOnly,
            UpdateBehavior.ConfigureOnce, identifier: 0,
            selectorStringBuilder: new DefaultSelectorStringBuilder(_baseSelectorString), controllerMode: false, resultOnlyUsage: false, "Reference Level", AttributeTag.NF_RecommendReferenceLevel.ToString(), string.Empty, new DefaultStateChecker(),
            value: false, initializeValueToControllerState: true)
        {
            MarkClean();
        }

        public override void CheckForConfigure(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes, IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> changedAttributes, IDeviceCapabilities deviceCapabilities, IDriverOperations driverOperations)
        {
            CacheAttributes(attributes);
            // Matched by tag equality, so any changed attribute carrying this tag counts.
            var changed = changedAttributes.FirstOrDefault(attribute => attribute.Tag.Equals(Tag)) != null;
            var calculatedSelectorString = SelectorStringBuilder.GetSelectorString((RFSigAn.IDriverOperations)driverOperations, SelectorStringUtility.ConfigureActions);
            // Both conditions are needed, so a change to false sends nothing.
            if (changed && this.CurrentValue)
            {
                ConfigureRecommendReferenceLevel(driverOperations, calculatedSelectorString);
                // Reset after sending, so the next set to true is again a change and triggers
                // another call.
                CurrentValue = false;
            }
        }

        private void CacheAttributes(IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> attributes)
        {
            // The first non-null lookup is kept, but the gain and noise figure values are read
            // fresh on each call.
            _dutMaxGainAttribute =  _dutMaxGainAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _dutMaxGainTag);
            _dutMaxNoiseFigureAttribute = _dutMaxNoiseFigureAttribute ?? (DoubleAttribute)AttributeUtility.GetAttributeFromTag(attributes, _dutMaxNoiseFigureTag);
        }

        private void ConfigureRecommendReferenceLevel(
            IDriverOperations driverOperations, string calculatedSelectorString)
        {
               var dutMaxGain = _dutMaxGainAttribute.CurrentValue;
               var dutMaxNoiseFigure = _dutMaxNoiseFigureAttribute.CurrentValue; 
               StaticModeOperations.NFRecommendReferenceLevel(driverOperations, calculatedSelectorString, dutMaxGain, dutMaxNoiseFigure);
        }
    }
}
