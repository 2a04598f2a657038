namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// We support several ways of sending data back to the device.
	/// </summary>
	public enum ResponseFormat
		{
		/// <summary>
		/// Responses use the Brace Protocol.
		/// </summary>
		BraceProtocol,

		/// <summary>
		/// Responses use the Bang Protocol.
		/// </summary>
		BangProtocol,
		}
	}
