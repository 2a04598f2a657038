namespace ZENVAREL.Documentation
{
	/// <summary>
	/// A documented item of a context: its id, the label shown for it and the group it is listed
	/// under (none when empty).
	/// </summary>
	public class DocItem
	{
		public DocItem(string strId, string strLabel, string strGroup)
		{
			Id = strId;
			Label = strLabel;
			Group = strGroup;
		}

		public string Id { get; }
		public string Label { get; }
		public string Group { get; }
	}
}
