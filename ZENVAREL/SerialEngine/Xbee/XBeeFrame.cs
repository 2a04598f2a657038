using System;
using System.Collections.Generic;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// An API frame on the wire: 0x7E, the length of the frame data (two bytes, most significant
    /// first), the frame data and a checksum making the frame data add up to 0xFF. With escaped
    /// characters (AP=2) every byte after the delimiter that is 0x7E, 0x7D, 0x11 or 0x13 is sent
    /// as 0x7D followed by the byte XOR 0x20.
    /// </summary>
    public static class XBeeFrame
    {
        public static byte Checksum(byte[] abyFrameData)
        {
            byte bySum = 0;
            foreach (byte by in abyFrameData)
                bySum += by;
            return (byte)(0xFF - bySum);
        }

        public static byte[] Encode(byte[] abyFrameData, bool bEscaped)
        {
            var Frame = new List<byte> { XBeeConst.StartDelimiter };
            Add(Frame, (byte)(abyFrameData.Length >> 8), bEscaped);
            Add(Frame, (byte)abyFrameData.Length, bEscaped);
            foreach (byte by in abyFrameData)
                Add(Frame, by, bEscaped);
            Add(Frame, Checksum(abyFrameData), bEscaped);
            return Frame.ToArray();
        }

        private static void Add(List<byte> Frame, byte by, bool bEscaped)
        {
            if (bEscaped && (by == XBeeConst.StartDelimiter || by == XBeeConst.Escape || by == XBeeConst.XOn || by == XBeeConst.XOff))
            {
                Frame.Add(XBeeConst.Escape);
                by ^= XBeeConst.EscapeMask;
            }
            Frame.Add(by);
        }
    }

    /// <summary>
    /// Collects received bytes into frames and hands on the frame data of each one whose checksum
    /// is right; a frame with a wrong checksum is dropped. A delimiter always starts a new frame
    /// when characters are escaped (it can't be part of one then).
    /// </summary>
    public class XBeeFrameDecoder
    {
        private readonly Action<byte[]> m_fnFrameReceived;
        private readonly List<byte> m_Header = new List<byte>();
        private byte[] m_abyFrameData;
        private int m_nReceived;
        private bool m_bInFrame;
        private bool m_bEscapeNext;

        public XBeeFrameDecoder(Action<byte[]> fnFrameReceived)
        {
            m_fnFrameReceived = fnFrameReceived;
        }

        public bool Escaped { get; set; }

        public void Process(byte[] abyData, int nOffset, int nCount)
        {
            for (int i = nOffset; i < nOffset + nCount; i++)
            {
                byte by = abyData[i];
                if (by == XBeeConst.StartDelimiter && (Escaped || !m_bInFrame))
                {
                    m_bInFrame = true;
                    m_bEscapeNext = false;
                    m_Header.Clear();
                    m_abyFrameData = null;
                    continue;
                }
                if (!m_bInFrame)
                    continue;
                if (Escaped && by == XBeeConst.Escape)
                {
                    m_bEscapeNext = true;
                    continue;
                }
                if (m_bEscapeNext)
                {
                    by ^= XBeeConst.EscapeMask;
                    m_bEscapeNext = false;
                }

                if (m_abyFrameData == null)
                {
                    m_Header.Add(by);
                    if (m_Header.Count == 2)
                    {
                        m_abyFrameData = new byte[(m_Header[0] << 8) | m_Header[1]];
                        m_nReceived = 0;
                    }
                }
                else if (m_nReceived < m_abyFrameData.Length)
                {
                    m_abyFrameData[m_nReceived++] = by;
                }
                else
                {
                    // The checksum byte ends the frame.
                    m_bInFrame = false;
                    if (by == XBeeFrame.Checksum(m_abyFrameData) && m_abyFrameData.Length > 0)
                        m_fnFrameReceived(m_abyFrameData);
                }
            }
        }
    }
}
