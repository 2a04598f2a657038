using ZENVAREL.Protocols;

namespace ZENVAREL.SerialEngine.Simulation
	{
	/// <summary>
	/// Where simulated (virtual) streams meet the sources: a stream plays into the source it
	/// supports, as that source's device would, while the source is connected.
	/// </summary>
	public static class SourceSimulation
		{
		/// <summary>
		/// The data path of the connected source with the id; null when there is no such source or
		/// it is not connected.
		/// </summary>
		public static IRawDataProcessor ConnectedInput(this SerialSourceManager Sources, int nSourceId)
			{
			return Sources.TryGetSource(nSourceId, out SerialSource Source) && Source.IsConnected ? Source.SimulatedInput : null;
			}
		}
	}
