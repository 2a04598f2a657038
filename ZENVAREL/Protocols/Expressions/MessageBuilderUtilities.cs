using System;
using System.Collections.Generic;
using System.Text;

namespace ZENVAREL.Protocols.Expressions
{
    /// <summary>
    /// Contains functions available in a message builder expression.
    /// </summary>
    class MessageBuilderUtilities
    {

        #region Choose
        /// <summary>
        /// Select an element from a list of strings by its index, counting from zero.
        /// </summary>
        /// <param name="nIndex">Index indicating the option to return.</param>
        /// <param name="astrOptions">List of option strings.</param>
        /// <returns>Item from list specified by the given index.</returns>
        public string Choose(int nIndex, params string[] astrOptions)
        {
            // Out-of-range or negative indexes throw IndexOutOfRangeException, so expressions must
            // keep the index within the option count. For example, Choose(2, "a", "b", "c")
            // returns "c".
            return astrOptions[nIndex];
        }

        /// <summary>
        /// Converts a number to an integer, truncating as necessary.
        /// </summary>
        /// <param name="Value">Value to convert.</param>
        /// <returns>Converted integer.</returns>
        public int ToInt(decimal Value)
        {
            // The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2. Values beyond int
            // range throw OverflowException, because decimal conversions are always checked.
            return (int)Value;
        }
        /// <summary>
        /// Converts a number to an integer, truncating as necessary.
        /// </summary>
        /// <param name="dValue">Value to convert.</param>
        /// <returns>Converted integer.</returns>
        public int ToInt(double dValue)
        {
            // The cast truncates toward zero, so 3.7 gives 3 and -3.7 gives -3. In an unchecked
            // context, NaN or out-of-range values give an unspecified result rather than an
            // exception.
            return (int)dValue;
        }

