using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Provides configuration options for the device file transfer tool.
	/// </summary>
	public class DeviceFileTransferConfiguration : IDeviceFileTransferConfiguration
	{
		/// <summary>
		///   Gets or sets a value indicating whether the destination should report exceptions to the source.
		/// </summary>
		/// <value>
		///   <c>true</c> to enable reporting exceptions back to the source; otherwise, <c>false</c>.
		/// </value>
		/// <remarks>
		///   This is generally useful for debugging.
		/// </remarks>
		public bool EnableTransferDiagnostics
		{
			// Plain auto-property with no validation; any value is accepted.
			get; set;
		}

		/// <summary>
		///   Creates a copy of this instance.
		/// </summary>
		/// <returns>
		///   A copy of this instance.
		/// </returns>
		/// <remarks>
		///   The remote communications manager will use the buffer length from its instance of
		///   this class when sending data to the device.
		/// </remarks>
		public DeviceFileTransferConfiguration Clone()
		{
			// MemberwiseClone copies every field, so the copy keeps this instance's buffer size
			// and diagnostics flag, and later changes to either object do not reach the other.
			return (DeviceFileTransferConfiguration)this.MemberwiseClone();
		}

		/// <summary>
		///   Gets or sets the size of the receive buffer on device.
		/// </summary>
		/// <value>
		///   The size of the receive buffer on the device, in bytes.  The default is 30 bytes.
		/// </value>
		public int DeviceReceiveBufferSize { get; set; } = 30;
	}
}
