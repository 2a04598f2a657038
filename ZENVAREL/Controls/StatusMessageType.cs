namespace ZENVAREL.Controls
{
	/// <summary>
	/// Kind of message shown on the status strip; sets its colour.
	/// </summary>
	public enum StatusMessageType
	{
		Information,
		Warning,
		Error
	}
}
