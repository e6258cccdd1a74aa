// Stand-in for the instrument host's framework (not the real product): the calling forms of the
// attribute factory. Files of different versions name the same parameters differently; each form
// the plug-in writes is an overload here, and all of them hand on to one implementation in
// AttributeFactory.cs. A form that differs from another only in parameter names takes an extra
// optional parameter that no caller passes. Generated from the plug-in's calls.
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public partial class AttributeFactory
    {
        /// <summary>Form of Acp/Internal/MeasurementAttributes.cs, CCDF/Internal/MeasurementAttributes.cs, ChP/Internal/Measurement.cs, IQ/Internal/MeasurementAttributes.cs, NF/Internal/MeasurementAttributes.cs, Obw/Internal/MeasurementAttributes.cs, Pavt/Internal/MeasurementAttributes.cs, PhaseNoise/Internal/MeasurementAttributes.cs, TxP/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool visible)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, false);

        /// <summary>Form of IM/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool userVisible, bool keepCardInSync, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool visible, int? callingForm1 = null)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, false);

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, bool resetDefault, bool validValuesExist, long? callingForm2 = null)
            => BooleanCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault, false);

        /// <summary>Form of Spur/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int iviNativeValue, IDictionary<string, int> repeatedCapabilityNamePrefixToIndexMap, bool configuration, bool useViSessionForRead, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, bool defaultValue, bool isSelectable, short? callingForm3 = null)
            => BooleanCore(access, updateBehavior, iviNativeValue, repeatedCapabilityNamePrefixToIndexMap, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue, false);

        /// <summary>Form of Sem/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int publicId, IDictionary<string, int> scope, bool isAcquisitionAttribute, bool isResetSensitive, string displayName, string name, string folder, IStateChecker stateChecker, bool defaultValue, bool useOldValue, byte? callingForm4 = null)
            => BooleanCore(access, updateBehavior, publicId, scope, displayName, name, folder, stateChecker, defaultValue, false);

        /// <summary>Form of Internal/ModeMarkerCollection.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString, bool coerced, bool hwReadOnly, string identifier, string label, string folder, IStateChecker stateChecker, bool defaultValue, bool ignoreCacheOnRead, sbyte? callingForm5 = null)
            => BooleanCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, stateChecker, defaultValue, false);

        /// <summary>Form of Spectrum/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isUserModificationAllowed, bool isReadOnly, string name, string tag, string folder, IStateChecker stateChecker, bool isSavedInWorkspace, bool isPersistedInSession, uint? callingForm6 = null)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, isSavedInWorkspace, false);

        /// <summary>Form of Acp/Internal/MeasurementAttributes.cs, Acp/Internal/MeasurementRepeatedAttributesCollections.cs, Acp/Internal/MeasurementResultsCollections.cs, CCDF/Internal/MeasurementAttributes.cs, CCDF/Internal/MeasurementResults.cs, ChP/Internal/Measurement.cs, Harm/Internal/MeasurementResultsCollections.cs, IM/Internal/MeasurementRepeatedAttributesCollections.cs, IQ/Internal/MeasurementAttributes.cs, NF/Internal/MeasurementAttributes.cs, Obw/Internal/MeasurementAttributes.cs, Obw/Internal/MeasurementResults.cs, Pavt/Internal/MeasurementAttributes.cs, PhaseNoise/Internal/MeasurementAttributes.cs, Sem/Internal/MeasurementResultsCollections.cs, Spectrum/Internal/MeasurementResults.cs, Spur/Internal/MeasurementRepeatedAttributesCollections.cs, TxP/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool visible)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of IM/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool userVisible, bool keepCardInSync, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool visible, int? callingForm1 = null)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of ChP/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isRepeated, bool isResult, string name, string configurationTag, string configurationGroupTag, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool coerces, long? callingForm2 = null)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, configurationTag, configurationGroupTag, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, double resetDefault, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool validValuesExist, short? callingForm3 = null)
            => DoubleCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of Spur/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int iviNativeValue, IDictionary<string, int> repeatedCapabilityNamePrefixToIndexMap, bool configuration, bool useViSessionForRead, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker originalUnits, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool isSelectable, byte? callingForm4 = null)
            => DoubleCore(access, updateBehavior, iviNativeValue, repeatedCapabilityNamePrefixToIndexMap, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue, originalUnits, rangeChecker, formatter);

        /// <summary>Form of Sem/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int publicId, IDictionary<string, int> scope, bool isAcquisitionAttribute, bool isResetSensitive, string displayName, string name, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool useOldValue, sbyte? callingForm5 = null)
            => DoubleCore(access, updateBehavior, publicId, scope, displayName, name, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of Internal/ModeAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool repeatedCapability, bool instrument, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker units, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool visible, uint? callingForm6 = null)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, units, rangeChecker, formatter);

        /// <summary>Form of PhaseNoise/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool storeInDatabase, bool isAdvanced, string displayName, string tag, string folderName, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool includeInKeyAttributeCollection, ulong? callingForm7 = null)
            => DoubleCore(access, updateBehavior, identifier, selectorString, displayName, tag, folderName, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of Spectrum/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior behavior, int rfArbId, IDictionary<string, int> selectorString, bool isUserModificationAllowed, bool isReadOnly, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool isSavedInWorkspace, ushort? callingForm8 = null)
            => DoubleCore(access, behavior, rfArbId, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs, Harm/Internal/MeasurementRepeatedAttributesCollections.cs, Harm/Internal/MeasurementResults.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool isConfiguration, char? callingForm9 = null)
            => DoubleCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of Acp/Internal/MeasurementAttributes.cs, Acp/Internal/MeasurementRepeatedAttributesCollections.cs, CCDF/Internal/MeasurementAttributes.cs, ChP/Internal/Measurement.cs, IM/Internal/MeasurementRepeatedAttributesCollections.cs, IQ/Internal/MeasurementAttributes.cs, NF/Internal/MeasurementAttributes.cs, Obw/Internal/MeasurementAttributes.cs, Pavt/Internal/MeasurementAttributes.cs, PhaseNoise/Internal/MeasurementAttributes.cs, Spur/Internal/MeasurementRepeatedAttributesCollections.cs, TxP/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool visible)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, true);

        /// <summary>Form of IM/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool userVisible, bool keepCardInSync, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool visible, int? callingForm1 = null)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, true);

        /// <summary>Form of ChP/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess accessBehavior, UpdateBehavior updateBehavior, int tag, IDictionary<string, int> selectorString, bool isRepeated, bool isResult, string name, string configurationTag, string configurationGroupTag, IStateChecker stateChecker, bool defaultValue, bool coerces, long? callingForm2 = null)
            => BooleanCore(accessBehavior, updateBehavior, tag, selectorString, name, configurationTag, configurationGroupTag, stateChecker, defaultValue, true);

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, bool resetDefault, bool validValuesExist, short? callingForm3 = null)
            => BooleanCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault, true);

        /// <summary>Form of Spur/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int iviNativeValue, IDictionary<string, int> repeatedCapabilityNamePrefixToIndexMap, bool configuration, bool useViSessionForRead, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, bool defaultValue, bool isSelectable, byte? callingForm4 = null)
            => BooleanCore(access, updateBehavior, iviNativeValue, repeatedCapabilityNamePrefixToIndexMap, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue, true);

        /// <summary>Form of Sem/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int publicId, IDictionary<string, int> scope, bool isAcquisitionAttribute, bool isResetSensitive, string displayName, string name, string folder, IStateChecker stateChecker, bool defaultValue, bool useOldValue, sbyte? callingForm5 = null)
            => BooleanCore(access, updateBehavior, publicId, scope, displayName, name, folder, stateChecker, defaultValue, true);

        /// <summary>Form of Internal/ModeMarkerCollection.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString, bool hwReadOnly, bool coerced, string identifier, string label, string folder, IStateChecker stateChecker, bool defaultValue, bool ignoreCacheOnRead, uint? callingForm6 = null)
            => BooleanCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, stateChecker, defaultValue, true);

        /// <summary>Form of Spectrum/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int rfArbId, IDictionary<string, int> selectorString, bool isUserModificationAllowed, bool isReadOnly, string name, string tag, string folder, IStateChecker stateChecker, bool enableValue, bool isSavedInWorkspace, ulong? callingForm7 = null)
            => BooleanCore(access, updateBehavior, rfArbId, selectorString, name, tag, folder, stateChecker, enableValue, true);

        /// <summary>Form of Acp/Internal/MeasurementAttributes.cs, Acp/Internal/MeasurementRepeatedAttributesCollections.cs, Acp/Internal/MeasurementResultsCollections.cs, CCDF/Internal/MeasurementAttributes.cs, CCDF/Internal/MeasurementResults.cs, ChP/Internal/Measurement.cs, IM/Internal/MeasurementRepeatedAttributesCollections.cs, IQ/Internal/MeasurementAttributes.cs, NF/Internal/MeasurementAttributes.cs, Obw/Internal/MeasurementAttributes.cs, Pavt/Internal/MeasurementAttributes.cs, PhaseNoise/Internal/MeasurementAttributes.cs, Sem/Internal/MeasurementResultsCollections.cs, Spur/Internal/MeasurementRepeatedAttributesCollections.cs, TxP/Internal/MeasurementAttributes.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool visible)
            => IntegerCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of IM/Internal/MeasurementAttributes.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool userVisible, bool keepCardInSync, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool visible, int? callingForm1 = null)
            => IntegerCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of IM/Internal/MeasurementResultsCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess rw, UpdateBehavior updateBehavior, int id, IDictionary<string, int> repeatCaps, bool persisted, bool isUserInvokable, string displayName, string tag, string parentFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool userImplemented, long? callingForm2 = null)
            => IntegerCore(rw, updateBehavior, id, repeatCaps, displayName, tag, parentFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, long resetDefault, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool validValuesExist, short? callingForm3 = null)
            => IntegerCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault, unitsChecker, rangeChecker, false);

        /// <summary>Form of Spur/Internal/MeasurementAttributes.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int iviNativeValue, IDictionary<string, int> repeatedCapabilityNamePrefixToIndexMap, bool configuration, bool useViSessionForRead, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker originalUnits, IRangeChecker<long> rangeChecker, bool isSelectable, byte? callingForm4 = null)
            => IntegerCore(access, updateBehavior, iviNativeValue, repeatedCapabilityNamePrefixToIndexMap, attributeName, attributeTag, attributeFolder, stateChecker, defaultValue, originalUnits, rangeChecker, false);

        /// <summary>Form of Sem/Internal/MeasurementAttributes.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int publicId, IDictionary<string, int> scope, bool isAcquisitionAttribute, bool isResetSensitive, string displayName, string name, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool useOldValue, sbyte? callingForm5 = null)
            => IntegerCore(access, updateBehavior, publicId, scope, displayName, name, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of PhaseNoise/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool storeInDatabase, bool isAdvanced, string displayName, string tag, string folderName, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool includeInKeyAttributeCollection, uint? callingForm6 = null)
            => IntegerCore(access, updateBehavior, identifier, selectorString, displayName, tag, folderName, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of Spectrum/Internal/MeasurementAttributes.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior behavior, int rfArbId, IDictionary<string, int> selectorString, bool isUserModificationAllowed, bool isReadOnly, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool isSavedInWorkspace, ulong? callingForm7 = null)
            => IntegerCore(access, behavior, rfArbId, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs, Harm/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool isConfiguration, ushort? callingForm8 = null)
            => IntegerCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of Acp/Internal/MeasurementRepeatedAttributesCollections.cs, Acp/Internal/MeasurementResultsCollections.cs, Harm/Internal/MeasurementResultsCollections.cs, IM/Internal/MeasurementRepeatedAttributesCollections.cs, IQ/Internal/MeasurementTraces.cs, Sem/Internal/MeasurementResultsCollections.cs, Spur/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool visible)
            => IntegerCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of IM/Internal/MeasurementResultsCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess rw, UpdateBehavior updateBehavior, int id, IDictionary<string, int> repeatCaps, bool persisted, bool isUserInvokable, string displayName, string tag, string parentFolder, IStateChecker stateChecker, long min, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool userImplemented, int? callingForm1 = null)
            => IntegerCore(rw, updateBehavior, id, repeatCaps, displayName, tag, parentFolder, stateChecker, min, unitsChecker, rangeChecker, true);

        /// <summary>Form of ChP/Internal/MeasurementRepeatedAttributesCollections.cs, ChP/Internal/MeasurementResultsCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int tag, IDictionary<string, int> selectorString, bool isRepeated, bool isResult, string name, string configurationTag, string configurationGroupTag, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool coerces, long? callingForm2 = null)
            => IntegerCore(access, updateBehavior, tag, selectorString, name, configurationTag, configurationGroupTag, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of Spur/Internal/MeasurementResultsCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess driverAccess, UpdateBehavior updateBehavior, int nativeID, IDictionary<string, int> selectorStringDictionary, bool storedInSoftwareEditableTemplate, bool visibleInUserInterface, string description, string name, string measurementFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool useTenBasedTimeOffset, short? callingForm3 = null)
            => IntegerCore(driverAccess, updateBehavior, nativeID, selectorStringDictionary, description, name, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool visible, byte? callingForm4 = null)
            => IntegerCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of Internal/ModeMarkerCollection.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString, bool coerced, bool hwReadOnly, string identifier, string label, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool visible, sbyte? callingForm5 = null)
            => IntegerCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of PhaseNoise/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool storeInDatabase, bool isAdvanced, string displayName, string tag, string folderName, IStateChecker stateChecker, long minimumValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool suppressZero, uint? callingForm6 = null)
            => IntegerCore(access, updateBehavior, identifier, selectorString, displayName, tag, folderName, stateChecker, minimumValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs, Harm/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, bool isConfiguration, ulong? callingForm7 = null)
            => IntegerCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of Pavt/Internal/MeasurementTraces.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool coercionRequired, bool isReadOnly, string label, string tag, string tabFolder, IStateChecker stateChecker, long initialSelector, IUnitsChecker unitsChecker, IRangeChecker<long> range, bool coerced, ushort? callingForm8 = null)
            => IntegerCore(access, updateBehavior, identifier, selectorString, label, tag, tabFolder, stateChecker, initialSelector, unitsChecker, range, true);

        /// <summary>Form of Acp/Internal/MeasurementAttributes.cs, Acp/Internal/MeasurementResultsCollections.cs, CCDF/Internal/MeasurementAttributes.cs, Harm/Internal/MeasurementResultsCollections.cs, IM/Internal/MeasurementRepeatedAttributesCollections.cs, IQ/Internal/MeasurementTraces.cs, Obw/Internal/MeasurementAttributes.cs, Pavt/Internal/MeasurementAttributes.cs, PhaseNoise/Internal/MeasurementAttributes.cs, Sem/Internal/MeasurementResultsCollections.cs, Spur/Internal/MeasurementRepeatedAttributesCollections.cs, Spur/Internal/MeasurementResults.cs, TxP/Internal/MeasurementAttributes.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool validValuesExist, bool isRuntimeEnum)
            => EnumCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of IM/Internal/MeasurementAttributes.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool userVisible, bool keepCardInSync, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool validValuesExist, bool isRuntimeEnum, int? callingForm1 = null)
            => EnumCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of IM/Internal/MeasurementResultsCollections.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess rw, UpdateBehavior updateBehavior, int id, IDictionary<string, int> repeatCaps, bool persisted, bool isUserInvokable, string displayName, string tag, string parentFolder, IStateChecker stateChecker, IDictionary<T, string> enumRanges, T defaultValue, bool invalidatesSettings, bool userImplemented, long? callingForm2 = null)
            => EnumCore(rw, updateBehavior, id, repeatCaps, displayName, tag, parentFolder, stateChecker, enumRanges, defaultValue);

        /// <summary>Form of ChP/Internal/MeasurementRepeatedAttributesCollections.cs, ChP/Internal/MeasurementResultsCollections.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess accessBehavior, UpdateBehavior updateBehavior, int tag, IDictionary<string, int> selectorString, bool isRepeated, bool isResult, string name, string configurationTag, string configurationGroupTag, IStateChecker stateChecker, IDictionary<T, string> typeToLabelNameMap, T defaultValue, bool hasPessimisticCoercion, bool coerces, short? callingForm3 = null)
            => EnumCore(accessBehavior, updateBehavior, tag, selectorString, name, configurationTag, configurationGroupTag, stateChecker, typeToLabelNameMap, defaultValue);

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, IDictionary<T, string> valueNameMap, T resetDefault, bool validValuesExist, bool nimode, byte? callingForm4 = null)
            => EnumCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, valueNameMap, resetDefault);

        /// <summary>Form of Sem/Internal/MeasurementAttributes.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int publicId, IDictionary<string, int> scope, bool isAcquisitionAttribute, bool isResetSensitive, string displayName, string name, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool useOldValue, bool checkSimulation, sbyte? callingForm5 = null)
            => EnumCore(access, updateBehavior, publicId, scope, displayName, name, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Internal/ModeMarkerCollection.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString, bool hwReadOnly, bool coerced, string identifier, string label, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool coerceOnHardwareWrite, bool ignoreCacheOnRead, uint? callingForm6 = null)
            => EnumCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of PhaseNoise/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool storeInDatabase, bool isAdvanced, string displayName, string tag, string folderName, IStateChecker stateChecker, IDictionary<T, string> values, T defaultValue, bool includeInKeyAttributeCollection, bool isCloneable, ulong? callingForm7 = null)
            => EnumCore(access, updateBehavior, identifier, selectorString, displayName, tag, folderName, stateChecker, values, defaultValue);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, bool visible, bool isConfiguration, ushort? callingForm8 = null)
            => EnumCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Pavt/Internal/MeasurementTraces.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess accessType, UpdateBehavior updateBehavior, int ivirAttributeId, IDictionary<string, int> enumMemberValueToInt, bool coercionRequired, bool isReadOnly, string label, string tag, string tabFolder, IStateChecker stateChecker, IDictionary<T, string> enumMemberValueToString, T initialSelector, bool isUnsignedInteger, bool isFetchArrayMember, char? callingForm9 = null)
            => EnumCore(accessType, updateBehavior, ivirAttributeId, enumMemberValueToInt, label, tag, tabFolder, stateChecker, enumMemberValueToString, initialSelector);

        /// <summary>Form of Acp/Internal/MeasurementAttributes.cs, CCDF/Internal/MeasurementAttributes.cs, ChP/Internal/Measurement.cs, Obw/Internal/MeasurementAttributes.cs, Pavt/Internal/MeasurementAttributes.cs, PhaseNoise/Internal/MeasurementAttributes.cs, TxP/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, int sequenceNumber, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, false);

        /// <summary>Form of IM/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, int sequenceNumber, IDictionary<string, int> selectorString, bool userVisible, bool keepCardInSync, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue, int? callingForm1 = null)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, false);

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, int sequenceNumber, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, bool resetDefault, long? callingForm2 = null)
            => BooleanCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault, false);

        /// <summary>Form of Spur/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int attributeIdentifier, int iviNativeValue, IDictionary<string, int> repeatedCapabilityNamePrefixToIndexMap, bool configuration, bool useViSessionForRead, string measurementName, string attributeTag, string measurementFolder, IStateChecker stateChecker, bool isSelectable, short? callingForm3 = null)
            => BooleanCore(access, updateBehavior, attributeIdentifier, repeatedCapabilityNamePrefixToIndexMap, measurementName, attributeTag, measurementFolder, stateChecker, isSelectable, false);

        /// <summary>Form of Sem/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, int publicId, IDictionary<string, int> scope, bool isAcquisitionAttribute, bool isResetSensitive, string measurementName, string name, string folder, IStateChecker stateChecker, bool disableAbort, byte? callingForm4 = null)
            => BooleanCore(access, updateBehavior, id, scope, measurementName, name, folder, stateChecker, disableAbort, false);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateMeasurementEnabledAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int attributeIdentifier, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string measurementName, string attributeTag, string measurementFolder, IStateChecker stateChecker, bool isResult, sbyte? callingForm5 = null)
            => BooleanCore(accessType, updateBehavior, attributeIdentifier, signalDictionary, measurementName, attributeTag, measurementFolder, stateChecker, isResult, false);

        /// <summary>Form of Acp/Internal/MeasurementAttributes.cs, Acp/Internal/MeasurementRepeatedAttributesCollections.cs, Acp/Internal/MeasurementResults.cs, Acp/Internal/MeasurementResultsCollections.cs, CCDF/Internal/MeasurementAttributes.cs, CCDF/Internal/MeasurementResults.cs, ChP/Internal/Measurement.cs, Harm/Internal/MeasurementResultsCollections.cs, IM/Internal/MeasurementResults.cs, NF/Internal/MeasurementAttributes.cs, Obw/Internal/MeasurementAttributes.cs, Obw/Internal/MeasurementResults.cs, PhaseNoise/Internal/MeasurementAttributes.cs, Sem/Internal/MeasurementResultsCollections.cs, Spur/Internal/MeasurementRepeatedAttributesCollections.cs, TxP/Internal/MeasurementAttributes.cs, TxP/Internal/MeasurementResults.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool visible)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of IM/Internal/MeasurementAttributes.cs, Sem/Internal/MeasurementResults.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool userVisible, bool keepCardInSync, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool readOnly, int? callingForm1 = null)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of IM/Internal/MeasurementResultsCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess rw, UpdateBehavior updateBehavior, int id, IDictionary<string, int> repeatCaps, bool persisted, bool isUserInvokable, string displayName, string tag, string parentFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int numberOfSignificantDigits, DoubleFormattingMode formattingMode, bool userImplemented, long? callingForm2 = null)
            => DoubleCore(rw, updateBehavior, id, repeatCaps, displayName, tag, parentFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(numberOfSignificantDigits, formattingMode));

        /// <summary>Form of ChP/Internal/MeasurementRepeatedAttributesCollections.cs, ChP/Internal/MeasurementResults.cs, ChP/Internal/MeasurementResultsCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess accessBehavior, UpdateBehavior updateBehavior, int tag, IDictionary<string, int> selectorString, bool isRepeated, bool isResult, string name, string configurationTag, string configurationGroupTag, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int valuePrecision, DoubleFormattingMode formattingMode, bool coerces, short? callingForm3 = null)
            => DoubleCore(accessBehavior, updateBehavior, tag, selectorString, name, configurationTag, configurationGroupTag, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(valuePrecision, formattingMode));

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, double resetDefault, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int decimalPlaces, DoubleFormattingMode formattingMode, bool validValuesExist, byte? callingForm4 = null)
            => DoubleCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault, unitsChecker, rangeChecker, new PrecisionFormatter(decimalPlaces, formattingMode));

        /// <summary>Form of AMPM/Internal/MeasurementResults.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehaviorType, int id, IDictionary<string, int> signalTypeModeDirectionIndices, bool groupingIsUserDefined, bool id128IsPredefined, string displayName, string id128, string nonStandardFolderPath, IStateChecker stateChecker, double maximumValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool isSerializable, sbyte? callingForm5 = null)
            => DoubleCore(access, updateBehaviorType, id, signalTypeModeDirectionIndices, displayName, id128, nonStandardFolderPath, stateChecker, maximumValue, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of Sem/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int publicId, IDictionary<string, int> scope, bool isAcquisitionAttribute, bool isResetSensitive, string displayName, string name, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int maximumValue, DoubleFormattingMode formattingMode, bool useOldValue, uint? callingForm6 = null)
            => DoubleCore(access, updateBehavior, publicId, scope, displayName, name, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(maximumValue, formattingMode));

        /// <summary>Form of Internal/ModeAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool repeatedCapability, bool instrument, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker units, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool visible, ulong? callingForm7 = null)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, units, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of Internal/ModeMarkerCollection.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifierValue, IDictionary<string, int> selectorString, bool coerced, bool hwReadOnly, string identifier, string label, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int decimalPlaces, DoubleFormattingMode doubleFormattingMode, bool ignoreCacheOnRead, ushort? callingForm8 = null)
            => DoubleCore(access, updateBehavior, identifierValue, selectorString, identifier, label, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(decimalPlaces, doubleFormattingMode));

        /// <summary>Form of Spectrum/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior behavior, int rfArbId, IDictionary<string, int> selectorString, bool isUserModificationAllowed, bool isReadOnly, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool isSavedInWorkspace, char? callingForm9 = null)
            => DoubleCore(access, behavior, rfArbId, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs, Harm/Internal/MeasurementResults.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int coercionTableEntries, DoubleFormattingMode formattingMode, bool isConfiguration, decimal? callingForm10 = null)
            => DoubleCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(coercionTableEntries, formattingMode));

        /// <summary>Form of Acp/Internal/MeasurementTraces.cs.</summary>
        public static FloatSpectrumArrayAttribute CreateFloatSpectrumArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool configureToRFmx, string label, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchSpectrumArrayDelegate fetchDelegate, IUnitsChecker unitsChecker)
            => new FloatSpectrumArrayAttribute(access, updateBehavior, identifier, selectorString, label, tag, folder, stateChecker, selectorStringsBuilder, fetchDelegate, unitsChecker);

        /// <summary>Form of IM/Internal/MeasurementTraces.cs.</summary>
        public static FloatSpectrumArrayAttribute CreateFloatSpectrumArrayAttribute(AttributeAccess rw, UpdateBehavior updateBehavior, int id, IDictionary<string, int> repeatCaps, bool userImplemented, string displayName, string tag, string parentFolder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchSpectrumArrayDelegate fetchDelegate, IUnitsChecker unitsChecker, int? callingForm1 = null)
            => new FloatSpectrumArrayAttribute(rw, updateBehavior, id, repeatCaps, displayName, tag, parentFolder, stateChecker, selectorStringsBuilder, fetchDelegate, unitsChecker);

        /// <summary>Form of Spur/Internal/MeasurementTraces.cs.</summary>
        public static FloatSpectrumArrayAttribute CreateFloatSpectrumArrayAttribute(AttributeAccess driverAccess, UpdateBehavior updateBehavior, int nativeID, IDictionary<string, int> selectorStringDictionary, bool storedInSoftwareEditableTemplate, string description, string name, string measurementFolder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchSpectrumArrayDelegate fetchSpectrumArrayDelegate, IUnitsChecker unitsChecker, long? callingForm2 = null)
            => new FloatSpectrumArrayAttribute(driverAccess, updateBehavior, nativeID, selectorStringDictionary, description, name, measurementFolder, stateChecker, selectorStringsBuilder, fetchSpectrumArrayDelegate, unitsChecker);

        /// <summary>Form of Acp/Internal/MeasurementRepeatedAttributesCollections.cs, ChP/Internal/Measurement.cs, NF/Internal/MeasurementAttributes.cs, Sem/Internal/MeasurementResults.cs.</summary>
        public static EnumAttribute<long> CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<long, string> valueMap, long defaultValue, bool validValuesExist, bool isRuntimeEnum)
            => EnumCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Spur/Internal/MeasurementAttributes.cs.</summary>
        public static EnumAttribute<long> CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int iviNativeValue, IDictionary<string, int> repeatedCapabilityNamePrefixToIndexMap, bool configuration, bool useViSessionForRead, string attributeName, string attributeTag, string attributeFolder, IStateChecker stateChecker, IDictionary<long, string> enumNativeToUserStringMap, long defaultValue, bool isSelectable, bool isAdvanced, int? callingForm1 = null)
            => EnumCore(access, updateBehavior, iviNativeValue, repeatedCapabilityNamePrefixToIndexMap, attributeName, attributeTag, attributeFolder, stateChecker, enumNativeToUserStringMap, defaultValue);

        /// <summary>Form of Internal/ModeAttributes.cs.</summary>
        public static EnumAttribute<long> CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool repeatedCapability, bool instrument, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<long, string> enumStrings, long defaultValue, bool requiresCapabilityResolution, bool isRuntimeEnum, long? callingForm2 = null)
            => EnumCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, enumStrings, defaultValue);

        /// <summary>Form of Spectrum/Internal/MeasurementAttributes.cs.</summary>
        public static EnumAttribute<long> CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int rfArbId, IDictionary<string, int> selectorString, bool isUserModificationAllowed, bool isReadOnly, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<long, string> valueMap, long defaultValue, bool isSavedInWorkspace, bool isPersistedInSession, short? callingForm3 = null)
            => EnumCore(access, updateBehavior, rfArbId, selectorString, name, tag, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs, Harm/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static EnumAttribute<long> CreateEnumAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, IDictionary<long, string> valueMap, long defaultValue, bool visible, bool isConfiguration, byte? callingForm4 = null)
            => EnumCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Acp/Internal/MeasurementTraces.cs, Obw/Internal/MeasurementTraces.cs, Sem/Internal/MeasurementTraces.cs, Spectrum/Internal/MeasurementTraces.cs.</summary>
        public static FloatSpectrumAttribute CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool configureToRFmx, string label, string tag, string folder, IStateChecker stateChecker, FetchSpectrumDelegate fetchSpectrum, IUnitsChecker unitsChecker)
            => new FloatSpectrumAttribute(access, updateBehavior, identifier, selectorString, label, tag, folder, stateChecker, fetchSpectrum, unitsChecker);

        /// <summary>Form of ChP/Internal/MeasurementTraces.cs.</summary>
        public static FloatSpectrumAttribute CreateFloatSpectrumAttribute(AttributeAccess accessBehavior, UpdateBehavior updateBehavior, int tag, IDictionary<string, int> valueDimensions, bool coerces, string name, string configurationTag, string description, IStateChecker stateChecker, FetchSpectrumDelegate fetchSpectrum, IUnitsChecker unitsChecker, int? callingForm1 = null)
            => new FloatSpectrumAttribute(accessBehavior, updateBehavior, tag, valueDimensions, name, configurationTag, description, stateChecker, fetchSpectrum, unitsChecker);

        /// <summary>Form of NF/Internal/MeasurementAttributes.cs.</summary>
        public static StringAttribute CreateStringAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, string defaultValue, bool validValuesExist)
            => StringCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue);

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static StringAttribute CreateStringAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, string resetDefault, bool validValuesExist, int? callingForm1 = null)
            => StringCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault);

        /// <summary>Form of Internal/ModeAttributes.cs.</summary>
        public static StringAttribute CreateStringAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool repeatedCapability, bool instrument, string name, string tag, string folder, IStateChecker stateChecker, string defaultValue, bool requiresCapabilityResolution, long? callingForm2 = null)
            => StringCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue);

        /// <summary>Form of NF/Internal/MeasurementAttributes.cs, NF/Internal/MeasurementResults.cs.</summary>
        public static DoubleArrayAttribute CreateDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool visible)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, coercionStrategy, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleArrayAttribute CreateDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> instrumentTypes, bool hidden, bool readOnly, string name, string attributeId, string folder, IStateChecker stateChecker, double[] resetDefault, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int decimalPlaces, DoubleFormattingMode formattingMode, bool validValuesExist, int? callingForm1 = null)
            => DoubleArrayCore(access, updateBehavior, identifier, instrumentTypes, name, attributeId, folder, stateChecker, resetDefault, coercionStrategy, unitsChecker, rangeChecker, new PrecisionFormatter(decimalPlaces, formattingMode));

        /// <summary>Form of AMPM/Internal/MeasurementResults.cs.</summary>
        public static DoubleArrayAttribute CreateDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehaviorType, int id, IDictionary<string, int> signalTypeModeDirectionIndices, bool groupingIsUserDefined, bool id128IsPredefined, string displayName, string id128, string nonStandardFolderPath, IStateChecker stateChecker, double[] defaultValue, double maximumValue, CoercionStrategy coercer, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool isSerializable, long? callingForm2 = null)
            => DoubleArrayCore(access, updateBehaviorType, id, signalTypeModeDirectionIndices, displayName, id128, nonStandardFolderPath, stateChecker, defaultValue, coercer, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of AMPM/Internal/MeasurementAttributes.cs.</summary>
        public static ActionAttribute CreateActionAttribute(AttributeAccess access, ActionBehavior actionBehavior, string name, string attributeId, string folder, IStateChecker stateChecker, Action action, ActionAttributeCustomVisualStrategy customVisualStrategy)
            => new ActionAttribute(access, actionBehavior, name, attributeId, folder, stateChecker, action, customVisualStrategy);

        /// <summary>Form of PhaseNoise/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleArrayAttribute CreateFloatArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool visible)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, coercionStrategy, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of AMPM/Internal/MeasurementResults.cs.</summary>
        public static DoubleArrayAttribute CreateFloatArrayAttribute(AttributeAccess access, UpdateBehavior updateBehaviorType, int id, IDictionary<string, int> signalTypeModeDirectionIndices, bool groupingIsUserDefined, bool id128IsPredefined, string displayName, string id128, string nonStandardFolderPath, IStateChecker stateChecker, double[] defaultValue, double maximumValue, CoercionStrategy coercer, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool isSerializable, int? callingForm1 = null)
            => DoubleArrayCore(access, updateBehaviorType, id, signalTypeModeDirectionIndices, displayName, id128, nonStandardFolderPath, stateChecker, defaultValue, coercer, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of AMPM/Internal/MeasurmentRepeatedAttributeCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> attributeKey, bool isNullable, bool isOptional, string displayName, string driverTag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker)
            => IntegerCore(access, updateBehavior, attributeId, attributeKey, displayName, driverTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of Pavt/Internal/MeasurementRepeatedAttributesCollections.cs, Pavt/Internal/MeasurementResultsCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> scopesWithArrayDimensions, bool isShared, bool tracksCommittedValue, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, int? callingForm1 = null)
            => IntegerCore(access, updateBehavior, id, scopesWithArrayDimensions, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, true);

        /// <summary>Form of AMPM/Internal/MeasurmentRepeatedAttributeCollections.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> attributeKey, bool isNullable, bool isOptional, string displayName, string driverTag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue)
            => EnumCore(access, updateBehavior, attributeId, attributeKey, displayName, driverTag, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> valueMap, T defaultValue, int? callingForm1 = null)
            => EnumCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Pavt/Internal/MeasurementRepeatedAttributesCollections.cs, Pavt/Internal/MeasurementResultsCollections.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> scopesWithArrayDimensions, bool isShared, bool tracksCommittedValue, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<T, string> nameToValueMap, T defaultValue, long? callingForm2 = null)
            => EnumCore(access, updateBehavior, id, scopesWithArrayDimensions, name, tag, folder, stateChecker, nameToValueMap, defaultValue);

        /// <summary>Form of PhaseNoise/Internal/MeasurementResults.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of AMPM/Internal/MeasurmentRepeatedAttributeCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int attributeId, IDictionary<string, int> attributeKey, bool isNullable, bool isOptional, string displayName, string driverTag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, int? callingForm1 = null)
            => DoubleCore(access, updateBehavior, attributeId, attributeKey, displayName, driverTag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of Spur/Internal/MeasurementResultsCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess driverAccess, UpdateBehavior updateBehavior, int nativeID, IDictionary<string, int> selectorString, bool storedInSoftwareEditableTemplate, bool visibleInUserInterface, string description, string name, string measurementFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter doubleFormatter, long? callingForm2 = null)
            => DoubleCore(driverAccess, updateBehavior, nativeID, selectorString, description, name, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, doubleFormatter);

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, short? callingForm3 = null)
            => DoubleCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of Pavt/Internal/MeasurementRepeatedAttributesCollections.cs, Pavt/Internal/MeasurementResultsCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> scopesWithArrayDimensions, bool isShared, bool tracksCommittedValue, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, byte? callingForm4 = null)
            => DoubleCore(access, updateBehavior, id, scopesWithArrayDimensions, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of AMPM/Internal/MeasurementTraces.cs.</summary>
        public static PointWaveformArrayAttribute CreatePointWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool configureToRFmx, string label, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchPointArrayDelegate fetchPointArrayDelegate, IUnitsChecker unitsChecker, Units xAxisUnits, IEnumerable<string> plotLegendLabels)
            => new PointWaveformArrayAttribute(access, updateBehavior, identifier, selectorString, label, tag, folder, stateChecker, selectorStringsBuilder, fetchPointArrayDelegate, unitsChecker, xAxisUnits, plotLegendLabels);

        /// <summary>Form of AMPM/Internal/MeasurementTraces.cs, CCDF/Internal/MeasurementTraces.cs, Spectrum/Internal/MeasurementTraces.cs, TxP/Internal/MeasurementTraces.cs.</summary>
        public static FloatWaveformAttribute CreateFloatWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool configureToRFmx, string label, string tag, string folder, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetchAnalogWaveform, IUnitsChecker unitsChecker, Units xAxisUnits, double xAxisMinimum)
            => new FloatWaveformAttribute(access, updateBehavior, identifier, selectorString, label, tag, folder, stateChecker, fetchAnalogWaveform, unitsChecker, xAxisUnits);

        /// <summary>Form of AMPM/Internal/MeasurementTraces.cs.</summary>
        public static FloatWaveformArrayAttribute CreateFloatWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool configureToRFmx, string label, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchWaveformArrayDelegate fetchWaveformArrayDelegate, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
            => new FloatWaveformArrayAttribute(access, updateBehavior, IncrementalUpdate.NotSpecified, selectorString, configureToRFmx, label, tag, folder, stateChecker, selectorStringsBuilder, fetchWaveformArrayDelegate, unitsChecker, plotLegendLabels);

        /// <summary>Form of Spur/Internal/MeasurementResultsCollections.cs.</summary>
        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess driverAccess, UpdateBehavior updateBehavior, int nativeID, IDictionary<string, int> selectorStringDictionary, bool storedInSoftwareEditableTemplate, bool visibleInUserInterface, string description, string name, string measurementFolder, IStateChecker stateChecker, IDictionary<T, string> selectorValueToStringMap)
            => EnumCore(driverAccess, updateBehavior, nativeID, selectorStringDictionary, description, name, measurementFolder, stateChecker, selectorValueToStringMap, default(T));

        /// <summary>Form of Spur/Internal/MeasurementResultsCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess driverAccess, UpdateBehavior updateBehavior, int nativeID, IDictionary<string, int> selectorStringDictionary, bool storedInSoftwareEditableTemplate, bool visibleInUserInterface, string description, string name, string measurementFolder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker)
            => IntegerCore(driverAccess, updateBehavior, nativeID, selectorStringDictionary, description, name, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static IntegerAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, IRangeChecker<long> rangeChecker, int? callingForm1 = null)
            => IntegerCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, false);

        /// <summary>Form of Spur/Internal/MeasurementResultsCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess driverAccess, UpdateBehavior updateBehavior, int nativeID, IDictionary<string, int> selectorString, bool storedInSoftwareEditableTemplate, bool visibleInUserInterface, string description, string name, string measurementFolder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int displayFormattingSignificantDigits, DoubleFormattingMode doubleFormattingMode)
            => DoubleCore(driverAccess, updateBehavior, nativeID, selectorString, description, name, measurementFolder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(displayFormattingSignificantDigits, doubleFormattingMode));

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, int? callingForm1 = null)
            => DoubleCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of Pavt/Internal/MeasurementResultsCollections.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> scopesWithArrayDimensions, bool isShared, bool tracksCommittedValue, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, long? callingForm2 = null)
            => DoubleCore(access, updateBehavior, id, scopesWithArrayDimensions, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(significantDigits, formattingMode));

        /// <summary>Form of NF/Internal/MeasurementAttributes.cs, NF/Internal/MeasurementResults.cs, PhaseNoise/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleArrayAttribute CreateDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool visible)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, coercionStrategy, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of NF/Internal/MeasurementAttributes.cs.</summary>
        public static DriverActionAttribute CreateDriverActionAttribute(AttributeAccess access, UpdateBehavior updateBehavior, string name, string tag, string folder, IStateChecker stateChecker, Action<IDriverOperations> action, string buttonContent, string progressMessage, string helpTag)
            => new DriverActionAttribute(access, name, tag, folder, stateChecker, action);

        /// <summary>Form of NF/Internal/MeasurementAttributes.cs, PhaseNoise/Internal/MeasurementAttributes.cs, Spectrum/Internal/MeasurementAttributes.cs.</summary>
        public static ActionAttribute CreateActionAttribute(AttributeAccess access, ActionBehavior actionBehavior, string name, string tag, string folder, IStateChecker stateChecker, Action action)
            => new ActionAttribute(access, actionBehavior, name, tag, folder, stateChecker, action, null);

        /// <summary>Form of PhaseNoise/Internal/MeasurementResults.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, null, true);

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, int? callingForm1 = null)
            => BooleanCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, null, true);

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static EnumAttribute<long> CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<long, string> valueMap, long defaultValue)
            => EnumCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, valueMap, defaultValue);

        /// <summary>Form of Sem/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> parentAttributes, bool inactivityAffectsComputedValues, bool caching, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
            => BooleanCore(access, updateBehavior, identifier, parentAttributes, name, tag, folder, stateChecker, defaultValue, true);

        /// <summary>Form of Internal/ModeAttributes.cs.</summary>
        public static StringEnumAttribute CreateEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool repeatedCapability, bool instrument, string name, string tag, string folder, IStateChecker stateChecker, IDictionary<string, string> enumStrings, string defaultValue, bool requiresCapabilityResolution, bool isRuntimeEnum)
            => StringEnumCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, enumStrings, defaultValue);

        /// <summary>Form of Internal/ModeAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool repeatedCapability, bool instrument, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool visible, bool isRuntimeEnum)
            => BooleanCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, true);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs, Harm/Internal/MeasurementRepeatedAttributesCollections.cs.</summary>
        public static BooleanAttribute CreateBooleanEnumAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, bool defaultValue, bool visible, bool isConfiguration, int? callingForm1 = null)
            => BooleanCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, defaultValue, true);

        /// <summary>Form of PhaseNoise/Internal/MeasurementAttributes.cs.</summary>
        public static DoubleArrayAttribute CreateFloatArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, bool visible)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, coercionStrategy, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of PhaseNoise/Internal/MeasurementResults.cs.</summary>
        public static DoubleArrayAttribute CreateDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int resultPrecisionChecker)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, coercionStrategy, unitsChecker, rangeChecker, new PrecisionFormatter(resultPrecisionChecker, DoubleFormattingMode.ArbitraryPrecision));

        /// <summary>Form of PhaseNoise/Internal/MeasurementResults.cs.</summary>
        public static DoubleArrayAttribute CreateDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int resultPrecisionChecker, DoubleFormattingMode resultFormattingModeChecker)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, coercionStrategy, unitsChecker, rangeChecker, new PrecisionFormatter(resultPrecisionChecker, resultFormattingModeChecker));

        /// <summary>Form of PhaseNoise/Internal/MeasurementResults.cs.</summary>
        public static DoubleArrayAttribute CreateResizableDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, int maximumSize, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter, DoubleArrayAttribute sizeSource)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, new NoCoercionStrategy(), unitsChecker, rangeChecker, formatter);

        /// <summary>Form of PhaseNoise/Internal/MeasurementResults.cs.</summary>
        public static DoubleArrayAttribute CreateDoubleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double[] defaultValue, double defaultForAll, CoercionStrategy coercionStrategy, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, ValueFormatter formatter)
            => DoubleArrayCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, coercionStrategy, unitsChecker, rangeChecker, formatter);

        /// <summary>Form of PhaseNoise/Internal/MeasurementResults.cs.</summary>
        public static DoubleAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool isSimple, bool isVectorSetting, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, IRangeChecker<double> rangeChecker, int resultPrecisionChecker)
            => DoubleCore(access, updateBehavior, identifier, selectorString, name, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, new PrecisionFormatter(resultPrecisionChecker, DoubleFormattingMode.ArbitraryPrecision));

        /// <summary>Form of PhaseNoise/Internal/MeasurementTraces.cs.</summary>
        public static PointWaveformAttribute CreatePointWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool configureToRFmx, string label, string tag, string folder, IStateChecker stateChecker, FetchPointWaveformDelegate fetchPointWaveform, Units xAxisUnits, IUnitsChecker unitsChecker)
            => new PointWaveformAttribute(access, updateBehavior, identifier, selectorString, label, tag, folder, stateChecker, fetchPointWaveform, xAxisUnits, unitsChecker);

        /// <summary>Form of Harm/Internal/MeasurementAttributes.cs.</summary>
        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess accessType, UpdateBehavior updateBehavior, int rFmxAttributeId, IDictionary<string, int> signalDictionary, bool isSimple, bool isVectorSetting, string displayName, string attributeTag, string measurementFolder, IStateChecker stateChecker, bool defaultValue, bool visible, bool isConfiguration)
            => BooleanCore(accessType, updateBehavior, rFmxAttributeId, signalDictionary, displayName, attributeTag, measurementFolder, stateChecker, defaultValue, false);

        /// <summary>Form of Harm/Internal/MeasurementTraces.cs.</summary>
        public static FloatWaveformArrayAttribute CreateFloatWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int identifier, IDictionary<string, int> selectorString, bool configureToRFmx, string label, string tag, string folder, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchWaveformArrayDelegate fetchWaveformArrayDelegate, IUnitsChecker unitsChecker)
            => new FloatWaveformArrayAttribute(access, updateBehavior, IncrementalUpdate.NotSpecified, selectorString, configureToRFmx, label, tag, folder, stateChecker, selectorStringsBuilder, fetchWaveformArrayDelegate, unitsChecker, null);
    }
}
