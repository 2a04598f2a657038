using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ZENVAREL.ErrorHandling
{
	/// <summary>
	/// Shows user errors as a message box. Built on the UI thread, it shows errors reported from
	/// other threads on that thread.
	/// </summary>
	public class UserErrorUIBinder : IUserErrorEngine
	{
		private readonly SynchronizationContext m_UIContext = SynchronizationContext.Current;

		public void Report(Exception ex, bool bForceReportToUser = false)
		{
			Report(new[] { ex });
		}

		public void Report(IEnumerable<Exception> Errors)
		{
			string strMessage = string.Join(Environment.NewLine + Environment.NewLine, Errors.Select(ex => ex.Message));

			if (m_UIContext != null && SynchronizationContext.Current != m_UIContext)
				m_UIContext.Post(o => ShowMessage(strMessage), null);
			else
				ShowMessage(strMessage);
		}

		private static void ShowMessage(string strMessage)
		{
			MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
