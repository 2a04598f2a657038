using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Text.RegularExpressions;
using IPControlLibrary.Properties;

namespace IPControlLibrary.Protocols.Text
{
    /// <summary>
    /// Convert a character to or from a string
    /// </summary>
    public class MessageBracketConverter : TypeConverter
    {
        /// <summary>
        /// This method determines whether conversion from callType to sourceType is possible.
        /// </summary>
        /// <param name="context">Context information which is not relevant</param>
        /// <param name="sourceType">The type we're trying to convert from</param>
        /// <returns>true if conversion is possible</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Convert from a string to a character or control character
        /// </summary>
        /// <param name="context">Ignored, relocated designer stuff</param>
        /// <param name="culture">Culture to convert from.</param>
        /// <param name="value">Value to be converted. It can be a string of length 1 or
        /// (if it's a string of length greater than 1) a sequence of the form "\xhhhh" or
        /// one of the control character sequences \0, \a, \b, \f, \n, \r and \t.</param>
        /// <returns>The character to store in the MessageBracket</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string strValue = (string)value;
                // A lone backslash fails the length test and is kept as a literal backslash.
                if (strValue[0] == '\\' && strValue.Length != 1)
                {
                    // A backslash with exactly one letter must be one of the seven named escapes.
                    // Any other letter is rejected.
                    if (strValue.Length == 2)
                    {
                        switch (strValue[1])
                        {
                            case '0':
                                strValue = "\0";
                                break;
                            case 'a':
                                strValue = "\x07";
                                break;
                            case 'b':
                                strValue = "\x08";
                                break;
                            case 'f':
                                strValue = "\x0C";
                                break;
                            case 'n':
                                strValue = "\n";
                                break;
                            case 'r':
                                strValue = "\r";
                                break;
                            case 't':
                                strValue = "\t";
                                break;
                            default:
                                throw new System.FormatException(string.Format(Resources.ERR_InvalidChar, strValue));
                        }
                    }
                    else if (strValue[1] == 'u' || strValue[1] == 'U' || strValue[1] == 'x' || strValue[1] == 'X')
                    { // Handles \x or \u followed by 1 to 4 hex digits
                        Regex reHexDigits = new Regex(@"\\[uUxX]([0-9A-F]{1,4})", RegexOptions.IgnoreCase);
                        strValue = reHexDigits.Replace(strValue, delegate(Match match)
                        {
                            // Substring(2) drops the backslash and the letter. At most four hex
                            // digits means the value is at most 0xFFFF, so the cast to char never
                            // overflows.
                            return ((char)int.Parse(match.Value.Substring(2), System.Globalization.NumberStyles.HexNumber)).ToString();
                        }
                        );
                    }
                    else
                        throw new System.FormatException(string.Format(Resources.ERR_InvalidChar, strValue));
                }
                // Exactly one character must remain. The error message quotes the original input,
                // not the decoded text.
                if (strValue.Length == 1)
                    return strValue[0];
                else
                    throw new System.FormatException(string.Format(Resources.ERR_InvalidChar, (string)value));
            }
            throw new System.FormatException(string.Format(Resources.ERR_CantConvert, value.GetType()));
        }

        /// <summary>
        /// This code indicates whether conversion to a string is available
        /// </summary>
        /// <param name="context">Not used, needed to match other type converters.</param>
        /// <param name="destinationType">The type this object will be converted to, must be string.</param>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        /// <summary>
        /// This method converts a character to a string. 
        /// </summary>
        /// <param name="context">Not used, needed to match other type converters</param>
        /// <param name="culture">Converts a character into a culture-specific representation of a character before conversion. We ignore the culture.</param>
        /// <param name="value">Object we're converting to another type</param>
        /// <param name="destinationType">Type we're converting to, must be string</param>
        /// <returns>The value as either a 1- or 2-character string, or a \x.. string for other characters</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only a char converted to string is handled. Every other combination throws.
            if (value is char && destinationType == typeof(string))
            {
                char charValue = (char)value;
                // This is the inverse of ConvertFrom. The seven named control characters return
                // their short escapes. Other control characters use \x with four uppercase hex
                // digits: (char)0x1B gives "\x001B", which ConvertFrom reads back to the same
                // character. A backslash is returned as itself, which ConvertFrom accepts as a
                // lone backslash.
                if (char.IsControl(charValue))
                {
                    switch (charValue)
                    {
                        case '\0':
                            return @"\0";
                        case '\x07':
                            return @"\a";
                        case '\x08':
                            return @"\b";
                        case '\x0C':
                            return @"\f";
                        case '\n':
                            return @"\n";
                        case '\r':
                            return @"\r";
                        case '\t':
                            return @"\t";
                        default:
                            {
                                return string.Format("\\x{0:X4}", (int)charValue);
                            }
                    }
                }
                else
                    return charValue.ToString();
            }
            throw new System.FormatException(string.Format(Resources.ERR_CantConvert, destinationType.ToString()));
        }

        /// <summary>
        /// IsValid checks if the object can be converted with this convertor.
        /// </summary>
        /// <param name="context">Not used.</param>
        /// <param name="value">Value to test conversion with.</param>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            if (value is string)
            {
                string strValue = (string)value;
                if (strValue.Length > 1 && strValue[0] == '\\')
                {
                    try
                    {
                        strValue = ConvertFrom(context, System.Globalization.CultureInfo.CurrentCulture, strValue).ToString();
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
                }
                return strValue.Length == 1;
            }
            return false;
        }
    }
}
