using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols.DataTypes
	{
	/// <summary>
	/// One brace message, {Context:Channel|Command|Data}, as the brace decoder cracks it.
	/// </summary>
	public class MLPTextMessage
		{
		public string Context { get; set; }
		public string Channel { get; set; }
		public string Command { get; set; }
		public string Data { get; set; }

		/// <summary>
		/// Commands are matched ignoring case, so "GET" and "get" are the same command.
		/// </summary>
		public bool CommandIs(string strCommand)
			{
			return string.Equals(Command, strCommand, StringComparison.OrdinalIgnoreCase);
			}
		}

	/// <summary>
	/// A named value sent to a property table.
	/// </summary>
	public class PropertyTableValue
		{
		public string Name { get; set; }
		public string Value { get; set; }
		public string Description { get; set; }
		}

	/// <summary>
	/// A named value delivered by an <see cref="IMLPNamedDataStream"/>.
	/// </summary>
	public class NamedDataValue : INamedDataValue
		{
		public NamedDataValue(string strName, object oValue, string strDescription = null)
			{
			Name = strName;
			Value = oValue;
			Description = strDescription;
			}

		public string Name { get; }
		public string Description { get; }
		public object Value { get; }
		}

	/// <summary>
	/// A block of named values delivered together by an <see cref="IMLPDataContainerStream"/>.
	/// </summary>
	public class MLPDataContainer
		{
		public List<NamedDataValue> Values { get; } = new List<NamedDataValue>();
		}
	}
