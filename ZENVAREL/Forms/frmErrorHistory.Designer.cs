namespace ZENVAREL.Forms
{
	partial class frmErrorHistory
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
			this.lvHistory = new System.Windows.Forms.ListView();
			this.chTime = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.chMessage = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.bttnClear = new System.Windows.Forms.Button();
			this.bttnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lvHistory
			// 
			this.lvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTime,
            this.chMessage});
			this.lvHistory.FullRowSelect = true;
			this.lvHistory.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvHistory.HideSelection = false;
			this.lvHistory.Location = new System.Drawing.Point(12, 12);
			this.lvHistory.Name = "lvHistory";
			this.lvHistory.Size = new System.Drawing.Size(560, 300);
			this.lvHistory.TabIndex = 0;
			this.lvHistory.UseCompatibleStateImageBehavior = false;
			this.lvHistory.View = System.Windows.Forms.View.Details;
			// 
			// chTime
			// 
			this.chTime.Text = "Time";
			this.chTime.Width = 130;
			// 
			// chMessage
			// 
			this.chMessage.Text = "Message";
			this.chMessage.Width = 400;
			// 
			// bttnClear
			// 
			this.bttnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bttnClear.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.bttnClear.Location = new System.Drawing.Point(12, 326);
			this.bttnClear.Name = "bttnClear";
			this.bttnClear.Size = new System.Drawing.Size(90, 23);
			this.bttnClear.TabIndex = 1;
			this.bttnClear.Text = "Clear history";
			this.bttnClear.UseVisualStyleBackColor = true;
			// 
			// bttnClose
			// 
			this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnClose.Location = new System.Drawing.Point(497, 326);
			this.bttnClose.Name = "bttnClose";
			this.bttnClose.Size = new System.Drawing.Size(75, 23);
			this.bttnClose.TabIndex = 2;
			this.bttnClose.Text = "Close";
			this.bttnClose.UseVisualStyleBackColor = true;
			// 
			// frmErrorHistory
			// 
			this.AcceptButton = this.bttnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnClose;
			this.ClientSize = new System.Drawing.Size(584, 361);
			this.Controls.Add(this.lvHistory);
			this.Controls.Add(this.bttnClear);
			this.Controls.Add(this.bttnClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "frmErrorHistory";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Message History";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListView lvHistory;
		private System.Windows.Forms.ColumnHeader chTime;
		private System.Windows.Forms.ColumnHeader chMessage;
		private System.Windows.Forms.Button bttnClear;
		private System.Windows.Forms.Button bttnClose;
	}
}
