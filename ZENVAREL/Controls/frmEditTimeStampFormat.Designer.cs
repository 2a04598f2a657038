namespace ZENVAREL.Controls
{
	partial class frmEditTimeStampFormat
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
			if(disposing && (components != null))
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
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.bttnOK = new System.Windows.Forms.Button();
			this.rbStandardFormat = new System.Windows.Forms.RadioButton();
			this.rbCustomFormat = new System.Windows.Forms.RadioButton();
			this.cbStandardFormat = new System.Windows.Forms.ComboBox();
			this.txtCustomFormat = new System.Windows.Forms.TextBox();
			this.bttnCustomFormats = new System.Windows.Forms.Button();
			this.lblSample = new System.Windows.Forms.Label();
			this.txtSample = new System.Windows.Forms.TextBox();
			this.cmsFormats = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel1.Controls.Add(this.txtSample);
			this.panel1.Controls.Add(this.lblSample);
			this.panel1.Controls.Add(this.bttnCustomFormats);
			this.panel1.Controls.Add(this.txtCustomFormat);
			this.panel1.Controls.Add(this.cbStandardFormat);
			this.panel1.Controls.Add(this.rbCustomFormat);
			this.panel1.Controls.Add(this.rbStandardFormat);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(464, 146);
			this.panel1.TabIndex = 0;
			// 
			// bttnCancel
			// 
			this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(377, 152);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 2;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// bttnOK
			// 
			this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(296, 152);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 1;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			// 
			// rbStandardFormat
			// 
			this.rbStandardFormat.AutoSize = true;
			this.rbStandardFormat.Location = new System.Drawing.Point(12, 23);
			this.rbStandardFormat.Name = "rbStandardFormat";
			this.rbStandardFormat.Size = new System.Drawing.Size(100, 17);
			this.rbStandardFormat.TabIndex = 0;
			this.rbStandardFormat.TabStop = true;
			this.rbStandardFormat.Text = "Standard format";
			this.rbStandardFormat.UseVisualStyleBackColor = true;
			this.rbStandardFormat.CheckedChanged += new System.EventHandler(this.rbStandardFormat_CheckedChanged);
			// 
			// rbCustomFormat
			// 
			this.rbCustomFormat.AutoSize = true;
			this.rbCustomFormat.Location = new System.Drawing.Point(12, 50);
			this.rbCustomFormat.Name = "rbCustomFormat";
			this.rbCustomFormat.Size = new System.Drawing.Size(92, 17);
			this.rbCustomFormat.TabIndex = 2;
			this.rbCustomFormat.TabStop = true;
			this.rbCustomFormat.Text = "Custom format";
			this.rbCustomFormat.UseVisualStyleBackColor = true;
			this.rbCustomFormat.CheckedChanged += new System.EventHandler(this.rbCustomFormat_CheckedChanged);
			// 
			// cbStandardFormat
			// 
			this.cbStandardFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStandardFormat.FormattingEnabled = true;
			this.cbStandardFormat.Location = new System.Drawing.Point(118, 22);
			this.cbStandardFormat.Name = "cbStandardFormat";
			this.cbStandardFormat.Size = new System.Drawing.Size(334, 21);
			this.cbStandardFormat.TabIndex = 1;
			this.cbStandardFormat.SelectedIndexChanged += new System.EventHandler(this.cbStandardFormat_SelectedIndexChanged);
			// 
			// txtCustomFormat
			// 
			this.txtCustomFormat.HideSelection = false;
			this.txtCustomFormat.Location = new System.Drawing.Point(118, 49);
			this.txtCustomFormat.Name = "txtCustomFormat";
			this.txtCustomFormat.Size = new System.Drawing.Size(277, 20);
			this.txtCustomFormat.TabIndex = 3;
			this.txtCustomFormat.TextChanged += new System.EventHandler(this.txtCustomFormat_TextChanged);
			// 
			// bttnCustomFormats
			// 
			this.bttnCustomFormats.Image = global::ZENVAREL.Controls.Properties.Resources.CustomTimeFormats;
			this.bttnCustomFormats.Location = new System.Drawing.Point(401, 49);
			this.bttnCustomFormats.Name = "bttnCustomFormats";
			this.bttnCustomFormats.Size = new System.Drawing.Size(51, 23);
			this.bttnCustomFormats.TabIndex = 4;
			this.bttnCustomFormats.UseVisualStyleBackColor = true;
			this.bttnCustomFormats.Click += new System.EventHandler(this.bttnCustomFormats_Click);
			// 
			// lblSample
			// 
			this.lblSample.AutoSize = true;
			this.lblSample.Location = new System.Drawing.Point(62, 100);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(42, 13);
			this.lblSample.TabIndex = 5;
			this.lblSample.Text = "Sample";
			// 
			// txtSample
			// 
			this.txtSample.Location = new System.Drawing.Point(118, 97);
			this.txtSample.Name = "txtSample";
			this.txtSample.ReadOnly = true;
			this.txtSample.Size = new System.Drawing.Size(277, 20);
			this.txtSample.TabIndex = 6;
			// 
			// cmsFormats
			// 
			this.cmsFormats.Name = "cmsFormats";
			this.cmsFormats.Size = new System.Drawing.Size(61, 4);
			// 
			// frmEditTimeStampFormat
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 187);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.bttnCancel);
			this.Controls.Add(this.bttnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditTimeStampFormat";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Time Stamp Format";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button bttnCancel;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.TextBox txtCustomFormat;
		private System.Windows.Forms.ComboBox cbStandardFormat;
		private System.Windows.Forms.RadioButton rbCustomFormat;
		private System.Windows.Forms.RadioButton rbStandardFormat;
		private System.Windows.Forms.TextBox txtSample;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.Button bttnCustomFormats;
		private System.Windows.Forms.ContextMenuStrip cmsFormats;
	}
}
