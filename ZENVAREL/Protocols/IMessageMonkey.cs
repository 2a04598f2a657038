namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Records named triggers for each channel.
	/// </summary>
	public interface IMessageMonkey
		{
		/// <summary>
		/// Trigger a named event
		/// </summary>
		void Trigger(IDataContext dc, string strChannel, string strTriggerName);

		/// <summary>
		/// Clear a trigger we've recorded.
		/// </summary>
		void ClearTrigger(IDataContext dc, string strChannel, string strTriggerName);

		/// <summary>
		/// Clear all triggers we've noted on the specified channel.
		/// </summary>
		void ClearTriggers(IDataContext dc, string strChannel);
		}
	}
