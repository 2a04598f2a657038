using System;
using System.Collections.Generic;

using ZENVAREL;
using ZENVAREL.SerialEngine;

namespace SimulatedStreams.Streams
{
	/// <summary>
	/// A simulated stream: it plays into a source as if the source's device had sent the data.
	/// ToString gives the name shown in the lists.
	/// </summary>
	public interface IVirtualStream
	{
		event EventHandler<EventValueArgs<string>> NameChanged;

		/// <summary>
		/// Starts playing into the manager's sources; the stream picks the source it supports.
		/// </summary>
		void Start(SerialSourceManager Sources);

		void Stop();
	}

	public class StreamItemEventArgs : EventArgs
	{
		public StreamItemEventArgs(IVirtualStream Stream)
		{
			this.Stream = Stream;
		}

		public IVirtualStream Stream { get; }
	}

	/// <summary>
	/// The virtual streams. Each plays from when it is added until it is removed.
	/// </summary>
	public class VirtualStreamManager
	{
		private readonly SerialSourceManager m_Sources;
		private readonly List<IVirtualStream> m_Streams = new List<IVirtualStream>();

		public VirtualStreamManager(SerialSourceManager Sources)
		{
			m_Sources = Sources ?? throw new ArgumentNullException(nameof(Sources));
		}

		public event EventHandler<StreamItemEventArgs> NewStream;
		public event EventHandler<StreamItemEventArgs> RemovedStream;

		public IReadOnlyList<IVirtualStream> Streams => m_Streams.ToArray();

		public void AddStream(IVirtualStream Stream)
		{
			m_Streams.Add(Stream);
			Stream.Start(m_Sources);
			EventHelper.Dispatch(NewStream, this, () => new StreamItemEventArgs(Stream));
		}

		public void Remove(List<IVirtualStream> Streams)
		{
			foreach (IVirtualStream Stream in Streams)
			{
				if (m_Streams.Remove(Stream))
				{
					Stream.Stop();
					EventHelper.Dispatch(RemovedStream, this, () => new StreamItemEventArgs(Stream));
				}
			}
		}
	}
}
