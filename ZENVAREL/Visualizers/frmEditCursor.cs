/*
 * Copies a CursorObj's settings into the controls in the constructor and writes them back to the
 * same object only in the OK handler. IsDatePosition is recomputed from the orientation and unit
 * combos whenever either changes, and it decides whether the position is shown and read as a date
 * picker value converted through XDate or as a number in the current culture. s_Units maps the
 * unit combo's index to a CoordType, so its order must match the combo's items.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Edits one cursor: name, orientation, how its position is measured (relative to the view or
	/// on an axis scale), position and line. The cursor changes only when OK is pressed. On a date
	/// x-axis a vertical cursor on the axis scale is positioned by date and time.
	/// </summary>
	public partial class frmEditCursor : Form
	{
		private readonly CursorObj m_Cursor;
		private readonly bool m_bDateAxis;

		private static readonly CoordType[] s_Units = { CoordType.ChartFraction, CoordType.AxisXYScale, CoordType.AxisXY2Scale };

		public frmEditCursor(CursorObj Cursor, bool bDateAxis)
		{
			InitializeComponent();

			m_Cursor = Cursor ?? throw new ArgumentNullException(nameof(Cursor));
			m_bDateAxis = bDateAxis;

			txtName.Text = Cursor.Name;
			cbOrientation.SelectedIndex = Cursor.Orientation == CursorOrientation.Vertical ? 0 : 1;
			// A unit missing from s_Units gives IndexOf -1, which becomes 0, so the combo falls
			// back to "Fraction of the view".
			cbUnit.SelectedIndex = Math.Max(0, Array.IndexOf(s_Units, Cursor.CoordinateUnit));
			// IsDatePosition reads both combos, so orientation and unit must be set before this
			// check.
			if (IsDatePosition)
				dtPosition.Value = XDate.XLDateToDateTime(Cursor.Location);
			else
				txtPosition.Text = Cursor.Location.ToString(CultureInfo.CurrentCulture);
			bttnColor.BackColor = Cursor.Line.Color;
			cbLineStyle.SelectedStyle = Cursor.Line.Style;
			// Clamped to the NumericUpDown's 1 to 10 range, since setting Value outside it throws;
			// a width of 0.5 shows as 1 and 12 shows as 10.
			numWidth.Value = (decimal)Math.Max(1, Math.Min(10, Cursor.Line.Width));
			chkVisible.Checked = Cursor.Line.IsVisible;
			UpdateControls();
		}

		private bool IsDatePosition
		{
			get { return m_bDateAxis && cbOrientation.SelectedIndex == 0 && s_Units[Math.Max(0, cbUnit.SelectedIndex)] == CoordType.AxisXYScale; }
		}

		private void UpdateControls()
		{
			// Both controls sit at the same location, so exactly one is shown at a time.
			dtPosition.Visible = IsDatePosition;
			txtPosition.Visible = !IsDatePosition;
		}

		private void Selection_Changed(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void bttnColor_Click(object sender, EventArgs e)
		{
			using (var dlg = new ColorDialog { Color = bttnColor.BackColor })
				if (dlg.ShowDialog(this) == DialogResult.OK)
					bttnColor.BackColor = dlg.Color;
		}

		private void bttnOK_Click(object sender, EventArgs e)
		{
			double dLocation;
			if (IsDatePosition)
				dLocation = XDate.DateTimeToXLDate(dtPosition.Value);
			else if (!double.TryParse(txtPosition.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dLocation))
			{
				MessageBox.Show(this, "Please enter a number for the position.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Returning leaves the dialog open and the cursor untouched.
				return;
			}

			// Fields are written only after the position has parsed, so a rejected entry changes
			// nothing.
			m_Cursor.Name = txtName.Text;
			m_Cursor.Orientation = cbOrientation.SelectedIndex == 0 ? CursorOrientation.Vertical : CursorOrientation.Horizontal;
			m_Cursor.CoordinateUnit = s_Units[cbUnit.SelectedIndex];
			m_Cursor.Location = dLocation;
			m_Cursor.Line.Color = bttnColor.BackColor;
			m_Cursor.Line.Style = cbLineStyle.SelectedStyle;
			m_Cursor.Line.Width = (float)numWidth.Value;
			m_Cursor.Line.IsVisible = chkVisible.Checked;

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
