/*
 * Builds the read-only result attributes of the SEM measurement for the driver attribute
 * framework. One static method returns a new list of three output attributes on each call. Each
 * attribute gets its own selector map from CreateSelectorString. All three share the folder name
 * and the enabled-tag string held in two static fields, and each is given a
 * MeasurementResultStateChecker built on that same SEM_MeasurementEnabled tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.SpecAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Sem.Internal
{
    internal sealed class MeasurementResults
    {
        #region Public

        /// <summary>
        /// Creates new attribute objects, checkers and selector maps on every call, so no instance
        /// is shared between two returned lists. The list order is total carrier power, composite
        /// status, then frequency resolution.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var attributes = new List<IDriverAttribute>();

            // Total carrier power defaults to NaN, so a value that was never set reads as
            // not-a-number rather than zero. Its unit check is tied by tag to the SEM_PowerUnits
            // attribute. The range checker spans negative to positive infinity, so no bound is
            // placed on the value.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.OutputAttribute,
                                                                    UpdateBehavior.None,
                                                                    1081384,
                                                                    CreateSelectorString(),
                                                                    true,
                                                                    true,
                                                                    "Total Carrier Power",
                                                                    AttributeTag.SEM_Results_TotalCarrierPower.ToString(),
                                                                    _measurementFolder,
                                                                    new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                    double.NaN,
                                                                    new PowerUnitsChecker(AttributeTag.SEM_PowerUnits.ToString()),
                                                                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                    2,
                                                                    DoubleFormattingMode.CompactDecimalNotation,
                                                                    readOnly: true));
            // The status is an enum attribute whose dictionary maps the two RFmx composite status
            // values, cast to long, to their display strings. Its default is 0L, and unlike the
            // two double attributes it is given no unit or range checker.
            attributes.Add(AttributeFactory.CreateEnumAttribute(AttributeAccess.OutputAttribute,
                                                                  UpdateBehavior.None,
                                                                  1081385,
                                                                  CreateSelectorString(),
                                                                  true,
                                                                  true,
                                                                  "Composite Measurement Status",
                                                                  AttributeTag.SEM_Results_CompositeMeasurementStatus.ToString(),
                                                                  _measurementFolder,
                                                                  new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                  new Dictionary<long, string>()
                                                                  {
                                                                      {(long) RFmxSpecAnSemCompositeMeasurementStatus.Fail, "Fail"},
                                                                      {(long) RFmxSpecAnSemCompositeMeasurementStatus.Pass, "Pass" },
                                                                  },
                                                                  0L,
                                                                  true,
                                                                  false));
            // Frequency resolution is checked against fixed Hertz units rather than against a unit
            // chosen by another attribute. It uses compact engineering form, where total carrier
            // power uses compact decimal notation.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.OutputAttribute,
                                                                    UpdateBehavior.None,
                                                                    1081386,
                                                                    CreateSelectorString(),
                                                                    true,
                                                                    true,
                                                                    "Frequency Resolution",
                                                                    AttributeTag.SEM_Results_FrequencyResolution.ToString(),
                                                                    _measurementFolder,
                                                                    new MeasurementResultStateChecker(_measurementEnabledTag),
                                                                    double.NaN,
                                                                    new DefaultMetricUnitsChecker(RFSigAn.Units.Hertz),
                                                                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                                                                    6,
                                                                    DoubleFormattingMode.CompactEngineeringForm,
                                                                    readOnly: true));

            // The List is returned as IEnumerable, so callers see the three attributes in the
            // order they were added.
            return attributes;
        }

        #endregion

        #region Private

        /// <summary>
        /// A new dictionary is built for each attribute, so no two attributes share one mutable
        /// map. Both the signal and the result map to 0.
        /// </summary>
        private static IDictionary<string, int> CreateSelectorString()
        {
            // The keys SpecAnSignal and SpecAnResult form the selector of every result attribute,
            // since all three call this method, so renaming a key here changes all of them at
            // once.
            return new Dictionary<string, int>()
            {
                { "SpecAnSignal", 0 },
                { "SpecAnResult", 0 },
            };
        }

        /// <summary>
        /// Shared by all three attributes, so changing this string moves every SEM result into a
        /// different folder together.
        /// </summary>
        private static readonly string _measurementFolder = "SEM";
        /// <summary>
        /// Computed once, when the class's static fields are initialized, and reused for each
        /// MeasurementResultStateChecker that CreateMeasurementResults builds.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.SEM_MeasurementEnabled.ToString();

        #endregion
    }
}
