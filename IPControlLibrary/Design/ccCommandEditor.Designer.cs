namespace IPControlLibrary.Design {
    partial class ccCommandEditor {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccCommandEditor));
            this.cbResultFormat = new System.Windows.Forms.ComboBox();
            this.bttnTest = new System.Windows.Forms.Button();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.ccAvailableCommands = new IPControlLibrary.Design.ccAvailableCommands();
            this.txtCommand = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bttnInsertSpecialCharacters = new System.Windows.Forms.Button();
            this.ToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.cmsSpecialCharacters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCRLF = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCarriageReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNewLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTab = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBackslash = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHexValue = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.cmsSpecialCharacters.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbResultFormat
            // 
            this.cbResultFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbResultFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResultFormat.FormattingEnabled = true;
            this.cbResultFormat.Items.AddRange(new object[] {
            "ASCII",
            "Bytes"});
            this.cbResultFormat.Location = new System.Drawing.Point(371, 118);
            this.cbResultFormat.Name = "cbResultFormat";
            this.cbResultFormat.Size = new System.Drawing.Size(59, 21);
            this.cbResultFormat.TabIndex = 24;
            this.cbResultFormat.SelectedIndexChanged += new System.EventHandler(this.cbResultFormat_SelectedIndexChanged);
            // 
            // bttnTest
            // 
            this.bttnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnTest.Location = new System.Drawing.Point(372, 90);
            this.bttnTest.Name = "bttnTest";
            this.bttnTest.Size = new System.Drawing.Size(59, 23);
            this.bttnTest.TabIndex = 23;
            this.bttnTest.Text = "Test";
            this.bttnTest.UseVisualStyleBackColor = true;
            this.bttnTest.Click += new System.EventHandler(this.bttnTest_Click);
            // 
            // txtTest
            // 
            this.txtTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTest.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTest.Location = new System.Drawing.Point(63, 90);
            this.txtTest.Multiline = true;
            this.txtTest.Name = "txtTest";
            this.txtTest.ReadOnly = true;
            this.txtTest.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTest.Size = new System.Drawing.Size(299, 49);
            this.txtTest.TabIndex = 22;
            // 
            // ccAvailableCommands
            // 
            this.ccAvailableCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ccAvailableCommands.AvailableValues = null;
            this.ccAvailableCommands.Image = ((System.Drawing.Image)(resources.GetObject("ccAvailableCommands.Image")));
            this.ccAvailableCommands.Location = new System.Drawing.Point(372, 3);
            this.ccAvailableCommands.Name = "ccAvailableCommands";
            this.ccAvailableCommands.Size = new System.Drawing.Size(59, 23);
            this.ccAvailableCommands.TabIndex = 21;
            this.ToolTips.SetToolTip(this.ccAvailableCommands, "Component selector");
            this.ccAvailableCommands.UseVisualStyleBackColor = true;
            this.ccAvailableCommands.InsertText += new System.EventHandler<IPControlLibrary.Design.InsertTextArgs>(this.ccAvailableCommands_InsertText);
            // 
            // txtCommand
            // 
            this.txtCommand.AcceptsReturn = true;
            this.txtCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCommand.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCommand.HideSelection = false;
            this.txtCommand.Location = new System.Drawing.Point(63, 3);
            this.txtCommand.Multiline = true;
            this.txtCommand.Name = "txtCommand";
            this.txtCommand.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtCommand.Size = new System.Drawing.Size(299, 81);
            this.txtCommand.TabIndex = 20;
            this.txtCommand.TextChanged += new System.EventHandler(this.txtCommand_TextChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Result:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Command:";
            // 
            // bttnInsertSpecialCharacters
            // 
            this.bttnInsertSpecialCharacters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnInsertSpecialCharacters.Image = global::IPControlLibrary.Properties.Resources.AddSpecialCharacter;
            this.bttnInsertSpecialCharacters.Location = new System.Drawing.Point(372, 32);
            this.bttnInsertSpecialCharacters.Name = "bttnInsertSpecialCharacters";
            this.bttnInsertSpecialCharacters.Size = new System.Drawing.Size(59, 23);
            this.bttnInsertSpecialCharacters.TabIndex = 25;
            this.ToolTips.SetToolTip(this.bttnInsertSpecialCharacters, "Insert special characters");
            this.bttnInsertSpecialCharacters.UseVisualStyleBackColor = true;
            this.bttnInsertSpecialCharacters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bttnInsertSpecialCharacters_MouseDown);
            // 
            // cmsSpecialCharacters
            // 
            this.cmsSpecialCharacters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCRLF,
            this.tsmCarriageReturn,
            this.mnuNewLine,
            this.mnuTab,
            this.mnuBackslash,
            this.mnuHexValue});
            this.cmsSpecialCharacters.Name = "cmsSpecialCharacters";
            this.cmsSpecialCharacters.Size = new System.Drawing.Size(245, 136);
            // 
            // mnuCRLF
            // 
            this.mnuCRLF.Name = "mnuCRLF";
            this.mnuCRLF.Size = new System.Drawing.Size(244, 22);
            this.mnuCRLF.Tag = "\\r\\n";
            this.mnuCRLF.Text = "Carriage return + line feed (\\r\\n)";
            this.mnuCRLF.Click += new System.EventHandler(this.mnuInsertSpecialCharactors_Click);
            // 
            // tsmCarriageReturn
            // 
            this.tsmCarriageReturn.Name = "tsmCarriageReturn";
            this.tsmCarriageReturn.Size = new System.Drawing.Size(244, 22);
            this.tsmCarriageReturn.Tag = "\\r";
            this.tsmCarriageReturn.Text = "Carriage return (\\r)";
            this.tsmCarriageReturn.Click += new System.EventHandler(this.mnuInsertSpecialCharactors_Click);
            // 
            // mnuNewLine
            // 
            this.mnuNewLine.Name = "mnuNewLine";
            this.mnuNewLine.Size = new System.Drawing.Size(244, 22);
            this.mnuNewLine.Tag = "\\n";
            this.mnuNewLine.Text = "Line feed (\\n)";
            this.mnuNewLine.Click += new System.EventHandler(this.mnuInsertSpecialCharactors_Click);
            // 
            // mnuTab
            // 
            this.mnuTab.Name = "mnuTab";
            this.mnuTab.Size = new System.Drawing.Size(244, 22);
            this.mnuTab.Tag = "\\t";
            this.mnuTab.Text = "Tab (\\t)";
            this.mnuTab.Click += new System.EventHandler(this.mnuInsertSpecialCharactors_Click);
            // 
            // mnuBackslash
            // 
            this.mnuBackslash.Name = "mnuBackslash";
            this.mnuBackslash.Size = new System.Drawing.Size(244, 22);
            this.mnuBackslash.Tag = "\\\\";
            this.mnuBackslash.Text = "Backslash (\\\\)";
            this.mnuBackslash.Click += new System.EventHandler(this.mnuInsertSpecialCharactors_Click);
            // 
            // mnuHexValue
            // 
            this.mnuHexValue.Name = "mnuHexValue";
            this.mnuHexValue.Size = new System.Drawing.Size(244, 22);
            this.mnuHexValue.Tag = "\\x00";
            this.mnuHexValue.Text = "Hexadecimal literal (\\xXX)";
            this.mnuHexValue.Click += new System.EventHandler(this.mnuInsertSpecialCharactors_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Location = new System.Drawing.Point(60, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(302, 30);
            this.label2.TabIndex = 26;
            this.label2.Text = "Each line is transmitted with a small delay. Use \\r\\n to send new line characters" +
    ".";
            // 
            // ccCommandEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bttnInsertSpecialCharacters);
            this.Controls.Add(this.cbResultFormat);
            this.Controls.Add(this.bttnTest);
            this.Controls.Add(this.txtTest);
            this.Controls.Add(this.ccAvailableCommands);
            this.Controls.Add(this.txtCommand);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Name = "ccCommandEditor";
            this.Size = new System.Drawing.Size(430, 172);
            this.cmsSpecialCharacters.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ComboBox cbResultFormat;
        private System.Windows.Forms.Button bttnTest;
        private System.Windows.Forms.TextBox txtTest;
        private ccAvailableCommands ccAvailableCommands;
        private System.Windows.Forms.TextBox txtCommand;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bttnInsertSpecialCharacters;
        private System.Windows.Forms.ToolTip ToolTips;
        private System.Windows.Forms.ContextMenuStrip cmsSpecialCharacters;
        private System.Windows.Forms.ToolStripMenuItem mnuCRLF;
        private System.Windows.Forms.ToolStripMenuItem tsmCarriageReturn;
        private System.Windows.Forms.ToolStripMenuItem mnuNewLine;
        private System.Windows.Forms.ToolStripMenuItem mnuTab;
        private System.Windows.Forms.ToolStripMenuItem mnuBackslash;
        private System.Windows.Forms.ToolStripMenuItem mnuHexValue;
        private System.Windows.Forms.Label label2;
    }
}
