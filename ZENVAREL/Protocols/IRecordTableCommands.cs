/*
 * Declares commands on a channel's table of rows: append or update a row from a plain list of
 * values or paired with a list of column ids, set one cell, and clear one row or the whole table.
 */
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	public interface IRecordTableCommands
		{
		void AddRow(string strChannel, IReadOnlyList<string> Values);
		void AddRow(string strChannel, IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values);
		void UpdateRow(string strChannel, int nRow, IReadOnlyList<string> Values);
		void UpdateRow(string strChannel, int nRow, IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values);
		void SetValue(string strChannel, int nRow, int nColumn, string strValue);
		void Clear(string strChannel);
		void Clear(string strChannel, int nRow);
		}
	}
