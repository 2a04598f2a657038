using System;
using System.Text;
using System.Threading;

using ZENVAREL;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.Simulation;

namespace SimulatedStreams.Streams
{
	/// <summary>
	/// Plays its text into the source it supports while that source is connected, in blocks of
	/// BlockSize characters paced as the file source paces them (about 9600 baud). An inline
	/// command, ESC "delay N.", is not sent: it pauses playback for N milliseconds. At the end the
	/// stream starts again when it loops; otherwise it waits there until its position is moved.
	/// </summary>
	public class TextStream : IVirtualStream
	{
		private const char Command = '\u001B';
		private const string DelayCommand = "delay ";

		private readonly object m_oLock = new object();
		private string m_strName = "Text Stream";
		private string m_strContent = string.Empty;
		private int m_nPosition;
		private int m_nBlockSize = 20;
		private bool m_bLoop;
		private int m_nSupportedSource = -1;
		private ManualResetEvent m_evtAbort;
		private Thread m_Worker;

		public event EventHandler<EventValueArgs<string>> NameChanged;

		public string Name
		{
			get { return m_strName; }
			set
			{
				if (m_strName != value)
				{
					m_strName = value;
					NameChanged.Dispatch(this, value);
				}
			}
		}

		/// <summary>
		/// Id of the source the stream plays into; -1 for none.
		/// </summary>
		public int SupportedSource
		{
			get { lock (m_oLock) return m_nSupportedSource; }
			set { lock (m_oLock) m_nSupportedSource = value; }
		}

		public bool Loop
		{
			get { lock (m_oLock) return m_bLoop; }
			set { lock (m_oLock) m_bLoop = value; }
		}

		public int BlockSize
		{
			get { lock (m_oLock) return m_nBlockSize; }
			set { lock (m_oLock) m_nBlockSize = value; }
		}

		public string Content
		{
			get { lock (m_oLock) return m_strContent; }
			set { lock (m_oLock) m_strContent = value ?? string.Empty; }
		}

		/// <summary>
		/// The character of the content played next.
		/// </summary>
		public long Position
		{
			get { lock (m_oLock) return m_nPosition; }
			set { lock (m_oLock) m_nPosition = (int)value; }
		}

		public long MaxPosition
		{
			get { lock (m_oLock) return m_strContent.Length; }
		}

		public override string ToString() => m_strName;

		public void Start(SerialSourceManager Sources)
		{
			m_evtAbort = new ManualResetEvent(false);
			m_Worker = new Thread(() => Play(Sources, m_evtAbort)) { IsBackground = true, Name = "Text stream" };
			m_Worker.Start();
		}

		public void Stop()
		{
			m_evtAbort.Set();
			m_Worker.Join(500);
		}

		/// <summary>
		/// While the supported source is connected each step goes to it; otherwise the stream
		/// checks again every 100 ms.
		/// </summary>
		private void Play(SerialSourceManager Sources, ManualResetEvent evtAbort)
		{
			int nWait;
			do
			{
				nWait = 100;
				IRawDataProcessor Input = Sources.ConnectedInput(SupportedSource);
				if (Input != null)
				{
					string strBlock = NextBlock(out nWait);
					if (strBlock.Length > 0)
						Input.Process(Encoding.ASCII.GetBytes(strBlock));
				}
			} while (!evtAbort.WaitOne(nWait));
		}

		/// <summary>
		/// Takes one step from the position: the next block, up to BlockSize characters and never
		/// past a command; or, at a command, no data and the command's delay as the wait before the
		/// next step. Unknown commands are skipped.
		/// </summary>
		private string NextBlock(out int nWait)
		{
			lock (m_oLock)
			{
				nWait = 1000 * m_nBlockSize * 8 / 9600;
				if (m_nPosition >= m_strContent.Length && m_bLoop)
					m_nPosition = 0;
				if (m_nPosition >= m_strContent.Length)
				{
					nWait = 100;
					return string.Empty;
				}

				if (m_strContent[m_nPosition] == Command)
				{
					// The command runs to the next '.' (or to the end of the content).
					int nEnd = m_strContent.IndexOf('.', m_nPosition);
					if (nEnd < 0)
						nEnd = m_strContent.Length;
					string strCommand = m_strContent.Substring(m_nPosition + 1, nEnd - m_nPosition - 1);
					m_nPosition = Math.Min(nEnd + 1, m_strContent.Length);
					if (strCommand.StartsWith(DelayCommand) && int.TryParse(strCommand.Substring(DelayCommand.Length), out int nDelay))
						nWait = nDelay;
					return string.Empty;
				}

				int nNextCommand = m_strContent.IndexOf(Command, m_nPosition);
				int nCount = Math.Min(m_nBlockSize, (nNextCommand < 0 ? m_strContent.Length : nNextCommand) - m_nPosition);
				string strBlock = m_strContent.Substring(m_nPosition, nCount);
				m_nPosition += nCount;
				return strBlock;
			}
		}
	}
}
