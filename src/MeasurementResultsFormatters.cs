/*
 * Declares six internal MeasurementResultsFormatter classes, one in each measurement's Internal
 * namespace, all deriving from the RFSigAn BaseMeasurementResultsFormatter without adding members,
 * so each behaves exactly like the base class.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    namespace TxP.Internal
    {
        /// <summary>
        /// Code outside TxP.Internal must qualify this name, because each sibling namespace
        /// declares a class with the same name.
        /// </summary>
        internal class MeasurementResultsFormatter : NationalInstruments.InstrumentFramework.RFmx.RFSigAn.BaseMeasurementResultsFormatter
        {
            /// <summary>
            /// The empty body only runs the base class's parameterless constructor and sets no
            /// state of its own.
            /// </summary>
            public MeasurementResultsFormatter()
            {
            }
        }
    }

    namespace Spectrum.Internal
    {
        internal class MeasurementResultsFormatter : NationalInstruments.InstrumentFramework.RFmx.RFSigAn.BaseMeasurementResultsFormatter
        {
            public MeasurementResultsFormatter()
            {
            }
        }
    }

    namespace Obw.Internal
    {
        internal class MeasurementResultsFormatter : NationalInstruments.InstrumentFramework.RFmx.RFSigAn.BaseMeasurementResultsFormatter
        {
            public MeasurementResultsFormatter()
            {
            }
        }
    }

    namespace Harm.Internal
    {
        internal class MeasurementResultsFormatter : NationalInstruments.InstrumentFramework.RFmx.RFSigAn.BaseMeasurementResultsFormatter
        {
            public MeasurementResultsFormatter()
            {
            }
        }
    }

    namespace ChP.Internal
    {
        internal class MeasurementResultsFormatter : NationalInstruments.InstrumentFramework.RFmx.RFSigAn.BaseMeasurementResultsFormatter
        {
            public MeasurementResultsFormatter()
            {
            }
        }
    }

    namespace CCDF.Internal
    {
        internal class MeasurementResultsFormatter : NationalInstruments.InstrumentFramework.RFmx.RFSigAn.BaseMeasurementResultsFormatter
        {
            /// <summary>
            /// Changing the base class changes all six formatters at once, since none overrides
            /// anything.
            /// </summary>
            public MeasurementResultsFormatter()
            {
            }
        }
    }
}
