/*
 * A status strip that shows colored messages and keeps a bounded history of them. ShowInfo and
 * ShowError set the label text and color through ShowMessage, append to a queue capped at 200
 * entries, and start a timer. The first tick after 300 ms resets the color and switches the timer
 * to 600000 ms; the tick after that restores the ready text. The split button and its Show history
 * item open a history dialog over the shared queue. An Ignore result from that dialog clears both
 * the message and the history.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace ZENVAREL.Controls {
	using Controls.Dialog;

	using ZENVAREL.Forms;
	using System.Collections.Generic;

	public class ccErrorStatusStrip : StatusStrip, IErrorReporter {
		#region UI Controls
		private ToolStripStatusLabel sslMessages;
		private Timer tmrErrorMessage;
		private ToolStripSplitButton tsbErrorHistoryMenu;
		private ToolStripMenuItem mnuShowHistory;
		private ToolStripMenuItem mnuClearHistory;
		private IContainer m_Components;
		#endregion

		#region Constants
		const int ColorChangeInterval = 300;
        const int RestoreReadyMessageInterval = 600000;
        const int c_nMaxHistoryLength = 200;
		#endregion

		#region Properties
		/// <summary>
		/// A FIFO of shown messages that the history dialog reads directly.
		/// </summary>
		private Queue<TimeStampedMessage> m_MessageHistory = new Queue<TimeStampedMessage>();
		#endregion

		#region Constructor
		public ccErrorStatusStrip () {
			InitializeComponent ();
		}

		private void InitializeComponent () {
			m_Components = new Container ();
			mnuClearHistory = new ToolStripMenuItem ();
			SuspendLayout ();
			// The timer is registered in m_Components, so Dispose releases it.
			tmrErrorMessage = new Timer(m_Components)
			{
				Interval = ColorChangeInterval
			};
			tmrErrorMessage.Tick += tmrErrorMessage_Tick;
			mnuShowHistory = new ToolStripMenuItem
			{
				Name = "mnuShowHistory",
				Size = new Size(152, 22),
				Image = Properties.Resources.Error,
				Text = "Show history"
			};
			mnuShowHistory.Click += mnuShowHistory_Click;
			mnuClearHistory.Name = "mnuClearHistory";
			mnuClearHistory.Size = new Size(152, 22);
			mnuClearHistory.Text = "Clear history";
			mnuClearHistory.Click += mnuClearHistory_Click;
			tsbErrorHistoryMenu = new ToolStripSplitButton
			{
				DisplayStyle = ToolStripItemDisplayStyle.Image,
				Image = Properties.Resources.OK,
				ImageTransparentColor = Color.Magenta,
				Name = "tsbErrorHistoryMenu",
				Size = new Size(32, 20),
				Text = "Error History"
			};
			tsbErrorHistoryMenu.DropDownItems.AddRange(new ToolStripItem[] {
				mnuShowHistory,
				mnuClearHistory
			});
			tsbErrorHistoryMenu.ButtonClick += tsbErrorHistoryMenu_ButtonClick;
			sslMessages = new ToolStripStatusLabel
			{
				BackColor = SystemColors.Control,
				DisplayStyle = ToolStripItemDisplayStyle.Text,
				Name = "sslMessages",
				Size = new Size(461, 17),
				Spring = true,
				Text = Properties.Resources.ESB_Default,
				TextAlign = ContentAlignment.MiddleLeft
			};
			Items.AddRange(new ToolStripItem[] {
				tsbErrorHistoryMenu,
				sslMessages
			});
			Location = new Point(0, 462);
			Size = new Size(476, 22);
			SizingGrip = true;
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && m_Components != null) {
				m_Components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Event Handlers
		private void ShowHistory () {
			using (var dlg = new frmErrorHistory(m_MessageHistory)) {
				// Ignore from the history dialog means clear: the label returns to ready and the
				// queue is emptied.
				if (dlg.ShowDialog () == DialogResult.Ignore) {
					ClearErrors (true);
				}
			}
		}

		/// <summary>
		/// Unlike ShowError, this does not marshal to the UI thread, so callers on other threads
		/// must invoke it themselves.
		/// </summary>
		public void ShowInfo (string strMessage, bool bAddToHistory = true) {
			ShowMessage (strMessage, StatusMessageType.Information);
			if (bAddToHistory) AddToHistory(strMessage);
		}

		public void ShowError (string strMessage) {
			// Calls from another thread are reposted asynchronously to the UI thread, so this
			// returns before the message appears.
			if (InvokeRequired) {
				BeginInvoke (new Action (
					() => {
						ShowError (strMessage);
					}
				));
				return;
			}

			ShowMessage(strMessage, StatusMessageType.Error);
			AddToHistory(strMessage);
		}

		private void AddToHistory(string strMessage)
		{
			m_MessageHistory.Enqueue(new TimeStampedMessage(strMessage));
			// For example, the 201st message makes Count 201, the oldest entry is dequeued, and
			// 200 remain.
			if (m_MessageHistory.Count > c_nMaxHistoryLength)
				m_MessageHistory.Dequeue();

		}


	    public void ClearErrors (bool bClearHistory) {
			ShowReadyMessage ();
			if (bClearHistory) {
				m_MessageHistory.Clear ();
			}
		}

		private void ShowMessage (string strMessage, StatusMessageType MsgType) {
			sslMessages.Text = strMessage;
			// Resetting Interval restarts the two-phase cycle, so a message arriving during the
			// long phase gets a fresh 300 ms highlight.
			tmrErrorMessage.Interval = ColorChangeInterval;
			tmrErrorMessage.Enabled = true;
			switch (MsgType) {
				case StatusMessageType.Information:
					sslMessages.BackColor = Color.LightGreen;
					break;
				case StatusMessageType.Warning:
					sslMessages.BackColor = Color.SandyBrown;
					break;
				case StatusMessageType.Error:
				// Error, and any type not listed, uses light red.
				default:
					sslMessages.BackColor = Color.FromArgb (255, 192, 192);
					break;
			}
		}

		void ShowReadyMessage () {
			sslMessages.Text = "Ready.";
			sslMessages.BackColor = SystemColors.Control;
			tmrErrorMessage.Enabled = false;
		}

		private void tmrErrorMessage_Tick (object sender, EventArgs e) {
			// Interval doubles as the phase flag: 600000 means the highlight has already faded and
			// the message is now expiring.
			if (tmrErrorMessage.Interval == RestoreReadyMessageInterval) {
				tmrErrorMessage.Enabled = false;
				ShowReadyMessage ();
			} else {
				tmrErrorMessage.Interval = RestoreReadyMessageInterval;
				sslMessages.BackColor = SystemColors.Control;
			}
		}

		private void tsbErrorHistoryMenu_ButtonClick (object sender, EventArgs e) {
			ShowHistory ();
		}

		/// <summary>
		/// Same effect as ClearErrors(true).
		/// </summary>
		private void mnuClearHistory_Click(object sender, EventArgs e) {
			m_MessageHistory.Clear();
			ShowReadyMessage();
		}

		private void mnuShowHistory_Click (object sender, EventArgs e) {
			ShowHistory ();
		}
        #endregion
    }
}
