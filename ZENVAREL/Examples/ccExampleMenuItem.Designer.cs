namespace ZENVAREL.Examples {
	partial class ccExampleMenuItem {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.bttnOpenArduinoExample = new System.Windows.Forms.Button();
			this.bttnOpenMegunoLinkExample = new System.Windows.Forms.Button();
			this.bttnOpenBothExamples = new System.Windows.Forms.Button();
			this.lblExampleName = new System.Windows.Forms.Label();
			this.ttMenuItem = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// bttnOpenArduinoExample
			// 
			this.bttnOpenArduinoExample.Image = global::ZENVAREL.Properties.Resources.ArduinoExample;
			this.bttnOpenArduinoExample.Location = new System.Drawing.Point(0, 1);
			this.bttnOpenArduinoExample.Name = "bttnOpenArduinoExample";
			this.bttnOpenArduinoExample.Size = new System.Drawing.Size(30, 21);
			this.bttnOpenArduinoExample.TabIndex = 1;
			this.ttMenuItem.SetToolTip(this.bttnOpenArduinoExample, "Open Arduino code");
			this.bttnOpenArduinoExample.UseVisualStyleBackColor = true;
			this.bttnOpenArduinoExample.Click += new System.EventHandler(this.bttnOpenArduinoExample_Click);
			this.bttnOpenArduinoExample.MouseEnter += new System.EventHandler(this.lblSource_MouseEnter);
			this.bttnOpenArduinoExample.MouseLeave += new System.EventHandler(this.lblSource_MouseLeave);
			// 
			// bttnOpenMegunoLinkExample
			// 
			this.bttnOpenMegunoLinkExample.Image = global::ZENVAREL.Properties.Resources.MLPExample;
			this.bttnOpenMegunoLinkExample.Location = new System.Drawing.Point(33, 0);
			this.bttnOpenMegunoLinkExample.Name = "bttnOpenMegunoLinkExample";
			this.bttnOpenMegunoLinkExample.Size = new System.Drawing.Size(30, 21);
			this.bttnOpenMegunoLinkExample.TabIndex = 1;
			this.ttMenuItem.SetToolTip(this.bttnOpenMegunoLinkExample, "Open MegunoLink project");
			this.bttnOpenMegunoLinkExample.UseVisualStyleBackColor = true;
			this.bttnOpenMegunoLinkExample.Click += new System.EventHandler(this.bttnOpenMegunoLinkExample_Click);
			this.bttnOpenMegunoLinkExample.MouseEnter += new System.EventHandler(this.lblSource_MouseEnter);
			this.bttnOpenMegunoLinkExample.MouseLeave += new System.EventHandler(this.lblSource_MouseLeave);
			// 
			// bttnOpenBothExamples
			// 
			this.bttnOpenBothExamples.Image = global::ZENVAREL.Properties.Resources.MegunoLinkAndArduino;
			this.bttnOpenBothExamples.Location = new System.Drawing.Point(66, 0);
			this.bttnOpenBothExamples.Name = "bttnOpenBothExamples";
			this.bttnOpenBothExamples.Size = new System.Drawing.Size(30, 21);
			this.bttnOpenBothExamples.TabIndex = 1;
			this.ttMenuItem.SetToolTip(this.bttnOpenBothExamples, "Open MegunoLink project and Arduino code");
			this.bttnOpenBothExamples.UseVisualStyleBackColor = true;
			this.bttnOpenBothExamples.Click += new System.EventHandler(this.bttnOpenBothExamples_Click);
			this.bttnOpenBothExamples.MouseEnter += new System.EventHandler(this.lblSource_MouseEnter);
			this.bttnOpenBothExamples.MouseLeave += new System.EventHandler(this.lblSource_MouseLeave);
			// 
			// lblExampleName
			// 
			this.lblExampleName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.lblExampleName.AutoEllipsis = true;
			this.lblExampleName.Location = new System.Drawing.Point(99, 0);
			this.lblExampleName.Name = "lblExampleName";
			this.lblExampleName.Size = new System.Drawing.Size(139, 21);
			this.lblExampleName.TabIndex = 2;
			this.lblExampleName.Text = "label1";
			this.lblExampleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblExampleName.UseCompatibleTextRendering = true;
			this.lblExampleName.Click += new System.EventHandler(this.lblExampleName_Click);
			this.lblExampleName.MouseEnter += new System.EventHandler(this.lblSource_MouseEnter);
			this.lblExampleName.MouseLeave += new System.EventHandler(this.lblSource_MouseLeave);
			// 
			// ccExampleMenuItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblExampleName);
			this.Controls.Add(this.bttnOpenBothExamples);
			this.Controls.Add(this.bttnOpenMegunoLinkExample);
			this.Controls.Add(this.bttnOpenArduinoExample);
			this.Name = "ccExampleMenuItem";
			this.Size = new System.Drawing.Size(238, 21);
			this.ResumeLayout(false);

		}

		#endregion
		
		private System.Windows.Forms.Button bttnOpenArduinoExample;
		private System.Windows.Forms.Button bttnOpenMegunoLinkExample;
		private System.Windows.Forms.Button bttnOpenBothExamples;
		private System.Windows.Forms.Label lblExampleName;
		private System.Windows.Forms.ToolTip ttMenuItem;
	}
}
