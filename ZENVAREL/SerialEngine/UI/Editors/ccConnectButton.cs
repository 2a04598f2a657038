/*
 * A CheckBox used as a connect/disconnect button for one SerialSource. Setting Source moves the
 * ConnectionStateChanged subscription to the new source. Every state change and every click ends
 * in UpdateState, which derives Enabled, Checked and the caption from the source.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENVAREL.SerialEngine.UI.Editors
	{
	/// <summary>
	/// A push button that connects its source, or disconnects it while connected; it shows the
	/// source's state as pressed or not.
	/// </summary>
	public class ccConnectButton : CheckBox
		{
		private SerialSource m_Source;

		public ccConnectButton()
			{
			UpdateState();
			}

		[DefaultValue(null), Browsable(false)]
		public SerialSource Source
			{
			get => m_Source;
			set
				{
				// The handler is detached from the old source first, so a replaced source no
				// longer updates this button.
				if (m_Source != null)
					m_Source.ConnectionStateChanged -= Source_ConnectionStateChanged;
				m_Source = value;
				if (m_Source != null)
					m_Source.ConnectionStateChanged += Source_ConnectionStateChanged;
				UpdateState();
				}
			}

		private void UpdateState()
			{
			bool bConnected = m_Source != null && m_Source.IsConnected;
			Enabled = m_Source != null;
			Checked = bConnected;
			Text = bConnected ? "Disconnect" : "Connect";
			}

		private void Source_ConnectionStateChanged(object sender, ConnectionStateChanged e)
			{
			UpdateState();
			}

		/// <summary>
		/// This handler is async void, so nothing awaits it. Failures from Disconnect or
		/// ConnectAsync are caught here and shown in a message box.
		/// </summary>
		protected override async void OnClick(EventArgs e)
			{
			base.OnClick(e);
			if (m_Source == null)
				return;
			try
				{
				if (m_Source.IsConnected)
					m_Source.Disconnect();
				else
					await m_Source.ConnectAsync();
				}
			catch (Exception Error)
				{
				MessageBox.Show(this, Error.Message, m_Source.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			// This runs after both success and failure, so the pressed state matches the source's
			// actual state.
			UpdateState();
			}

		protected override void Dispose(bool disposing)
			{
			// Clearing Source detaches the event handler, so the source no longer calls into a
			// disposed button.
			if (disposing)
				Source = null;
			base.Dispose(disposing);
			}
		}
	}
