using System;
using System.Windows.Forms;
using ZedGraph;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Edits a plot's title, axis labels and axis scales. The time axis of a time plot is edited
	/// with ccAxisScaleDateTime (fixed range or running duration), other axes with
	/// ccAxisScaleNumberic. Apply and OK write to the plot; an invalid entry is reported and
	/// nothing is written.
	/// </summary>
	public partial class frmEditPlotProperties : Form
	{
		private readonly ccPlotter m_Plot;

		public frmEditPlotProperties(ccPlotter Plot)
		{
			m_Plot = Plot ?? throw new ArgumentNullException(nameof(Plot));

			InitializeComponent();

			GraphPane Pane = Plot.GraphControl.GraphPane;
			txtTitle.Text = Pane.Title.Text;
			txtXLabel.Text = Pane.XAxis.Title.Text;
			txtYLabel.Text = Pane.YAxis.Title.Text;
			txtY2Label.Text = Pane.Y2Axis.Title.Text;
			chkY2Visible.Checked = Pane.Y2Axis.IsVisible;

			bool bDateAxis = Pane.XAxis.Type == AxisType.Date;
			ccXScaleDate.Visible = bDateAxis;
			ccXScaleNumeric.Visible = !bDateAxis;
			if (bDateAxis)
				ccXScaleDate.InitializeFrom(Plot);
			else
				ccXScaleNumeric.InitializeFrom(Pane.XAxis.Scale);
			ccYScale.InitializeFrom(Pane.YAxis.Scale);
			ccY2Scale.InitializeFrom(Pane.Y2Axis.Scale);
		}

		private bool ApplyChanges()
		{
			GraphPane Pane = m_Plot.GraphControl.GraphPane;
			try
			{
				ccYScale.CheckEntries(tpYAxis.Text);
				ccY2Scale.CheckEntries(tpY2Axis.Text);
				if (Pane.XAxis.Type == AxisType.Date)
					ccXScaleDate.ApplyTo(m_Plot, tpXAxis.Text);
				else
					ccXScaleNumeric.ApplyTo(Pane.XAxis, tpXAxis.Text);
				ccYScale.ApplyTo(Pane.YAxis, tpYAxis.Text);
				ccY2Scale.ApplyTo(Pane.Y2Axis, tpY2Axis.Text);
			}
			catch (FormatException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			Pane.Title.Text = txtTitle.Text;
			Pane.XAxis.Title.Text = txtXLabel.Text;
			Pane.YAxis.Title.Text = txtYLabel.Text;
			Pane.Y2Axis.Title.Text = txtY2Label.Text;
			Pane.Y2Axis.IsVisible = chkY2Visible.Checked;
			m_Plot.InvalidateChart();
			return true;
		}

		private void bttnApply_Click(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		private void bttnOK_Click(object sender, EventArgs e)
		{
			if (ApplyChanges())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
