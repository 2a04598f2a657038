/*
 * Plays a text source line by line, parsing each non-comment line into parts and sending them,
 * either once on demand or periodically from a UI timer. If a line's parts do not all finish on
 * the first call, the line timer pauses and a 100 ms timer polls the processor until it reports
 * done. The source position advances only after a line is fully sent. Sending stops at the end of
 * the text without looping, on a breakpoint line, or when no sendable line remains.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Visualizers;

namespace ZENVAREL.ProtocolHandlers
{
	public class MonkeyEngine : IDisposable
	{
		private bool m_bDisposed;

		private readonly IMonkeyTextSource m_MissiveProvider;
		private readonly LineProcessor m_LineProcessor;
		/// <summary>
		/// True only in periodic mode started by BeginSending; SendOneLine leaves it false.
		/// </summary>
		private bool m_bIsSendingPeriodically;
		private bool m_bLoop;

		private bool m_bSendingMultiPartLine;
		private readonly Timer m_tmrSendLine;
		private readonly Timer m_tmrSendMoreOfLine;

		private TimeSpan m_tsLineInterval = TimeSpan.FromMilliseconds(500);

		public MonkeyEngine(IMonkeyTextSource MissiveProvider, LineProcessor LineProcessor)
		{
			this.m_MissiveProvider = MissiveProvider ?? throw new ArgumentNullException(nameof(MissiveProvider));
			this.m_LineProcessor = LineProcessor ?? throw new ArgumentNullException(nameof(LineProcessor));

			// The timers tick on the message loop of the creating thread, so the engine must
			// be created on a thread with a running message loop.
			m_tmrSendLine = new Timer();
			m_tmrSendLine.Tick += tmrSendLine_Tick;
			m_tmrSendLine.Interval = (int)m_tsLineInterval.TotalMilliseconds;

			m_tmrSendMoreOfLine = new Timer();
			m_tmrSendMoreOfLine.Tick += tmrSendMoreOfLine_Tick;
			m_tmrSendMoreOfLine.Interval = 100;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_bDisposed)
			{
				if (disposing)
				{
					m_tmrSendLine.Stop();
					m_tmrSendMoreOfLine.Stop();

					m_bIsSendingPeriodically = false;
					m_bSendingMultiPartLine = false;
				}

				m_bDisposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void ThrowIfDisposed()
		{
			if (m_bDisposed)
			{
				throw new ObjectDisposedException(nameof(MonkeyEngine));
			}
		}

		public event EventHandler<IsSendingEventArgs> IsSendingChanged;

		public event EventHandler<IsSendingEventArgs> SendingMultiPartLineChanged;

		public event EventHandler<PartSentEventArgs> PartSent;

		public bool IsSending => m_bIsSendingPeriodically;

		public bool Loop
		{
			get { return m_bLoop; }
			set
			{
				ThrowIfDisposed();
				m_bLoop = value;
			}
		}

		public bool SendingMultiPartLine
		{
			get { return m_bSendingMultiPartLine; }
			private set
			{
				if (m_bSendingMultiPartLine != value)
				{
					m_bSendingMultiPartLine = value;
					// The event is raised only on an actual change, so the repeated false
					// assignments on the stop paths stay silent.
					EventHelper.Dispatch(SendingMultiPartLineChanged, this, () => new IsSendingEventArgs(this, m_bSendingMultiPartLine));
				}
			}
		}

		public TimeSpan LineInterval
		{
			get { return m_tsLineInterval; }
			set
			{
				ThrowIfDisposed();
				m_tsLineInterval = value;
				m_tmrSendLine.Interval = (int)value.TotalMilliseconds;
			}
		}

		public void BeginSending()
		{
			ThrowIfDisposed();
			if (!m_bIsSendingPeriodically)
			{
				m_bIsSendingPeriodically = true;
				m_tmrSendLine.Interval = (int)m_tsLineInterval.TotalMilliseconds;
				m_tmrSendLine.Start();

				// Shouldn't happen, but just in case...
				m_tmrSendMoreOfLine.Stop();
				SendingMultiPartLine = false;

				EventHelper.Dispatch(IsSendingChanged, this, () => new IsSendingEventArgs(this, true));

				SendNextLine(true);
			}
		}

		public void StopSending()
		{
			ThrowIfDisposed();

			m_bIsSendingPeriodically = false;
			m_tmrSendLine.Stop();
			m_tmrSendMoreOfLine.Stop();
			SendingMultiPartLine = false;
			// Resetting the processor discards any half-sent line. Because the position only moves
			// after a full send, the next send restarts that line from its first part.
			m_LineProcessor.Reset();

			EventHelper.Dispatch(IsSendingChanged, this, () => new IsSendingEventArgs(this, false));
		}

		public void SendOneLine()
		{
			ThrowIfDisposed();
			SendNextLine();
		}

		private void tmrSendLine_Tick(object sender, EventArgs e)
		{
			if (m_bDisposed)
			{
				return;
			}

			SendNextLine();
		}

		private void tmrSendMoreOfLine_Tick(object sender, EventArgs e)
		{
			if (m_bDisposed)
			{
				return;
			}

			SendMoreOfLine();
		}

		private void SendNextLine(bool bOverrideLoop = false)
		{
			if (m_bSendingMultiPartLine)
			{
				return;
			}

			var Line = m_MissiveProvider.FindNextLineToSend();
			if (Line == null)
			{
				return;
			}

			var FullyParsed = true;
			// Comment lines are neither parsed nor sent, but they still advance the position.
			if (!Line.IsComment)
			{
				m_LineProcessor.Parse(Line);

				if (SendNextPart())
				{
					m_tmrSendMoreOfLine.Stop();
					SendingMultiPartLine = false;
				}
				else
				{
					// The timers swap here: the line timer waits while the 100 ms timer polls for
					// the remaining parts.
					m_tmrSendMoreOfLine.Start();
					m_tmrSendLine.Stop();

					SendingMultiPartLine = true;

					FullyParsed = false;
				}
			}

			if (FullyParsed)
			{
				AdvanceNextLineToSend(bOverrideLoop);
			}
		}

		private void SendMoreOfLine()
		{
			if (SendNextPart())
			{
				m_tmrSendMoreOfLine.Stop();
				SendingMultiPartLine = false;

				AdvanceNextLineToSend(false);

				// The line timer restarts only in periodic mode, so a multi-part line started by
				// SendOneLine ends here without sending more.
				if (m_bIsSendingPeriodically)
				{
					m_tmrSendLine.Start();
				}
			}
		}

		private bool SendNextPart()
		{
			var (Context, AreWeFinished) = m_LineProcessor.Process();

			// PartSent is dispatched on every poll, whether or not the processor reports the line
			// finished.
			EventHelper.Dispatch(PartSent, this, () => new PartSentEventArgs(this, Context));

			return AreWeFinished;
		}

		private void AdvanceNextLineToSend(bool bOverrideLoop)
		{
			var bStopSending = true;
			// AdvanceToNextLine returns false at the end of the text without looping, or when no
			// non-comment line exists; either way sending stops. StopSending runs here even if
			// periodic sending was never started, and it still raises IsSendingChanged with false.
			if (m_MissiveProvider.AdvanceToNextLine(m_bLoop || bOverrideLoop))
			{
				// Verify next line exists...
				var Line = m_MissiveProvider.FindNextLineToSend();
				// If we've found an actual item AND it's a breakpoint, we just stop.
				bStopSending = Line == null || Line.IsBreakpoint;
			}
			if (bStopSending)
			{
				StopSending();
			}
		}
	}
}
