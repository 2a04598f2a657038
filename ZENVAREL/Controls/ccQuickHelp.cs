/*
 * A fixed 23×23 help button that opens a modeless quick-help window showing Content. Only one
 * window exists at a time: it is created on the first click, reused while open, and disposed and
 * forgotten when closed. The next click then builds a new window with the current Content.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace ZENVAREL.Controls {
	using Dialog;

	public class ccQuickHelp : UserControl {
		private IContainer components;

		private Button bttnHelp;
		private frmQuickHelp m_UI;

		/// <summary>
		/// Gives the designer a multiline text editor for Content.
		/// </summary>
		[Editor (typeof (System.ComponentModel.Design.MultilineStringEditor), typeof (System.Drawing.Design.UITypeEditor))]
		public string Content { get; set; }

		public ccQuickHelp () {
			this.InitializeComponent ();
		}

		private void bttnHelp_Click (object sender, EventArgs e) {
			if (m_UI == null) {
				m_UI = new frmQuickHelp (Content);
				m_UI.FormClosed += UI_FormClosed;
			}
			// Show(this) makes the control the owner; a window that is already visible is left as
			// it is.
			if (!m_UI.Visible) {
				m_UI.Show (this);
			}
		}

		private void UI_FormClosed (object sender, FormClosedEventArgs e) {
			if (m_UI != null) {
				m_UI.Dispose ();
			}
			// Clearing the reference makes the next click create a fresh window.
			m_UI = null;
		}

		protected override void Dispose (bool disposing) {
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		// ReSharper disable once InconsistentNaming
		private void InitializeComponent () {
			bttnHelp = new Button ();
			SuspendLayout ();
			bttnHelp.Dock = DockStyle.Fill;
			bttnHelp.Image = Properties.Resources.Help;
			bttnHelp.Location = new System.Drawing.Point (0, 0);
			bttnHelp.MaximumSize = new System.Drawing.Size (23, 23);
			bttnHelp.MinimumSize = new System.Drawing.Size (23, 23);
			bttnHelp.Name = "bttnHelp";
			bttnHelp.Size = new System.Drawing.Size (23, 23);
			bttnHelp.TabIndex = 0;
			bttnHelp.UseVisualStyleBackColor = true;
			bttnHelp.Click += bttnHelp_Click;
			AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add (bttnHelp);
			MaximumSize = new System.Drawing.Size (23, 23);
			MinimumSize = new System.Drawing.Size (23, 23);
			Name = "ccQuickHelp";
			Size = new System.Drawing.Size (23, 23);
			ResumeLayout (false);
		}
	}
}
