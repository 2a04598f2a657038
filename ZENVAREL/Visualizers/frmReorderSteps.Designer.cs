namespace ZENVAREL.Visualizers
{
	partial class frmReorderSteps
	{
		private System.ComponentModel.IContainer components = null;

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
			this.lbSteps = new System.Windows.Forms.ListBox();
			this.bttnUp = new System.Windows.Forms.Button();
			this.bttnDown = new System.Windows.Forms.Button();
			this.bttnOK = new System.Windows.Forms.Button();
			this.bttnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbSteps
			// 
			this.lbSteps.Location = new System.Drawing.Point(12, 12);
			this.lbSteps.Name = "lbSteps";
			this.lbSteps.Size = new System.Drawing.Size(220, 186);
			this.lbSteps.TabIndex = 0;
			// 
			// bttnUp
			// 
			this.bttnUp.Location = new System.Drawing.Point(240, 12);
			this.bttnUp.Name = "bttnUp";
			this.bttnUp.Size = new System.Drawing.Size(75, 23);
			this.bttnUp.TabIndex = 1;
			this.bttnUp.Text = "&Up";
			this.bttnUp.UseVisualStyleBackColor = true;
			this.bttnUp.Click += new System.EventHandler(this.bttnUp_Click);
			// 
			// bttnDown
			// 
			this.bttnDown.Location = new System.Drawing.Point(240, 41);
			this.bttnDown.Name = "bttnDown";
			this.bttnDown.Size = new System.Drawing.Size(75, 23);
			this.bttnDown.TabIndex = 2;
			this.bttnDown.Text = "&Down";
			this.bttnDown.UseVisualStyleBackColor = true;
			this.bttnDown.Click += new System.EventHandler(this.bttnDown_Click);
			// 
			// bttnOK
			// 
			this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnOK.Location = new System.Drawing.Point(159, 210);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(75, 23);
			this.bttnOK.TabIndex = 3;
			this.bttnOK.Text = "OK";
			this.bttnOK.UseVisualStyleBackColor = true;
			// 
			// bttnCancel
			// 
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.Location = new System.Drawing.Point(240, 210);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(75, 23);
			this.bttnCancel.TabIndex = 4;
			this.bttnCancel.Text = "Cancel";
			this.bttnCancel.UseVisualStyleBackColor = true;
			// 
			// frmReorderSteps
			// 
			this.AcceptButton = this.bttnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(327, 245);
			this.Controls.Add(this.lbSteps);
			this.Controls.Add(this.bttnUp);
			this.Controls.Add(this.bttnDown);
			this.Controls.Add(this.bttnOK);
			this.Controls.Add(this.bttnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReorderSteps";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reorder Steps";
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ListBox lbSteps;
		private System.Windows.Forms.Button bttnUp;
		private System.Windows.Forms.Button bttnDown;
		private System.Windows.Forms.Button bttnOK;
		private System.Windows.Forms.Button bttnCancel;
	}
}
