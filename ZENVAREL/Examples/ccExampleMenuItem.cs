/*
 * One row of the examples menu: it shows an example's title beside three buttons, each enabled
 * only when the item has the files it opens. Every click raises OpenExample with the item and two
 * flags: the Arduino button passes false,true, the MegunoLink button true,false, and the combined
 * button and the title label both pass true,true.
 */
using System;
using System.Windows.Forms;

namespace ZENVAREL.Examples {
	public partial class ccExampleMenuItem : UserControl {
		private readonly ExampleItem m_Item;

		internal ccExampleMenuItem(ExampleItem Item) {
			m_Item = Item ?? throw new ArgumentNullException("Item");
			InitializeComponent();

			BackColor = ProfessionalColors.ToolStripDropDownBackground;
			AutoSize = true;

			lblExampleName.Text = m_Item.Title;
			bttnOpenArduinoExample.Enabled = m_Item.HasArduinoFile;
			bttnOpenMegunoLinkExample.Enabled = m_Item.HasMegunoLinkFile;
			// The combined button needs both files, so it is disabled if either one is missing.
			bttnOpenBothExamples.Enabled = m_Item.HasMegunoLinkFile && m_Item.HasArduinoFile;
			ttMenuItem.SetToolTip(lblExampleName, m_Item.Title);
		}

		public event EventHandler<ExampleEventArgs> OpenExample;

		/// <summary>
		/// All three buttons and the label are wired to this handler, so hovering any part of the
		/// row highlights the title.
		/// </summary>
		private void lblSource_MouseEnter(object sender, EventArgs e) {
			lblExampleName.BackColor = ProfessionalColors.MenuItemSelected;
		}

		private void lblSource_MouseLeave(object sender, EventArgs e) {
			lblExampleName.BackColor = ProfessionalColors.ToolStripDropDownBackground;
		}

		private void bttnOpenArduinoExample_Click(object sender, EventArgs e) {
			OpenExample?.Invoke(this, new ExampleEventArgs(m_Item, false, true));
		}

		private void bttnOpenMegunoLinkExample_Click(object sender, EventArgs e) {
			OpenExample?.Invoke(this, new ExampleEventArgs(m_Item, true, false));
		}

		private void bttnOpenBothExamples_Click(object sender, EventArgs e) {
			OpenExample?.Invoke(this, new ExampleEventArgs(m_Item, true, true));
		}

		private void lblExampleName_Click(object sender, EventArgs e) {
			OpenExample?.Invoke(this, new ExampleEventArgs(m_Item, true, true));
		}
	}
}
