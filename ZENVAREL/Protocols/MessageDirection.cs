namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Direction a message travelled.
	/// </summary>
	public enum MessageDirection
		{
		/// <summary>
		/// The values are explicit so they stay stable if they are stored or compared as numbers.
		/// </summary>
		Received = 0,
		Sent = 1,
		}
	}
