using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Takes raw bytes as they arrive from a source.
	/// </summary>
	public interface IRawDataProcessor
		{
		void Process(byte[] abyData);
		}

	/// <summary>
	/// Owns the processors (decoders and their contexts) of one source.
	/// </summary>
	public interface IDataProcessorManager : IDisposable
		{
		/// <summary>
		/// The context replies go to when no particular end point is chosen; null when there is none.
		/// </summary>
		IDataContext DefaultDataContext { get; }
		}

	/// <summary>
	/// Marks a destination that turns calls into bytes for a device.
	/// </summary>
	public interface IMessageEncoder
		{
		}

	/// <summary>
	/// Passes a decoder's results to the destinations of its context.
	/// </summary>
	public interface IMessageDispatcher
		{
		bool Dispatch<T>(IDataContext Context, Action<T, IDataContext> Action) where T : class;
		void NotifyDecodeError(IDataContext Context, string strDecoderId, Exception Error);
		}

	/// <summary>
	/// A destination that handles any brace message whose context it supports.
	/// </summary>
	public interface IGenericCommand
		{
		bool SupportsContext(string strContext);
		void Process(IDataContext Context, string strCommand, string strData);
		}

	/// <summary>
	/// Writes plain ASCII text to the context's end point.
	/// </summary>
	public interface IASCIIDestination
		{
		void Send(IDataContext Context, string strText);
		}

	/// <summary>
	/// Writes a built message to the context's end point.
	/// </summary>
	public interface IMessageDestination
		{
		void Send(IDataContext Context, IMessage Message);
		}
	}
