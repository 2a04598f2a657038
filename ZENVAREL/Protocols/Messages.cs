using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZENVAREL.Protocols
	{
	/// <summary>
	/// A message ready to send, given as a sequence of byte blocks.
	/// </summary>
	public interface IMessage
		{
		IEnumerable<byte[]> GetBlockIterator();
		}

	/// <summary>
	/// A message made of other messages, sent one after the other.
	/// </summary>
	public class CompositeMessage : IMessage
		{
		private readonly List<IMessage> m_Parts = new List<IMessage>();

		public void Add(IMessage Part)
			{
			m_Parts.Add(Part);
			}

		public IEnumerable<byte[]> GetBlockIterator()
			{
			return m_Parts.SelectMany(x => x.GetBlockIterator());
			}
		}

	/// <summary>
	/// Raw bytes.
	/// </summary>
	public class BinaryMessage : IMessage
		{
		private readonly byte[] m_abyData;

		public BinaryMessage()
			{
			m_abyData = new byte[0];
			}

		public BinaryMessage(IEnumerable<byte> Data)
			{
			m_abyData = Data.ToArray();
			}

		public IEnumerable<byte[]> GetBlockIterator()
			{
			yield return m_abyData;
			}
		}

	/// <summary>
	/// ASCII text. With bProcessEscapes the sequences \n, \r, \t and \\ become their characters;
	/// bAppendCR and bAppendLF end the text with a carriage return and a line feed.
	/// </summary>
	public class ASCIIMessage : IMessage
		{
		private readonly string m_strText;

		public ASCIIMessage(string strText, bool bProcessEscapes, bool bAppendCR = false, bool bAppendLF = false)
			{
			string strMessage = bProcessEscapes ? ProcessEscapes(strText ?? string.Empty) : (strText ?? string.Empty);
			if (bAppendCR)
				strMessage += "\r";
			if (bAppendLF)
				strMessage += "\n";
			m_strText = strMessage;
			}

		public IEnumerable<byte[]> GetBlockIterator()
			{
			yield return Encoding.ASCII.GetBytes(m_strText);
			}

		public override string ToString() => m_strText;

		private static string ProcessEscapes(string strText)
			{
			var sb = new StringBuilder(strText.Length);
			for (int i = 0; i < strText.Length; ++i)
				{
				char ch = strText[i];
				if (ch == '\\' && i + 1 < strText.Length)
					{
					switch (strText[i + 1])
						{
						case 'n': sb.Append('\n'); ++i; continue;
						case 'r': sb.Append('\r'); ++i; continue;
						case 't': sb.Append('\t'); ++i; continue;
						case '\\': sb.Append('\\'); ++i; continue;
						}
					}
				sb.Append(ch);
				}
			return sb.ToString();
			}
		}
	}
