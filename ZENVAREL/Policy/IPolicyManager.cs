using System;

namespace ZENVAREL.Policy
{
	/// <summary>
	/// Policies restrict what the user may change in a project. Each policy data type is
	/// registered once; the project supplies the policies.
	/// </summary>
	public interface IPolicyManager
	{
		void RegisterPolicyDefinition<T>() where T : class, new();

		void RegisterPolicyDefinition<T>(Func<T> fnCreate) where T : class;

		/// <summary>
		/// Finds the policy of type T for the visualizer named strContentName, else the policy
		/// of type T for all visualizers. False when the project holds neither.
		/// </summary>
		bool TryGetPolicy<T>(out T Policy, string strContentName) where T : class;
	}
}
