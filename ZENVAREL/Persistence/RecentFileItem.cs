using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// One line of a start page list: a link showing a file's name (or any Label) with an optional
	/// pin button. The right-click menu offers to open, pin and, when RemoveItem is handled,
	/// remove the item.
	/// </summary>
	public partial class RecentFileItem : UserControl
	{
		private const string c_strPinned = "\u25CF";
		private const string c_strUnpinned = "\u25CB";

		private string m_strFilePath;
		private bool m_bPinned;

		public event EventHandler FilenameClicked;
		public event EventHandler PinnedClicked;
		public event EventHandler RemoveItem;

		public RecentFileItem()
		{
			InitializeComponent();
			UpdatePin();
		}

		public RecentFileItem(string strFilePath) : this()
		{
			FilePath = strFilePath;
		}

		/// <summary>
		/// Setting the path shows the file's name and gives the full path as the tooltip.
		/// </summary>
		public string FilePath
		{
			get { return m_strFilePath; }
			set
			{
				m_strFilePath = value;
				Label = Path.GetFileNameWithoutExtension(value ?? string.Empty);
				SetTooltip(value);
			}
		}

		public string Label
		{
			get { return lnkName.Text; }
			set { lnkName.Text = value; }
		}

		public void SetTooltip(string strTooltip)
		{
			ttItem.SetToolTip(lnkName, strTooltip);
		}

		public bool PinEnabled
		{
			get { return lblPin.Visible; }
			set
			{
				lblPin.Visible = value;
				mnuPin.Visible = value;
			}
		}

		public bool Pinned
		{
			get { return m_bPinned; }
			set
			{
				m_bPinned = value;
				UpdatePin();
			}
		}

		/// <summary>
		/// The colour of the link while the mouse is over it.
		/// </summary>
		public Color HighlightColor
		{
			get { return lnkName.ActiveLinkColor; }
			set { lnkName.ActiveLinkColor = value; }
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			lnkName.LinkColor = ForeColor;
			lblPin.ForeColor = ForeColor;
		}

		private void UpdatePin()
		{
			lblPin.Text = m_bPinned ? c_strPinned : c_strUnpinned;
			ttItem.SetToolTip(lblPin, m_bPinned ? "Unpin from this list" : "Pin to this list");
			mnuPin.Text = m_bPinned ? "Unpin from list" : "Pin to list";
		}

		private void lnkName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				FilenameClicked?.Invoke(this, EventArgs.Empty);
		}

		private void lnkName_MouseEnter(object sender, EventArgs e)
		{
			lnkName.LinkColor = HighlightColor;
		}

		private void lnkName_MouseLeave(object sender, EventArgs e)
		{
			lnkName.LinkColor = ForeColor;
		}

		private void lblPin_Click(object sender, EventArgs e)
		{
			PinnedClicked?.Invoke(this, EventArgs.Empty);
		}

		private void cmsItem_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			mnuRemove.Visible = RemoveItem != null;
		}

		private void mnuOpen_Click(object sender, EventArgs e)
		{
			FilenameClicked?.Invoke(this, EventArgs.Empty);
		}

		private void mnuPin_Click(object sender, EventArgs e)
		{
			PinnedClicked?.Invoke(this, EventArgs.Empty);
		}

		private void mnuRemove_Click(object sender, EventArgs e)
		{
			RemoveItem?.Invoke(this, EventArgs.Empty);
		}
	}
}
