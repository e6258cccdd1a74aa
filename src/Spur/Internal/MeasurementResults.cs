/*
 * Describes the spur measurement's results as driver attributes; the only result built is a
 * read-only Pass/Fail measurement status. The status attribute's state is checked against the spur
 * measurement-enabled tag, and its selector addresses signal 0 and result 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using RFmxSpecAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn.Spur.Internal
{
    internal sealed class MeasurementResults
    {
        #region Public Method

        /// <summary>
        /// Builds a new result list on each call.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            var measurementResults = new List<IDriverAttribute>();
            // The selector adds SpecAnResult 0 to SpecAnSignal 0, addressing the first result.
            // MeasurementResultStateChecker gets the measurement-enabled tag, and Fail is the
            // value passed after the two-entry map.
            measurementResults.Add(AttributeFactory.CreateEnumAttribute<Int64>(
              AttributeAccess.ReadOnly, UpdateBehavior.GrayedAndHidden,
                NISpecAnAttributeIds.SpurMeasurementStatus,
                new Dictionary<string, int>()
                {
                    { "SpecAnSignal", 0 },
                     { "SpecAnResult", 0 }
                },
            true,
            true,
                "Measurement Status",
                AttributeTag.Spur_Results_MeasurementStatus.ToString(),
                _measurementFolder,
                new MeasurementResultStateChecker(_measurementEnabledTag),
                new Dictionary<long, string>() {
                    { (long)RFmxSpecAnMeasurementStatus.Fail, "Fail" },
                    { (long)RFmxSpecAnMeasurementStatus.Pass, "Pass" }},
                 (long)RFmxSpecAnMeasurementStatus.Fail,
                 true,
                 false));

            return measurementResults;
        }
        #endregion

        #region Private Property

        /// <summary>
        /// Folder name for the spur measurement's results.
        /// </summary>
        private static readonly string _measurementFolder = "Spur";
        /// <summary>
        /// Static initializers run before any static member first uses these fields, so the method
        /// above sees them set even though they are declared below it.
        /// </summary>
        private static readonly string _measurementEnabledTag = AttributeTag.Spur_MeasurementEnabled.ToString();
        #endregion
    }
}
