namespace ZENVAREL.Content
{
	/// <summary>
	/// A trial whose start is recorded when its lifetime is first asked for.
	/// </summary>
	public class OnDemandContentManager : ContentManager
	{
		public OnDemandContentManager(string strId, int nDays) : base(strId, nDays, false)
		{
		}
	}
}
