/*
 * Turns one line of text into a list of steps and runs them one per call. Parse separates literal
 * text from brace-enclosed commands (delay, await-trigger, clear-trigger, clear-all-triggers).
 * Literal text becomes ASCII data parts, and each valid command becomes its own part. Bad commands
 * are reported through the error reporter rather than thrown. Parse must come before Process,
 * which walks that list until it reports completion. Each part is given this processor, whose
 * Send, Triggers and ErrorDestination are public.
 */
using ZENVAREL.Controls;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ProcessResult = System.ValueTuple
<
	ZENVAREL.ProtocolHandlers.MessagePartContext,    // Currently processing
	bool    // Complete
>;

namespace ZENVAREL.ProtocolHandlers
{
	public class LineProcessor
	{
		public LineProcessor (TriggerManager Triggers, ISerialSourceProvider Destination, IErrorReporter ErrorDestination)
		{
			this.Triggers = Triggers ?? throw new ArgumentNullException (nameof(Triggers));
			this.ErrorDestination = ErrorDestination ?? throw new ArgumentNullException (nameof(ErrorDestination));

			m_Destination = Destination ?? throw new ArgumentNullException (nameof(Destination));
		}

		public bool Complete
		{
			get
			{
				// Also true right after parsing an empty line or after Reset, since the part count
				// is then zero.
				return m_nNextPartToProcess >= m_Parts.Count;
			}
		}

		public void Parse (ILine line)
		{
			// Parse replaces the previous line's parts and restarts at the first.
			m_Parts.Clear ();
			m_nNextPartToProcess = 0;

			string strLine = line.Text;
			if (!string.IsNullOrEmpty (strLine))
			{
				// The capture group in the pattern keeps each command in the result between the
				// text around it. Example: "AB{delay 1}CD" gives "AB", "{delay 1}" and "CD",
				// starting at characters 0, 2 and 11.
				string[] astrParts = m_reParameters.Split (strLine);

				int nPosition = 0;
				foreach (string strPart in astrParts)
				{
					// Empty pieces appear where commands touch each other or a line end; they have
					// no length, so the position is unaffected.
					if (!string.IsNullOrEmpty (strPart))
					{
						var mpc = new MessagePartContext (line, nPosition, strPart.Length);
						nPosition += strPart.Length;

						// A brace group containing no '}' or '[' is a command; everything else is
						// sent as text.
						if (strPart.StartsWith ("{") && strPart.EndsWith ("}"))
						{
							string strCommand = strPart.Trim ('{', '}');
							ParseCommand (strCommand, mpc);
						}
						else
						{
							IMessage msg = new ASCIIMessage (strPart, true);
							m_Parts.Add (new DataPart (msg, this, mpc));
						}
					}
				}
			}
		}

		public ProcessResult Process ()
		{
			if (m_nNextPartToProcess < m_Parts.Count)
			{
				MessagePart mp = m_Parts [m_nNextPartToProcess];
				// A part returning false stays current and runs again on the next call, so callers
				// loop until the second value is true.
				if (mp.Process ())
				{
					++m_nNextPartToProcess;
				}

				return new ProcessResult (mp.Context, Complete);
			}

			return new ProcessResult (null, true);
		}

		public void Send (IMessage Msg)
		{
			// A source that is missing or not writeable throws SerialConnectionException rather
			// than dropping the message.
			var ctx = m_Destination.Source?.DefaultDataContext;
			if (null != ctx && ctx.Writeable)
			{
				ctx.DataDestinations.Invoke((x) => x.Send (ctx, Msg));
			}
			else
			{
				throw new SerialConnectionException ("Connection not available");
			}
		}

		public void Reset ()
		{
			m_Parts.Clear ();
		}

		public TriggerManager Triggers { get; }

		public IErrorReporter ErrorDestination { get; }

