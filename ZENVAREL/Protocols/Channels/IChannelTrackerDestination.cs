namespace ZENVAREL.Protocols.Channels
	{
	/// <summary>
	/// An interface that can record all the different communication channels in the application.
	/// </summary>
	public interface IChannelTrackerDestination : IChannelTracker
		{
		/// <summary>
		/// Record a channel name and optional display name.
		/// </summary>
		/// <param name="strChannel">Name of the channel that was observed. The name is unique and will be used to register the channel.</param>
		/// <param name="strDisplayName">Optional name, used when presenting the channel to a user.</param>
		void ChannelObserved(string strChannel, string strDisplayName = null);
		}
	}
