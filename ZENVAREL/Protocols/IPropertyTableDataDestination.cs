/*
 * Declares a message encoder that sends property table values through a data context, either with
 * or without naming a channel.
 */
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	public interface IPropertyTableDataDestination : IMessageEncoder
		{
		void Send(IDataContext Context, IEnumerable<DataTypes.PropertyTableValue> PropertyValues);
		void Send(IDataContext Context, string strChannel, IEnumerable<DataTypes.PropertyTableValue> PropertyValues);
		}
	}
