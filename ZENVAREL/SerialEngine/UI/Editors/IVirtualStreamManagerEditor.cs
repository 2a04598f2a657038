namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// Opens the editor for the virtual (simulated) streams.
	/// </summary>
	public interface IVirtualStreamManagerEditor
		{
		void EditSources();
		}
	}
