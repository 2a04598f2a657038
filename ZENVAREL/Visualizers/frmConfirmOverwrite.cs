using System.Collections.Generic;
using System.Windows.Forms;

using ZENVAREL.Communications;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Lists the operations whose target already exists. Overwrite answers OK, Skip answers
	/// Ignore (the others still run) and Cancel drops them all.
	/// </summary>
	public partial class frmConfirmOverwrite : Form
	{
		public frmConfirmOverwrite(IEnumerable<IFileOperation> Operations)
		{
			InitializeComponent();
			foreach (IFileOperation op in Operations)
			{
				lbFiles.Items.Add(op.Description.Name);
			}
		}
	}
}
