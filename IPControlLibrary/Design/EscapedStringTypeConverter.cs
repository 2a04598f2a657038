using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace IPControlLibrary.Design
{
	/// <summary>
	/// Provides a type converter to convert strings into the escaped string form used in these controls
	/// </summary>
    internal class EscapedStringTypeConverter : TypeConverter
    {
        /// <summary>
        /// Only string sources are accepted, matching what ConvertFrom handles.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string));
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof(string));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                string strValue = (string) value;
                // cap the capacity on the output string, as it will never be larger than the input
                var strResult = new StringBuilder(strValue.Length);

                // Inside the loop, i is moved onto the escape letter and then past any hex digits,
                // so the loop increment always lands on the next unread character.
                for (int i=0; i<strValue.Length; i++)
                {
                    if (strValue[i] == '\\')
                    {
                        // Steps onto the escape letter; a lone trailing backslash has nothing
                        // after it and is rejected.
                        i += 1;
                        if (i >= strValue.Length)
                            throw new FormatException("Escaped string can not end in '\\'");

                        switch (strValue[i])
                        {
                            case '\\':
                                strResult.Append('\\');
                                break;

                            case '0':
                                strResult.Append('\0');
                                break;

                            case 'a':
                                strResult.Append('\a');
                                break;

                            case 'b':
                                strResult.Append('\b');
                                break;

                            case 'f':
                                strResult.Append('\f');
                                break;

                            case 'n':
                                strResult.Append('\n');
                                break;

                            case 'r':
                                strResult.Append('\r');
                                break;

                            case 't':
                                strResult.Append('\t');
                                break;

                            case 'x':
                            case 'u':
                                int nDigits;
                                strResult.Append(NumberToCharacter(strValue, i + 1, out nDigits));
                                i += nDigits;
                                break;
                            default:
                                // Any other letter after a backslash, such as \q, is an error
                                // rather than being copied through.
                                throw new FormatException(string.Format(IPControlLibrary.Properties.Resources.ERR_InvalidEscapeSequence, strValue[i], strValue));
                        }
                    }	// end if slash
                    else
                    {   // else just append
                        strResult.Append(strValue[i]);
                    }
                }   // for each char

                return strResult.ToString();
            }
            // else if not string.
            throw new FormatException();
        }

        /// <summary>
        /// Returns the character for the hex digits starting at nStart and reports through nLength
        /// how many digits were used.
        /// </summary>
        private char NumberToCharacter(string strValue, int nStart, out int nLength)
        {
            if (nStart < strValue.Length)
            {
                // the number of digits, indicating the number of codepoint characters given in the input
                int nDigits = 0;
                // Stops at four digits, at the end of the string or at the first non-hex
                // character, so the value never exceeds 0xFFFF and fits a char.
                while (nDigits < 4 && nStart + nDigits < strValue.Length && Uri.IsHexDigit(strValue[nStart + nDigits]))
                    nDigits += 1;

                // An escape with no hex digit after it, such as "\xg", is rejected.
                if (nDigits == 0)
                    throw new FormatException(string.Format(IPControlLibrary.Properties.Resources.ERR_InvalidCharacterCode, strValue));

                uint nValue;
                string strNumber = strValue.Substring(nStart, nDigits);
                if (!UInt32.TryParse(strNumber, System.Globalization.NumberStyles.HexNumber, null, out nValue) )
                {
                    throw new FormatException(string.Format(IPControlLibrary.Properties.Resources.ERR_InvalidEscapeSequence, "x" + strNumber, strValue));
                }
                nLength = nDigits;
                return (char) nValue;
            }
            // else past the end of the string - null character not supported
            throw new FormatException(string.Format(IPControlLibrary.Properties.Resources.ERR_InvalidEscapeSequence, 'x', strValue));
        }

        /// <summary>
        /// Reverse direction: control characters and the backslash become escapes and all other
        /// characters are copied unchanged.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only string output is supported; any other target type throws.
            if (destinationType != typeof(string))
                throw new FormatException(string.Format(IPControlLibrary.Properties.Resources.ERR_CantConvert, destinationType.ToString()));

            // A null value converts to an empty string rather than failing.
            if (value == null)
                return String.Empty;

            if (value is string)
            {
                string strValue = (string)value;
                var strResult = new StringBuilder(strValue.Length);

                foreach (char c in strValue)
                {
                    // Control characters with a short escape use it. All others become \x plus
                    // four hex digits: U+001B becomes \x001B, and vertical tab becomes \x000B.
                    // ConvertFrom reads each of these back to the same character.
                    if (Char.IsControl(c))
                    {
                        switch (c)
                        {
                            case '\0':
                                strResult.Append("\\0");
                                break;

                            case '\a':
                                strResult.Append("\\a");
                                break;

                            case '\b':
                                strResult.Append("\\b");
                                break;

                            case '\f':
                                strResult.Append("\\f");
                                break;

                            case '\n':
                                strResult.Append("\\n");
                                break;

                            case '\r':
                                strResult.Append("\\r");
                                break;

                            case '\t':
                                strResult.Append("\\t");
                                break;

                            default:
                                strResult.AppendFormat(@"\x{0:X4}", (int)c);
                                break;
                        }
                    }
                    else if (c == '\\')
                    {
                        // A literal backslash is doubled so that ConvertFrom does not take it as
                        // the start of an escape.
                        strResult.Append("\\\\");
                    }
                    else
                    {
                        strResult.Append(c);
                    }
                }
                return strResult.ToString();
            }
            // Any value that is neither null nor a string is rejected.
            throw new FormatException(string.Format(IPControlLibrary.Properties.Resources.ERR_CantConvertFrom, value.GetType()));
        }
    }
}
