/*
 * Noise-figure measurement mode that, after the base class configures the mode, queries the
 * analyzer noise figure attribute so its value is read back from the driver.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public class NFMeasurementModeAttribute : MeasurementModeAttribute
    {
        private readonly InstrumentFramework.RFSigAn.IDriverAttribute _analyzerNoiseFigureAttribute;
        public NFMeasurementModeAttribute(int identifier, string label, string tag, IStateChecker stateChecker, IDictionary<string, int> baseSelectorString, InstrumentFramework.RFSigAn.IDriverAttribute analyzerNoiseFigureAttribute) : base(identifier, label, tag, stateChecker, baseSelectorString)
        {
            _analyzerNoiseFigureAttribute = analyzerNoiseFigureAttribute;
        }

        public override void Configure(IDriverOperations driverOperations, IChannelParameters channelParameter = null)
        {
            base.Configure(driverOperations, channelParameter);
            // Runs after the base configure, so the query sees the state that configure has just
            // set.
            _analyzerNoiseFigureAttribute.Query(driverOperations);
        }
    }
}
