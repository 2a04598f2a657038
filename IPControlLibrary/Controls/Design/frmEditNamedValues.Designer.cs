namespace IPControlLibrary.Controls.Design
{
  partial class frmEditNamedValues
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
      this.dgvValues = new System.Windows.Forms.DataGridView();
      this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bttnOK = new System.Windows.Forms.Button();
      this.bttnCancel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
      this.SuspendLayout();
      // 
      // dgvValues
      // 
      this.dgvValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colValue});
      this.dgvValues.Location = new System.Drawing.Point(12, 12);
      this.dgvValues.Name = "dgvValues";
      this.dgvValues.Size = new System.Drawing.Size(360, 208);
      this.dgvValues.TabIndex = 0;
      // 
      // colName
      // 
      this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.colName.DataPropertyName = "Name";
      this.colName.HeaderText = "Name";
      this.colName.Name = "colName";
      // 
      // colValue
      // 
      this.colValue.DataPropertyName = "Value";
      this.colValue.HeaderText = "Value";
      this.colValue.Name = "colValue";
      // 
      // bttnOK
      // 
      this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.bttnOK.Location = new System.Drawing.Point(216, 226);
      this.bttnOK.Name = "bttnOK";
      this.bttnOK.Size = new System.Drawing.Size(75, 23);
      this.bttnOK.TabIndex = 1;
      this.bttnOK.Text = "OK";
      // 
      // bttnCancel
      // 
      this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bttnCancel.Location = new System.Drawing.Point(297, 226);
      this.bttnCancel.Name = "bttnCancel";
      this.bttnCancel.Size = new System.Drawing.Size(75, 23);
      this.bttnCancel.TabIndex = 2;
      this.bttnCancel.Text = "Cancel";
      // 
      // frmEditNamedValues
      // 
      this.AcceptButton = this.bttnOK;
      this.CancelButton = this.bttnCancel;
      this.ClientSize = new System.Drawing.Size(384, 261);
      this.Controls.Add(this.bttnCancel);
      this.Controls.Add(this.bttnOK);
      this.Controls.Add(this.dgvValues);
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.Name = "frmEditNamedValues";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Edit Values";
      ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.DataGridView dgvValues;
    private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
    private System.Windows.Forms.Button bttnOK;
    private System.Windows.Forms.Button bttnCancel;
  }
}
