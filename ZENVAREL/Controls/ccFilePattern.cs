/*
 * A user control that pairs a labeled text box with a button dropping down a menu of pattern
 * snippets. Callers fill the menu with AddPattern and AddPatternSeparator. Choosing an entry
 * inserts its stored pattern at the caret, replacing any selection. Each text change, whether
 * typed, inserted or assigned through FileNamePattern, raises FileNamePatternChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace ZENVAREL.Controls {
	public class ccFilePattern : UserControl {
		private IContainer components;

		private Button bttnControlMenu;
		private TextBox txtFilenamePattern;
		private Label lblLabel;
		private ContextMenuStrip cmsComponents;

		public ccFilePattern () {
			this.InitializeComponent ();
		}

		/// <summary>
		/// Assigning this goes through the text box, so FileNamePatternChanged is raised by its
		/// TextChanged handler.
		/// </summary>
		public string FileNamePattern {
			get { return txtFilenamePattern.Text; }
			set { 
				txtFilenamePattern.Text = value; 
			}
		}

		public event EventHandler FileNamePatternChanged;

		/// <summary>
		/// With no subscribers the event field is null and nothing is raised.
		/// </summary>
		private void RaiseFileNamePatternChanged() {
			if (FileNamePatternChanged != null)
				FileNamePatternChanged(this, new EventArgs());
		}

		public void AddPattern (string strMenuEntry, string strPattern) {
			ToolStripMenuItem Item = new ToolStripMenuItem (strMenuEntry);
			Item.Click += Component_Click;
			// The pattern is stored in Tag; Component_Click casts it back to string.
			Item.Tag = strPattern;
			cmsComponents.Items.Add (Item);
		}

		public void AddPatternSeparator () {
			cmsComponents.Items.Add (new ToolStripSeparator ());
		}

		private void Component_Click (object sender, EventArgs e) {
			var Item = (sender as ToolStripMenuItem);
			if (Item != null) {
				// Assigning SelectedText replaces the current selection, or inserts at the caret
				// when nothing is selected.
				txtFilenamePattern.SelectedText = (string)Item.Tag;
			}
		}

		private void bttnControlMenu_Click (object sender, EventArgs e) {
			// Opens the menu just below the button's bottom-left corner.
			cmsComponents.Show (this.bttnControlMenu, 0, bttnControlMenu.Height);
		}

		private void txtFilenamePattern_TextChanged (object sender, EventArgs e) {
			RaiseFileNamePatternChanged ();
		}

		protected override void Dispose (bool disposing) {
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		// ReSharper disable once InconsistentNaming
		private void InitializeComponent () {
			components = new Container ();
			bttnControlMenu = new Button ();
			txtFilenamePattern = new TextBox ();
			lblLabel = new Label ();
			// The menu is registered with components, so Dispose also disposes it along with the
			// items added later.
			cmsComponents = new ContextMenuStrip (components);
			SuspendLayout ();
			bttnControlMenu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			bttnControlMenu.Image = Properties.Resources.AddComponent;
			bttnControlMenu.Location = new Point (283, 1);
			bttnControlMenu.Name = "bttnControlMenu";
			bttnControlMenu.Size = new Size (41, 23);
			bttnControlMenu.TabIndex = 2;
			bttnControlMenu.UseVisualStyleBackColor = true;
			bttnControlMenu.Click += bttnControlMenu_Click;
			txtFilenamePattern.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtFilenamePattern.Location = new Point (97, 3);
			txtFilenamePattern.Name = "txtFilenamePattern";
			txtFilenamePattern.Size = new Size (180, 20);
			txtFilenamePattern.TabIndex = 1;
			txtFilenamePattern.TextChanged += txtFilenamePattern_TextChanged;
			lblLabel.AutoSize = true;
			lblLabel.Location = new Point (3, 6);
			lblLabel.Name = "lblLabel";
			lblLabel.Size = new Size (88, 13);
			lblLabel.TabIndex = 0;
			lblLabel.Text = "Filename pattern:";
			cmsComponents.Name = "cmsComponents";
			cmsComponents.Size = new Size (61, 4);
			AutoScaleDimensions = new SizeF (6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add (lblLabel);
			Controls.Add (txtFilenamePattern);
			Controls.Add (bttnControlMenu);
			Name = "ccFilePattern";
			Size = new Size (327, 27);
			ResumeLayout (false);
			PerformLayout ();

		}
	}
}
