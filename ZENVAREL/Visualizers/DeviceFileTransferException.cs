/*
 * Message-only exception thrown when the device receive buffer is too small for a file.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Visualizers
{
	internal class DeviceFileTransferException : ApplicationException
	{
		public DeviceFileTransferException(string strMessage) : base(strMessage)
		{
		}
	}
}
