namespace ZENVAREL.Visualizers
{
    partial class ccPlotDoc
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSerialMessage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bttnClose = new System.Windows.Forms.Button();
            this.chkShowNextTime = new System.Windows.Forms.CheckBox();
            this.llGettingStartedWithPlotting = new System.Windows.Forms.LinkLabel();
            this.llArduinoLibrary = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblSerialMessage
            // 
            this.lblSerialMessage.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblSerialMessage.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblSerialMessage.Location = new System.Drawing.Point(5, 56);
            this.lblSerialMessage.Name = "lblSerialMessage";
            this.lblSerialMessage.Size = new System.Drawing.Size(277, 18);
            this.lblSerialMessage.TabIndex = 4;
            this.lblSerialMessage.Text = "{TIMEPLOT|DATA|SeriesName|T|12}";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.label2.Location = new System.Drawing.Point(5, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(277, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Data for this plot is taken from serial messages like:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Sending Data to the Plot";
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnClose.Location = new System.Drawing.Point(217, 175);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(54, 23);
            this.bttnClose.TabIndex = 9;
            this.bttnClose.Text = "Close";
            this.bttnClose.UseVisualStyleBackColor = true;
            this.bttnClose.Click += new System.EventHandler(this.bttnClose_Click);
            // 
            // chkShowNextTime
            // 
            this.chkShowNextTime.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowNextTime.AutoSize = true;
            this.chkShowNextTime.Checked = true;
            this.chkShowNextTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowNextTime.Location = new System.Drawing.Point(7, 179);
            this.chkShowNextTime.Name = "chkShowNextTime";
            this.chkShowNextTime.Size = new System.Drawing.Size(98, 17);
            this.chkShowNextTime.TabIndex = 8;
            this.chkShowNextTime.Text = "Show next time";
            this.chkShowNextTime.UseVisualStyleBackColor = true;
            // 
            // llGettingStartedWithPlotting
            // 
            this.llGettingStartedWithPlotting.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.llGettingStartedWithPlotting.LinkArea = new System.Windows.Forms.LinkArea(36, 52);
            this.llGettingStartedWithPlotting.Location = new System.Drawing.Point(6, 141);
            this.llGettingStartedWithPlotting.Name = "llGettingStartedWithPlotting";
            this.llGettingStartedWithPlotting.Size = new System.Drawing.Size(277, 33);
            this.llGettingStartedWithPlotting.TabIndex = 6;
            this.llGettingStartedWithPlotting.TabStop = true;
            this.llGettingStartedWithPlotting.Text = "For more information, check our our Getting Started with Plotting guide.";
            this.llGettingStartedWithPlotting.UseCompatibleTextRendering = true;
            this.llGettingStartedWithPlotting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llGettingStartedWithPlotting_LinkClicked);
            // 
            // llArduinoLibrary
            // 
            this.llArduinoLibrary.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.llArduinoLibrary.LinkArea = new System.Windows.Forms.LinkArea(49, 60);
            this.llArduinoLibrary.Location = new System.Drawing.Point(5, 91);
            this.llArduinoLibrary.Name = "llArduinoLibrary";
            this.llArduinoLibrary.Size = new System.Drawing.Size(277, 34);
            this.llArduinoLibrary.TabIndex = 7;
            this.llArduinoLibrary.TabStop = true;
            this.llArduinoLibrary.Text = "Send data from your sketch to the plot using our Arduino Library";
            this.llArduinoLibrary.UseCompatibleTextRendering = true;
            this.llArduinoLibrary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llArduinoLibrary_LinkClicked);
            // 
            // ccPlotDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Azure;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.bttnClose);
            this.Controls.Add(this.chkShowNextTime);
            this.Controls.Add(this.llGettingStartedWithPlotting);
            this.Controls.Add(this.llArduinoLibrary);
            this.Controls.Add(this.lblSerialMessage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Name = "ccPlotDoc";
            this.Size = new System.Drawing.Size(284, 206);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblSerialMessage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bttnClose;
        private System.Windows.Forms.CheckBox chkShowNextTime;
        private System.Windows.Forms.LinkLabel llGettingStartedWithPlotting;
        private System.Windows.Forms.LinkLabel llArduinoLibrary;
    }
}
