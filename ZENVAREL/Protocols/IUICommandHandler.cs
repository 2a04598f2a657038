using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// UI Command message processor interface. This interface is intended to be used to allow
	/// messages to be sent to user interface components in the Megunolink application. Any 
	/// command that causes the user interface to update should be implemented in this interface.
	/// </summary>
	public interface IUICommandHandler
		{
		/// <summary>
		/// Set a user interface value.
		/// </summary>
		void Set(IDataContext Context, string strChannel, string strName, string strValue);

		/// <summary>
		/// Set several user interface values.
		/// </summary>
		void Set(IDataContext Context, string strChannel, IEnumerable<Tuple<string, string>> Data);

		/// <summary>
		/// Get a string value from the UI.
		/// </summary>
		string Get(IDataContext Context, ref string strChannel, string strName, string strFormat);

		/// <summary>
		/// Chooses whether replies to the device are framed with the Brace or the Bang protocol.
		/// </summary>
		ResponseFormat ResponseFormat { get; }

		/// <summary>
		/// Hands the command text to a library message for the channel.
		/// </summary>
		void SendLibraryMessage(IDataContext Context, string strChannel, string strCommand);

		/// <summary>
		/// Runs a command that is addressed to UI elements on the channel.
		/// </summary>
		void ExecuteCommand(IDataContext Context, string strChannel, string strCommand);
		}
	}
