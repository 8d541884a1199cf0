/*
 * Converts Base64 text to a string by reading the decoded bytes as UTF-16 little-endian. Invalid
 * Base64 throws FormatException.
 */
using System;
using System.Text;

namespace StringDecoding
{
    class StringDecoder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string DecodeBase64Unicode(string input)
        {
            byte[] vs = Convert.FromBase64String(input);
            string si = Encoding.Unicode.GetString(vs, 0, vs.Length);
            return si;
        }
    }
}
