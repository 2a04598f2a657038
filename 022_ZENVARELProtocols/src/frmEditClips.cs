using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENVAREL.Protocols
{
	/// <summary>
	/// Edits the audio clip list: one row per clip, its name and its sound file.
	/// </summary>
	public partial class frmEditClips : Form
	{
		public frmEditClips(IDictionary<string, string> Clips)
		{
			InitializeComponent();
			foreach (KeyValuePair<string, string> Clip in Clips)
				dgvClips.Rows.Add(Clip.Key, Clip.Value);
		}

		/// <summary>
		/// The clips as edited; rows without a name or file are left out.
		/// </summary>
		public Dictionary<string, string> Clips
		{
			get
			{
				var Result = new Dictionary<string, string>();
				foreach (DataGridViewRow Row in dgvClips.Rows)
				{
					if (Row.Cells[0].Value is string strName && Row.Cells[1].Value is string strFile && strName != "" && strFile != "")
						Result[strName] = strFile;
				}
				return Result;
			}
		}
	}
}
