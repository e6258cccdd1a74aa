using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    /// <summary>
    ///  Represents an <see cref="IVisibilityStateChecker"/> with two state modifiers: DeviceCapabilities and any
    ///  <see cref="EnumAttribute{EnumAttributeType}"/> (that inherits from NFMeasurementMethod) with a given tag.
    /// </summary>
    public sealed class NFMeasurementMethodStateChecker : BaseEnabledStateChecker
    {
        #region Members

        private readonly string _measurementMethodTag;

        private readonly NFMeasurementMethod _measurementMethodDeterminingVisbility;

        /// <summary>
        /// The tag may name any measurement method attribute, but it must be stored as
        /// EnumAttribute&lt;long&gt; for the cast to succeed.
        /// </summary>
        private EnumAttribute<long> _measurementMethodAttribute;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of class <see cref="NFMeasurementMethodStateChecker"/>.
        /// </summary>
        /// <param name="measurementMethodTag">Unique tag identifier for an EnumAttribute that inherits from NFMeasurementMethod.</param>
        /// <param name="measurementMethodDeterminingVisbility">NFMeasurementMethod value determining visibility of control.</param>
        public NFMeasurementMethodStateChecker(string measurementMethodTag, NFMeasurementMethod measurementMethodDeterminingVisbility)
        {
            _measurementMethodTag = measurementMethodTag;
            _measurementMethodDeterminingVisbility = measurementMethodDeterminingVisbility;
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.CheckState" />
        public override void CheckState(IEnumerable<IDriverAttribute> attributes, IDeviceCapabilities deviceCapabilities, out bool visible, out bool enabled)
        {
            base.CheckState(attributes, deviceCapabilities, out visible, out enabled);
            _measurementMethodAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_measurementMethodTag);
            // Replaces the base visible result, so only an exact match of the method value shows
            // the setting; the base still decides enabled.
            visible = _measurementMethodAttribute.CurrentValue == (long)_measurementMethodDeterminingVisbility;
        }

        /// <inheritdoc cref="BaseEnabledStateChecker.GetAttributesCausingVisibilityChange" />
        public override IEnumerable<IDriverAttribute> GetAttributesCausingVisibilityChange(IEnumerable<IDriverAttribute> attributes)
        {
            _measurementMethodAttribute ??= (EnumAttribute<long>)attributes.GetAttributeFromTag(_measurementMethodTag);
            // Fetches and caches the attribute here as well, since this may be called before
            // CheckState.
            return new List<IDriverAttribute> { _measurementMethodAttribute };
        }

        #endregion
    }
}
