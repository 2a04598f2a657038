namespace ZENVAREL.Programmers.Test
{
    partial class ccTestValidator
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
            this.components = new System.ComponentModel.Container();
            this.bttnDelete = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblTestStarted = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblDivider = new System.Windows.Forms.Label();
            this.lvTestResults = new System.Windows.Forms.ListView();
            this.chId = new System.Windows.Forms.ColumnHeader();
            this.chTestName = new System.Windows.Forms.ColumnHeader();
            this.chTestResult = new System.Windows.Forms.ColumnHeader();
            this.chTestValue = new System.Windows.Forms.ColumnHeader();
            this.bttnTest = new System.Windows.Forms.Button();
            this.bttnConfigure = new System.Windows.Forms.Button();
            this.bttnResetTest = new System.Windows.Forms.Button();
            this.txtTestResult = new System.Windows.Forms.TextBox();
            this.chkLock = new System.Windows.Forms.CheckBox();
            this.tmrTest = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // bttnDelete
            // 
            this.bttnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnDelete.Image = global::ZENVAREL.Properties.Resources.Remove;
            this.bttnDelete.Location = new System.Drawing.Point(494, 3);
            this.bttnDelete.Name = "bttnDelete";
            this.bttnDelete.Size = new System.Drawing.Size(26, 23);
            this.bttnDelete.TabIndex = 12;
            this.bttnDelete.UseVisualStyleBackColor = true;
            this.bttnDelete.Click += new System.EventHandler(this.bttnDelete_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(47, 4);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(97, 20);
            this.txtDescription.TabIndex = 11;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // lblTestStarted
            // 
            this.lblTestStarted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTestStarted.AutoSize = true;
            this.lblTestStarted.Location = new System.Drawing.Point(407, 8);
            this.lblTestStarted.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblTestStarted.Name = "lblTestStarted";
            this.lblTestStarted.Size = new System.Drawing.Size(10, 13);
            this.lblTestStarted.TabIndex = 13;
            this.lblTestStarted.Text = "-";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 7);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(38, 13);
            this.lblDescription.TabIndex = 10;
            this.lblDescription.Text = "Name:";
            // 
            // lblDivider
            // 
            this.lblDivider.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 194);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(523, 3);
            this.lblDivider.TabIndex = 14;
            // 
            // lvTestResults
            // 
            this.lvTestResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvTestResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chId,
            this.chTestName,
            this.chTestResult,
            this.chTestValue});
            this.lvTestResults.FullRowSelect = true;
            this.lvTestResults.GridLines = true;
            this.lvTestResults.Location = new System.Drawing.Point(6, 30);
            this.lvTestResults.Name = "lvTestResults";
            this.lvTestResults.Size = new System.Drawing.Size(514, 161);
            this.lvTestResults.TabIndex = 15;
            this.lvTestResults.UseCompatibleStateImageBehavior = false;
            this.lvTestResults.View = System.Windows.Forms.View.Details;
            // 
            // chId
            // 
            this.chId.Text = "ID";
            this.chId.Width = 33;
            // 
            // chTestName
            // 
            this.chTestName.Text = "Name";
            this.chTestName.Width = 203;
            // 
            // chTestResult
            // 
            this.chTestResult.Text = "Test Result";
            this.chTestResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chTestResult.Width = 73;
            // 
            // chTestValue
            // 
            this.chTestValue.Text = "Value";
            this.chTestValue.Width = 200;
            // 
            // bttnTest
            // 
            this.bttnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnTest.Location = new System.Drawing.Point(294, 2);
            this.bttnTest.Name = "bttnTest";
            this.bttnTest.Size = new System.Drawing.Size(44, 23);
            this.bttnTest.TabIndex = 30;
            this.bttnTest.Text = "Run Test";
            this.bttnTest.UseVisualStyleBackColor = true;
            this.bttnTest.Click += new System.EventHandler(this.bttnTest_Click);
            // 
            // bttnConfigure
            // 
            this.bttnConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnConfigure.Location = new System.Drawing.Point(344, 2);
            this.bttnConfigure.Name = "bttnConfigure";
            this.bttnConfigure.Size = new System.Drawing.Size(60, 23);
            this.bttnConfigure.TabIndex = 29;
            this.bttnConfigure.Text = "Configure";
            this.bttnConfigure.UseVisualStyleBackColor = true;
            this.bttnConfigure.Click += new System.EventHandler(this.bttnConfigure_Click);
            // 
            // bttnResetTest
            // 
            this.bttnResetTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnResetTest.Location = new System.Drawing.Point(244, 2);
            this.bttnResetTest.Name = "bttnResetTest";
            this.bttnResetTest.Size = new System.Drawing.Size(44, 23);
            this.bttnResetTest.TabIndex = 30;
            this.bttnResetTest.Text = "Reset";
            this.bttnResetTest.UseVisualStyleBackColor = true;
            this.bttnResetTest.Click += new System.EventHandler(this.bttnResetTest_Click);
            // 
            // txtTestResult
            // 
            this.txtTestResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTestResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.txtTestResult.Location = new System.Drawing.Point(150, 3);
            this.txtTestResult.Name = "txtTestResult";
            this.txtTestResult.ReadOnly = true;
            this.txtTestResult.Size = new System.Drawing.Size(59, 20);
            this.txtTestResult.TabIndex = 11;
            this.txtTestResult.Text = "TIMEOUT";
            this.txtTestResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chkLock
            // 
            this.chkLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLock.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkLock.Image = global::ZENVAREL.Properties.Resources.Lock;
            this.chkLock.Location = new System.Drawing.Point(215, 1);
            this.chkLock.Name = "chkLock";
            this.chkLock.Size = new System.Drawing.Size(23, 23);
            this.chkLock.TabIndex = 31;
            this.chkLock.UseVisualStyleBackColor = true;
            // 
            // tmrTest
            // 
            this.tmrTest.Interval = 300;
            this.tmrTest.Tick += new System.EventHandler(this.tmrTest_Tick);
            // 
            // ccTestValidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkLock);
            this.Controls.Add(this.bttnResetTest);
            this.Controls.Add(this.bttnTest);
            this.Controls.Add(this.bttnConfigure);
            this.Controls.Add(this.lvTestResults);
            this.Controls.Add(this.lblDivider);
            this.Controls.Add(this.bttnDelete);
            this.Controls.Add(this.txtTestResult);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblTestStarted);
            this.Controls.Add(this.lblDescription);
            this.Name = "ccTestValidator";
            this.Size = new System.Drawing.Size(523, 197);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bttnDelete;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblTestStarted;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.ListView lvTestResults;
        private System.Windows.Forms.Button bttnTest;
        private System.Windows.Forms.Button bttnConfigure;
        private System.Windows.Forms.Button bttnResetTest;
        private System.Windows.Forms.ColumnHeader chTestName;
        private System.Windows.Forms.ColumnHeader chTestResult;
        private System.Windows.Forms.ColumnHeader chTestValue;
        private System.Windows.Forms.TextBox txtTestResult;
        private System.Windows.Forms.ColumnHeader chId;
        private System.Windows.Forms.CheckBox chkLock;
        private System.Windows.Forms.Timer tmrTest;
    }
}
