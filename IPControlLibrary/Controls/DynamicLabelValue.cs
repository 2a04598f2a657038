/*
 * Exposes a label's text to expressions along with fixed-width views of it. The public overloads
 * validate padding and alignment strings and then funnel into one private method that pads or
 * truncates.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls;

internal class DynamicLabelValue : BasicControlValue, INamedValues
{
    private readonly Label m_Control;

    public DynamicLabelValue(Label l) : base(l, typeof(DynamicLabelValue)) => m_Control = l ?? throw new ArgumentNullException(nameof(l));

    public string Text
    {
        get => m_Control.Text;
        set => m_Control.Text = value;
    }

    public int TextLength => m_Control.Text.Length;

    public string FixedLengthText(int nLength) => FixedLengthText(nLength, TextAlignment.Left, ' ')!;

    public string FixedLengthText(int nLength, string strAlignment) => FixedLengthText(nLength, strAlignment, ' ')!;

    public string FixedLengthText(int nLength, string strAlignment, string strPadding)
    {
        if(strPadding.Length != 1)
            throw new ValueException("Padding parameter must be a single character");

        return FixedLengthText(nLength, strAlignment, strPadding[0]);
    }

    public string FixedLengthText(int nLength, string strAlignment, char chPadding)
    {
        // Enum.TryParse here is case-sensitive, so "left" is rejected, while a numeric string
        // parses and only fails at the switch when padding or truncation is needed.
        if(!Enum.TryParse<TextAlignment>(strAlignment, out var eAlignment))
            throw new ValueException("Alignment must be: Left, Right, Centre or Center");
        return FixedLengthText(nLength, eAlignment, chPadding);
    }

    /// <summary>
    /// Shorter text is padded, longer text is cut, and equal-length text is returned unchanged.
    /// Centring "abc" to 8 gives 5 padding characters, 2 before and 3 after: "  abc   ". Centring
    /// "abcdefgh" to 4 starts at (8-4)/2 = 2, giving "cdef"; Right gives "efgh".
    /// </summary>
    private string FixedLengthText(int nLength, TextAlignment Alignment = TextAlignment.Left, char chPadding = ' ')
    {
        var strText = m_Control.Text;
        if(strText.Length < nLength)
        {
            var nPadding = nLength - strText.Length;
            return Alignment switch
            {
                TextAlignment.Left => strText.PadRight(nLength, chPadding),
                TextAlignment.Right => strText.PadLeft(nLength, chPadding),
                TextAlignment.Centre or TextAlignment.Center => new string(chPadding, nPadding / 2) + strText + new string(chPadding, nPadding - nPadding / 2),
                _ => throw new ArgumentOutOfRangeException(nameof(Alignment)),
            };
        }

        if(strText.Length > nLength)
        {
            return Alignment switch
            {
                TextAlignment.Left => strText.Substring(0, nLength),
                TextAlignment.Right => strText.Substring(strText.Length - nLength, nLength),
                TextAlignment.Centre or TextAlignment.Center => strText.Substring((strText.Length - nLength) / 2, nLength),
                _ => throw new ArgumentOutOfRangeException(nameof(Alignment)),
            };
        }

        return strText;
    }
}
