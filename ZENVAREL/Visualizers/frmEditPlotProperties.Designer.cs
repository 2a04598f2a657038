namespace ZENVAREL.Visualizers
{
	partial class frmEditPlotProperties
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.tcProperties = new System.Windows.Forms.TabControl();
			this.tpPlot = new System.Windows.Forms.TabPage();
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.tpXAxis = new System.Windows.Forms.TabPage();
			this.lblXLabel = new System.Windows.Forms.Label();
			this.txtXLabel = new System.Windows.Forms.TextBox();
			this.ccXScaleNumeric = new ZENVAREL.ccAxisScaleNumberic();
			this.ccXScaleDate = new ZENVAREL.ccAxisScaleDateTime();
			this.tpYAxis = new System.Windows.Forms.TabPage();
			this.lblYLabel = new System.Windows.Forms.Label();
			this.txtYLabel = new System.Windows.Forms.TextBox();
			this.ccYScale = new ZENVAREL.ccAxisScaleNumberic();
			this.tpY2Axis = new System.Windows.Forms.TabPage();
			this.lblY2Label = new System.Windows.Forms.Label();
			this.txtY2Label = new System.Windows.Forms.TextBox();
			this.chkY2Visible = new System.Windows.Forms.CheckBox();
			this.ccY2Scale = new ZENVAREL.ccAxisScaleNumberic();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.bttnApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.tcProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tcProperties.Location = new System.Drawing.Point(12, 12);
			this.tcProperties.Name = "tcProperties";
			this.tcProperties.Size = new System.Drawing.Size(460, 400);
			this.Controls.Add(this.tcProperties);
			this.tpPlot.Name = "tpPlot";
			this.tpPlot.Padding = new System.Windows.Forms.Padding(3);
			this.tpPlot.Text = "Plot";
			this.tpPlot.UseVisualStyleBackColor = true;
			this.tcProperties.TabPages.Add(this.tpPlot);
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(6, 12);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Text = "&Title:";
			this.tpPlot.Controls.Add(this.lblTitle);
			this.txtTitle.Location = new System.Drawing.Point(100, 9);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(300, 20);
			this.tpPlot.Controls.Add(this.txtTitle);
			this.tpXAxis.Name = "tpXAxis";
			this.tpXAxis.Padding = new System.Windows.Forms.Padding(3);
			this.tpXAxis.Text = "X-Axis";
			this.tpXAxis.UseVisualStyleBackColor = true;
			this.tcProperties.TabPages.Add(this.tpXAxis);
			this.lblXLabel.AutoSize = true;
			this.lblXLabel.Location = new System.Drawing.Point(6, 12);
			this.lblXLabel.Name = "lblXLabel";
			this.lblXLabel.Text = "&Label:";
			this.tpXAxis.Controls.Add(this.lblXLabel);
			this.txtXLabel.Location = new System.Drawing.Point(100, 9);
			this.txtXLabel.Name = "txtXLabel";
			this.txtXLabel.Size = new System.Drawing.Size(300, 20);
			this.tpXAxis.Controls.Add(this.txtXLabel);
			this.ccXScaleNumeric.Location = new System.Drawing.Point(6, 40);
			this.ccXScaleNumeric.Name = "ccXScaleNumeric";
			this.tpXAxis.Controls.Add(this.ccXScaleNumeric);
			this.ccXScaleDate.Location = new System.Drawing.Point(6, 40);
			this.ccXScaleDate.Name = "ccXScaleDate";
			this.tpXAxis.Controls.Add(this.ccXScaleDate);
			this.tpYAxis.Name = "tpYAxis";
			this.tpYAxis.Padding = new System.Windows.Forms.Padding(3);
			this.tpYAxis.Text = "Y-Axis";
			this.tpYAxis.UseVisualStyleBackColor = true;
			this.tcProperties.TabPages.Add(this.tpYAxis);
			this.lblYLabel.AutoSize = true;
			this.lblYLabel.Location = new System.Drawing.Point(6, 12);
			this.lblYLabel.Name = "lblYLabel";
			this.lblYLabel.Text = "&Label:";
			this.tpYAxis.Controls.Add(this.lblYLabel);
			this.txtYLabel.Location = new System.Drawing.Point(100, 9);
			this.txtYLabel.Name = "txtYLabel";
			this.txtYLabel.Size = new System.Drawing.Size(300, 20);
			this.tpYAxis.Controls.Add(this.txtYLabel);
			this.ccYScale.Location = new System.Drawing.Point(6, 40);
			this.ccYScale.Name = "ccYScale";
			this.tpYAxis.Controls.Add(this.ccYScale);
			this.tpY2Axis.Name = "tpY2Axis";
			this.tpY2Axis.Padding = new System.Windows.Forms.Padding(3);
			this.tpY2Axis.Text = "Y2-Axis";
			this.tpY2Axis.UseVisualStyleBackColor = true;
			this.tcProperties.TabPages.Add(this.tpY2Axis);
			this.lblY2Label.AutoSize = true;
			this.lblY2Label.Location = new System.Drawing.Point(6, 12);
			this.lblY2Label.Name = "lblY2Label";
			this.lblY2Label.Text = "&Label:";
			this.tpY2Axis.Controls.Add(this.lblY2Label);
			this.txtY2Label.Location = new System.Drawing.Point(100, 9);
			this.txtY2Label.Name = "txtY2Label";
			this.txtY2Label.Size = new System.Drawing.Size(300, 20);
			this.tpY2Axis.Controls.Add(this.txtY2Label);
			this.chkY2Visible.AutoSize = true;
			this.chkY2Visible.Location = new System.Drawing.Point(310, 11);
			this.chkY2Visible.Name = "chkY2Visible";
			this.chkY2Visible.Text = "&Visible";
			this.tpY2Axis.Controls.Add(this.chkY2Visible);
			this.ccY2Scale.Location = new System.Drawing.Point(6, 40);
			this.ccY2Scale.Name = "ccY2Scale";
			this.tpY2Axis.Controls.Add(this.ccY2Scale);
			this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOK.Location = new System.Drawing.Point(235, 420);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.Text = "OK";
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			this.Controls.Add(this.bttnOK);
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.Location = new System.Drawing.Point(316, 420);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Controls.Add(this.bttnCancel);
			this.bttnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnApply.Location = new System.Drawing.Point(397, 420);
			this.bttnApply.Name = "bttnApply";
			this.bttnApply.Size = new System.Drawing.Size(75, 23);
			this.bttnApply.Text = "&Apply";
			this.bttnApply.Click += new System.EventHandler(this.bttnApply_Click);
			this.Controls.Add(this.bttnApply);
			// 
			// frmEditPlotProperties
			// 
			this.AcceptButton = this.bttnOK;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(484, 455);
			this.MinimizeBox = false;
			this.Name = "frmEditPlotProperties";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Plot Properties";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TabControl tcProperties;
		private System.Windows.Forms.TabPage tpPlot;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.TabPage tpXAxis;
		private System.Windows.Forms.Label lblXLabel;
		private System.Windows.Forms.TextBox txtXLabel;
		private ZENVAREL.ccAxisScaleNumberic ccXScaleNumeric;
		private ZENVAREL.ccAxisScaleDateTime ccXScaleDate;
		private System.Windows.Forms.TabPage tpYAxis;
		private System.Windows.Forms.Label lblYLabel;
		private System.Windows.Forms.TextBox txtYLabel;
		private ZENVAREL.ccAxisScaleNumberic ccYScale;
		private System.Windows.Forms.TabPage tpY2Axis;
		private System.Windows.Forms.Label lblY2Label;
		private System.Windows.Forms.TextBox txtY2Label;
		private System.Windows.Forms.CheckBox chkY2Visible;
		private ZENVAREL.ccAxisScaleNumberic ccY2Scale;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
		private System.Windows.Forms.Button bttnApply;
	}
}
