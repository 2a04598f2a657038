/*
 * Decodes record table commands into calls on IRecordTableCommands destinations for the message's
 * channel: clearing a table or a row, adding or replacing rows by position or by column id, and
 * setting a single cell. Every value passes through PropertyTableMessageHandler.ProcessParameters
 * before it is forwarded. Row and column numbers are read with int.TryParse, and a message whose
 * numbers fail to parse is dropped without notice.
 */
using System;
using System.Linq;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class RecordTableMessageDecoder: MessageHandler, IMLPTextMessageHandler
	{
		/// <summary>
		/// Separates the column id list from the value list in ADI and STI data.
		/// </summary>
		private readonly char[] m_achPartSplitter = new char[] {'='};

		public RecordTableMessageDecoder() : base("RECTBL")
		{
		}

		public void Process(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Command))
			{
				if (NewMessage.CommandIs("CLEAR"))
				{
					ProcessClearCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("ADD"))
				{
					ProcessAddRecordCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("ADI"))
				{
					ProcessAddRecordWithIdsCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("SET"))
				{
					ProcessSetRecordCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("STI"))
				{
					ProcessSetRecordWithIdsCommand(NewMessage, DataContext);
				}
				else if (NewMessage.CommandIs("STC"))
				{
					ProcessSetCellValue(NewMessage, DataContext);
				}
			}
		}

		private void ProcessAddRecordCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				// Values are comma separated in column order, so "a,b,c" adds a row of three
				// values.
				string[] astrValues = NewMessage.Data.Split(',').Select(x => PropertyTableMessageHandler.ProcessParameters(x)).ToArray();
				CallListeners(l => l.AddRow(NewMessage.Channel, astrValues), DataContext);
			}
		}

		private void ProcessAddRecordWithIdsCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				// ADI data has the form ids=values, for example "0,2=x,y".
				if (TryParseColumnData(NewMessage.Data, out int[] anColumnIds, out string[] astrValues))
				{
					CallListeners(l => l.AddRow(NewMessage.Channel, anColumnIds, astrValues), DataContext);
				}
			}
		}

		private void ProcessSetRecordCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				// The row number comes before the first separator and the comma list after it. A
				// non-numeric row drops the command.
				string[] astrData = NewMessage.Data.Split(m_achDataSeparators, 2);
				if ((astrData.Length == 2) && int.TryParse(astrData[0], out int nRow))
				{
					string[] astrValues = astrData[1].Split(',').Select(x => PropertyTableMessageHandler.ProcessParameters(x)).ToArray();
					CallListeners(l => l.UpdateRow(NewMessage.Channel, nRow, astrValues), DataContext);
				}
			}
		}

		private void ProcessSetRecordWithIdsCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				string[] astrData = NewMessage.Data.Split(m_achDataSeparators, 2);
				if ((astrData.Length == 2) && int.TryParse(astrData[0], out int nRow) && TryParseColumnData(astrData[1], out int[] anColumnIds, out string[] astrValues))
				{
					CallListeners(l => l.UpdateRow(NewMessage.Channel, nRow, anColumnIds, astrValues), DataContext);
				}
			}
		}

		private void ProcessSetCellValue(MLPTextMessage newMessage, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(newMessage.Data))
			{
				string[] astrData = newMessage.Data.Split(m_achDataSeparators, 3);
				// Three parts: row, column and value. The limit of three keeps any further
				// separators inside the value.
				if ((astrData.Length == 3) && int.TryParse(astrData[0], out int nRow) && int.TryParse(astrData[1], out int nColumn))
				{
					string strValue = PropertyTableMessageHandler.ProcessParameters(astrData[2]);
					CallListeners(l => l.SetValue(newMessage.Channel, nRow, nColumn, strValue), DataContext);
				}
			}
		}

		private void ProcessClearCommand(MLPTextMessage NewMessage, IDataContext DataContext)
		{
			// Data names a row to clear. With no data the whole table is cleared, and a
			// non-numeric row does nothing.
			if (!string.IsNullOrEmpty(NewMessage.Data))
			{
				if (int.TryParse(NewMessage.Data, out int nRow))
				{
					CallListeners(l => l.Clear(NewMessage.Channel, nRow), DataContext);
				}
			}
			else
			{
				CallListeners(l => l.Clear(NewMessage.Channel), DataContext);
			}
		}

		private void CallListeners(Action<IRecordTableCommands> act, IDataContext DataContext)
		{
			DataContext.DataDestinations.Invoke(act);
		}

		private bool TryParseColumnData(string strValue, out int[] anColumnIds, out string[] astrValues)
		{
			// Only the first '=' splits ids from values, so "1,x,4=a,b,c" gives ids [1,-1,4] and
			// three values. An id that does not parse becomes -1. Data without '=' makes the
			// method return false with both outputs null.
			string[] astrData = strValue.Split(m_achPartSplitter, 2);
			if (astrData.Length == 2)
			{
				string[] astrColumnIds = astrData[0].Split(',');
				astrValues = astrData[1].Split(',').Select(x => PropertyTableMessageHandler.ProcessParameters(x)).ToArray();
				anColumnIds = astrColumnIds.Select(x => int.TryParse(x, out int nColumnId) ? nColumnId : -1).ToArray();
				return true;
			}
			else
			{
				anColumnIds = null;
				astrValues = null;
				return false;
			}
		}
	}
}