		private void ParseCommand (string strCommand, MessagePartContext mpc)
		{
			// Splits on spaces into at most 10 pieces, the last holding the rest; a command of
			// only spaces, such as "{ }", gives no pieces and is reported as unknown.
			string[] astrParts = strCommand.Split (new char[1] { ' ' }, 10, StringSplitOptions.RemoveEmptyEntries);

			// Command names are case-insensitive: "Delay" matches DelayCommand.
			string strName = astrParts.Length > 0 ? astrParts [0].ToLower () : string.Empty;
			switch (strName)
			{
			case DelayCommand:
				ParseDelayCommand (astrParts, mpc);
				break;

			case AwaitTriggerCommand:
				ParseAwaitTriggerCommand (astrParts, mpc);
				break;

			case ClearTriggerCommand:
				ParseClearTriggerCommand (astrParts, mpc);
				break;

			case ClearAllTriggersCommand:
				ParseClearAllTriggersCommand (astrParts, mpc);
				break;

			default:
				// Reported, not thrown; the command adds no part and the rest of the line is still
				// parsed.
				ErrorDestination.ShowError (string.Format ("Unknown command on line {0}: '{1}'", mpc.LineNumber, strCommand));
				break;
			}
		}

		private void ParseDelayCommand (string[] astrParts, MessagePartContext mpc)
		{
			string strError = null;

			if (2 == astrParts.Length)
			{
				// Try parsing the value as a double-precision floating point
				// number of seconds.
				if (double.TryParse (astrParts [1], NumberStyles.Float, CultureInfo.InvariantCulture, out double dSeconds))
				{
					// Example: "delay 0.5" waits half a second; the invariant culture needs a dot
					// as the decimal separator.
					m_Parts.Add (new DelayPart (TimeSpan.FromSeconds (dSeconds), this, mpc));
				}
				else if (TimeSpan.TryParse (astrParts [1], out TimeSpan ts))
				{
					m_Parts.Add (new DelayPart (ts, this, mpc));
				}
				else
				{
					strError = "can't parse duration (expecing number of seconds)";
				}
			}
			else if (astrParts.Length > 2)
			{
				strError = "too many parameters";
			}
			else
			{
				strError = "missing duration";
			}

			if (null != strError)
			{
				ErrorDestination.ShowError (string.Format ("Invalid delay on line {0}: {1}.", mpc.LineNumber, strError));
			}
		}

		private void ParseAwaitTriggerCommand (string[] astrParts, MessagePartContext mpc)
		{
			string strTrigger = ParseTriggerName (astrParts, mpc.LineNumber);
			if (null != strTrigger)
			{
				m_Parts.Add (new AwaitTriggerPart (strTrigger, this, mpc));
			}
		}

		private void ParseClearTriggerCommand (string[] astrParts, MessagePartContext mpc)
		{
			string strTrigger = ParseTriggerName (astrParts, mpc.LineNumber);
			if (null != strTrigger)
			{
				m_Parts.Add (new ClearTriggerPart (strTrigger, this, mpc));
			}
		}

		private void ParseClearAllTriggersCommand (string[] astrParts, MessagePartContext mpc)
		{
			// Any arguments after the name are ignored.
			m_Parts.Add (new ClearAllTriggersPart (this, mpc));
		}

		/// <summary>
		/// Returns the single argument, or reports too many or a missing name and returns null so
		/// that no part is added.
		/// </summary>
		private string ParseTriggerName (string[] astrParts, int nLineNumber)
		{
			if (2 == astrParts.Length)
			{
				return astrParts [1];
			}

			string strError;
			if (astrParts.Length > 2)
			{
				strError = "too many parameters";
			}
			else
			{
				strError = "missing trigger name";
			}

			if (null != strError)
			{
				ErrorDestination.ShowError (string.Format ("Invalid {0} on line {1}: {2}.", astrParts [0], nLineNumber, strError));
			}

			return null;
		}

		public const string DelayCommand = "delay";
		public const string AwaitTriggerCommand = "await-trigger";
		public const string ClearTriggerCommand = "clear-trigger";
		public const string ClearAllTriggersCommand = "clear-all-triggers";

		private readonly ISerialSourceProvider m_Destination;
		/// <summary>
		/// Steps in line order; m_nNextPartToProcess indexes the one currently running.
		/// </summary>
		private readonly List<MessagePart> m_Parts = new List<MessagePart> ();
		private readonly Regex m_reParameters = new Regex (@"(\{[^}[]+})");
		private int m_nNextPartToProcess;
	}
}
