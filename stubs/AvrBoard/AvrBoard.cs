// A stand-in for an AVR board with an Arduino bootloader, for trying and testing the Upload Manager
// with no board attached. It answers the STK500 version 1 protocol that avrdude's "arduino"
// programmer speaks, on 127.0.0.1: avrdude reaches it with -P net:127.0.0.1:<port>. Flash and
// EEPROM are kept in memory (erased to 0xFF), so what is uploaded can be read back.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AvrBoard
{
    public class AvrBoardStandIn : IDisposable
    {
        const byte Ok = 0x10, InSync = 0x14, NoSync = 0x15, CrcEop = 0x20;

        readonly TcpListener m_Listener;
        readonly byte[] m_abySignature;
        Thread m_AcceptThread;
        volatile bool m_bStopping;
        int m_nAddress;

        /// <summary>
        /// Port 0 takes a free port (see Port). The signature and sizes default to an ATmega328P.
        /// </summary>
        public AvrBoardStandIn(int nPort = 0, byte[] abySignature = null, int nFlashSize = 32768, int nEepromSize = 1024)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, nPort);
            m_abySignature = abySignature ?? new byte[] { 0x1E, 0x95, 0x0F };
            Flash = NewMemory(nFlashSize);
            Eeprom = NewMemory(nEepromSize);
        }

        static byte[] NewMemory(int nSize)
        {
            byte[] aby = new byte[nSize];
            for (int i = 0; i < nSize; i++)
                aby[i] = 0xFF;
            return aby;
        }

        public byte[] Flash { get; }
        public byte[] Eeprom { get; }
        public int Port => ((IPEndPoint)m_Listener.LocalEndpoint).Port;
        /// <summary>Number of avrdude sessions served so far.</summary>
        public int Sessions { get; private set; }

        public void Start()
        {
            m_Listener.Start();
            m_AcceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "AVR board stand-in" };
            m_AcceptThread.Start();
        }

        public void Dispose()
        {
            m_bStopping = true;
            m_Listener.Stop();
        }

        void AcceptLoop()
        {
            while (!m_bStopping)
            {
                TcpClient Client;
                try
                {
                    Client = m_Listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                using (Client)
                {
                    Client.NoDelay = true;
                    try
                    {
                        Serve(Client.GetStream());
                    }
                    catch (IOException)
                    {
                        // avrdude closed the connection (EndOfStreamException is one too).
                    }
                    Sessions++;
                }
            }
        }

        /// <summary>
        /// One command at a time: command byte, its arguments, then CRC_EOP (0x20); the answer is
        /// INSYNC, any data, then OK. A command not ended by CRC_EOP gets NOSYNC.
        /// </summary>
        void Serve(Stream s)
        {
            while (true)
            {
                int nCommand = s.ReadByte();
                if (nCommand < 0)
                    return;

                byte[] abyReply = null;
                switch (nCommand)
                {
                    case 0x41: // GET_PARAMETER
                        int nParameter = ReadByte(s);
                        abyReply = new[] { nParameter == 0x81 ? (byte)4 : nParameter == 0x82 ? (byte)4 : (byte)3 };
                        break;
                    case 0x42: // SET_DEVICE
                        Read(s, 20);
                        break;
                    case 0x45: // SET_DEVICE_EXT: a length byte counting itself, then the parameters
                        Read(s, ReadByte(s) - 1);
                        break;
                    case 0x55: // LOAD_ADDRESS, low byte first, in words for flash and EEPROM alike (as optiboot takes it)
                        byte[] abyAddress = Read(s, 2);
                        m_nAddress = abyAddress[0] | (abyAddress[1] << 8);
                        break;
                    case 0x56: // UNIVERSAL (SPI command): chip erase clears flash and EEPROM
                        byte[] abyUniversal = Read(s, 4);
                        if (abyUniversal[0] == 0xAC && abyUniversal[1] == 0x80)
                        {
                            Array.Copy(NewMemory(Flash.Length), Flash, Flash.Length);
                        }
                        abyReply = new byte[] { 0 };
                        break;
                    case 0x64: // PROG_PAGE: length (high byte first), memory 'F' or 'E', data
                        byte[] abyHeader = Read(s, 3);
                        byte[] abyData = Read(s, (abyHeader[0] << 8) | abyHeader[1]);
                        if (abyHeader[2] == 'F')
                            Array.Copy(abyData, 0, Flash, m_nAddress * 2, Math.Min(abyData.Length, Flash.Length - m_nAddress * 2));
                        else
                            Array.Copy(abyData, 0, Eeprom, m_nAddress * 2, Math.Min(abyData.Length, Eeprom.Length - m_nAddress * 2));
                        break;
                    case 0x74: // READ_PAGE
                        byte[] abyRead = Read(s, 3);
                        int nLength = (abyRead[0] << 8) | abyRead[1];
                        abyReply = new byte[nLength];
                        if (abyRead[2] == 'F')
                            Array.Copy(Flash, m_nAddress * 2, abyReply, 0, Math.Min(nLength, Flash.Length - m_nAddress * 2));
                        else
                            Array.Copy(Eeprom, m_nAddress * 2, abyReply, 0, Math.Min(nLength, Eeprom.Length - m_nAddress * 2));
                        break;
                    case 0x75: // READ_SIGN
                        abyReply = m_abySignature;
                        break;
                    default: // GET_SYNC, ENTER/LEAVE_PROGMODE and the rest take no arguments
                        break;
                }

                if (ReadByte(s) != CrcEop)
                {
                    s.WriteByte(NoSync);
                    continue;
                }
                s.WriteByte(InSync);
                if (abyReply != null)
                    s.Write(abyReply, 0, abyReply.Length);
                s.WriteByte(Ok);
                s.Flush();
            }
        }

        static int ReadByte(Stream s)
        {
            int n = s.ReadByte();
            if (n < 0)
                throw new EndOfStreamException();
            return n;
        }

        static byte[] Read(Stream s, int nCount)
        {
            byte[] aby = new byte[Math.Max(0, nCount)];
            int nRead = 0;
            while (nRead < aby.Length)
            {
                int n = s.Read(aby, nRead, aby.Length - nRead);
                if (n <= 0)
                    throw new EndOfStreamException();
                nRead += n;
            }
            return aby;
        }
    }
}
