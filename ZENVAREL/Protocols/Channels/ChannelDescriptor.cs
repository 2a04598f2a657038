using System;

namespace ZENVAREL.Protocols.Channels
	{
	/// <summary>
	/// One observed channel: its id, the name shown to the user and whether it is the default
	/// (unnamed) channel.
	/// </summary>
	public class ChannelDescriptor
		{
		public ChannelDescriptor(string strId, string strDisplayName, bool bIsDefault)
			{
			Id = strId;
			DisplayName = strDisplayName;
			IsDefault = bIsDefault;
			}

		public string Id { get; }
		public string DisplayName { get; }
		public bool IsDefault { get; }

		public override string ToString() => string.IsNullOrEmpty(DisplayName) ? Id : DisplayName;
		}

	public class ChannelEventArgs : EventArgs
		{
		public ChannelEventArgs(ChannelDescriptor Channel)
			{
			this.Channel = Channel;
			}

		public ChannelDescriptor Channel { get; }
		}
	}
