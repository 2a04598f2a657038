using System;

using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI.Editors;

using SimulatedStreams.Streams;

namespace SimulatedStream.Editor
{
	/// <summary>
	/// Service class that creates and manages the virtual stream editors.
	/// </summary>
	class VirtualStreamManagerEditorService : IVirtualStreamManagerEditor
	{
		/// <summary>
		/// Null whenever no editor is open; set only by CreateEditor and cleared only by
		/// Editor_FormClosed.
		/// </summary>
		private frmVirtualStreamManager m_ActiveEditor = null;

		private readonly VirtualStreamManager m_VirtualSourceManager = null;
		private readonly SerialSourceManager m_SerialSourceManager = null;

		/// <summary>
		/// Constructs the service base on the Serial and Virtual source managers.
		/// </summary>
		/// <param name="ssm"></param>
		/// <param name="vsm"></param>
		/// <exception cref="ArgumentNullException">The source managers cannot be null</exception>
		public VirtualStreamManagerEditorService(SerialSourceManager ssm, VirtualStreamManager vsm)
		{
			// Both managers are handed to every editor created later, so a null is rejected here
			// rather than when the editor opens.
			if (ssm is null)
			{
				throw new ArgumentNullException(nameof(ssm));
			}
			m_SerialSourceManager = ssm;

			if (vsm is null)
			{
				throw new ArgumentNullException(nameof(vsm));
			}
			m_VirtualSourceManager = vsm;
		}

		/// <summary>
		/// Brings up the virutal stream editor.
		/// </summary>
		public void EditSources()
		{
			// Only allow one editor to be created at a time.  If it already exists, then just bring it forward
			if (m_ActiveEditor == null)
			{
				CreateEditor();
			}
			else
			{
				// If it is opened but minimized, then pop the window back up before bringing forward to activate
				if (m_ActiveEditor.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				{
					// Activate alone does not restore a minimized form, so the window state is
					// reset first.
					m_ActiveEditor.WindowState = System.Windows.Forms.FormWindowState.Normal;
				}

				m_ActiveEditor.Activate();
			}
		}

		/// <summary>
		/// Creats the editor and shows it.
		/// </summary>
		private void CreateEditor()
		{
			m_ActiveEditor = new frmVirtualStreamManager(m_SerialSourceManager, m_VirtualSourceManager);
			// Subscribe before Show so a close can never go unobserved and leave a stale reference
			// that blocks new editors.
			m_ActiveEditor.FormClosed += Editor_FormClosed;
			// Show is modeless, so this returns at once and the editor stays open alongside the
			// caller.
			m_ActiveEditor.Show();
		}

		/// <summary>
		/// Event handler to ensure the form is disposed and removed when the user closes the form by hand.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Editor_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (m_ActiveEditor != null)
			{
				m_ActiveEditor.Dispose();
			}

			// Clearing the field is what lets the next EditSources call build a fresh editor
			// instead of activating a disposed form.
			m_ActiveEditor = null;
		}
	}
}
