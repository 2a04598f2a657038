using System.ComponentModel;
using System.Drawing;

namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// Creates a new source of one kind for the user, asking for what it needs (a file, a port).
	/// Returns null when the user cancels.
	/// </summary>
	public abstract class SourceCreator
		{
		protected SourceCreator(Image Image)
			{
			this.Image = Image;
			}

		public Image Image { get; }

		/// <summary>
		/// The text of the source's item in the Add Connection menu.
		/// </summary>
		public string Label { get; set; }

		public abstract SerialSource Create(SerialSourceManager SourceManager, ISite Site);
		}
	}
