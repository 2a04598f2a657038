namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// One row of a property table: a name, its value and an optional description.
	/// </summary>
	public class PropertyTableRowData
		{
		public string Name { get; set; }
		public string Value { get; set; }
		public string Description { get; set; }
		}
	}
