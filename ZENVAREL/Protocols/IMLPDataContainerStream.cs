using System;

using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Provides an event for delivering <see cref="MLPDataContainer"/> object to a service.
	/// </summary>
	public interface IMLPDataContainerStream
		{
		/// <summary>
		/// Raised for each new container; handlers may run on the decoder thread.
		/// </summary>
		event Action<MLPDataContainer> NewMLPData;
		}
	}
