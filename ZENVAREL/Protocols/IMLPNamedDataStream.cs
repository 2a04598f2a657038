using System;

using ZENVAREL.Protocols.DataTypes;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Provides an event for delivering <see cref="NamedDataValue"/> object to a service.
	/// </summary>
	public interface IMLPNamedDataStream
		{
		/// <summary>
		/// Event raised when a new <see cref="NamedDataValue"/> is available.
		/// </summary>
		event Action<NamedDataValue> NewValue;
		}
	}
