/*
 * A dialog that lists every source in SortedSources order as a check box, ticked when its id is in
 * AutoConnectSourceIds. After OK, AutoConnectSourceIds returns the ticked ids in list order.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.SerialEngine.UI
{
	/// <summary>
	/// Lets the user tick the sources that connect when the project is loaded.
	/// </summary>
	public class frmSelectAutoConnect : Form
	{
		private Label lblPrompt;
		private CheckedListBox clbSources;
		private Button bttnOK;
		private Button bttnCancel;

		public frmSelectAutoConnect(SerialSourceManager SourceManager)
		{
			InitializeComponent();
			int[] anAutoConnectIds = SourceManager.AutoConnectSourceIds;
			foreach (SerialSource Source in SourceManager.SortedSources)
			{
				// The items are the SerialSource objects themselves, so the list shows their
				// ToString text and the property can cast them back.
				clbSources.Items.Add(Source, anAutoConnectIds.Contains(Source.Id));
			}
		}

		/// <summary>
		/// The ids of the ticked sources.
		/// </summary>
		public int[] AutoConnectSourceIds => clbSources.CheckedItems.Cast<SerialSource>().Select(x => x.Id).ToArray();

		private void InitializeComponent()
		{
			lblPrompt = new Label();
			clbSources = new CheckedListBox();
			bttnOK = new Button();
			bttnCancel = new Button();
			SuspendLayout();
			lblPrompt.AutoSize = true;
			lblPrompt.Location = new Point(12, 9);
			lblPrompt.Name = "lblPrompt";
			lblPrompt.Size = new Size(247, 13);
			lblPrompt.TabIndex = 0;
			lblPrompt.Text = "Connect these connections when the project loads:";
			clbSources.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			clbSources.CheckOnClick = true;
			clbSources.IntegralHeight = false;
			clbSources.Location = new Point(12, 28);
			clbSources.Name = "clbSources";
			clbSources.Size = new Size(280, 154);
			clbSources.TabIndex = 1;
			bttnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnOK.DialogResult = DialogResult.OK;
			bttnOK.Location = new Point(136, 190);
			bttnOK.Name = "bttnOK";
			bttnOK.Size = new Size(75, 23);
			bttnOK.TabIndex = 2;
			bttnOK.Text = "OK";
			bttnOK.UseVisualStyleBackColor = true;
			bttnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			bttnCancel.DialogResult = DialogResult.Cancel;
			bttnCancel.Location = new Point(217, 190);
			bttnCancel.Name = "bttnCancel";
			bttnCancel.Size = new Size(75, 23);
			bttnCancel.TabIndex = 3;
			bttnCancel.Text = "Cancel";
			bttnCancel.UseVisualStyleBackColor = true;
			AcceptButton = bttnOK;
			CancelButton = bttnCancel;
			ClientSize = new Size(304, 225);
			Controls.Add(lblPrompt);
			Controls.Add(clbSources);
			Controls.Add(bttnOK);
			Controls.Add(bttnCancel);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSelectAutoConnect";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Set Auto-connect";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