        /// <summary>
        /// Return the .NET byte value as an escaped byte of the form '\x00'.
        /// </summary>
        /// <param name="byValue">Value to convert.</param>
        /// <returns>Byte formatted to be interpreted as a byte in message script.</returns>
        public string AsByte(byte byValue)
        {
            // X2 always gives two uppercase hex digits, so 10 becomes \x0A and 255 becomes \xFF.
            return string.Format(@"\x{0:X2}", byValue);
        }
        /// <summary>
        /// Return the .NET byte value as an escaped byte of the form '\x00'.
        /// </summary>
        /// <param name="byValue">Value to convert.</param>
        /// <returns>Byte formatted to be interpreted as a byte in message script.</returns>
        public string AsByte(sbyte byValue)
        {
            // An sbyte is formatted with its own type's hex pattern, so -1 becomes \xFF and 5
            // becomes \x05.
            return string.Format(@"\x{0:X2}", byValue);
        }

        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(short Value)
        {
            // BitConverter uses the machine's byte order, which is little-endian on typical
            // Windows hardware. Under that order, 0x1234 gives \x34\x12.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(int Value)
        {
            // The result is four escaped bytes in machine byte order. On little-endian hardware, 1
            // gives \x01\x00\x00\x00.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(long Value)
        {
            // The result is eight escaped bytes in machine byte order, least significant byte
            // first on little-endian hardware.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(ushort Value)
        {
            // The result is two escaped bytes in machine byte order, as for the signed short
            // overload.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(uint Value)
        {
            // The result is four escaped bytes in machine byte order, as for the signed int
            // overload.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(ulong Value)
        {
            // The result is eight escaped bytes in machine byte order, as for the signed long
            // overload.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(float Value)
        {
            // The IEEE 754 single-precision bit pattern is emitted, not a rounded integer. On
            // little-endian hardware, 1.0f gives \x00\x00\x80\x3F.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(double Value)
        {
            // The IEEE 754 double-precision bit pattern is emitted as eight bytes. On
            // little-endian hardware, 1.0 gives \x00\x00\x00\x00\x00\x00\xF0\x3F.
            return AsByte(BitConverter.GetBytes(Value));
        }
        /// <summary>
        /// Converts a .NET variable to a sequence of bytes.
        /// </summary>
        /// <param name="Value">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        public string AsByte(char Value)
        {
            // A char is emitted as its two UTF-16 code unit bytes, not as one text byte. On
            // little-endian hardware, 'A' gives \x41\x00.
            return AsByte(BitConverter.GetBytes(Value));
        }

        /// <summary>
        /// Converts the sequence of bytes to a string buffer that can be evaluated as the sequence of bytes again.
        /// </summary>
        /// <param name="abyValues">Data to convert.</param>
        /// <returns>String buffer formatted as a message buffer.</returns>
        private string AsByte(byte[] abyValues)
        {
            // Each input byte becomes exactly four characters, so the output length is four times
            // the byte count. An empty array gives an empty string.
            StringBuilder sb = new StringBuilder();

            foreach (var byValue in abyValues)
            {
                sb.Append(string.Format(@"\x{0:X2}", byValue));
            }

            return sb.ToString();
        }
        #endregion
        
        #region Choose
        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1)
        {
            // The array is built explicitly, so the call goes to the params overload rather than
            // back into this one.
            return Choose(nIndex, new string[] { str0, str1 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2, string str3)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2, str3 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2, string str3, string str4)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2, str3, str4 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2, string str3, string str4, string str5)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2, str3, str4, str5 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2, str3, str4, str5, str6 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <param name="str7">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6, string str7)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2, str3, str4, str5, str6, str7 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <param name="str7">List of strings to choose from.</param>
        /// <param name="str8">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6, string str7, string str8)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2, str3, str4, str5, str6, str7, str8 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="nIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <param name="str7">List of strings to choose from.</param>
        /// <param name="str8">List of strings to choose from.</param>
        /// <param name="str9">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(int nIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6, string str7, string str8, string str9)
        {
            // The options are passed as an array, as in the other fixed-count overloads, so the
            // call reaches the params overload.
            return Choose( nIndex, new string[] { str0, str1, str2, str3, str4, str5, str6, str7, str8, str9 });
        }


        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1)
        {
            // An unchecked cast of a value above int.MaxValue gives a negative index, which then
            // throws in the array lookup.
            return Choose((int) uIndex, new string[] { str0, str1 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2, string str3)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2, str3 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2, string str3, string str4)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2, str3, str4 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2, string str3, string str4, string str5)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2, str3, str4, str5 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2, str3, str4, str5, str6 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <param name="str7">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6, string str7)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2, str3, str4, str5, str6, str7 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <param name="str7">List of strings to choose from.</param>
        /// <param name="str8">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6, string str7, string str8)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2, str3, str4, str5, str6, str7, str8 });
        }

        /// <summary>
        /// Selects the indexed item in a list of strings and returns it.
        /// </summary>
        /// <param name="uIndex">Index of the item to return, counting fromm zero.</param>
        /// <param name="str0">List of strings to choose from.</param>
        /// <param name="str1">List of strings to choose from.</param>
        /// <param name="str2">List of strings to choose from.</param>
        /// <param name="str3">List of strings to choose from.</param>
        /// <param name="str4">List of strings to choose from.</param>
        /// <param name="str5">List of strings to choose from.</param>
        /// <param name="str6">List of strings to choose from.</param>
        /// <param name="str7">List of strings to choose from.</param>
        /// <param name="str8">List of strings to choose from.</param>
        /// <param name="str9">List of strings to choose from.</param>
        /// <returns>Selected item from list.</returns>
        public string Choose(uint uIndex, string str0, string str1, string str2, string str3, string str4, string str5, string str6, string str7, string str8, string str9)
        {
            // The uint index is cast to int before lookup, so the same range rule applies as for
            // the two-option unsigned overload.
            return Choose( (int) uIndex, new string[] { str0, str1, str2, str3, str4, str5, str6, str7, str8, str9 });
        }
        #endregion
    }
}
