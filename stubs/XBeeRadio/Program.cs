// A stand-in for an XBee Series 2 (ZigBee) radio in API mode, with the network it reaches. It reads
// API frames on its standard input and answers on its standard output, so socat joins it to a
// pseudo-terminal that the program opens as the radio's serial port:
//
//   socat pty,raw,echo=0,link=/tmp/ttyXBee EXEC:"mono XBeeRadio.exe"
//
// The attached module is a coordinator; a router and an end device answer over the air. It answers
// AT commands (0x08 applied at once, 0x09 queued until AC), remote AT commands (0x17, applied with
// option 0x02), node discovery (ND: one answer per remote module) and transmit requests (0x10: a
// transmit status). Settings are held in memory: WR keeps a copy, FR restores the defaults. With
// AP=2 frames are read and written with escaped characters. Each frame is logged on standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace XBeeRadio
{
	class Module
	{
		public readonly ulong Serial;
		public readonly ushort NetworkAddress;
		public readonly byte DeviceType; // 0 coordinator, 1 router, 2 end device
		readonly Dictionary<string, byte[]> m_Defaults;
		public Dictionary<string, byte[]> Settings, Saved;
		public readonly Dictionary<string, byte[]> Queued = new Dictionary<string, byte[]>();

		public Module(ulong lSerial, ushort nNetworkAddress, byte byDeviceType, string strNodeIdentifier, byte byFirmware, byte byRssi)
		{
			Serial = lSerial;
			NetworkAddress = nNetworkAddress;
			DeviceType = byDeviceType;
			m_Defaults = new Dictionary<string, byte[]>
			{
				["VR"] = new byte[] { byFirmware, 0xA7 }, ["HV"] = new byte[] { 0x1E, 0x46 }, ["DB"] = new byte[] { byRssi },
				["CH"] = new byte[] { 0x0F }, ["ID"] = BigEndian(0x1234, 8), ["BD"] = new byte[] { 3 }, ["AP"] = new byte[] { 1 },
				["NW"] = new byte[] { 0, 0 }, ["NI"] = Encoding.ASCII.GetBytes(strNodeIdentifier),
				["SH"] = BigEndian(lSerial >> 32, 4), ["SL"] = BigEndian(lSerial, 4), ["MY"] = BigEndian(nNetworkAddress, 2),
			};
			// Channel verification is a router's setting.
			if (byDeviceType == 1)
				m_Defaults["JV"] = new byte[] { 0 };
			Settings = new Dictionary<string, byte[]>(m_Defaults);
			Saved = new Dictionary<string, byte[]>(m_Defaults);
		}

		public string NodeIdentifier => Encoding.ASCII.GetString(Settings["NI"]);

		/// <summary>
		/// Runs a command: returns its status (0 OK, 2 invalid command, 3 invalid parameter) and
		/// the value read, if any. A value given sets the setting, queued or at once.
		/// </summary>
		public byte Run(string strCommand, byte[] abyValue, bool bQueue, out byte[] abyRead)
		{
			abyRead = new byte[0];
			switch (strCommand)
			{
				case "WR": Saved = new Dictionary<string, byte[]>(Settings); return 0;
				case "AC": foreach (var kv in Queued) Settings[kv.Key] = kv.Value; Queued.Clear(); return 0;
				case "FR": Settings = new Dictionary<string, byte[]>(m_Defaults); Queued.Clear(); return 0;
				case "NR": return 0;
			}
			if (strCommand == "JV" && !Settings.ContainsKey("JV"))
				return 3;
			if (!Settings.ContainsKey(strCommand))
				return 2;
			if (abyValue.Length == 0)
			{
				abyRead = Settings[strCommand];
				return 0;
			}
			byte[] abyNew = Check(strCommand, abyValue);
			if (abyNew == null)
				return 3;
			if (bQueue)
				Queued[strCommand] = abyNew;
			else
				Settings[strCommand] = abyNew;
			return 0;
		}

		/// <summary>
		/// The value as stored, or null if the setting is read-only or the value out of range.
		/// </summary>
		static byte[] Check(string strCommand, byte[] abyValue)
		{
			ulong lValue = abyValue.Length <= 8 ? abyValue.Aggregate(0UL, (n, b) => (n << 8) | b) : ulong.MaxValue;
			switch (strCommand)
			{
				case "ID": return abyValue.Length <= 8 ? BigEndian(lValue, 8) : null;
				case "BD": return lValue <= 7 ? new[] { (byte)lValue } : null;
				case "AP": return lValue == 1 || lValue == 2 ? new[] { (byte)lValue } : null;
				case "JV": return lValue <= 1 ? new[] { (byte)lValue } : null;
				case "NW": return lValue <= 0x64B0 ? BigEndian(lValue, 2) : null;
				case "NI": return abyValue.Length <= 20 && abyValue.All(b => b >= 0x20 && b < 0x7F) ? abyValue : null;
				default: return null;
			}
		}

		public static byte[] BigEndian(ulong lValue, int nBytes)
		{
			return Enumerable.Range(0, nBytes).Select(i => (byte)(lValue >> (8 * (nBytes - 1 - i)))).ToArray();
		}
	}

	static class Program
	{
		static readonly Module s_Local = new Module(0x0013A20040A1B2C3, 0x0000, 0, "COORDINATOR", 0x21, 0x28);
		static readonly List<Module> s_Network = new List<Module>
		{
			s_Local,
			new Module(0x0013A20040A1B2D4, 0x1A2B, 1, "ROUTER1", 0x23, 0x30),
			new Module(0x0013A20040A1B2E5, 0x3C4D, 2, "SENSOR1", 0x29, 0x3A),
		};
		static Stream s_Output;

		static bool Escaped => s_Local.Settings["AP"][0] == 2;

		static int Main()
		{
			Stream Input = Console.OpenStandardInput();
			s_Output = Console.OpenStandardOutput();
			Console.Error.WriteLine("XBee radio stand-in: coordinator " + s_Local.Serial.ToString("X16"));

			var Frame = new List<byte>();
			int nLength = -1;
			bool bInFrame = false, bEscapeNext = false;
			int nByte;
			while ((nByte = Input.ReadByte()) >= 0)
			{
				byte by = (byte)nByte;
				if (by == 0x7E && (Escaped || !bInFrame))
				{
					bInFrame = true; bEscapeNext = false; Frame.Clear(); nLength = -1;
					continue;
				}
				if (!bInFrame)
					continue;
				if (Escaped && by == 0x7D) { bEscapeNext = true; continue; }
				if (bEscapeNext) { by ^= 0x20; bEscapeNext = false; }
				Frame.Add(by);
				if (nLength < 0 && Frame.Count == 2)
				{
					nLength = (Frame[0] << 8) | Frame[1];
					Frame.Clear();
				}
				else if (nLength >= 0 && Frame.Count == nLength + 1)
				{
					bInFrame = false;
					byte[] abyData = Frame.Take(nLength).ToArray();
					if ((byte)(abyData.Aggregate(0, (n, b) => n + b) + Frame[nLength]) != 0xFF)
						Console.Error.WriteLine("frame with a wrong checksum dropped");
					else if (abyData.Length > 0)
						Handle(abyData);
				}
			}
			return 0;
		}

		static void Handle(byte[] abyFrame)
		{
			byte byType = abyFrame[0], byId = abyFrame.Length > 1 ? abyFrame[1] : (byte)0;
			bool bEscaped = Escaped; // answers go out in the mode the frame came in
			switch (byType)
			{
				case 0x08:
				case 0x09:
					{
						string strCommand = Encoding.ASCII.GetString(abyFrame, 2, 2);
						byte[] abyValue = abyFrame.Skip(4).ToArray();
						Console.Error.WriteLine($"AT {strCommand} {Hex(abyValue)}{(byType == 0x09 ? " (queued)" : "")}");
						if (strCommand == "ND")
						{
							foreach (Module m in s_Network.Where(x => x != s_Local))
								Send(bEscaped, new byte[] { 0x88, byId }.Concat(Encoding.ASCII.GetBytes("ND")).Concat(new byte[] { 0 }).Concat(Describe(m)));
							break;
						}
						byte byStatus = s_Local.Run(strCommand, abyValue, byType == 0x09, out byte[] abyRead);
						if (byId != 0)
							Send(bEscaped, new byte[] { 0x88, byId }.Concat(Encoding.ASCII.GetBytes(strCommand)).Concat(new[] { byStatus }).Concat(abyRead));
						break;
					}
				case 0x17:
					{
						ulong lDestination = abyFrame.Skip(2).Take(8).Aggregate(0UL, (n, b) => (n << 8) | b);
						bool bApply = (abyFrame[12] & 0x02) != 0;
						string strCommand = Encoding.ASCII.GetString(abyFrame, 13, 2);
						byte[] abyValue = abyFrame.Skip(15).ToArray();
						Console.Error.WriteLine($"remote AT {lDestination:X16} {strCommand} {Hex(abyValue)}{(bApply ? "" : " (queued)")}");
						Module Target = s_Network.FirstOrDefault(x => x.Serial == lDestination);
						byte byStatus = 4; // remote command transmission failed
						byte[] abyRead = new byte[0];
						if (Target != null)
							byStatus = Target.Run(strCommand, abyValue, !bApply, out abyRead);
						ushort nNetworkAddress = Target?.NetworkAddress ?? 0xFFFE;
						if (byId != 0)
							Send(bEscaped, new byte[] { 0x97, byId }.Concat(abyFrame.Skip(2).Take(8)).Concat(Module.BigEndian(nNetworkAddress, 2))
								.Concat(Encoding.ASCII.GetBytes(strCommand)).Concat(new[] { byStatus }).Concat(abyRead));
						break;
					}
				case 0x10:
					{
						ulong lDestination = abyFrame.Skip(2).Take(8).Aggregate(0UL, (n, b) => (n << 8) | b);
						byte[] abyPayload = abyFrame.Skip(14).ToArray();
						Console.Error.WriteLine($"transmit to {lDestination:X16}: {Hex(abyPayload)}");
						Module Target = s_Network.FirstOrDefault(x => x.Serial == lDestination);
						byte byDelivery = abyPayload.Length > 84 ? (byte)0x74 // payload too large
							: lDestination == 0xFFFF ? (byte)0
							: Target == null ? (byte)0x24 // address not found
							: Target == s_Local ? (byte)0x23 // self-addressed
							: (byte)0;
						ushort nNetworkAddress = Target?.NetworkAddress ?? 0xFFFE;
						if (byId != 0)
							Send(bEscaped, new byte[] { 0x8B, byId }.Concat(Module.BigEndian(nNetworkAddress, 2)).Concat(new byte[] { 0, byDelivery, 0 }));
						break;
					}
				default:
					Console.Error.WriteLine($"frame type 0x{byType:X2} ignored");
					break;
			}
		}

		/// <summary>
		/// A module's answer to ND: MY, SH, SL, NI ended by 0, parent, device type, status,
		/// profile and manufacturer.
		/// </summary>
		static IEnumerable<byte> Describe(Module m)
		{
			return Module.BigEndian(m.NetworkAddress, 2).Concat(Module.BigEndian(m.Serial, 8)).Concat(Encoding.ASCII.GetBytes(m.NodeIdentifier))
				.Concat(new byte[] { 0, 0xFF, 0xFE, m.DeviceType, 0, 0xC1, 0x05, 0x10, 0x1E });
		}

		static void Send(bool bEscaped, IEnumerable<byte> FrameData)
		{
			byte[] abyData = FrameData.ToArray();
			var Frame = new List<byte> { 0x7E };
			byte bySum = 0;
			foreach (byte by in new[] { (byte)(abyData.Length >> 8), (byte)abyData.Length }.Concat(abyData))
				Add(Frame, by, bEscaped);
			foreach (byte by in abyData)
				bySum += by;
			Add(Frame, (byte)(0xFF - bySum), bEscaped);
			s_Output.Write(Frame.ToArray(), 0, Frame.Count);
			s_Output.Flush();
		}

		static void Add(List<byte> Frame, byte by, bool bEscaped)
		{
			if (bEscaped && (by == 0x7E || by == 0x7D || by == 0x11 || by == 0x13))
			{
				Frame.Add(0x7D);
				by ^= 0x20;
			}
			Frame.Add(by);
		}

		static string Hex(byte[] aby) => string.Concat(aby.Select(x => x.ToString("X2")));
	}
}
