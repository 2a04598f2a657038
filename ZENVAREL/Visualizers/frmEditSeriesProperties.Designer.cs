namespace ZENVAREL.Visualizers
{
	partial class frmEditSeriesProperties
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtLabel = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cdColor = new System.Windows.Forms.ColorDialog();
			this.pbLineColor = new System.Windows.Forms.PictureBox();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnApply = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cbSymbol = new System.Windows.Forms.ComboBox();
			this.numSymbolSize = new System.Windows.Forms.NumericUpDown();
			this.pbSymbolColor = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbLineSyle = new System.Windows.Forms.ComboBox();
			this.numLineWidth = new System.Windows.Forms.NumericUpDown();
			this.chkShowLine = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cbAxis = new System.Windows.Forms.ComboBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.bttnHelp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbLineColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSymbolSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSymbolColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtLabel
			// 
			this.txtLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLabel.Location = new System.Drawing.Point(70, 12);
			this.txtLabel.Name = "txtLabel";
			this.txtLabel.ReadOnly = true;
			this.txtLabel.Size = new System.Drawing.Size(224, 20);
			this.txtLabel.TabIndex = 1;
			this.txtLabel.TextChanged += new System.EventHandler(this.txtLabel_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Label";
			// 
			// cdColor
			// 
			this.cdColor.AnyColor = true;
			this.cdColor.FullOpen = true;
			// 
			// pbLineColor
			// 
			this.pbLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbLineColor.BackColor = System.Drawing.Color.Blue;
			this.pbLineColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbLineColor.Location = new System.Drawing.Point(204, 68);
			this.pbLineColor.Name = "pbLineColor";
			this.pbLineColor.Size = new System.Drawing.Size(31, 20);
			this.pbLineColor.TabIndex = 5;
			this.pbLineColor.TabStop = false;
			this.pbLineColor.Click += new System.EventHandler(this.pbLineColor_Click);
			// 
			// bttnOK
			// 
			this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(56, 3);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 11;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			// 
			// bttnApply
			// 
			this.bttnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnApply.Location = new System.Drawing.Point(137, 3);
			this.bttnApply.Name = "bttnApply";
			this.bttnApply.Size = new System.Drawing.Size(75, 23);
			this.bttnApply.TabIndex = 12;
			this.bttnApply.Text = "Apply";
			this.bttnApply.UseVisualStyleBackColor = true;
			this.bttnApply.Click += new System.EventHandler(this.bttnApply_Click);
			// 
			// bttnCancel
			// 
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(218, 3);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 13;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Symbol";
			// 
			// cbSymbol
			// 
			this.cbSymbol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSymbol.FormattingEnabled = true;
			this.cbSymbol.Location = new System.Drawing.Point(70, 38);
			this.cbSymbol.Name = "cbSymbol";
			this.cbSymbol.Size = new System.Drawing.Size(61, 21);
			this.cbSymbol.TabIndex = 3;
			this.cbSymbol.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbSymbol_DrawItem);
			this.cbSymbol.SelectedIndexChanged += new System.EventHandler(this.cbSymbol_SelectedIndexChanged);
			// 
			// numSymbolSize
			// 
			this.numSymbolSize.DecimalPlaces = 1;
			this.numSymbolSize.Increment = new decimal(new int[] {
			2,
			0,
			0,
			65536});
			this.numSymbolSize.Location = new System.Drawing.Point(137, 38);
			this.numSymbolSize.Name = "numSymbolSize";
			this.numSymbolSize.Size = new System.Drawing.Size(57, 20);
			this.numSymbolSize.TabIndex = 4;
			this.numSymbolSize.Value = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numSymbolSize.ValueChanged += new System.EventHandler(this.numSymbolSize_ValueChanged);
			// 
			// pbSymbolColor
			// 
			this.pbSymbolColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbSymbolColor.BackColor = System.Drawing.Color.Blue;
			this.pbSymbolColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbSymbolColor.Location = new System.Drawing.Point(204, 39);
			this.pbSymbolColor.Name = "pbSymbolColor";
			this.pbSymbolColor.Size = new System.Drawing.Size(31, 20);
			this.pbSymbolColor.TabIndex = 5;
			this.pbSymbolColor.TabStop = false;
			this.pbSymbolColor.Click += new System.EventHandler(this.pbSymbolColor_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Line";
			// 
			// cbLineSyle
			// 
			this.cbLineSyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbLineSyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLineSyle.FormattingEnabled = true;
			this.cbLineSyle.Location = new System.Drawing.Point(70, 67);
			this.cbLineSyle.Name = "cbLineSyle";
			this.cbLineSyle.Size = new System.Drawing.Size(61, 21);
			this.cbLineSyle.TabIndex = 6;
			this.cbLineSyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbLineSyle_DrawItem);
			this.cbLineSyle.SelectedIndexChanged += new System.EventHandler(this.cbLineSyle_SelectedIndexChanged);
			// 
			// numLineWidth
			// 
			this.numLineWidth.DecimalPlaces = 1;
			this.numLineWidth.Increment = new decimal(new int[] {
			2,
			0,
			0,
			65536});
			this.numLineWidth.Location = new System.Drawing.Point(137, 68);
			this.numLineWidth.Maximum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numLineWidth.Name = "numLineWidth";
			this.numLineWidth.Size = new System.Drawing.Size(57, 20);
			this.numLineWidth.TabIndex = 7;
			this.numLineWidth.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numLineWidth.ValueChanged += new System.EventHandler(this.numLineWidth_ValueChanged);
			// 
			// chkShowLine
			// 
			this.chkShowLine.AutoSize = true;
			this.chkShowLine.Location = new System.Drawing.Point(241, 69);
			this.chkShowLine.Name = "chkShowLine";
			this.chkShowLine.Size = new System.Drawing.Size(53, 17);
			this.chkShowLine.TabIndex = 8;
			this.chkShowLine.Text = "Show";
			this.chkShowLine.UseVisualStyleBackColor = true;
			this.chkShowLine.CheckedChanged += new System.EventHandler(this.chkShowLine_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(15, 97);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Axis";
			// 
			// cbAxis
			// 
			this.cbAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAxis.FormattingEnabled = true;
			this.cbAxis.Items.AddRange(new object[] {
			"Left",
			"Right"});
			this.cbAxis.Location = new System.Drawing.Point(70, 94);
			this.cbAxis.Name = "cbAxis";
			this.cbAxis.Size = new System.Drawing.Size(61, 21);
			this.cbAxis.TabIndex = 10;
			this.cbAxis.SelectedIndexChanged += new System.EventHandler(this.cbAxis_SelectedIndexChanged);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.bttnCancel);
			this.flowLayoutPanel1.Controls.Add(this.bttnApply);
			this.flowLayoutPanel1.Controls.Add(this.bttnOK);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 161);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.flowLayoutPanel1.Size = new System.Drawing.Size(306, 40);
			this.flowLayoutPanel1.TabIndex = 14;
			// 
			// bttnHelp
			// 
			this.bttnHelp.Location = new System.Drawing.Point(218, 121);
			this.bttnHelp.Name = "bttnHelp";
			this.bttnHelp.Size = new System.Drawing.Size(75, 23);
			this.bttnHelp.TabIndex = 15;
			this.bttnHelp.Text = "Help";
			this.bttnHelp.UseVisualStyleBackColor = true;
			this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
			// 
			// frmEditSeriesProperties
			// 
			this.AcceptButton = this.bttnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(306, 201);
			this.Controls.Add(this.bttnHelp);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.chkShowLine);
			this.Controls.Add(this.numLineWidth);
			this.Controls.Add(this.numSymbolSize);
			this.Controls.Add(this.cbAxis);
			this.Controls.Add(this.cbLineSyle);
			this.Controls.Add(this.cbSymbol);
			this.Controls.Add(this.pbSymbolColor);
			this.Controls.Add(this.pbLineColor);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtLabel);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditSeriesProperties";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Series Style";
			((System.ComponentModel.ISupportInitialize)(this.pbLineColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSymbolSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbSymbolColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLineWidth)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox txtLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColorDialog cdColor;
		private System.Windows.Forms.PictureBox pbLineColor;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnApply;
		private System.Windows.Forms.Button bttnCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbSymbol;
		private System.Windows.Forms.NumericUpDown numSymbolSize;
		private System.Windows.Forms.PictureBox pbSymbolColor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbLineSyle;
		private System.Windows.Forms.NumericUpDown numLineWidth;
		private System.Windows.Forms.CheckBox chkShowLine;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cbAxis;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button bttnHelp;
	}
}
