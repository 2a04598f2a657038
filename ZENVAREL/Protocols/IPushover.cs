namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Defines a command set to manage <a href="https://pushover.net/">Pushover</a> services mapped into a MegunoLink
	/// application.
	/// </summary>
	public interface IPushover
		{
		/// <summary>
		/// Send a message to the devices connected to the configured Pushover account.
		///  </summary>
		/// <param name="strMessage">The message to send to the devices.</param>
		/// <param name="nPriority">The notification priority of the mesasge.</param>
		/// <param name="strSound">The notification sound for the mesage.</param>
		void Send(string strMessage, int nPriority = -1, string strSound = null);
		}
	}
