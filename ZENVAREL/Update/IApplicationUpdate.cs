using System;
using System.Windows.Forms;

namespace ZENVAREL.Update
{
	// implemented by applications to get user manual update ability.
	public interface IApplicationUpdate
	{
		/// <summary>
		/// Plain EventHandler, so subscribers get no closing details beyond sender.
		/// </summary>
		event EventHandler ApplicationClosing;

		// called by the update manager to get permission to exit
		// and run the update.
		bool ExitApplication();
	}
}
