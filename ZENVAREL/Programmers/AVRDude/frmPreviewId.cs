using System;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Shell;

namespace ZENVAREL.Programmers.AVRDude
{
	/// <summary>
	/// Shows the bytes an ID writer would write and where, without writing them.
	/// </summary>
	public partial class frmPreviewId : Form
	{
		public frmPreviewId(ushort uAddress, byte[] abyData)
		{
			InitializeComponent();
			this.ApplyDefaultIcon();

			txtAddress.Text = string.Format("0x{0:X4}", uAddress);
			txtData.Text = string.Join(" ", abyData.Select(x => x.ToString("X2")));
			txtText.Text = new string(abyData.Select(x => (x >= 0x20 && x < 0x7f) ? (char)x : '.').ToArray());
		}
	}
}
