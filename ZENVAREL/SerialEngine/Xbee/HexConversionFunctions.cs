using System.Linq;
using System.Text;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// Between AT command values and the text the XBee Manager shows and reads.
    /// </summary>
    public static class HexConversionFunctions
    {
        public static string ConvertBytesToHex(byte[] aby) => string.Concat(aby.Select(x => x.ToString("X2")));

        /// <summary>
        /// Hex digits, any number of them, to bytes, most significant first: an odd count gets a
        /// leading 0 ("ABC" is 0A BC).
        /// </summary>
        public static byte[] ConvertHexToBytesX(string strHex)
        {
            if (strHex.Length % 2 != 0)
                strHex = "0" + strHex;
            var aby = new byte[strHex.Length / 2];
            for (int i = 0; i < aby.Length; i++)
                aby[i] = System.Convert.ToByte(strHex.Substring(2 * i, 2), 16);
            return aby;
        }

        /// <summary>
        /// Hex digits of ASCII characters to the text ("4849" is "HI").
        /// </summary>
        public static string ConvertHexToString(string strHex) => Encoding.ASCII.GetString(ConvertHexToBytesX(strHex));

        public static byte[] ConvertASCIIStringToBytes(string str) => Encoding.ASCII.GetBytes(str);
    }
}
