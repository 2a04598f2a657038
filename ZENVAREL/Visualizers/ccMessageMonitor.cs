using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Controls;
using ZENVAREL.Controls.Stream;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Shows the text of MESSAGE commands, one tab per channel, and writes each channel's data to
	/// the log file the device names. The handlers call from the decoder's thread, so every command
	/// is carried out, in order, on the UI thread.
	/// </summary>
	[Visualizer(VisualizerId, "Message Monitor")]
	[System.ComponentModel.Description("Shows the text of the messages sent to each channel and writes it to log files")]
	public class ccMessageMonitor : ccDestinationVisualizer, IMessageStream, IInteractiveMessageStream, ILogFile
	{
		public const string VisualizerId = "MessageMonitor";

		private readonly TabControl tcChannels;
		private readonly Dictionary<string, StreamViewer> m_Viewers = new Dictionary<string, StreamViewer>();

		/// <summary>
		/// Log file name and open writer (null while stopped) per channel; the empty channel logs
		/// every channel.
		/// </summary>
		private readonly Dictionary<string, string> m_LogFiles = new Dictionary<string, string>();
		private readonly Dictionary<string, StreamWriter> m_LogWriters = new Dictionary<string, StreamWriter>();

		public ccMessageMonitor()
			: this(new TabControl { Dock = DockStyle.Fill })
		{
		}

		private ccMessageMonitor(TabControl Channels)
			: base(Channels)
		{
			tcChannels = Channels;
		}

		protected override void RegisterDestinations(SerialSource Source)
		{
			Source.DataDestinations.Register<IMessageStream>(this);
			Source.DataDestinations.Register<IInteractiveMessageStream>(this);
			Source.DataDestinations.Register<ILogFile>(this);
		}

		protected override void Cleanup()
		{
			foreach (string strLog in ChannelsOf(string.Empty))
				CloseLog(strLog);
			base.Cleanup();
		}

		/// <summary>
		/// The text shown for a channel (empty when nothing arrived on it).
		/// </summary>
		public string GetChannelText(string strChannel)
		{
			return m_Viewers.TryGetValue(strChannel, out StreamViewer Viewer) ? Viewer.GetText() : string.Empty;
		}

		public void ProcessMessage(IDataContext Context, string strChannel, string strMessage, MessageDirection Direction = MessageDirection.Received)
		{
			OnUIThread(() =>
			{
				ViewerFor(strChannel).AppendLine(strMessage, Direction == MessageDirection.Sent ? SerialData.DataDirection.Sent : SerialData.DataDirection.Received);
				foreach (string strLog in new[] { strChannel, string.Empty }.Distinct())
				{
					if (m_LogWriters.TryGetValue(strLog, out StreamWriter Writer) && Writer != null)
						Writer.WriteLine(strMessage);
				}
			});
		}

		public void Speak(IDataContext Context, string strChannel, string strMessage)
		{
			OnUIThread(() => ViewerFor(strChannel).AppendLine(strMessage, SerialData.DataDirection.Received));
		}

		public void Clear(IDataContext Context, string strChannel)
		{
			OnUIThread(() => ViewerFor(strChannel).Clear());
		}

		public void LogTo(string strChannel, string strFilename)
		{
			OnUIThread(() =>
			{
				CloseLog(strChannel);
				m_LogFiles[strChannel] = strFilename;
				OpenLog(strChannel);
			});
		}

		public void StartLogging(string strChannel)
		{
			OnUIThread(() =>
			{
				if (!m_LogWriters.TryGetValue(strChannel, out StreamWriter Writer) || Writer == null)
					OpenLog(strChannel);
			});
		}

		public void StopLogging(string strChannel)
		{
			OnUIThread(() =>
			{
				foreach (string strLog in ChannelsOf(strChannel))
					CloseLog(strLog);
			});
		}

		public void Flush(string strChannel)
		{
			OnUIThread(() =>
			{
				foreach (string strLog in ChannelsOf(strChannel))
					m_LogWriters[strLog]?.Flush();
			});
		}

		/// <summary>
		/// Opens the channel's log file for appending; a channel with no file set logs nothing.
		/// </summary>
		private void OpenLog(string strChannel)
		{
			if (m_LogFiles.TryGetValue(strChannel, out string strFilename))
			{
				try
				{
					m_LogWriters[strChannel] = new StreamWriter(strFilename, true);
				}
				catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
				{
					ShowWarning(string.Format("Can't open log file '{0}': {1}", strFilename, ex.Message));
				}
			}
		}

		private void CloseLog(string strChannel)
		{
			if (m_LogWriters.TryGetValue(strChannel, out StreamWriter Writer))
			{
				Writer?.Dispose();
				m_LogWriters[strChannel] = null;
			}
		}

		/// <summary>
		/// An empty channel name stands for every channel's log.
		/// </summary>
		private IEnumerable<string> ChannelsOf(string strChannel)
		{
			return string.IsNullOrEmpty(strChannel) ? m_LogWriters.Keys.ToList() : m_LogWriters.ContainsKey(strChannel) ? new List<string> { strChannel } : new List<string>();
		}

		private StreamViewer ViewerFor(string strChannel)
		{
			if (!m_Viewers.TryGetValue(strChannel, out StreamViewer Viewer))
			{
				Viewer = new StreamViewer { Dock = DockStyle.Fill };
				var tp = new TabPage(string.IsNullOrEmpty(strChannel) ? "Default" : strChannel);
				tp.Controls.Add(Viewer);
				tcChannels.TabPages.Add(tp);
				m_Viewers.Add(strChannel, Viewer);
			}
			return Viewer;
		}

	}
}
