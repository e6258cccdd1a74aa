/*
 * Converts flat and jagged AttributeTag arrays into string arrays with the same shape and order,
 * using each tag's ToString text.
 */
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.SpecAn
{
    public static class ExtensionMethods
    {
        public static string[][] ToStringArray(this AttributeTag[][] attributeTagArray) =>
            attributeTagArray.Select(row => row.Select(column => column.ToString()).ToArray()).ToArray();

        public static string[] ToStringArray(this AttributeTag[] attributeTagArray) =>
            attributeTagArray.Select(row => row.ToString()).ToArray();
    }
}
