/*
 * Event data that carries the menu raising the event; the constructor rejects a null host.
 */
using System;

namespace ZENVAREL.Visualizers.Menu
{
	public class ExtendibleMenuEventArgs : EventArgs
	{
		public IExtendibleMenu Host { get; }

		public ExtendibleMenuEventArgs( IExtendibleMenu HostMenu )
		{
			Host = HostMenu ?? throw new ArgumentNullException( "HostMenu" );
		}
	}
}
