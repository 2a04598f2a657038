using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols.Channels
	{
	/// <summary>
	/// Keeps a record of every channel seen and raises events when one is added or when its
	/// description changes.
	/// </summary>
	public interface IChannelTracker
		{
		/// <summary>
		/// Returns all the channels currently recorded by the tool.
		/// </summary>
		IEnumerable<ChannelDescriptor> CreateDescriptors();

		/// <summary>
		/// Raised when a new channel is discovered.
		/// </summary>
		event EventHandler<ChannelEventArgs> NewChannel;

		/// <summary>
		/// Raised when the textural description of a channel which has been observed changes.
		/// </summary>
		event EventHandler<ChannelEventArgs> ChannelDescriptionChanged;

		/// <summary>
		/// Construct a text string describing the selected channels.
		/// </summary>
		string CreateShortDescription(ChannelSelection SelectedChannels);

		/// <summary>
		/// Look for a named channel. If the channel is not already registered, a new channel is created with the given name and destriptive name.
		/// </summary>
		void EnsureChannelExists(string strChannelId, string strDisplayName);
		}
	}
