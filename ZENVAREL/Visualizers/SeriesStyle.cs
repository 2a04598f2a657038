/*
 * Holds the display options for one plotted series and writes them onto a ZedGraph curve. A style
 * is built from defaults, copied from an existing curve, or parsed from a compact descriptor
 * string in which letters and punctuation choose colors, dash patterns, markers and axis, and
 * digits set widths and sizes. Each setting the source supplies is recorded as a flag in ToUpdate.
 * Apply then changes only the flagged curve properties and reads the rest back from the curve.
 * Clone carries the flags along, so a copy applies the same subset.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml.Serialization;
using ZedGraph;

namespace ZENVAREL.Visualizers {
    /// <summary>
    /// Styles a single data series.
    /// </summary>
    [Serializable]
    public class SeriesStyle {
        /// <summary>Which style options have been set for this configuration and need to be applied to the module.</summary>
        [XmlIgnore]
        public StylesUpdated ToUpdate { get; private set; } = StylesUpdated.All;

        /// <summary>
        /// Creates a new instance populated with default colors and styles
        /// </summary>
        public SeriesStyle() {
            // These values are also the starting point for a descriptor string, because that
            // constructor chains here and then overrides only what its characters name;
            // FilledSymbol is not set and stays false.
            LineColor = Color.Red;
            LineStyle = DashStyle.Solid;
            LineWidth = 1.0f;
            SymbolType = SymbolType.Circle;
            SymbolColor = Color.Blue;
            SymbolSize = 5.0f;
            Visible = true;
            AxisIndex = 0;
            // With every flag set, applying a default style writes all options to the curve.
            ToUpdate = StylesUpdated.All;
        }

        /// <summary>
        /// Creates a new instance based on the style of <paramref name="curveItem"/>.
        /// </summary>
        /// <param name="curveItem">The <see cref="CurveItem"/> to take styles from.</param>
        public SeriesStyle(CurveItem curveItem) {
            // The cast yields null for curves that are not LineItem; then only the color is read,
            // and the other properties keep their type defaults (for example Visible false and
            // LineWidth 0).
            LineItem li = curveItem as LineItem;
            ToUpdate = StylesUpdated.All;

            LineColor = curveItem.Color;

            if (li != null) {
                LineStyle = li.Line.Style;
                LineWidth = li.Line.Width;
                SymbolType = li.Symbol.Type;
                SymbolColor = li.Symbol.Fill.Color;
                FilledSymbol = li.Symbol.Fill.Type != FillType.None;
                SymbolSize = li.Symbol.Size;
                Visible = li.Line.IsVisible;
                // A curve on the primary axis maps to -1 rather than 0, so Apply actively moves a
                // curve back to the primary axis instead of leaving its axis unchanged.
                AxisIndex = li.IsY2Axis ? 1 : -1;
            }
        }

        /// <summary>
        /// Creates a new instance based on the style in <paramref name="strStyleDescriptor"/>.
        /// </summary>
        /// <param name="strStyleDescriptor">A 
        /// <a href="http://www.mathworks.com/help/techdoc/ref/plot.html#inputarg_LineSpec">MATLAB Color String Specification</a>.</param>
        public SeriesStyle(string strStyleDescriptor) : this() {
            // With a null descriptor, ToUpdate stays All from the chained constructor, so every
            // default is applied.
            if (strStyleDescriptor != null) {
                float fValue;
                int iChar;
                // Tracks whether the most recent style token was a line style, a marker, or '#',
                // which decides what a following number sets.
                ELast eLast = ELast.None;

                // Cleared so that only options named in the string are applied; the defaults left
                // in the properties are ignored by Apply unless a character sets their flag.
                ToUpdate = StylesUpdated.None;

                for (
                    iChar = 0;
                    iChar < strStyleDescriptor.Length;
                    iChar++) {
                    char c = strStyleDescriptor[iChar];

                    // Characters not matched by any case and not digits fall to the default branch
                    // and are skipped without effect.
                    switch (c) {
                        //--- line color ---
                        case 'r':
                            // Each single-letter color sets both line and symbol color; a later
                            // color letter in the same string replaces an earlier one.
                            SymbolColor = Color.Red;
                            LineColor = Color.Red;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case 'g':
                            SymbolColor = Color.Green;
                            LineColor = Color.Green;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case 'b':
                            SymbolColor = Color.Blue;
                            LineColor = Color.Blue;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case 'c':
                            SymbolColor = Color.Cyan;
                            LineColor = Color.Cyan;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case 'm':
                            SymbolColor = Color.Magenta;
                            LineColor = Color.Magenta;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case 'w':
                            SymbolColor = Color.White;
                            LineColor = Color.White;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case 'k':
                            SymbolColor = Color.Black;
                            LineColor = Color.Black;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case 'y':
                            SymbolColor = Color.Yellow;
                            LineColor = Color.Yellow;
                            ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                            break;
                        case '&': {
                                // ExtractHexColor needs six hex digits right after '&' and, on
                                // success, moves iChar to the last of them so the loop continues
                                // after the color. On failure iChar is unchanged and the following
                                // characters are parsed as ordinary tokens.
                                Color? clNew = ExtractHexColor(strStyleDescriptor, ref iChar);

                                if (clNew != null) {
                                    SymbolColor = clNew.Value;
                                    LineColor = SymbolColor;
                                    ToUpdate |= StylesUpdated.LineColor | StylesUpdated.SymbolColor;
                                }
                            }
                            break;

                        //--- line style ---
                        case '_':
                            LineStyle = DashStyle.Solid;
                            eLast = ELast.Line;
                            ToUpdate |= StylesUpdated.LineStyle;
                            break;
                        case '-':
                            LineStyle = DashStyle.Dash;
                            eLast = ELast.Line;
                            ToUpdate |= StylesUpdated.LineStyle;
                            break;
                        case ':':
                            LineStyle = DashStyle.Dot;
                            ToUpdate |= StylesUpdated.LineStyle;
                            eLast = ELast.Line;
                            break;
                        case ';':
                            LineStyle = DashStyle.DashDot;
                            eLast = ELast.Line;
                            ToUpdate |= StylesUpdated.LineStyle;
                            break;
                        case '%':
                            LineStyle = DashStyle.DashDotDot;
                            eLast = ELast.Line;
                            ToUpdate |= StylesUpdated.LineStyle;
                            break;
                        case '#':
                            // A width of 0 makes Apply hide the line, since it sets line
                            // visibility from LineWidth > 0.
                            LineWidth = 0.0f;
                            // Null makes any number that follows '#' be ignored, so the zero width
                            // cannot be overwritten by a trailing digit.
                            eLast = ELast.Null;
                            ToUpdate |= StylesUpdated.LineWidth;
                            break;

                        //--- marker style ---
                        case 's':
                            // Lowercase letters give hollow markers and their uppercase forms give
                            // filled ones; the fill flag is always written together with the
                            // marker type.
                            SymbolType = SymbolType.Square;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'S':
                            SymbolType = SymbolType.Square;
                            FilledSymbol = true;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'd':
                            SymbolType = SymbolType.Diamond;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'D':
                            SymbolType = SymbolType.Diamond;
                            FilledSymbol = true;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case '^':
                            SymbolType = SymbolType.Triangle;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'o':
                            SymbolType = SymbolType.Circle;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'O':
                            SymbolType = SymbolType.Circle;
                            FilledSymbol = true;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'x':
                            SymbolType = SymbolType.XCross;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case '+':
                            SymbolType = SymbolType.Plus;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case '*':
                            SymbolType = SymbolType.Star;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'v':
                            SymbolType = SymbolType.TriangleDown;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;
                        case 'n':
                            // 'n' selects no marker while still counting as a marker token, so a
                            // following number sets SymbolSize.
                            SymbolType = SymbolType.None;
                            FilledSymbol = false;
                            eLast = ELast.Marker;
                            ToUpdate |= StylesUpdated.SymbolType | StylesUpdated.FilledSymbol;
                            break;

                        case '<':
                            // '<' and '>' count from the default 0, so "<" alone gives -1 (primary
                            // axis) and ">>" gives 2, which Apply treats like 1 (Y2 axis).
                            AxisIndex--;
                            ToUpdate |= StylesUpdated.AxisIndex;
                            break;
                        case '>':
                            AxisIndex++;
                            ToUpdate |= StylesUpdated.AxisIndex;
                            break;

                        default:
                            if ((c >= '0') && (c <= '9')) {
                                // ExtractValue returns with iChar on the first character after the
                                // number; stepping back one lets the for loop's increment land on
                                // that character instead of skipping it.
                                fValue = ExtractValue(strStyleDescriptor, ref iChar);
                                iChar--;

                                // A number binds to the last token seen, e.g. "r-2o5" sets red,
                                // dashed, LineWidth 2, circle markers, SymbolSize 5; a number
                                // before any line or marker token, as in "3", sets both LineWidth
                                // and SymbolSize to 3.
                                switch (eLast) {
                                    case ELast.Null:
                                        break;
                                    case ELast.None:
                                        SymbolSize = fValue;
                                        LineWidth = fValue;
                                        ToUpdate |= StylesUpdated.LineWidth | StylesUpdated.SymbolSize;
                                        break;
                                    case ELast.Line:
                                        LineWidth = fValue;
                                        ToUpdate |= StylesUpdated.LineWidth;
                                        break;
                                    case ELast.Marker:
                                        SymbolSize = fValue;
                                        ToUpdate |= StylesUpdated.SymbolSize;
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the parameterless constructor's defaults and overwrites each value,
        /// including ToUpdate, which that constructor would otherwise leave as All.
        /// </summary>
        public SeriesStyle Clone() {
            // Every style value and the update flags are copied, so the copy applies the same styles.
            return new SeriesStyle() {
                LineColor = this.LineColor,
                LineStyle = this.LineStyle,
                LineWidth = this.LineWidth,
                SymbolType = this.SymbolType,
                SymbolColor = this.SymbolColor,
                SymbolSize = this.SymbolSize,
                FilledSymbol = this.FilledSymbol,
                Visible = this.Visible,
                AxisIndex = this.AxisIndex,
                ToUpdate = this.ToUpdate
            };
        }

        /// <summary>
        /// Extracts an RGB hex color and returns it as a Color.
        /// </summary>
        private Color? ExtractHexColor(string strStyleDescriptor, ref int iCharacter) {
            uint clValue;

            // The length check guarantees six characters follow the '&' at iCharacter before
            // Substring reads them.
            if (strStyleDescriptor.Length >= iCharacter + 6 + 1) {
                if (uint.TryParse(strStyleDescriptor.Substring(iCharacter + 1, 6), NumberStyles.HexNumber, null, out clValue)) {
                    iCharacter += 6;
                    // The six digits are read as RRGGBB, e.g. "&FF8000" gives red 255, green 128,
                    // blue 0 with full opacity.
                    return Color.FromArgb((int)clValue >> 16, ((int)clValue >> 8) & 0xff, (int)clValue & 0xff);
                }
            }

            return null;
        }

        private float ExtractValue(string strStyleDescriptor, ref int iCharacter) {
            int iStart;
            int iLength;
            // The 1.0 result is returned only if no characters are consumed; the caller always
            // calls this on a digit, so at least one is.
            float fValue = 1.0f;

            iStart = iCharacter;
            while (iCharacter < strStyleDescriptor.Length) {
                char cNext = strStyleDescriptor[iCharacter];

                // Digits and dots are consumed together, so "2.5x" yields 2.5 and stops at 'x'.
                if (char.IsDigit(cNext) || cNext == '.') {
                    iCharacter++;
                }
                else {
                    break;
                }
            }
            iLength = iCharacter - iStart;

            if (iLength > 0) {
                // Parsing uses the invariant culture so '.' is always the decimal separator; a
                // malformed run such as "1.2.3" fails and TryParse sets the value to 0.
                float.TryParse(strStyleDescriptor.Substring(iStart, iLength), NumberStyles.Float, CultureInfo.InvariantCulture, out fValue);
            }

            return fValue;
        }

        /// <summary>
        /// Gets/Sets how lines are displayed.
        /// </summary>
        public DashStyle LineStyle { get; set; }

        /// <summary>
        /// Gets/Sets the color of a line.
        /// </summary>
        [XmlElement(typeof(XmlColor))]
        public Color LineColor { get; set; }

        /// <summary>
        /// Gets/Sets the width of lines displayed. A value of 0 indicates no line should be displayed.
        /// </summary>
        public float LineWidth { get; set; }

        /// <summary>
        /// Gets/Sets how symbols are displayed (ie, circle, triangle, asterisk, ect).
        /// </summary>
        public SymbolType SymbolType { get; set; }

        /// <summary>
        /// Gets/Sets the color of a symbol displayed on a graph.
        /// </summary>
        [XmlElement(typeof(XmlColor))]
        public Color SymbolColor { get; set; }

        /// <summary>
        /// Gets/Sets the size of symbols displayed on a graph.
        /// </summary>
        public float SymbolSize { get; set; }

        /// <summary>
        /// Gets/Sets whether the symbol will be filled with color or just a the outline 
        /// displayed (thus hollow).
        /// </summary>
        public bool FilledSymbol { get; set; }

        /// <summary>
        /// Gets/Sets whether the series is displayed at all.
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Gets/Sets which axis the series uses. Negative for the primary axis, positive for the secondary (Y2) axis; 0 leaves the axis unchanged.
        /// </summary>
        public int AxisIndex { get; set; }

        /// <summary>
        /// Each option is written only when its flag is set in ToUpdate; otherwise the curve's
        /// current value is kept or read back, so a partial style changes only what it names.
        /// </summary>
        internal void Apply(CurveItem Curve) {
            //--- Let's colors ---
            if (ToUpdate.HasFlag(StylesUpdated.LineColor)) {
                Curve.Color = LineColor;
            }

            // Everything after the color applies only to line curves; other curve kinds receive
            // just the color.
            if (Curve.IsLine) {
                LineItem liMyCurve = Curve as LineItem;
                // Unflagged symbol settings are taken from the curve's existing symbol so that, if
                // the symbol is rebuilt below, those settings survive.
                SymbolType eSymbol = ToUpdate.HasFlag(StylesUpdated.SymbolType) ? SymbolType : liMyCurve.Symbol.Type;
                Color clData = ToUpdate.HasFlag(StylesUpdated.SymbolColor) ? SymbolColor : liMyCurve.Symbol.Fill.Color;
                bool bFilledSymbol = ToUpdate.HasFlag(StylesUpdated.FilledSymbol) ? FilledSymbol : liMyCurve.Symbol.Fill.Type != FillType.None;
                float fSymbolSize = ToUpdate.HasFlag(StylesUpdated.SymbolSize) ? SymbolSize : liMyCurve.Symbol.Size;
                bool bForceFilled = false;


                //--- Change symbol details ---
                if ((ToUpdate & (StylesUpdated.SymbolType | StylesUpdated.SymbolColor)) != StylesUpdated.None) {
                    // Changing type or color replaces the whole Symbol object, so the fill and
                    // size are reapplied afterwards from the values gathered above.
                    liMyCurve.Symbol = new Symbol(eSymbol, clData);

                    bForceFilled = true;
                }
                if (bForceFilled || ToUpdate.HasFlag(StylesUpdated.FilledSymbol)) {
                    // A filled symbol gets a fill in the symbol color; an explicitly hollow
                    // request gets an empty Fill, while a rebuilt symbol that is not filled keeps
                    // the fill the new Symbol was created with.
                    if (bFilledSymbol) {
                        liMyCurve.Symbol.Fill = new Fill(clData);
                    }
                    else if (!bForceFilled) {
                        liMyCurve.Symbol.Fill = new Fill();
                    }
                }
                if (bForceFilled || ToUpdate.HasFlag(StylesUpdated.SymbolSize)) {
                    liMyCurve.Symbol.Size = fSymbolSize;
                }

                //--- line width and style ---
                if (ToUpdate.HasFlag(StylesUpdated.LineWidth)) {
                    // A width of zero or less hides the line, matching the '#' descriptor token.
                    liMyCurve.Line.IsVisible = LineWidth > 0;
                    liMyCurve.Line.Width = LineWidth;
                }
                if (ToUpdate.HasFlag(StylesUpdated.LineStyle)) {
                    liMyCurve.Line.Style = LineStyle;
                }

                //--- visible ---
                liMyCurve.Line.IsVisible = Visible;

                //--- axis ---
                if (ToUpdate.HasFlag(StylesUpdated.AxisIndex)) {
                    // AxisIndex 0 leaves IsY2Axis as it is; any negative value selects the primary
                    // axis and any positive value selects Y2.
                    if (AxisIndex < 0) {
                        liMyCurve.IsY2Axis = false;
                    }
                    else if (AxisIndex > 0) {
                        liMyCurve.IsY2Axis = true;
                    }
                }
            }
        }

        /// <summary>
        /// None means no line or marker token has been seen yet, and Null marks the state after
        /// '#'.
        /// </summary>
        private enum ELast { None, Line, Marker, Null };
    }
}
