using System;
using System.ComponentModel;
using System.Collections.Generic;


using System.Windows.Forms;

using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Base class for something that is text
    /// </summary>
    [DefaultProperty("Text")]
    class TextValue : BasicControlValue
    {
        /// <summary>
        /// Creates an object that encapsulates and manages a text control
        /// </summary>
        public TextValue(Control Control)
            : base(Control, typeof(TextValue))
        {
        }

        /// <summary>
        /// Base constructor available for derived methods
        /// </summary>
        protected TextValue(Control c, Type tValue) : base(c,tValue)
        {
        }

        #region INamedValues Members

        /// <summary>
        /// The examples show the three call shapes scripts can use for FixedLengthText.
        /// </summary>
        public override IEnumerable<ValueExample> GetExamples()
        {
            yield return new ValueExample(typeof(string), "FixedLengthText(5)");
            yield return new ValueExample(typeof(string), "FixedLengthText(10, \"Right\")");
            yield return new ValueExample(typeof(string), "FixedLengthText(10, \"Center\", '-')");
        }


        #endregion

        /// <summary>
        /// Defines the text in the control
        /// </summary>
        public virtual string Text
        {
            get => m_Subject.Text;
            set => m_Subject.Text = value;
        }

        /// <summary>
        /// Returns the length of this text
        /// </summary>
        public int TextLength
        {
            get => m_Subject.Text.Length;

        }

        /// <summary>
        /// Returns text that is a certain length
        /// </summary>
        /// <param name="nLength">The desired length of the returned text</param>
        /// <returns>A string object that is a particular length</returns>
        public string FixedLengthText(int nLength)
        {
            // Defaults to left alignment with space padding.
            return FixedLengthText(nLength, TextAlignment.Left, ' ');
        }

        /// <summary>
        /// Returns text that is a certain length
        /// </summary>
        /// <param name="nLength">The desired length of the returned text</param>
        /// <param name="strAlignment">The alignment, as text</param>
        /// <returns>A string object that is a particular length</returns>
        public string FixedLengthText(int nLength, string strAlignment)
        {
            return FixedLengthText(nLength, strAlignment, ' ');
        }

        /// <summary>
        /// Returns text that is a certain length
        /// </summary>
        /// <param name="nLength">The desired length of the returned text</param>
        /// <param name="strAlignment">The alignment, as text</param>
        /// <param name="strPadding">The padding, as a single-character string</param>
        /// <returns>A string object that is a particular length</returns>
        public string FixedLengthText(int nLength, string strAlignment, string strPadding)
        {
            // Padding must be exactly one character. An empty or longer string throws
            // ValueException.
            if (strPadding.Length == 1 )
            {
                return FixedLengthText(nLength, strAlignment, strPadding[0]);
            }
            throw new ValueException("Padding parameter must be a single character");
        }

        /// <summary>
        /// Returns text that is a certain length
        /// </summary>
        /// <param name="nLength">The desired length of the returned text</param>
        /// <param name="strAlignment">The alignment, as text</param>
        /// <param name="chPadding">The padding</param>
        /// <returns>A string object that is a particular length</returns>
        public string FixedLengthText(int nLength, string strAlignment, char chPadding)
        {
            // This Enum.TryParse overload is case-sensitive, so "left" fails. A numeric string
            // such as "7" parses to an undefined value and reaches the default branches, which
            // throw ArgumentOutOfRangeException.
            if (Enum.TryParse(strAlignment, out TextAlignment Alignment))
            {
                return FixedLengthText(nLength, Alignment, chPadding);
            }
            throw new ValueException("Alignment must be: Left, Right, Centre or Center");
        }

        /// <summary>
        /// Returns text that is a certain length
        /// </summary>
        /// <param name="nLength">The desired length of the returned text</param>
        /// <param name="Alignment">The alignment</param>
        /// <param name="chPadding">The padding</param>
        /// <returns>A string object that is a particular length</returns>
        string FixedLengthText(int nLength, TextAlignment Alignment = TextAlignment.Left, char chPadding = ' ')
        {
            // Shorter text is padded, longer text is cut, and text of exactly nLength is returned
            // unchanged. A negative nLength takes the cutting path and Substring throws.
            var strText = m_Subject.Text;
            if (strText.Length < nLength)
            {
                var nExtra = nLength - strText.Length;
                switch (Alignment)
                {
                    case TextAlignment.Left: return strText.PadRight(nLength, chPadding);
                    case TextAlignment.Right: return strText.PadLeft(nLength, chPadding);
                    case TextAlignment.Centre:
                    case TextAlignment.Center:
                        // The smaller half of the padding goes on the left. For example, "ab"
                        // padded to 7 with '-' gives nExtra 5, split 2 left and 3 right:
                        // "--ab---".
                        return new string(chPadding, nExtra / 2) + strText + new string(chPadding, nExtra - (nExtra / 2));
                    default: throw new ArgumentOutOfRangeException(nameof(Alignment));
                }
            }
            if (strText.Length > nLength)
            {
                switch (Alignment)
                {
                    case TextAlignment.Left: return strText.Substring(0, nLength);
                    // Right alignment keeps the last nLength characters.
                    case TextAlignment.Right: return strText.Substring(strText.Length - nLength, nLength);
                    case TextAlignment.Centre:
                    case TextAlignment.Center:
                        // When cutting, the left side loses the smaller half. For example,
                        // "abcdefg" cut to 4 starts at (7-4)/2 = 1, giving "bcde".
                        return strText.Substring((strText.Length - nLength) / 2, nLength);
                    default: throw new ArgumentOutOfRangeException(nameof(Alignment));
                }
            }
            return strText;
        }


    }
}
