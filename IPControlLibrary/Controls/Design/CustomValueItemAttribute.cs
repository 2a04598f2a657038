using System;

namespace IPControlLibrary.Controls.Design
{
	/// <summary>
	/// Supplies an example value for a custom value item
	/// </summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
	internal sealed class CustomValueItemAttribute : Attribute
	{
		/// <summary>
		/// Several of these may sit on one target, since AllowMultiple is set.
		/// </summary>
		public CustomValueItemAttribute(string strExample)
		{
			m_strExample = strExample;
		}

		/// <summary>
		/// The example value
		/// </summary>
		public string Example
		{
			get { return m_strExample; }
		}

		private readonly string m_strExample;
	}
}
