using System;
using System.Windows.Forms;
using ZENVAREL.Visualizers.Policies;

namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// The shared part of a source's panel in the Connection Manager: it tells the manager when the
	/// user changed the source, removes the source, and unhooks the panel's source events when the
	/// panel is disposed.
	/// </summary>
	public class ccEditorBase : UserControl
		{
		private readonly SerialSourceManager m_SourceManager;

		public ccEditorBase(SerialSourceManager SourceManager)
			{
			m_SourceManager = SourceManager ?? throw new ArgumentNullException(nameof(SourceManager));
			}

		public event EventHandler SourceModified;

		public Control UI => this;

		public virtual void ApplyPolicies(bool bDisablePolicies, SourceManagerPolicyData PolicyData)
			{
			}

		/// <summary>
		/// Unhooks the handlers the panel added to its source.
		/// </summary>
		protected virtual void DisconnectEvents()
			{
			}

		protected void RaiseSourceModified()
			{
			SourceModified?.Invoke(this, EventArgs.Empty);
			}

		protected void RemoveSource(SerialSource Source)
			{
			m_SourceManager.RemoveSource(Source);
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing)
				DisconnectEvents();
			base.Dispose(disposing);
			}
		}
	}
