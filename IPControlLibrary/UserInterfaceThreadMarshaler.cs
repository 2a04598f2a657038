using System;
using System.ComponentModel;

namespace IPControlLibrary
{
	/// <summary>
	/// Forwards invoke requests to another object that marshals calls onto the user interface thread
	/// </summary>
	public class UserInterfaceThreadMarshaler : ISynchronizeInvoke
	{
		/// <summary>
		/// Every member forwards to this object unchanged, so it alone decides which thread runs a
		/// call and how EndInvoke behaves. The constructor rejects null, so this field is never
		/// null.
		/// </summary>
		private readonly ISynchronizeInvoke m_Invoker;

		/// <summary>
		/// Create a marshaler that forwards to the given invoker
		/// </summary>
		/// <param name="invoker">The object that performs the invokes</param>
		public UserInterfaceThreadMarshaler(ISynchronizeInvoke invoker)
		{
			m_Invoker = invoker ?? throw new ArgumentNullException("invoker");
		}

		/// <summary>
		/// True if the caller must use Invoke
		/// </summary>
		public bool InvokeRequired
		{
			get { return m_Invoker.InvokeRequired; }
		}

		/// <summary>
		/// Start an asynchronous invoke
		/// </summary>
		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			return m_Invoker.BeginInvoke(method, args);
		}

		/// <summary>
		/// Wait for an asynchronous invoke to finish
		/// </summary>
		public object EndInvoke(IAsyncResult result)
		{
			return m_Invoker.EndInvoke(result);
		}

		/// <summary>
		/// Invoke a method synchronously
		/// </summary>
		public object Invoke(Delegate method, object[] args)
		{
			return m_Invoker.Invoke(method, args);
		}
	}
}
