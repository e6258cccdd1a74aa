// Stand-in for the driver's waveform and number types, not the real product: a plain holder
// that lets the plug-in's code run.
namespace NationalInstruments
{
    /// <summary>
    /// A complex number of two single-precision parts.
    /// </summary>
    public struct ComplexSingle
    {
        public ComplexSingle(float real, float imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public float Real { get; }

        public float Imaginary { get; }
    }
}
