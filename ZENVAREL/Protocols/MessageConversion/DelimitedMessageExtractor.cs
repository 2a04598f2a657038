using System;
using System.IO;

namespace ZENVAREL.Protocols.MessageConversion
	{
	/// <summary>
	/// Finds frames between '{' and '}' in a byte stream split into arbitrary chunks. A '{' inside
	/// an open frame starts the frame again; a frame longer than the buffer is dropped.
	/// </summary>
	public class DelimitedMessageExtractor
		{
		private const byte StartDelimiter = (byte)'{';
		private const byte EndDelimiter = (byte)'}';

		private readonly bool m_bIncludeDelimiters;
		private readonly int m_nBufferSize;
		private readonly MemoryStream m_Frame = new MemoryStream();
		private bool m_bInFrame;
		private bool m_bOverflow;

		/// <summary>
		/// Each complete frame, with or without its delimiters as chosen at construction.
		/// </summary>
		public event Action<byte[]> DispatchPacket;

		public DelimitedMessageExtractor(bool bIncludeDelimiters, int nBufferSize)
			{
			m_bIncludeDelimiters = bIncludeDelimiters;
			m_nBufferSize = nBufferSize;
			}

		public void ProcessPacket(byte[] abyData)
			{
			foreach (byte by in abyData)
				{
				if (by == StartDelimiter)
					{
					m_Frame.SetLength(0);
					m_bInFrame = true;
					m_bOverflow = false;
					if (m_bIncludeDelimiters)
						m_Frame.WriteByte(by);
					}
				else if (m_bInFrame && by == EndDelimiter)
					{
					m_bInFrame = false;
					if (m_bIncludeDelimiters)
						m_Frame.WriteByte(by);
					if (!m_bOverflow)
						DispatchPacket?.Invoke(m_Frame.ToArray());
					m_Frame.SetLength(0);
					}
				else if (m_bInFrame)
					{
					if (m_Frame.Length < m_nBufferSize)
						m_Frame.WriteByte(by);
					else
						m_bOverflow = true;
					}
				}
			}
		}
	}
