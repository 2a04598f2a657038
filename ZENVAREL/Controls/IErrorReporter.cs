namespace ZENVAREL.Controls
{
	/// <summary>
	/// Somewhere to show errors and information messages to the user (the main window's status
	/// strip, or a visualizer that passes them on).
	/// </summary>
	public interface IErrorReporter
	{
		void ShowError(string strMessage);

		void ShowInfo(string strMessage, bool bAddToHistory);
	}
}
