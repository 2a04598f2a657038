/*
 * Declares content with an instance id and a name, plus events for renaming and disposal.
 */
using System;

namespace ZENVAREL.Visualizers
{
	public interface IContent
	{
		string InstanceId { get; }

		String ContentName { get; }

		event EventHandler<ContentNameChangedEventArgs> ContentNameChanged;

		event EventHandler Disposed;
	}
}
