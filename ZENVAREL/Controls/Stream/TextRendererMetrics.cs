/*
 * Computes pixel sizes for drawing buffered text in a monospaced layout: character width, line
 * height, whole lines per page, tab width, and the gutter columns for line numbers and optional
 * date and time. All values are set once by Calculate during construction and are read-only
 * afterwards. The Control overload creates and disposes its own Graphics and takes the control's
 * height as the viewport height. GutterWidth is the sum of the enabled column widths, and TextLeft
 * adds the padding to it to give the x position where text begins.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls.Stream
{
    /// <summary>
    /// Calculates the positioning and sizing for rendering the contents of a StreamViewBuffer
    /// </summary>
    internal class TextRendererMetrics
    {
        #region Methods

        public TextRendererMetrics(Graphics g, Font f, int nLastLineNumber, int nViewPortHeight, bool bShowLineDate, bool bShowLineTime, TimeResolution Resolution) {
            Calculate(g, f, nLastLineNumber, nViewPortHeight, bShowLineDate, bShowLineTime, Resolution);
        }

        public TextRendererMetrics(Control c, Font f, int nLastLineNumber, bool bShowLineDate, bool bShowLineTime, TimeResolution Resolution) {
            using (Graphics g = c.CreateGraphics()) {
                Calculate(g, f, nLastLineNumber, c.Height, bShowLineDate, bShowLineTime, Resolution);
            }
        }

        private void Calculate(Graphics g, Font f, int nLines, int nViewPortHeight, bool bShowLineDate, bool bShowLineTime, TimeResolution Resolution) {
            // Measuring a single space with no padding gives the width used for every character,
            // which holds only for a monospaced font.
            Size szCharWidth = TextRenderer.MeasureText(g, " ", f, new Size(0,0), TextFormatFlags.NoClipping | TextFormatFlags.TextBoxControl | TextFormatFlags.NoPadding);

            // Character sizing
            CharacterWidth = szCharWidth.Width;

            // Line number sizing and position
            int nLineNumberDigits = (int)Math.Floor(Math.Log10(nLines+1)) + 1;
            // The digit count comes from nLines+1, so nLines 999 gives log10(1000) = 3 and 4
            // digits; with a 7-pixel character this is 4*7+4 = 32 pixels, the 4 being a margin.
            LineNumberWidth = nLineNumberDigits * CharacterWidth + 4;
            this.GutterWidth = LineNumberWidth;

            if (bShowLineTime) {
                int nTimeLength;
                // Each count is the character length of the time text at that resolution: HH:mm is
                // 5, HH:mm:ss is 8, and each fractional digit after the dot adds one more.
                switch (Resolution) {
                    case Controls.TimeResolution.Minutes: nTimeLength = 5; break;
                    case Controls.TimeResolution.Seconds: nTimeLength = 8; break;
                    case Controls.TimeResolution.Tenths: nTimeLength = 10; break;
                    case Controls.TimeResolution.Hundredths: nTimeLength = 11; break;
                    case Controls.TimeResolution.Thousandths: nTimeLength = 12; break;
                    default: nTimeLength = 8; break;
                }
                TimeWidth = nTimeLength * CharacterWidth + 4;
                GutterWidth += TimeWidth;
            } else {
                TimeWidth = 0;
            }
            if (bShowLineDate) {
                // Ten characters fit a date such as yyyy-MM-dd, plus the same 4-pixel margin as
                // the other columns.
                DateWidth = 10 * CharacterWidth + 4;
                GutterWidth += DateWidth;
            } else {
                DateWidth = 0;
            }

            GutterPadding = 10;

            // Line sizing
            LineHeight = f.Height + 1;
            // Integer division counts only whole lines, so a partly visible last line is not
            // included.
            PageSize = (nViewPortHeight / LineHeight);

            // TabSize is measured in characters, so tab stops fall every 7 character widths.
            TabSize = 7;
        }

        #endregion Methods

        #region Properties

        public int LineHeight { get; private set; }
        public int GutterPadding { get; private set; }

        public int CharacterWidth { get; private set; }
        public int PageSize { get; private set; }
        public int TabSize { get; private set; }

        public int GutterWidth { get; private set; }
        public int LineNumberWidth { get; private set; }
        public int TimeWidth { get; private set; }
        public int DateWidth { get; private set; }

        /// <summary>
        /// Calculated value for the left hand side of where text should be rendered
        /// </summary>
        public int TextLeft { get { return GutterPadding + GutterWidth; } }

        #endregion Properties
    }
}
