namespace ZENVAREL.SerialEngine.UI
	{
	/// <summary>
	/// Shows the place where the user sets up connections.
	/// </summary>
	public interface ISerialSourceEditor
		{
		void Show();
		}
	}
