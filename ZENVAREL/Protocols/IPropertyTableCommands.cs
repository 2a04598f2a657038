/*
 * Declares commands on a channel's table of named values: set one or many entries, optionally with
 * descriptions, read a value back by name, and clear one entry or the whole channel.
 */
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	public interface IPropertyTableCommands
		{
		void Set(
			string strChannel,
			string strName,
			string strValue);

		void Set(
			string strChannel,
			string strName,
			string strValue,
			string strDescription);

		void Set(
			string strChannel,
			IReadOnlyCollection<PropertyTableRowData> Values);

		string Get(
			string strChannel,
			string strName);

		void Clear(
			string strChannel);

		void Clear(
			string strChannel,
			string strName);

		void SetDescription(
			string strChannel,
			string strName,
			string strDescription);
		}
	}
