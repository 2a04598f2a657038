// A stand-in for the device end of EvbeRex's Device File Transfer (DFT): a device that keeps files
// in a folder and answers the DFT brace requests that ZENVAREL.Protocols.DeviceFileTransferDestination
// sends, in the reply formats ZENVAREL.Protocols.Brace.DeviceFileTransferHandler reads. It has a
// receive buffer of limited size, like a small device, and can corrupt a data block on the way out to
// show the checksum check at work.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace DftDevice
{
	public class Device
	{
		private readonly string m_strRoot;
		private readonly StringBuilder m_Message = new StringBuilder();
		private bool m_bInMessage;
		private int m_nBlocksSent;

		public Device(string strRoot)
		{
			m_strRoot = strRoot;
		}

		/// <summary>Messages longer than this, braces included, are lost to the device.</summary>
		public int ReceiveBufferSize { get; set; } = 30;

		/// <summary>The most file bytes sent in one data block.</summary>
		public int BlockSize { get; set; } = 48;

		/// <summary>The data blocks (counted from 1) whose first byte is changed after their checksum is made.</summary>
		public int[] CorruptBlocks { get; set; } = new int[0];

		/// <summary>Where replies go.</summary>
		public Action<string> Reply { get; set; }

		/// <summary>Reads requests until the input ends.</summary>
		public void Run(Stream Input, Stream Output)
		{
			Reply = s => { byte[] ab = Encoding.ASCII.GetBytes(s + "\r\n"); Output.Write(ab, 0, ab.Length); Output.Flush(); };
			byte[] abyBuffer = new byte[256];
			int nRead;
			while ((nRead = Input.Read(abyBuffer, 0, abyBuffer.Length)) > 0)
				Receive(abyBuffer, 0, nRead);
		}

		public void Receive(byte[] abyData, int nStart, int nCount)
		{
			for (int i = nStart; i < nStart + nCount; ++i)
			{
				char ch = (char)abyData[i];
				if (ch == '{')
				{
					m_Message.Clear();
					m_bInMessage = true;
				}
				else if (ch == '}' && m_bInMessage)
				{
					m_bInMessage = false;
					if (m_Message.Length + 2 > ReceiveBufferSize)
						Send("err", "p", "message of " + (m_Message.Length + 2) + " bytes does not fit the receive buffer");
					else
						Process(m_Message.ToString().Split('|'));
				}
				else if (m_bInMessage)
					m_Message.Append(ch);
			}
		}

		private void Process(string[] asFields)
		{
			if (asFields.Length < 2 || asFields[0] != "DFT")
				return;
			string[] asArgs = asFields.Skip(2).ToArray();
			switch (asFields[1])
			{
				case "fl":
					foreach (FileInfo fi in new DirectoryInfo(m_strRoot).GetFiles().OrderBy(x => x.Name, StringComparer.Ordinal))
						Send("fe", fi.Name, fi.Length.ToString(), ((long)(fi.LastWriteTimeUtc - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
					break;
				case "fg": SendBlock(asArgs[0], Convert.ToInt64(asArgs[1], 16)); break;
				case "fc": break;
				case "fx":
					string strPath = PathOf(asArgs[0]);
					bool bExists = File.Exists(strPath);
					if (bExists)
						File.Delete(strPath);
					Send("fx", asArgs[0], bExists ? "k" : "e");
					break;
				case "fxx":
					foreach (FileInfo fi in new DirectoryInfo(m_strRoot).GetFiles())
						fi.Delete();
					Send("fxx", asArgs[0], "k");
					break;
				case "fp": Write(asArgs[0], Convert.ToInt64(asArgs[1], 16), asArgs[2], asArgs[3]); break;
				default: Send("err", "?", asFields[1]); break;
			}
		}

		private void SendBlock(string strName, long lStart)
		{
			string strPath = PathOf(strName);
			if (!File.Exists(strPath))
			{
				Send("fde", strName, lStart.ToString("X"), "o");
				return;
			}
			byte[] abyFile = File.ReadAllBytes(strPath);
			if (lStart > abyFile.Length)
			{
				Send("fde", strName, lStart.ToString("X"), "s");
				return;
			}
			byte[] abyBlock = abyFile.Skip((int)lStart).Take(BlockSize).ToArray();
			string strCrc = Crc16(abyBlock).ToString("X4");
			if (CorruptBlocks.Contains(++m_nBlocksSent) && abyBlock.Length > 0)
				abyBlock[0] ^= 0xff;
			Send("fd", strName, lStart.ToString("X"), Convert.ToBase64String(abyBlock), strCrc, lStart + abyBlock.Length < abyFile.Length ? "+" : "-");
		}

		private void Write(string strName, long lStart, string strData, string strCrc)
		{
			string strPath = PathOf(strName);
			byte[] abyData;
			try
			{
				abyData = Convert.FromBase64String(strData);
			}
			catch (FormatException)
			{
				Confirm(strName, lStart, 0, "6");
				return;
			}
			if (Crc16(abyData) != Convert.ToUInt16(strCrc, 16))
			{
				Confirm(strName, lStart, abyData.Length, "#");
				return;
			}
			long lLength = File.Exists(strPath) ? new FileInfo(strPath).Length : 0;
			if (lStart > lLength)
			{
				Confirm(strName, lStart, abyData.Length, "a");
				return;
			}
			using (FileStream fs = new FileStream(strPath, lStart == 0 ? FileMode.Create : FileMode.Open, FileAccess.Write))
			{
				fs.Seek(lStart, SeekOrigin.Begin);
				fs.Write(abyData, 0, abyData.Length);
				fs.SetLength(lStart + abyData.Length);
			}
			Confirm(strName, lStart, abyData.Length, "k");
		}

		/// <summary>The confirmation's checksum covers the length (2 bytes) and the start (4 bytes), most significant byte first.</summary>
		private void Confirm(string strName, long lStart, int nLength, string strResult)
		{
			byte[] abySigned = { (byte)(nLength >> 8), (byte)nLength, (byte)(lStart >> 24), (byte)(lStart >> 16), (byte)(lStart >> 8), (byte)lStart };
			Send("fr", strName, lStart.ToString("X"), nLength.ToString("X"), Crc16(abySigned).ToString("X4"), strResult);
		}

		private string PathOf(string strName) => Path.Combine(m_strRoot, Path.GetFileName(strName));

		private void Send(string strCommand, params string[] asData)
		{
			Reply("{DFT|" + strCommand + "|" + string.Join("|", asData) + "}");
		}

		/// <summary>CRC-16, polynomial 0x1021, most significant bit first, seed 0xffff.</summary>
		public static ushort Crc16(byte[] abyData)
		{
			ushort uCrc = 0xffff;
			foreach (byte by in abyData)
			{
				uCrc ^= (ushort)(by << 8);
				for (int nBit = 0; nBit < 8; ++nBit)
					uCrc = (uCrc & 0x8000) != 0 ? (ushort)((uCrc << 1) ^ 0x1021) : (ushort)(uCrc << 1);
			}
			return uCrc;
		}
	}
}
