namespace ZENVAREL.Dialog
{
	/// <summary>
	/// An object shown in a list under a name.
	/// </summary>
	public class NamedObject
	{
		private readonly string m_strName;

		public NamedObject(string strName, object Object)
		{
			m_strName = strName;
			this.Object = Object;
		}

		public object Object { get; }

		public override string ToString() => m_strName;
	}
}
