using System;

namespace ZENVAREL.SerialEngine.UI
	{
	/// <summary>
	/// Tells a visualizer which source to show, and when that changes.
	/// </summary>
	public interface ISerialSourceProvider
		{
		SerialSource Source { get; }

		event EventHandler<SerialSourceEventArgs> SourceChanged;
		}
	}
