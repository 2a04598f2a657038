/*
 * Dialog that edits a SeriesStyle through colour swatches, symbol and line-style lists, size and
 * width spinners, an axis choice and a show box. One constructor binds it to a live curve and its
 * SeriesManager: the label is read-only, and applying pushes the style onto the curve and redraws.
 * The other edits a caller's style under an editable name: Apply is hidden, and the title becomes
 * "Add New Series" when no name is given. Edit loads the style into the controls, each control
 * event calls Modified to enable OK and Apply, and ApplyChanges copies the controls back into the
 * style.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ZedGraph;

using ZENVAREL.Visualizers.Properties;
using ZENVAREL.Services;
using ZENVAREL.Documentation;

namespace ZENVAREL.Visualizers
{
    public partial class frmEditSeriesProperties : Form
    {
        private CurveItem                 m_Series;
        private SeriesManager             m_SeriesManager;
        private SeriesStyle               m_Style;

        public frmEditSeriesProperties(CurveItem Series, SeriesManager SeriesManager)
        {
            if (Series == null)
            {
                throw new System.ArgumentNullException("Series");
            }
            if (SeriesManager == null)
            {
                throw new System.ArgumentNullException("zgcHost");
            }
            // SetupControls must fill the lists before Edit runs, because Edit selects items by
            // index in them.
            InitializeComponent();
            SetupControls();
            m_Series = Series;
            m_SeriesManager = SeriesManager;
            m_Style = new SeriesStyle(m_Series);
            txtLabel.Text = m_Series.Label.Text;
            txtLabel.ReadOnly = true;
            // Setting the label and the controls fires change handlers that call Modified. Edit
            // finishes by disabling OK and Apply, so the form opens looking unchanged.
            Edit(m_Style);
        }

        /// <summary>
        /// With no curve or manager, ApplyChanges only writes into the Style object passed here,
        /// which the caller can read back through the Style property.
        /// </summary>
        public frmEditSeriesProperties(string strSeriesName, SeriesStyle Style)
        {
            m_Series = null;
            m_SeriesManager = null;
            m_Style = Style ?? throw new System.ArgumentNullException("Style");
            InitializeComponent();
            SetupControls();
            txtLabel.Text = strSeriesName ?? string.Empty;
            txtLabel.ReadOnly = false;
            Edit(m_Style);
            bttnApply.Visible = false;
            if (string.IsNullOrEmpty(strSeriesName))
            {
                Text = "Add New Series";
            }
            // Re-enables OK after Edit disabled it, but only when a name was supplied; an empty
            // name keeps OK off until the user types one.
            UpdateControls();
        }

        /// <summary>
        /// Called last in Modified, so an empty label turns OK back off even after a change enabled
        /// it.
        /// </summary>
        private void UpdateControls()
        {
            bttnOK.Enabled = !string.IsNullOrEmpty(txtLabel.Text);
        }

	    #region Event Handlers
		
        /// <summary>
        /// Eleven outline symbols followed by four filled variants, so a symbol type and its fill
        /// together pick one list item. Edit and ApplyChanges rely on that pairing to carry
        /// FilledSymbol.
        /// </summary>
        private void SetupControls()
        {
            cbSymbol.Items.Add(new Symbol(SymbolType.None, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.Square, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.Diamond, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.Triangle, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.Circle, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.XCross, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.Plus, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.Star, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.TriangleDown, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.HDash, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.VDash, Color.Black));
            cbSymbol.Items.Add(new Symbol(SymbolType.Square, Color.Black) { Fill = new Fill(Color.Black) });
            cbSymbol.Items.Add(new Symbol(SymbolType.Diamond, Color.Black) { Fill = new Fill(Color.Black) });
            cbSymbol.Items.Add(new Symbol(SymbolType.Triangle, Color.Black) { Fill = new Fill(Color.Black) });
            cbSymbol.Items.Add(new Symbol(SymbolType.Circle, Color.Black) { Fill = new Fill(Color.Black) });
            cbLineSyle.Items.Add(DashStyle.Solid);
            cbLineSyle.Items.Add(DashStyle.Dash);
            cbLineSyle.Items.Add(DashStyle.Dot);
            cbLineSyle.Items.Add(DashStyle.DashDot);
            cbLineSyle.Items.Add(DashStyle.DashDotDot);
        }

        private void Edit(SeriesStyle Style)
        {
            pbLineColor.BackColor = Style.LineColor;
            pbSymbolColor.BackColor = Style.SymbolColor;
            // Index 0 stays selected when no item matches the style.
            cbSymbol.SelectedIndex = 0;
            for (int i = 0; i < cbSymbol.Items.Count; ++i)
            {
                Symbol symbol = cbSymbol.Items[i] as Symbol;
                // Both type and fill must match. For a filled Circle style, the outline Circle at
                // index 4 fails on fill, and the loop goes on to the filled Circle at index 14.
                if ((symbol.Type == Style.SymbolType) && (symbol.Fill.Type == (Style.FilledSymbol ? FillType.Solid : FillType.None)))
                {
                    cbSymbol.SelectedIndex = i;
                    break;
                }
                // A Default symbol type selects the first item whose type equals the library's
                // default symbol type.
                if ((Style.SymbolType == SymbolType.Default) && (symbol.Type == Symbol.Default.Type))
                {
                    cbSymbol.SelectedIndex = i;
                    break;
                }
            }
            SetSymbolSize(Style.SymbolSize);
            cbLineSyle.SelectedIndex = 0;
            for (int i = 0; i < cbLineSyle.Items.Count; ++i)
            {
                if ((DashStyle)cbLineSyle.Items[i] == Style.LineStyle)
                {
                    cbLineSyle.SelectedIndex = i;
                    break;
                }
            }
            SetLineWidth(Style.LineWidth);
            // Any AxisIndex above zero selects Right; zero or below selects Left, which
            // ApplyChanges writes back as -1.
            cbAxis.SelectedIndex = Style.AxisIndex > 0 ? 1 : 0;
            chkShowLine.Checked = Style.Visible;
            bttnApply.Enabled = false;
            bttnOK.Enabled = false;
        }

        public string SeriesName
        {
            get { return txtLabel.Text; }
            set { txtLabel.Text = value; }
        }

        public SeriesStyle Style
        {
            get { return m_Style; }
        }

        private void SetSymbolSize(float fNewValue)
        {
            SetValue(numSymbolSize, fNewValue);
        }

        private void SetLineWidth(float fNewValue)
        {
            SetValue(numLineWidth, fNewValue);
        }

        /// <summary>
        /// Clamps into the control's range before assigning, since NumericUpDown rejects values
        /// outside Minimum..Maximum. For example, a line width of 7 becomes 5, the width spinner's
        /// Maximum.
        /// </summary>
        private static void SetValue(NumericUpDown numControl, float fNewValue)
        {
            decimal value = (decimal)fNewValue;
            if (value < numControl.Minimum)
            {
                numControl.Value = numControl.Minimum;
        return;
            }
            if (value > numControl.Maximum)
            {
                numControl.Value = numControl.Maximum;
        return;
            }
            numControl.Value = (decimal)fNewValue;
        }

        private void Modified()
        {
            bttnOK.Enabled = true;
            bttnApply.Enabled = true;
            UpdateControls();
        }

		private void bttnOK_Click(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		/// <summary>
		/// Copies every control into m_Style. Only the bound form also applies the style to the
		/// curve and redraws through the manager.
		/// </summary>
		private void ApplyChanges()
		{
            m_Style.LineColor = pbLineColor.BackColor;
            m_Style.LineStyle = (DashStyle)cbLineSyle.SelectedItem;
            m_Style.LineWidth = (float)numLineWidth.Value;
            m_Style.Visible = chkShowLine.Checked;
            m_Style.AxisIndex = (cbAxis.SelectedIndex == 1) ? 1 : -1;
            // Every list item is a Symbol added in SetupControls, and Edit always leaves one
            // selected.
            Symbol symbol = cbSymbol.SelectedItem as Symbol;
            m_Style.SymbolColor = pbSymbolColor.BackColor;
            m_Style.SymbolType = symbol.Type;
            m_Style.FilledSymbol = symbol.Fill.Type != FillType.None;
            m_Style.SymbolSize = (float)numSymbolSize.Value;
            if (m_Series != null)
            {
                m_Style.Apply(m_Series);
            }
            if (m_SeriesManager != null)
            {
                m_SeriesManager.Redraw();
            }
        }

        /// <summary>
        /// Leaves the dialog open with both buttons off until the next change, and relabels Cancel
        /// because the edits are already applied.
        /// </summary>
        private void bttnApply_Click(object sender, EventArgs e)
        {
            ApplyChanges();
            bttnOK.Enabled = false;
            bttnApply.Enabled = false;
            bttnCancel.Text = Resources.bttnClose;
        }

		private void txtLabel_TextChanged(object sender, EventArgs e)
		{
            Modified();
		}

        /// <summary>
        /// The colour dialog opens on the swatch's current colour; cancelling it leaves the swatch
        /// and the modified state as they were.
        /// </summary>
        private void ChooseColor(PictureBox pbControl)
        {
            cdColor.Color = pbControl.BackColor;
            if (cdColor.ShowDialog(this) == DialogResult.OK)
			{
                pbControl.BackColor = cdColor.Color;
                Modified();
			}
        }

        /// <summary>
        /// DrawItem can arrive with an index of -1 or outside the list, so those cases draw only
        /// background and focus. The None item is drawn as text, and the other items as their
        /// symbol shape, 10 pixels in and vertically centred.
        /// </summary>
        private void cbSymbol_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if ((e.Index < 0) || (e.Index >= cbSymbol.Items.Count))
            {
                return;
            }
            Symbol symbol = cbSymbol.Items[e.Index] as Symbol;
            if (symbol != null)
            {
                if (symbol.Type == SymbolType.None)
                {
                    using (Brush brush = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(Resources.SymNone, e.Font, brush, e.Bounds);
                    }
                }
                else
                {
                    using (GraphicsPath path = symbol.MakePath(e.Graphics, 1f))
                    {
                        using (Pen pen = new Pen(e.ForeColor))
                        {
                            using (Brush brush = new SolidBrush(e.ForeColor))
                            {
                                symbol.DrawSymbol(e.Graphics, e.Bounds.Left + 10, e.Bounds.Top + e.Bounds.Height / 2, path, pen, brush);
                            }
                        }
                    }
                }
            }
        }

		private void pbSymbolColor_Click(object sender, EventArgs e)
		{
			ChooseColor(pbSymbolColor);
		}

		private void pbLineColor_Click(object sender, EventArgs e)
		{
			ChooseColor(pbLineColor);
            // Turns Show on whether or not a colour was picked, so the line being styled is
            // visible.
            chkShowLine.Checked = true;
		}

        private void cbLineSyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if ((e.Index < 0) || (e.Index >= cbLineSyle.Items.Count))
            {
                return;
            }
            DashStyle style = (DashStyle)cbLineSyle.Items[e.Index];
            // Draws a 2-pixel sample line across the item, inset 5 pixels at each end and
            // vertically centred.
            using (Pen pen = new Pen(e.ForeColor, 2))
            {
                pen.DashStyle = style;
                e.Graphics.DrawLine(pen, e.Bounds.Left + 5, e.Bounds.Top + e.Bounds.Height / 2, e.Bounds.Right - 5, e.Bounds.Top + e.Bounds.Height / 2);
            }
        }

        private void cbSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            Modified();
        }

        private void cbLineSyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the line style or width turns Show on, so the change can be seen.
            chkShowLine.Checked = true;
            Modified();
        }

        private void numSymbolSize_ValueChanged(object sender, EventArgs e)
        {
            Modified();
        }

        private void numLineWidth_ValueChanged(object sender, EventArgs e)
        {
            chkShowLine.Checked = true;
            Modified();
        }

        private void cbAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            Modified();
        }

        private void chkShowLine_CheckedChanged(object sender, EventArgs e)
        {
            Modified();
        }

		private void bttnHelp_Click(object sender, EventArgs e)
		{
            AppServices.Require<IDocProvider>(dp => dp.ShowHelp("Plotting", "SeriesProperties", "EditSeriesProperties"));
		}
		
        #endregion
    }
}
