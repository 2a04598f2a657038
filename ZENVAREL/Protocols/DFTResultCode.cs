using System.ComponentModel;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// Result codes returned by the device in response to a data-file transfer request.
	/// </summary>
	public enum DFTResultCode
		{
		/// <summary>
		/// The request executed successfully.
		/// </summary>
		[Description("Ok")]
		Ok = 107,

		/// <summary>
		/// The request was malformed or specified an unknown command.
		/// </summary>
		[Description("Unknown command")]
		UnknownCommand = 63,

		/// <summary>
		/// There is something wrong with the 'root'.
		/// </summary>
		[Description("Invalid or missing root directory")]
		BadRoot = 114,

		/// <summary>
		/// The device was unable to move the current file position to where requested.
		/// </summary>
		[Description("Unable to move the file position. File may be too small.")]
		SeekFailed = 115,

		/// <summary>
		/// The file could not be opened for reading. This is the error if you try to read from a file that doesn't exist.
		/// </summary>
		[Description("Unable to open file. Does it exist?")]
		FileOpenFailed = 111,

		/// <summary>
		/// Address data requests were not in whole KB increments.
		/// </summary>
		[Description("Invalid data block address")]
		BadDataBlockAddress = 97,

		/// <summary>
		/// The path to the data is too long. Combining the device's 'root' and the path to the file produced
		/// a path that was too long.
		/// </summary>
		[Description("Combining root and file paths produced a path that was too long")]
		PathTooLong = 108,

		/// <summary>
		/// The checksum sent with a data block didn't match the data.
		/// </summary>
		[Description("Checksums don't match")]
		BadChecksum = 35,

		/// <summary>
		/// Transferred data must be sent as base-64 encoded text. This means the device received invalid base-64 data.
		/// </summary>
		[Description("Invalid base-64 data")]
		BadData = 54,

		/// <summary>
		/// File transfer has a mode to disable deleting files. File deletion was attempted while disabled.
		/// </summary>
		[Description("Deleting files is disabled on the device")]
		FileDeleteDisabled = 120,

		/// <summary>
		/// File transfer has a mode to disable deleting all files. File deletion was attempted while disabled.
		/// </summary>
		[Description("Deleting all files is disabled on the device")]
		DeleteAllDisabled = 102,

		/// <summary>
		/// An attempt to delete a data file was not successful.
		/// </summary>
		[Description("Unable to delete the file")]
		DeleteFileFailed = 101,

		/// <summary>
		/// An SD card was detected, but we were unable to mount it.
		/// </summary>
		[Description("Could not mount the SD card. Check the SD card is properly installed.")]
		SDMountFailed = 109,

		/// <summary>
		/// No SD card installed when we wanted to mount one.
		/// </summary>
		[Description("SD card not detected. Check the card is properly installed and formatted.")]
		SDCardMissing = 99,

		/// <summary>
		/// We're not really sure what went wrong so this is a catch-all error.
		/// </summary>
		[Description("An unknown error occured. Check for a new version. ")]
		UnknownError = 113,

		/// <summary>
		/// The device received data in an unexpected format.
		/// </summary>
		[Description("Received data in unexpected format.")]
		ProtocolError = 112,
		}
	}
