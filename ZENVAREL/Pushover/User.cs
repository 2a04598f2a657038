namespace ZENVAREL.Pushover
{
	/// <summary>
	/// A Pushover recipient: the user key and the device to send to, or all of the user's devices.
	/// </summary>
	public class User
	{
		public User(string strName, string strKey, string strDevice, bool bSendToAllDevices)
		{
			Name = strName;
			Key = strKey;
			Device = strDevice;
			SendToAllDevices = bSendToAllDevices;
		}

		public string Name { get; }

		public string Key { get; }

		public string Device { get; }

		public bool SendToAllDevices { get; }
	}
}
