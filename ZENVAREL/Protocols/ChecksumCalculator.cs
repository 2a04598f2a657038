namespace ZENVAREL.Protocols
	{
	public static class ChecksumCalculator
		{
		/// <summary>
		/// CRC-16/CCITT (polynomial 0x1021, most significant bit first, no final xor); with seed
		/// 0xffff this is CRC-16/CCITT-FALSE, whose check value for "123456789" is 0x29B1. A
		/// negative count runs to the end of the data.
		/// </summary>
		public static ushort CalculateCRC16Checksum(byte[] abyData, int nStart, int nCount, ushort uSeed)
			{
			int nEnd = nCount < 0 ? abyData.Length : nStart + nCount;
			ushort uCrc = uSeed;
			for (int i = nStart; i < nEnd; ++i)
				{
				uCrc ^= (ushort)(abyData[i] << 8);
				for (int nBit = 0; nBit < 8; ++nBit)
					uCrc = (uCrc & 0x8000) != 0 ? (ushort)((uCrc << 1) ^ 0x1021) : (ushort)(uCrc << 1);
				}
			return uCrc;
			}
		}
	}
