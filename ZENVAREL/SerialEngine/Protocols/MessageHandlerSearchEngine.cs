using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ZENVAREL.SerialEngine.Protocols
	{
	/// <summary>
	/// Marks a class as a message handler for the given handler interface.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class MessageHandlerAttribute : Attribute
		{
		public MessageHandlerAttribute(Type HandlerInterface)
			{
			this.HandlerInterface = HandlerInterface;
			}

		public Type HandlerInterface { get; }
		}

	/// <summary>
	/// Finds the classes marked as handlers for one handler interface, in an assembly or in the
	/// dlls of a folder.
	/// </summary>
	public class MessageHandlerSearchEngine
		{
		private static readonly NLog.Logger s_Log = NLog.LogManager.GetCurrentClassLogger();
		private readonly Type m_HandlerInterface;
		private readonly string m_strBasePath;

		public MessageHandlerSearchEngine(Type HandlerInterface, string strBasePath)
			{
			m_HandlerInterface = HandlerInterface;
			m_strBasePath = strBasePath;
			}

		/// <summary>
		/// Searches every dll in the base path.
		/// </summary>
		public void FindHandlers(Action<MessageHandlerAttribute, Type> HandlerFound)
			{
			foreach (string strFile in Directory.GetFiles(m_strBasePath, "*.dll"))
				{
				Assembly Candidate;
				try
					{
					Candidate = Assembly.LoadFrom(strFile);
					}
				catch (Exception ex) when (ex is BadImageFormatException || ex is FileLoadException)
					{
					continue;
					}
				FindHandlers(HandlerFound, Candidate);
				}
			}

		/// <summary>
		/// A handler that fails to be added is logged and the search goes on.
		/// </summary>
		public void FindHandlers(Action<MessageHandlerAttribute, Type> HandlerFound, Assembly Source)
			{
			foreach (Type t in Source.GetTypes().Where(x => x.IsClass && !x.IsAbstract))
				{
				var Attribute = t.GetCustomAttributes<MessageHandlerAttribute>(false).FirstOrDefault(x => x.HandlerInterface == m_HandlerInterface);
				if (Attribute == null)
					continue;
				try
					{
					HandlerFound(Attribute, t);
					}
				catch (Exception ex)
					{
					s_Log.Error(ex, "Unable to add message handler {0}", t.FullName);
					}
				}
			}
		}

	/// <summary>
	/// Takes messages to send to the context's end point, in order, without waiting for them.
	/// </summary>
	public interface IQueueDestination
		{
		void Queue(System.Collections.Generic.IEnumerable<ZENVAREL.Protocols.IMessage> Messages);
		}

	/// <summary>
	/// Writes queued messages to one context on a worker task, one after the other.
	/// </summary>
	internal class SendQueue : IQueueDestination
		{
		private readonly object m_oLock = new object();
		private readonly ZENVAREL.Protocols.IDataContext m_Context;
		private System.Threading.Tasks.Task m_Last = System.Threading.Tasks.Task.CompletedTask;

		public SendQueue(ZENVAREL.Protocols.IDataContext Context)
			{
			m_Context = Context;
			}

		public void Queue(System.Collections.Generic.IEnumerable<ZENVAREL.Protocols.IMessage> Messages)
			{
			var Copy = Messages.ToList();
			lock (m_oLock)
				m_Last = m_Last.ContinueWith(t => m_Context.DataDestinations.Invoke(x => Copy.ForEach(m => x.Send(m_Context, m))));
			}
		}
	}
