using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZENVAREL.SerialEngine
	{
	/// <summary>
	/// Knows the serial ports of the machine.
	/// </summary>
	public interface IPortManager
		{
		string[] GetPortNames();
		}

	public class PortManager : Component, IPortManager
		{
		/// <summary>
		/// On Windows the port manager also hears of devices being plugged in and removed; elsewhere
		/// it is a plain port manager.
		/// </summary>
		public static PortManager Create()
			{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				return new PortManager_Windows();
			return new PortManager();
			}

		public string[] GetPortNames() => SerialPort.GetPortNames();
		}

	/// <summary>
	/// Windows device notifications: the main form registers for them and passes its messages
	/// through the filter, which raises PortsChanged when a port arrives or goes.
	/// </summary>
	public class PortManager_Windows : PortManager
		{
		private const int WM_DEVICECHANGE = 0x0219;
		private const int DBT_DEVICEARRIVAL = 0x8000;
		private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		private const int DBT_DEVTYP_DEVICEINTERFACE = 5;
		private const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
		private const int DEVICE_NOTIFY_ALL_INTERFACE_CLASSES = 4;

		public event EventHandler PortsChanged;

		[StructLayout(LayoutKind.Sequential)]
		private struct DEV_BROADCAST_DEVICEINTERFACE
			{
			public int dbcc_size;
			public int dbcc_devicetype;
			public int dbcc_reserved;
			public Guid dbcc_classguid;
			public short dbcc_name;
			}

		[DllImport("user32.dll", SetLastError = true)]
		private static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags);

		[DllImport("user32.dll", SetLastError = true)]
		private static extern bool UnregisterDeviceNotification(IntPtr Handle);

		public IntPtr RegisterNotifications(Form Recipient)
			{
			var Filter = new DEV_BROADCAST_DEVICEINTERFACE { dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE };
			Filter.dbcc_size = Marshal.SizeOf(Filter);
			IntPtr pFilter = Marshal.AllocHGlobal(Filter.dbcc_size);
			try
				{
				Marshal.StructureToPtr(Filter, pFilter, false);
				return RegisterDeviceNotification(Recipient.Handle, pFilter, DEVICE_NOTIFY_WINDOW_HANDLE | DEVICE_NOTIFY_ALL_INTERFACE_CLASSES);
				}
			finally
				{
				Marshal.FreeHGlobal(pFilter);
				}
			}

		public void UnregisterNotifications(IntPtr Handle)
			{
			UnregisterDeviceNotification(Handle);
			}

		public void FilterDeviceChangeNotifiedMessages(ref Message m)
			{
			if (m.Msg == WM_DEVICECHANGE)
				{
				int nEvent = m.WParam.ToInt32();
				if (nEvent == DBT_DEVICEARRIVAL || nEvent == DBT_DEVICEREMOVECOMPLETE)
					EventHelper.Dispatch(PortsChanged, this);
				}
			}
		}
	}
