using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Where a decoder, handler or encoder works: the destinations that receive its results and the
	/// end point that written replies go to.
	/// </summary>
	public interface IDataContext
		{
		DataDestinations DataDestinations { get; }

		/// <summary>
		/// True while the end point can take data.
		/// </summary>
		bool Writeable { get; }

		void Write(byte[] abyData);
		}

	/// <summary>
	/// The address of one end point of a source (for example a device on a network).
	/// </summary>
	public interface IEndPointAddress
		{
		}

	/// <summary>
	/// Something data can be written to: a source, or one device reached through a source.
	/// </summary>
	public interface IDataEndPoint : IEquatable<IDataEndPoint>
		{
		IEndPointAddress Address { get; }
		string DisplayName { get; }
		bool Writeable { get; }
		void Write(byte[] abyData);
		}

	/// <summary>
	/// Joins an end point with the destinations of the source it belongs to.
	/// </summary>
	public class DataContext : IDataContext
		{
		public DataContext(IDataEndPoint EndPoint, DataDestinations Destinations)
			{
			DataEndPoint = EndPoint ?? throw new ArgumentNullException(nameof(EndPoint));
			DataDestinations = Destinations ?? throw new ArgumentNullException(nameof(Destinations));
			}

		public IDataEndPoint DataEndPoint { get; }
		public DataDestinations DataDestinations { get; }
		public bool Writeable => DataEndPoint.Writeable;
		public void Write(byte[] abyData) => DataEndPoint.Write(abyData);
		}

	/// <summary>
	/// Receives errors reported by decoders and handlers.
	/// </summary>
	public interface IErrorDestination
		{
		void RaiseError(IDataContext Context, string strMessage);
		}

	/// <summary>
	/// Lists what is registered, for the diagnostic viewers.
	/// </summary>
	public interface IDataDestinationDiagnostics
		{
		IReadOnlyList<DataDestination> Destinations { get; }
		}

	/// <summary>
	/// One registration: the object, the interface it was registered as and its channel (null for
	/// every channel).
	/// </summary>
	public class DataDestination
		{
		public DataDestination(Type Interface, object Destination, string strChannel)
			{
			this.Interface = Interface;
			this.Destination = Destination;
			Channel = strChannel;
			}

		public Type Interface { get; }
		public object Destination { get; }
		public string Channel { get; }
		}

	/// <summary>
	/// The objects that receive decoded data. An object registered as one interface is found by
	/// every Invoke for an interface it implements (a plot registered as IPlot receives IXYPlot
	/// calls). Each source has its own destinations whose parent is the protocol manager's global
	/// destinations, so Invoke reaches the source's objects and then the global ones.
	/// </summary>
	public class DataDestinations : IDataDestinationDiagnostics
		{
		private readonly object m_oLock = new object();
		private readonly List<DataDestination> m_Destinations = new List<DataDestination>();
		private DataDestinations m_Parent;

		/// <summary>
		/// The destinations Invoke goes on to after this one's; the protocol manager's global
		/// destinations for a source.
		/// </summary>
		public DataDestinations Parent
			{
			get => m_Parent;
			set => m_Parent = value;
			}

		public void Register<T>(T Destination, string strChannel = null) where T : class
			{
			if (Destination == null)
				throw new ArgumentNullException(nameof(Destination));
			lock (m_oLock)
				{
				m_Destinations.Add(new DataDestination(typeof(T), Destination, strChannel));
				}
			}

		/// <summary>
		/// Removes every registration of the object, whatever interface it was registered as.
		/// </summary>
		public void RemoveAllInterfaces(object Destination)
			{
			lock (m_oLock)
				{
				m_Destinations.RemoveAll(x => ReferenceEquals(x.Destination, Destination));
				}
			}

		/// <summary>
		/// Calls the action once for each registered object that is a T. Returns false when no
		/// object was found.
		/// </summary>
		public bool Invoke<T>(Action<T> Action) where T : class
			{
			List<T> Receivers;
			lock (m_oLock)
				{
				// Copied under the lock so a destination may register or remove objects while it
				// is called.
				Receivers = m_Destinations.Select(x => x.Destination).OfType<T>().Distinct().ToList();
				}
			foreach (T Receiver in Receivers)
				Action(Receiver);

			bool bParentFound = m_Parent != null && m_Parent.Invoke(Action);
			return Receivers.Count > 0 || bParentFound;
			}

		/// <summary>
		/// Sends a built message through the message destinations.
		/// </summary>
		public bool Invoke(Action<IMessageDestination> Action)
			{
			return Invoke<IMessageDestination>(Action);
			}

		public void NotifyError(IDataContext Context, string strMessage)
			{
			Invoke<IErrorDestination>(x => x.RaiseError(Context, strMessage));
			}

		public IReadOnlyList<DataDestination> Destinations
			{
			get
				{
				lock (m_oLock)
					return m_Destinations.ToList();
				}
			}
		}
	}
