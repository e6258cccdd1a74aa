using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    /// Represents a range checker which can be used by <see cref="LongWithRangeCheckbackAttribute"/>.
    /// It uses the mode attribute with the tag that was passed into the constructor.
    /// </summary>
    public sealed class TraceRangeIndexRangeChecker : IRangeChecker<long>
    {
        // Fields
        private readonly string _numberOfRangesAttributeTag;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceRangeIndexRangeChecker"/> class.
        /// </summary>
        /// <param name="numberOfRangesAttributeTag">Attribute containing number of ranges.</param>
        public TraceRangeIndexRangeChecker(string numberOfRangesAttributeTag)
        {
            _numberOfRangesAttributeTag = numberOfRangesAttributeTag;
        }

        /// <summary>
        /// Check the mode attributes and decide the range to use for checkback.
        /// </summary>
        /// <param name="attributes">Collection of attributes.</param>
        /// <param name="deviceCapabilities">Device Capabilities</param>
        /// <param name="minimum">Minimum value to be used for checkback.</param>
        /// <param name="maximum">Maximum value to be used for checkback.</param>
        public void CheckRange(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out long minimum, out long maximum)
        {
            // The attribute found by the tag must be an IntegerCoercibleAttribute or the cast
            // throws.
            var numberOfRanges = ((IntegerCoercibleAttribute) attributes.GetAttributeFromTag(_numberOfRangesAttributeTag)).CurrentValue;
            minimum = -1;
            // The maximum is clamped so it is never below the minimum. For example, 3 ranges gives
            // the range -1 to 2, while 0 ranges gives -1 to -1, which leaves only -1 valid.
            maximum = numberOfRanges - 1 < minimum ? minimum : numberOfRanges - 1;
        }
    }
}
