namespace IPControlLibrary.Design {
    partial class frmCommandEditor {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.bttnOk = new System.Windows.Forms.Button();
            this.RestoreFormLocation = new ZENVAREL.Persistence.RestoreFormLocation(this.components);
            this.ccCommandEditor = new IPControlLibrary.Design.ccCommandEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bttnHelp = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(462, 0);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 0;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // bttnOk
            // 
            this.bttnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOk.Location = new System.Drawing.Point(381, 0);
            this.bttnOk.Name = "bttnOk";
            this.bttnOk.Size = new System.Drawing.Size(75, 23);
            this.bttnOk.TabIndex = 0;
            this.bttnOk.Text = "OK";
            this.bttnOk.UseVisualStyleBackColor = true;
            // 
            // RestoreFormLocation
            // 
            this.RestoreFormLocation.Name = "IPControlLibrary.CommandEditor";
            this.RestoreFormLocation.Parent = null;
            // 
            // ccCommandEditor
            // 
            this.ccCommandEditor.AvailableValues = null;
            this.ccCommandEditor.Command = "";
            this.ccCommandEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccCommandEditor.ExpressionEvaluator = null;
            this.ccCommandEditor.Location = new System.Drawing.Point(0, 0);
            this.ccCommandEditor.Name = "ccCommandEditor";
            this.ccCommandEditor.Padding = new System.Windows.Forms.Padding(10, 10, 15, 10);
            this.ccCommandEditor.SelectedMessageFormat = IPControlLibrary.Design.ccCommandEditor.MessageFormat.Ascii;
            this.ccCommandEditor.Size = new System.Drawing.Size(549, 282);
            this.ccCommandEditor.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bttnHelp);
            this.panel1.Controls.Add(this.bttnOk);
            this.panel1.Controls.Add(this.bttnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 282);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(549, 35);
            this.panel1.TabIndex = 2;
            // 
            // bttnHelp
            // 
            this.bttnHelp.Location = new System.Drawing.Point(12, 0);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new System.Drawing.Size(75, 23);
            this.bttnHelp.TabIndex = 1;
            this.bttnHelp.Text = "Help";
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
            // 
            // frmCommandEditor
            // 
            this.AcceptButton = this.bttnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(549, 317);
            this.Controls.Add(this.ccCommandEditor);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 150);
            this.Name = "frmCommandEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Command Editor";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bttnCancel;
        private System.Windows.Forms.Button bttnOk;
        private ZENVAREL.Persistence.RestoreFormLocation RestoreFormLocation;
        private ccCommandEditor ccCommandEditor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bttnHelp;
    }
}
