/*
 * Reports test results: pass and fail carry an id and an optional value, while start and done mark
 * the test run. Ids that fit a ushort are sent as numbers, and all others are sent as text.
 */
using System;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols.Brace
{
	[MLPTextMessageHandlerAttribute]
	public class TestReportHandler : MessageHandler, IMLPTextMessageHandler
	{
		public TestReportHandler() : base("TEST")
		{
		}

		public void Process(MLPTextMessage Message, IDataContext DataContext)
		{
			if (!string.IsNullOrEmpty(Message.Command) && !string.IsNullOrEmpty(Message.Data))
			{
				// Splits on the first '|' only, so "12|got 5|ok" gives id 12 and value "got 5|ok".
				// Without a '|' the value is empty.
				string[] astrParts = Message.Data.Split(new char[] { '|' }, 2);
				string strId = astrParts[0];
				string strValue = astrParts.Length == 2 ? astrParts[1] : string.Empty;
				bool bTestCommand = false;
				bool bPass = false;

				if (Message.CommandIs("pass"))
				{
					bTestCommand = true;
					bPass = true;
				}
				else if (Message.CommandIs("fail"))
				{
					bTestCommand = true;
				}

				if (bTestCommand)
				{
					// Parse test id as unsigned integer
					if (ushort.TryParse(strId, out ushort uId))
					{
						DataContext.DataDestinations.Invoke<ITestReport>(tr => tr.ReportTestResult(uId, bPass, strValue));
					}
					else
					{
						DataContext.DataDestinations.Invoke<ITestReport>(tr => tr.ReportTestResult(strId, bPass, strValue));
					}
				}
			}
			else if (Message.CommandIs("start"))
			{
				DataContext.DataDestinations.Invoke<ITestReport>(tr => tr.TestStarted());
			}
			else if (Message.CommandIs("done"))
			{
				DataContext.DataDestinations.Invoke<ITestReport>(tr => tr.TestEnded());
			}
		}
	}
}
