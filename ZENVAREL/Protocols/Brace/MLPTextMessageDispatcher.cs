/*
 * Keeps a lock-guarded list of text message handlers, filled by a reflection search or by direct
 * registration, and passes each incoming message to every handler whose CanProcess accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataTypes;
using ZENVAREL.SerialEngine.Protocols;

namespace ZENVAREL.Protocols.Brace
{
	public class MLPTextMessageDispatcher: IMLPTextMessageDispatcher
	{
		private readonly object m_oLock = new object();
		private readonly List<IMLPTextMessageHandler> m_MessageHandlers = new List<IMLPTextMessageHandler>();

		public void FindHandlers(string strBasePath)
		{
			var engine = new MessageHandlerSearchEngine(typeof(IMLPTextMessageHandler), strBasePath);
			engine.FindHandlers((attribute, type) =>
			{
				AddHandler(type);
			});
		}

		public void FindHandlers(System.Reflection.Assembly assembly)
		{
			var engine = new MessageHandlerSearchEngine(typeof(IMLPTextMessageHandler), null);
			engine.FindHandlers((attribute, type) =>
			{
				AddHandler(type);
			}, assembly);
		}

		private void AddHandler(Type HandlerType)
		{
			// The type needs a public parameterless constructor. A type that does not implement
			// IMLPTextMessageHandler raises ArgumentOutOfRangeException.
			if (!(Activator.CreateInstance(HandlerType) is IMLPTextMessageHandler Handler))
			{
				throw new ArgumentOutOfRangeException(nameof(HandlerType));
			}
			AddHandler(Handler);
		}

		public void AddHandler(IMLPTextMessageHandler NewHandler)
		{
			lock (m_oLock)
			{
				// Contains compares by equality, so registering the same instance twice leaves one
				// entry.
				if (!m_MessageHandlers.Contains(NewHandler))
				{
					m_MessageHandlers.Add(NewHandler);
				}
			}
		}

		public void RemoveHandler(IMLPTextMessageHandler Handler)
		{
			lock (m_oLock)
			{
				m_MessageHandlers.Remove(Handler);
			}
		}

		public void DispatchMessage(MLPTextMessage Msg, IDataContext DataContext)
		{
			List<IMLPTextMessageHandler> Receivers;
			lock (m_oLock)
			{
				// Matching handlers are copied under the lock and run after it is released. A
				// handler may therefore add or remove handlers inside Process without deadlock,
				// and such changes only affect later messages.
				Receivers = new List<IMLPTextMessageHandler>(m_MessageHandlers.Where(x => x.CanProcess(Msg, DataContext)));
			}
			foreach (IMLPTextMessageHandler Receiver in Receivers)
			{
				Receiver.Process(Msg, DataContext);
			}
		}
	}
}
