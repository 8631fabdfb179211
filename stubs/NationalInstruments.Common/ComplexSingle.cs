// Stand-in for the maker's numeric library, which can't be had here: only the complex number type
// that the client layer uses, with the members it calls.
namespace NationalInstruments
{
    /// <summary>A complex number of two single-precision parts.</summary>
    public readonly struct ComplexSingle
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
