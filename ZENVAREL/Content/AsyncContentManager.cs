namespace ZENVAREL.Content
{
	/// <summary>
	/// The trial of the second test group (T2 = 1); it keeps its own start under its own id.
	/// </summary>
	public class AsyncContentManager : ContentManager
	{
		public AsyncContentManager(string strId, int nDays) : base(strId, nDays, false)
		{
		}
	}
}
