/*
 * A dialog asking whether to save changes to a named project, with Yes, No and Cancel buttons that
 * close it with the matching DialogResult. The modified items are listed in a panel that the link
 * in the question expands and the Hide link collapses. Expanding or collapsing grows or shrinks
 * the form by the panel's height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Dialog
{
	public class frmSaveChanges : Form
	{
		private IContainer components;
		private Button bttnYes;
		private Button bttnNo;
		private Button bttnCancel;
		private PictureBox pbIcon;
		private Panel panel1;
		private Panel pnlChanges;
		private Label label1;
		private LinkLabel llHide;
		private ListBox lbChanges;
		private LinkLabel llChanges;

		/// <summary>
		/// Starts true because the panel is visible as designed.
		/// </summary>
		bool m_bShowChanges = true;

		public frmSaveChanges(IEnumerable<string> ModifiedItems, string strProjectName)
		{
			InitializeComponent();

			pbIcon.Image = SystemIcons.Question.ToBitmap();
			llChanges.Text = String.Format("Save changes to {0}?", strProjectName);
			foreach (string strItem in ModifiedItems)
			{
				lbChanges.Items.Add(strItem);
			}
		}

		#region Collapse
		bool ShowChanges
		{
			get { return m_bShowChanges; }
			set
			{
				// Compares before calling. Hide and Show also guard on the flag, so a repeated
				// click never resizes the form twice.
				if (m_bShowChanges != value)
				{
					if (value)
						ShowChangesUI();
					else
						HideChangesUI();
					m_bShowChanges = value;
				}
			}
		}

		void HideChangesUI()
		{
			if (!m_bShowChanges) return;

			// The form shrinks first, and only then is the panel hidden.
			this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - this.pnlChanges.Height);
			pnlChanges.Visible = false;
			m_bShowChanges = false;
		}

		void ShowChangesUI()
		{
			if (m_bShowChanges) return;

			pnlChanges.Visible = true;
			this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + this.pnlChanges.Height);
			m_bShowChanges = true;
		}

		private void llChanges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowChanges = true;
		}

		private void llHide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowChanges = false;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// LinkArea(5, 7) makes only the word "changes" in "Save changes to …?" the clickable part
		/// that expands the list.
		/// </summary>
		private void InitializeComponent()
		{
			bttnYes = new Button();
			bttnNo = new Button();
			bttnCancel = new Button();
			pbIcon = new PictureBox();
			panel1 = new Panel();
			pnlChanges = new Panel();
			label1 = new Label();
			llHide = new LinkLabel();
			lbChanges = new ListBox();
			llChanges = new LinkLabel();
			((ISupportInitialize)(pbIcon)).BeginInit();
			panel1.SuspendLayout();
			pnlChanges.SuspendLayout();
			SuspendLayout();
			bttnYes.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnYes.DialogResult = DialogResult.Yes;
			bttnYes.Location = new Point(142, 235);
			bttnYes.Name = "bttnYes";
			bttnYes.Size = new Size(75, 23);
			bttnYes.TabIndex = 1;
			bttnYes.Text = "&Yes";
			bttnYes.UseVisualStyleBackColor = true;
			bttnNo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnNo.DialogResult = DialogResult.No;
			bttnNo.Location = new Point(223, 235);
			bttnNo.Name = "bttnNo";
			bttnNo.Size = new Size(75, 23);
			bttnNo.TabIndex = 1;
			bttnNo.Text = "&No";
			bttnNo.UseVisualStyleBackColor = true;
			bttnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnCancel.DialogResult = DialogResult.Cancel;
			bttnCancel.Location = new Point(304, 235);
			bttnCancel.Name = "bttnCancel";
			bttnCancel.Size = new Size(75, 23);
			bttnCancel.TabIndex = 1;
			bttnCancel.Text = "Cancel";
			bttnCancel.UseVisualStyleBackColor = true;
			pbIcon.Location = new Point(12, 26);
			pbIcon.Name = "pbIcon";
			pbIcon.Size = new Size(32, 32);
			pbIcon.TabIndex = 2;
			pbIcon.TabStop = false;
			panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			panel1.BackColor = SystemColors.Window;
			panel1.Controls.Add(pnlChanges);
			panel1.Controls.Add(llChanges);
			panel1.Controls.Add(pbIcon);
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(391, 227);
			panel1.TabIndex = 3;
			pnlChanges.Controls.Add(label1);
			pnlChanges.Controls.Add(llHide);
			pnlChanges.Controls.Add(lbChanges);
			pnlChanges.Dock = DockStyle.Bottom;
			pnlChanges.Location = new Point(0, 77);
			pnlChanges.Name = "pnlChanges";
			pnlChanges.Size = new Size(391, 150);
			pnlChanges.TabIndex = 7;
			label1.AutoSize = true;
			label1.Location = new Point(12, 0);
			label1.Name = "label1";
			label1.Size = new Size(49, 13);
			label1.TabIndex = 5;
			label1.Text = "Changes";
			llHide.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			llHide.AutoSize = true;
			llHide.Location = new Point(350, 0);
			llHide.Name = "llHide";
			llHide.Size = new Size(29, 13);
			llHide.TabIndex = 6;
			llHide.TabStop = true;
			llHide.Text = "Hide";
			llHide.TextAlign = ContentAlignment.TopRight;
			llHide.LinkClicked += llHide_LinkClicked;
			lbChanges.FormattingEnabled = true;
			lbChanges.IntegralHeight = false;
			lbChanges.Location = new Point(12, 17);
			lbChanges.Name = "lbChanges";
			lbChanges.Size = new Size(367, 122);
			lbChanges.TabIndex = 4;
			llChanges.AutoSize = true;
			llChanges.LinkArea = new LinkArea(5, 7);
			llChanges.LinkBehavior = LinkBehavior.AlwaysUnderline;
			llChanges.Location = new Point(52, 34);
			llChanges.Name = "llChanges";
			llChanges.Size = new Size(111, 17);
			llChanges.TabIndex = 3;
			llChanges.TabStop = true;
			llChanges.Text = "Save changes to {0}?";
			llChanges.UseCompatibleTextRendering = true;
			llChanges.LinkClicked += llChanges_LinkClicked;
			AcceptButton = bttnYes;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = bttnCancel;
			ClientSize = new Size(391, 270);
			Controls.Add(panel1);
			Controls.Add(bttnCancel);
			Controls.Add(bttnNo);
			Controls.Add(bttnYes);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSaveChanges";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Save Changes?";
			((ISupportInitialize)(pbIcon)).EndInit();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			pnlChanges.ResumeLayout(false);
			pnlChanges.PerformLayout();
			ResumeLayout(false);
		}
	}
}
