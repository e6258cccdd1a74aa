/*
 * Read-only attribute that holds PAVT traces for all segments, fetched through a delegate passed
 * to the constructor. Query stores the fetched array as is unless the measurement location type is
 * SwitchTime. In that case it joins the segments into one waveform with a single NaN sample
 * between neighbours, then publishes the result with UpdateWaveform. Visibility follows the PAVT
 * measurement-enabled and all-traces-enabled attributes through MeasurementTraceStateChecker.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.RFmx.SpecAnMX;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    internal sealed class PAVTAllSegmentsTraceAttribute : FloatWaveformArrayAttribute, IRFmxTraceAttribute
    {
        private static readonly string _measurementTraceEnabledAttributeTag = AttributeTag.PAVT_AllTracesEnabled.ToString();
        private static readonly string _measurementEnabledAttributeTag = AttributeTag.PAVT_MeasurementEnabled.ToString();

        /// <summary>
        /// All instances share this dictionary, and both selector bases start at index 0.
        /// </summary>
        private static readonly Dictionary<string, int> _baseSelectorStringDictionary = new Dictionary<string, int> { { "SpecAnSignal", 0 }, { "SpecAnResult", 0 } };
        /// <summary>
        /// Query only reads this, to choose between per-segment output and one stitched waveform.
        /// </summary>
        private readonly EnumAttribute<long> _measurementLocationTypeAttribute;

        public PAVTAllSegmentsTraceAttribute(EnumAttribute<long> measurementLocationTypeAttribute, string label, string tag, ISelectorStringsBuilder selectorStringsBuilder, AttributeFactory.FetchWaveformArrayDelegate fetchPAVTAllSegmentsTraceDelegate, IUnitsChecker unitsChecker)
            : base(AttributeAccess.ReadOnly, UpdateBehavior.QueriedOnDeviceStatusChange, IncrementalUpdate.NotSpecified, _baseSelectorStringDictionary, true, label, tag, string.Empty, new MeasurementTraceStateChecker(_measurementEnabledAttributeTag, _measurementTraceEnabledAttributeTag), selectorStringsBuilder, fetchPAVTAllSegmentsTraceDelegate, unitsChecker, Enumerable.Empty<string>())
        {
            _measurementLocationTypeAttribute = measurementLocationTypeAttribute;
            FetchPAVTAllSegmentsTraceDelegate = fetchPAVTAllSegmentsTraceDelegate;
            SelectorStringsBuilder = selectorStringsBuilder;
        }

        private AttributeFactory.FetchWaveformArrayDelegate FetchPAVTAllSegmentsTraceDelegate { get; }

        private ISelectorStringsBuilder SelectorStringsBuilder { get; }

        public override void Query(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            if (!Available)
            {
                return;
            }

            // This is nullable because the delegate might not assign it, and it is used only after
            // TryQueryTrace reports success.
            AnalogWaveform<float>[]? analogWaveforms = null;
            var selectorStrings = SelectorStringsBuilder.GetSelectorStrings(driverOperations);

            if (!this.TryQueryTrace(
                () => { FetchPAVTAllSegmentsTraceDelegate(driverOperations, selectorStrings, 2, out analogWaveforms); }))
            {
                return;
            }

            // The per-segment array is stored first, so other location types and an empty result
            // keep the fetched array unchanged.
            CurrentValue = analogWaveforms!;

            if (_measurementLocationTypeAttribute.CurrentValue == (long)PowerMeasurementLocationType.SwitchTime)
            {
                // Example: segments of 100, 80 and 120 samples become one 302-sample waveform,
                // with NaN at indexes 100 and 181 marking the joins.
                if (analogWaveforms is { Length: > 0 })
                {
                    var stichedWaveform = AnalogWaveform<float>.FromArray1D(analogWaveforms[0].GetRawData());
                    // Timing comes from the first segment only, so the later segments' own timing
                    // is not kept.
                    stichedWaveform.PrecisionTiming = analogWaveforms[0].PrecisionTiming;
                    for (var i = 1; i < analogWaveforms.Length; i++)
                    {
                        stichedWaveform.Append(new[] { float.NaN });
                        stichedWaveform.Append(analogWaveforms[i].GetRawData());
                    }
                    CurrentValue = new[] { stichedWaveform };
                }
            }

            UpdateWaveform(CurrentValue);
        }
    }
}
