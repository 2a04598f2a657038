namespace ZENVAREL
{
    partial class ccAxisScaleNumberic
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtMinorTick;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.CheckBox chkAutoMajorTick;
        private System.Windows.Forms.TextBox txtMajorTick;
        private System.Windows.Forms.CheckBox chkAutoMin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.CheckBox chkAutoMinorTick;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkAutoMax;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkLogScale;
        private System.Windows.Forms.ErrorProvider epScale;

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
            this.txtMinorTick = new System.Windows.Forms.TextBox();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.chkAutoMajorTick = new System.Windows.Forms.CheckBox();
            this.txtMajorTick = new System.Windows.Forms.TextBox();
            this.chkAutoMin = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.chkAutoMinorTick = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAutoMax = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkLogScale = new System.Windows.Forms.CheckBox();
            this.epScale = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.epScale)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMinorTick
            // 
            this.txtMinorTick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMinorTick.Location = new System.Drawing.Point(125, 81);
            this.txtMinorTick.MaximumSize = new System.Drawing.Size(120, 20);
            this.txtMinorTick.Name = "txtMinorTick";
            this.txtMinorTick.Size = new System.Drawing.Size(71, 20);
            this.txtMinorTick.TabIndex = 11;
            this.txtMinorTick.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // txtMin
            // 
            this.txtMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMin.Location = new System.Drawing.Point(125, 3);
            this.txtMin.MaximumSize = new System.Drawing.Size(120, 20);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(71, 20);
            this.txtMin.TabIndex = 2;
            this.txtMin.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // chkAutoMajorTick
            // 
            this.chkAutoMajorTick.AutoSize = true;
            this.chkAutoMajorTick.Location = new System.Drawing.Point(71, 57);
            this.chkAutoMajorTick.Name = "chkAutoMajorTick";
            this.chkAutoMajorTick.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMajorTick.TabIndex = 7;
            this.chkAutoMajorTick.Text = "Auto";
            this.chkAutoMajorTick.UseVisualStyleBackColor = true;
            this.chkAutoMajorTick.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtMajorTick
            // 
            this.txtMajorTick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMajorTick.Location = new System.Drawing.Point(125, 55);
            this.txtMajorTick.MaximumSize = new System.Drawing.Size(120, 20);
            this.txtMajorTick.Name = "txtMajorTick";
            this.txtMajorTick.Size = new System.Drawing.Size(71, 20);
            this.txtMajorTick.TabIndex = 8;
            this.txtMajorTick.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // chkAutoMin
            // 
            this.chkAutoMin.AutoSize = true;
            this.chkAutoMin.Location = new System.Drawing.Point(71, 5);
            this.chkAutoMin.Name = "chkAutoMin";
            this.chkAutoMin.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMin.TabIndex = 1;
            this.chkAutoMin.Text = "Auto";
            this.chkAutoMin.UseVisualStyleBackColor = true;
            this.chkAutoMin.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 84);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Minor Tick:";
            // 
            // txtMax
            // 
            this.txtMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMax.Location = new System.Drawing.Point(125, 28);
            this.txtMax.MaximumSize = new System.Drawing.Size(120, 20);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(71, 20);
            this.txtMax.TabIndex = 5;
            this.txtMax.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // chkAutoMinorTick
            // 
            this.chkAutoMinorTick.AutoSize = true;
            this.chkAutoMinorTick.Location = new System.Drawing.Point(71, 83);
            this.chkAutoMinorTick.Name = "chkAutoMinorTick";
            this.chkAutoMinorTick.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMinorTick.TabIndex = 10;
            this.chkAutoMinorTick.Text = "Auto";
            this.chkAutoMinorTick.UseVisualStyleBackColor = true;
            this.chkAutoMinorTick.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Maximum:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Major Tick:";
            // 
            // chkAutoMax
            // 
            this.chkAutoMax.AutoSize = true;
            this.chkAutoMax.Location = new System.Drawing.Point(71, 30);
            this.chkAutoMax.Name = "chkAutoMax";
            this.chkAutoMax.Size = new System.Drawing.Size(48, 17);
            this.chkAutoMax.TabIndex = 4;
            this.chkAutoMax.Text = "Auto";
            this.chkAutoMax.UseVisualStyleBackColor = true;
            this.chkAutoMax.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Minimum:";
            // 
            // chkLogScale
            // 
            this.chkLogScale.AutoSize = true;
            this.chkLogScale.Location = new System.Drawing.Point(71, 106);
            this.chkLogScale.Name = "chkLogScale";
            this.chkLogScale.Size = new System.Drawing.Size(44, 17);
            this.chkLogScale.TabIndex = 10;
            this.chkLogScale.Text = "Log";
            this.chkLogScale.UseVisualStyleBackColor = true;
            this.chkLogScale.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // epScale
            // 
            this.epScale.ContainerControl = this;
            // 
            // ccAxisScaleNumberic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMajorTick);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtMinorTick);
            this.Controls.Add(this.chkLogScale);
            this.Controls.Add(this.chkAutoMinorTick);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chkAutoMin);
            this.Controls.Add(this.chkAutoMajorTick);
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chkAutoMax);
            this.MinimumSize = new System.Drawing.Size(200, 55);
            this.Name = "ccAxisScaleNumberic";
            this.Size = new System.Drawing.Size(220, 129);
            ((System.ComponentModel.ISupportInitialize)(this.epScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
