using System;

namespace ZENVAREL.Policy
{
	/// <summary>
	/// Marks a class as policy data and gives the id under which its policies are stored in a
	/// project.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class PolicyDataAttribute : Attribute
	{
		public PolicyDataAttribute(string strId)
		{
			Id = strId;
		}

		public string Id { get; }
	}
}
