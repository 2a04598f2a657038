namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Logging commands for each channel; an empty channel name applies to all channels.
	/// </summary>
	public interface ILogFile
		{
		/// <summary>
		/// Sets the name of the file that the tool will write to.
		/// </summary>
		void LogTo(string strChannel, string strFilename);

		/// <summary>
		/// Enable writing incoming data from selected serial ports to the log file.
		/// </summary>
		/// <param name="strChannel">Name of the channel to log. If this is an empty string, all incoming data will be logged.</param>
		void StartLogging(string strChannel);

		/// <summary>
		/// Disable writing incoming data from serial ports to the log file.
		/// </summary>
		/// <param name="strChannel">Name of the channel to stop logging. If this is an empty string, all logging will stop.</param>
		void StopLogging(string strChannel);

		/// <summary>
		/// Flush the log file for a channel.
		/// </summary>
		/// <param name="strChannel">Name of the channel to flush the log for.</param>
		void Flush(string strChannel);
		}
	}
