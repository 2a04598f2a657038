namespace ZENVAREL.Visualizers
{
	partial class frmEditCursor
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
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblOrientation = new System.Windows.Forms.Label();
			this.cbOrientation = new System.Windows.Forms.ComboBox();
			this.lblUnit = new System.Windows.Forms.Label();
			this.cbUnit = new System.Windows.Forms.ComboBox();
			this.lblPosition = new System.Windows.Forms.Label();
			this.txtPosition = new System.Windows.Forms.TextBox();
			this.dtPosition = new System.Windows.Forms.DateTimePicker();
			this.lblColor = new System.Windows.Forms.Label();
			this.bttnColor = new System.Windows.Forms.Button();
			this.lblLineStyle = new System.Windows.Forms.Label();
			this.cbLineStyle = new ZENVAREL.Visualizers.LineStyleComboBox();
			this.lblWidth = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.chkVisible = new System.Windows.Forms.CheckBox();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(110, 12);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 0;
			// 
			// lblOrientation
			// 
			this.lblOrientation.AutoSize = true;
			this.lblOrientation.Location = new System.Drawing.Point(12, 42);
			this.lblOrientation.Name = "lblOrientation";
			this.lblOrientation.Text = "&Orientation:";
			// 
			// cbOrientation
			// 
			this.cbOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOrientation.Items.AddRange(new object[] { "Vertical", "Horizontal" });
			this.cbOrientation.Location = new System.Drawing.Point(110, 39);
			this.cbOrientation.Name = "cbOrientation";
			this.cbOrientation.Size = new System.Drawing.Size(200, 21);
			this.cbOrientation.TabIndex = 1;
			this.cbOrientation.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(12, 69);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Text = "Position &type:";
			// 
			// cbUnit
			// 
			this.cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnit.Items.AddRange(new object[] { "Fraction of the view", "Axis scale", "Right axis scale" });
			this.cbUnit.Location = new System.Drawing.Point(110, 66);
			this.cbUnit.Name = "cbUnit";
			this.cbUnit.Size = new System.Drawing.Size(200, 21);
			this.cbUnit.TabIndex = 2;
			this.cbUnit.SelectedIndexChanged += new System.EventHandler(this.Selection_Changed);
			// 
			// lblPosition
			// 
			this.lblPosition.AutoSize = true;
			this.lblPosition.Location = new System.Drawing.Point(12, 96);
			this.lblPosition.Name = "lblPosition";
			this.lblPosition.Text = "&Position:";
			// 
			// txtPosition
			// 
			this.txtPosition.Location = new System.Drawing.Point(110, 93);
			this.txtPosition.Name = "txtPosition";
			this.txtPosition.Size = new System.Drawing.Size(200, 20);
			this.txtPosition.TabIndex = 3;
			// 
			// dtPosition
			// 
			this.dtPosition.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.dtPosition.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtPosition.Location = new System.Drawing.Point(110, 93);
			this.dtPosition.Name = "dtPosition";
			this.dtPosition.Size = new System.Drawing.Size(200, 20);
			this.dtPosition.TabIndex = 4;
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(12, 124);
			this.lblColor.Name = "lblColor";
			this.lblColor.Text = "&Colour:";
			// 
			// bttnColor
			// 
			this.bttnColor.Location = new System.Drawing.Point(110, 119);
			this.bttnColor.Name = "bttnColor";
			this.bttnColor.Size = new System.Drawing.Size(61, 23);
			this.bttnColor.TabIndex = 5;
			this.bttnColor.UseVisualStyleBackColor = false;
			this.bttnColor.Click += new System.EventHandler(this.bttnColor_Click);
			// 
			// lblLineStyle
			// 
			this.lblLineStyle.AutoSize = true;
			this.lblLineStyle.Location = new System.Drawing.Point(12, 152);
			this.lblLineStyle.Name = "lblLineStyle";
			this.lblLineStyle.Text = "&Line style:";
			// 
			// cbLineStyle
			// 
			this.cbLineStyle.Location = new System.Drawing.Point(110, 149);
			this.cbLineStyle.Name = "cbLineStyle";
			this.cbLineStyle.Size = new System.Drawing.Size(100, 21);
			this.cbLineStyle.TabIndex = 6;
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.Location = new System.Drawing.Point(12, 179);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Text = "&Width:";
			// 
			// numWidth
			// 
			this.numWidth.Location = new System.Drawing.Point(110, 177);
			this.numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(61, 20);
			this.numWidth.TabIndex = 7;
			this.numWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// chkVisible
			// 
			this.chkVisible.AutoSize = true;
			this.chkVisible.Location = new System.Drawing.Point(110, 205);
			this.chkVisible.Name = "chkVisible";
			this.chkVisible.TabIndex = 8;
			this.chkVisible.Text = "&Visible";
			// 
			// bttnOK
			// 
			this.bttnOK.Location = new System.Drawing.Point(154, 235);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 9;
			this.bttnOK.Text = "OK";
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			// 
			// bttnCancel
			// 
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(235, 235);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 10;
			this.bttnCancel.Text = "Cancel";
			// 
			// frmEditCursor
			// 
			this.AcceptButton = this.bttnOK;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(324, 270);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblName, this.txtName, this.lblOrientation, this.cbOrientation, this.lblUnit, this.cbUnit,
				this.lblPosition, this.txtPosition, this.dtPosition, this.lblColor, this.bttnColor, this.lblLineStyle,
				this.cbLineStyle, this.lblWidth, this.numWidth, this.chkVisible, this.bttnOK, this.bttnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditCursor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Cursor";
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblOrientation;
		private System.Windows.Forms.ComboBox cbOrientation;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.ComboBox cbUnit;
		private System.Windows.Forms.Label lblPosition;
		private System.Windows.Forms.TextBox txtPosition;
		private System.Windows.Forms.DateTimePicker dtPosition;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Button bttnColor;
		private System.Windows.Forms.Label lblLineStyle;
		private ZENVAREL.Visualizers.LineStyleComboBox cbLineStyle;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.CheckBox chkVisible;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
	}
}
