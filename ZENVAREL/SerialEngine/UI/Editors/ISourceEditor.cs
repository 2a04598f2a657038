using System;
using System.Windows.Forms;
using ZENVAREL.Visualizers.Policies;

namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// A source's panel in the Connection Manager.
	/// </summary>
	public interface ISourceEditor
		{
		/// <summary>
		/// Hides or locks what the policy forbids, unless policies are disabled.
		/// </summary>
		void ApplyPolicies(bool bDisablePolicies, SourceManagerPolicyData PolicyData);

		SerialSource Source { get; }

		/// <summary>
		/// Raised when the user changes the source through the panel.
		/// </summary>
		event EventHandler SourceModified;

		Control UI { get; }
		}
	}
