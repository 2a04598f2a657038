/*
 * Keeps a lock-guarded map from channel id to display name. ChannelObserved fills the map, and
 * EnsureChannelExists is the same call. The two events are raised only after the lock is released.
 * CreateDescriptors and CreateShortDescription read the map under the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.SerialEngine
	{
	/// <summary>
	/// Records the channels a source's decoders observe; each source offers its tracker through
	/// its services as IChannelTracker.
	/// </summary>
	public class ChannelTracker : IChannelTrackerDestination
		{
		private readonly object m_oLock = new object();
		/// <summary>
		/// Keyed by channel id. The value is the last non-null display name, or null if the channel
		/// has only been seen without one.
		/// </summary>
		private readonly Dictionary<string, string> m_Channels = new Dictionary<string, string>();

		public event EventHandler<ChannelEventArgs> NewChannel;
		public event EventHandler<ChannelEventArgs> ChannelDescriptionChanged;

		public void ChannelObserved(string strChannel, string strDisplayName = null)
			{
			if (string.IsNullOrEmpty(strChannel))
				return;
			// The outcome is carried out of the lock in these flags, so event handlers never run
			// while the lock is held.
			bool bNew = false, bChanged = false;
			lock (m_oLock)
				{
				// A null display name never replaces a known one. For example, observing "A" with
				// "Pump" and then "A" with null keeps "Pump" and raises nothing.
				if (!m_Channels.TryGetValue(strChannel, out string strKnownName))
					{
					m_Channels.Add(strChannel, strDisplayName);
					bNew = true;
					}
				else if (strDisplayName != null && strDisplayName != strKnownName)
					{
					m_Channels[strChannel] = strDisplayName;
					bChanged = true;
					}
				}
			if (bNew)
				EventHelper.Dispatch(NewChannel, this, () => new ChannelEventArgs(new ChannelDescriptor(strChannel, strDisplayName, false)));
			else if (bChanged)
				EventHelper.Dispatch(ChannelDescriptionChanged, this, () => new ChannelEventArgs(new ChannelDescriptor(strChannel, strDisplayName, false)));
			}

		public void EnsureChannelExists(string strChannelId, string strDisplayName)
			{
			ChannelObserved(strChannelId, strDisplayName);
			}

		public IEnumerable<ChannelDescriptor> CreateDescriptors()
			{
			// The map is sorted by id and copied into a list inside the lock, so callers enumerate
			// a snapshot rather than the live dictionary.
			lock (m_oLock)
				return m_Channels.OrderBy(x => x.Key).Select(x => new ChannelDescriptor(x.Key, x.Value, false)).ToList();
			}

		/// <summary>
		/// "All", "None", or the selected channel names joined by commas ("default" for the
		/// unnamed channel).
		/// </summary>
		public string CreateShortDescription(ChannelSelection SelectedChannels)
			{
			// IncludeAll takes precedence over the default flag and any selected ids.
			if (SelectedChannels.IncludeAll)
				return "All";
			var Names = new List<string>();
			if (SelectedChannels.IncludeDefault)
				Names.Add("default");
			// Each id shows as its display name, or as the id itself when no name is known or the
			// name is empty. For example, default plus ids "1" (named "Pump") and "2" gives
			// "default, Pump, 2".
			lock (m_oLock)
				Names.AddRange(SelectedChannels.SelectedIds.Select(x => m_Channels.TryGetValue(x, out string strName) && !string.IsNullOrEmpty(strName) ? strName : x));
			return Names.Count == 0 ? "None" : string.Join(", ", Names);
			}
		}
	}
