/*
 * Event data carrying one VisualizerDescription, which the constructor requires to be non-null.
 */
using System;

namespace ZENVAREL.Visualizers
{
	public class VisualizerItemEventArgs : EventArgs
	{
		public VisualizerDescription VisualizerDescription { get; }

		public VisualizerItemEventArgs(VisualizerDescription vd)
		{
			if (vd == null)
			{
				throw new ArgumentNullException(nameof(vd));
			}
			VisualizerDescription = vd;
		}
	}
}
