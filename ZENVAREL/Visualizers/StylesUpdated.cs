/*
 * Bit flags naming which series style attributes changed; values combine with bitwise OR, and All
 * sets each of the nine bits, giving 0x01FF.
 */
using System;

namespace ZENVAREL.Visualizers
{
    [Flags]
    public enum StylesUpdated
    {
        None = 0x0000,
        LineColor = 0x0001,
        LineWidth = 0x0002,
        SymbolType = 0x0004,
        SymbolColor = 0x0008,
        SymbolSize = 0x0010,
        FilledSymbol = 0x0020,
        Visible = 0x0040,
        AxisIndex = 0x0080,
        LineStyle = 0x0100,

        All = LineColor | LineWidth | SymbolType | SymbolColor | SymbolSize | FilledSymbol | Visible | AxisIndex | LineStyle,
    }
}
