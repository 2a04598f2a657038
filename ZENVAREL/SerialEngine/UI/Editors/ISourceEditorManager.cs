using System.Collections.Generic;

namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// Builds source panels and knows which kinds of source the user can add.
	/// </summary>
	public interface ISourceEditorManager
		{
		ISourceEditor CreateAdvancedPanelFor(SerialSource Source);

		IEnumerable<ICreatableSources> GetCreatableSources();
		}

	/// <summary>
	/// A group of entries in the Add Connection menu.
	/// </summary>
	public interface ICreatableSources
		{
		IEnumerable<SourceCreator> GetCreatableSourcesSnapshot();
		}
	}
