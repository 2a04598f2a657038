using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ZENVAREL.Protocols
{
	/// <summary>
	/// Edits the audio clip list: one row per clip, its name (edited in place) and, in the row's
	/// tag, its wave data. Clips are added from .wav files and removed by row.
	/// </summary>
	public partial class frmEditClips : Form
	{
		public frmEditClips(IDictionary<string, byte[]> Clips)
		{
			InitializeComponent();
			foreach (KeyValuePair<string, byte[]> Clip in Clips)
				dgvClips.Rows[dgvClips.Rows.Add(Clip.Key)].Tag = Clip.Value;
		}

		/// <summary>
		/// The clips as edited; rows without a name are left out.
		/// </summary>
		public Dictionary<string, byte[]> Clips
		{
			get
			{
				var Result = new Dictionary<string, byte[]>();
				foreach (DataGridViewRow Row in dgvClips.Rows)
				{
					if (Row.Cells[0].Value is string strName && strName != "")
						Result[strName] = (byte[])Row.Tag;
				}
				return Result;
			}
		}

		/// <summary>
		/// Adds the wave file as a clip named after the file.
		/// </summary>
		internal void AddClip(string strFile)
		{
			dgvClips.Rows[dgvClips.Rows.Add(Path.GetFileNameWithoutExtension(strFile))].Tag = File.ReadAllBytes(strFile);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog() { Filter = "Wave files (*.wav)|*.wav" })
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
					AddClip(dlg.FileName);
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (dgvClips.CurrentRow != null)
				dgvClips.Rows.Remove(dgvClips.CurrentRow);
		}
	}
}
