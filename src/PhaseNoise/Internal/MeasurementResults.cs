/*
 * Builds the read-only result attributes of the phase noise measurement, along with the state
 * checkers that control when each result is shown. CreateMeasurementResults first creates checkers
 * that watch the integrated-noise range definition, the start and stop frequencies, the spot noise
 * frequency list and the measurement-enabled tag. It then creates the attributes and hands the
 * same checker instances to several VisibilityStateChecker lists, so related results depend on the
 * same configuration checks. The integrated phase noise attribute is built before the start and
 * stop frequency attributes because both receive it as an argument.
 * CreateIntegratedNoiseCheckStatePredicate combines two library predicates into the rule used by
 * the integrated-noise checker.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.PhaseNoise.Internal
{
    /// <summary>
    /// Holds only static members, so every call to CreateMeasurementResults builds a fresh,
    /// independent set of attributes and checkers.
    /// </summary>
    internal sealed class MeasurementResults
    {
        /// <summary>
        /// Passed as the folder argument to every result attribute created in
        /// CreateMeasurementResults.
        /// </summary>
        private static readonly string _measurementFolder = "PhaseNoise";
        /// <summary>
        /// Tag given to the MeasurementResultStateChecker, which is shared by the carrier, spot
        /// phase noise and integrated-noise result attributes.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.PhaseNoise_MeasurementEnabled.ToString();
        /// <summary>
        /// Holds two range definition values, Custom and Measurement, cast to long for the
        /// contains-value predicate behind showStartAndStopResultsAtConfigurationChecker.
        /// </summary>
        private static readonly long[] _rangeDefinitionMeasurementCustomValues = new long[] { (long)PNIntegratedNoiseRangeDefinition.Custom, (long)PNIntegratedNoiseRangeDefinition.Measurement };
        /// <summary>
        /// These are the tags that intergatedNoiseResultStateChecker is built with: the range
        /// definition plus the start and stop frequencies. A change to any of the three therefore
        /// belongs to that checker's inputs.
        /// </summary>
        private static readonly string[] _intergatedNoiseTagsDeterminingVisibilty = new string[]
        {
            AttributeTag.PhaseNoise_IntegratedNoise_RangeDefinition.ToString(),
            AttributeTag.PhaseNoise_IntegratedNoise_StartFrequency.ToString(),
            AttributeTag.PhaseNoise_IntegratedNoise_StopFrequency.ToString(),
        };
        private static readonly string _integratedNoiseRangeDefinitionTag = AttributeTag.PhaseNoise_IntegratedNoise_RangeDefinition.ToString();

        /// <summary>
        /// Returns 12 read-only attributes in a fixed order, and every one is set to update after
        /// an instantaneous measurement. The checkers are created first because the attribute
        /// constructors take them as arguments.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<InstrumentFramework.RFSigAn.IDriverAttribute> CreateMeasurementResults()
        {
            // Uses a contains-value predicate over both Custom and Measurement. It is shared by
            // the integrated phase noise, residual PM, residual FM and jitter results, but not by
            // the start and stop frequency results.
            var showStartAndStopResultsAtConfigurationChecker = new GeneralStateChecker(new[] { _integratedNoiseRangeDefinitionTag }, GeneralCheckStatePredicateUtility.CreateAttributeContainsValuePredicate(_rangeDefinitionMeasurementCustomValues, AttributeTag.PhaseNoise_IntegratedNoise_RangeDefinition.ToString()));
            var measurementEnabledStateChecker = new MeasurementResultStateChecker(_measurementEnabledTag);
            // Its predicate treats only Custom as the value that needs further checking; for any
            // other range definition it passes without looking at the array.
            var intergatedNoiseResultStateChecker = new GeneralStateChecker(_intergatedNoiseTagsDeterminingVisibilty, CreateIntegratedNoiseCheckStatePredicate(_integratedNoiseRangeDefinitionTag, new long[] { (long)PNIntegratedNoiseRangeDefinition.Custom }));
            // Its predicate accepts only Custom, and it is used only by the start and stop
            // frequency results, together with the integrated-noise checker.
            var isCustomRangeConfigurationChecker = new GeneralStateChecker(
                new[] { _integratedNoiseRangeDefinitionTag },
                GeneralCheckStatePredicateUtility.CreateAttributeContainsValuePredicate(new long[] { (long)PNIntegratedNoiseRangeDefinition.Custom }, _integratedNoiseRangeDefinitionTag));
            // Uses an array-not-empty predicate over the spot noise frequency list. The spot phase
            // noise result pairs it with the measurement-enabled checker, while the spot frequency
            // result uses it alone.
            var spotNoiseFrequencyListStateChecker = new GeneralStateChecker(
                new[] { AttributeTag.PhaseNoise_SpotNoise_FrequencyList.ToString() },
                GeneralCheckStatePredicateUtility.CreateArrayNotEmptyPredicate<double>());

            // Must be created before startFrequencyAttribute and stopFrequencyAttribute, which
            // receive it. Its visibility combines three checkers: measurement enabled, range
            // definition in Custom or Measurement, and the integrated-noise rule. It is reported
            // in decibels with a result precision of 2.
            var integratedPhaseNoiseArrayAttribute = AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.IntegratedPhaseNoise,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 },
                        { "SpecAnResult", 0 }
                    }, true, true, "Phase Noise", AttributeTag.PhaseNoise_Results_IntegratedNoise_PhaseNoise.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        measurementEnabledStateChecker,
                        showStartAndStopResultsAtConfigurationChecker,
                        intergatedNoiseResultStateChecker
                    }), new double[] { },
                    0, new InstrumentFramework.RFSigAn.NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Decibel), new DefaultDoubleRangeChecker(), resultPrecisionChecker: 2);

            // Uses the same three visibility checkers as the integrated phase noise result, in
            // radians. The precision is 3, counted in characters because of
            // DoubleFormattingMode.PrecisionCharacters.
            var residualPMInRadianArrayAttribute = AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.ResidualPM_IN_RADIAN,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 },
                        { "SpecAnResult", 0 }
                    }, true, true, "Residual PM", AttributeTag.PhaseNoise_Results_IntegratedNoise_ResidualPM_IN_RADIAN.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        measurementEnabledStateChecker,
                        showStartAndStopResultsAtConfigurationChecker,
                        intergatedNoiseResultStateChecker
                    }), new double[] { },
                    0, new InstrumentFramework.RFSigAn.NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Radian), new DefaultDoubleRangeChecker(), resultPrecisionChecker: 3, resultFormattingModeChecker: DoubleFormattingMode.PrecisionCharacters);

            // Matches the radian attribute above, including its display name, precision and
            // formatting mode. Only the attribute ID, tag and degree unit differ.
            var residualPMInDegreeArrayAttribute = AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.ResidualPM_IN_DEGREE,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 },
                        { "SpecAnResult", 0 }
                    }, true, true, "Residual PM", AttributeTag.PhaseNoise_Results_IntegratedNoise_ResidualPM_IN_DEGREE.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        measurementEnabledStateChecker,
                        showStartAndStopResultsAtConfigurationChecker,
                        intergatedNoiseResultStateChecker
                    }), new double[] { },
                    0, new InstrumentFramework.RFSigAn.NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Degree), new DefaultDoubleRangeChecker(), resultPrecisionChecker: 3, resultFormattingModeChecker: DoubleFormattingMode.PrecisionCharacters);

            // Unlike the integrated results, its lookup dictionary has only the "SpecAnSignal"
            // key, and its visibility skips the measurement-enabled checker. The last argument
            // uses "as", so it becomes null if integratedPhaseNoiseArrayAttribute is not a
            // DoubleArrayAttribute.
            var startFrequencyAttribute = AttributeFactory.CreateResizableDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.IntegratedNoise_StartFrequency,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 }
                    }, true, true, "Start Frequency", AttributeTag.PhaseNoise_Results_IntegratedNoise_StartFrequency.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        isCustomRangeConfigurationChecker,
                        intergatedNoiseResultStateChecker
                    }), new double[] { },
                    0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(), InstrumentFramework.RFSigAn.NumericValueFormatterFactory.CreateFrequencyValueFormatter(),
                    integratedPhaseNoiseArrayAttribute as DoubleArrayAttribute);

            // Built exactly like startFrequencyAttribute except for the attribute ID, the tag and
            // the name, and it is tied to the same integrated phase noise attribute.
            var stopFrequencyAttribute = AttributeFactory.CreateResizableDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.IntegratedNoise_StopFrequency,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 }
                    }, true, true, "Stop Frequency", AttributeTag.PhaseNoise_Results_IntegratedNoise_StopFrequency.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        isCustomRangeConfigurationChecker,
                        intergatedNoiseResultStateChecker
                    }), new double[] { },
                    0, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(), InstrumentFramework.RFSigAn.NumericValueFormatterFactory.CreateFrequencyValueFormatter(),
                    integratedPhaseNoiseArrayAttribute as DoubleArrayAttribute);

            // Uses the three integrated-noise visibility checkers, in hertz. It formats values
            // through the frequency value formatter instead of a result precision.
            var residualFMArrayAttribute = AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.ResidualFM,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 },
                        { "SpecAnResult", 0 }
                    }, true, true, "Residual FM", AttributeTag.PhaseNoise_Results_IntegratedNoise_ResidualFM.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        measurementEnabledStateChecker,
                        showStartAndStopResultsAtConfigurationChecker,
                        intergatedNoiseResultStateChecker
                    }), new double[] { },
                    0, new InstrumentFramework.RFSigAn.NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(), InstrumentFramework.RFSigAn.NumericValueFormatterFactory.CreateFrequencyValueFormatter());

            // Its range checker is limited to 0 through positive infinity, where the other results
            // use the default range checker. It is shown with 6 precision characters, in seconds.
            var jitterArrayAttribute = AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.Jitter,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 },
                        { "SpecAnResult", 0 }
                    }, true, true, "Jitter", AttributeTag.PhaseNoise_Results_IntegratedNoise_Jitter.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        measurementEnabledStateChecker,
                        showStartAndStopResultsAtConfigurationChecker,
                        intergatedNoiseResultStateChecker
                    }), new double[] { },
                    0, new InstrumentFramework.RFSigAn.NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(0, double.PositiveInfinity), resultPrecisionChecker: 6, resultFormattingModeChecker: DoubleFormattingMode.PrecisionCharacters);

            // Final order: carrier power, carrier frequency, spot phase noise, the five integrated
            // results, spot frequency, start frequency, stop frequency and cancellation enabled.
            // The two scalar carrier results default to double.NaN and use only the
            // measurement-enabled checker.
            var results = new System.Collections.Generic.List<InstrumentFramework.RFSigAn.IDriverAttribute>
            {
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                    InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.CarrierPower,
                        new System.Collections.Generic.Dictionary<string, int>
                        {
                            { "SpecAnSignal", 0 },
                            { "SpecAnResult", 0 }
                        }, true, true, "Carrier Power", AttributeTag.PhaseNoise_Results_CarrierPower.ToString(), _measurementFolder,
                        measurementEnabledStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.Dbm), new DefaultDoubleRangeChecker(), resultPrecisionChecker: 2),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadOnly,
                    InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.CarrierFrequency,
                        new System.Collections.Generic.Dictionary<string, int>
                        {
                            { "SpecAnSignal", 0 },
                            { "SpecAnResult", 0 }
                        }, true, true, "Carrier Frequency", AttributeTag.PhaseNoise_Results_CarrierFrequency.ToString(), _measurementFolder,
                        measurementEnabledStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(), new FrequencyFormatter()),
                AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.SpotPhaseNoise,
                    new System.Collections.Generic.Dictionary<string, int>
                    {
                        { "SpecAnSignal", 0 },
                        { "SpecAnResult", 0 }
                    }, true, true, "Phase Noise", AttributeTag.PhaseNoise_Results_SpotPhaseNoise.ToString(), _measurementFolder,
                    new VisibilityStateChecker(new System.Collections.Generic.List<IStateChecker>
                    {
                        measurementEnabledStateChecker,
                        spotNoiseFrequencyListStateChecker,
                    }), new double[] { },
                    0, new InstrumentFramework.RFSigAn.NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Decibel, Units.Hertz), new DefaultDoubleRangeChecker(), resultPrecisionChecker: 2),
                 integratedPhaseNoiseArrayAttribute,
                 residualPMInRadianArrayAttribute,
                 residualPMInDegreeArrayAttribute,
                residualFMArrayAttribute,
                jitterArrayAttribute,
                 AttributeFactory.CreateDoubleArrayAttribute(AttributeAccess.ReadOnly,
                    InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.SpotNoise_Frequency,
                        new System.Collections.Generic.Dictionary<string, int>
                        {
                            { "SpecAnSignal", 0 }
                        }, true, true, "Frequency", AttributeTag.PhaseNoise_Results_SpotNoise_Frequency.ToString(), _measurementFolder,
                        spotNoiseFrequencyListStateChecker, new double[] { },
                        0, new InstrumentFramework.RFSigAn.NoCoercionStrategy(), new DefaultMetricUnitsChecker(Units.Hertz), new DefaultDoubleRangeChecker(), InstrumentFramework.RFSigAn.NumericValueFormatterFactory.CreateFrequencyValueFormatter()),
                 startFrequencyAttribute,
                 stopFrequencyAttribute,
                AttributeFactory.CreateBooleanEnumAttribute(AttributeAccess.ReadOnly,
                        InstrumentFramework.RFSigAn.UpdateBehavior.AfterGetInstantaneousMeasurement, (int)RFmxSpecAnPhaseNoiseAttributeId.CancellationEnabled,
                            new System.Collections.Generic.Dictionary<string, int>
                            {
                        { "SpecAnSignal", 0 }
                            }, true, true, "Cancellation Enabled", AttributeTag.PhaseNoise_Results_Cancellation_Enabled.ToString(), _measurementFolder,
                            new CancellationEnabledResultAttributeStateChecker())
            };

            // A new list is built on each call, so callers can change it without affecting later
            // calls.
            return results;
        }

        /// <summary>
        /// Builds a delegate that returns true when the contains-value predicate for
        /// valuesDeterminingVisibility on rangeDefinitiontag is false, or when the array-not-empty
        /// predicate is true. With values {Custom}, any range definition the first predicate
        /// rejects makes the result true straight away.
        /// </summary>
        private static CheckStatePredicateDelegate CreateIntegratedNoiseCheckStatePredicate<TData>(string rangeDefinitiontag, System.Collections.Generic.IEnumerable<TData> valuesDeterminingVisibility)
        {
            return delegate (System.Collections.Generic.IDictionary<string, InstrumentFramework.RFSigAn.IDriverAttribute> attributeTagDictionary)
            {
                // Because of ||, the array predicate is created and run only when the first
                // predicate returns true. Both predicates are rebuilt on every call of the
                // delegate rather than being cached.
                return !GeneralCheckStatePredicateUtility.CreateAttributeContainsValuePredicate(valuesDeterminingVisibility, rangeDefinitiontag)(attributeTagDictionary) ||
                GeneralCheckStatePredicateUtility.CreateArrayNotEmptyPredicate<double>()(attributeTagDictionary);
            };
        }
    }
}
