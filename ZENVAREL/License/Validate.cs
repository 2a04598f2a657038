/*
 * Decodes a serial written in a custom 64-character alphabet into a character array and checks it
 * against a one-character checksum. Decode first removes every character outside the alphabet
 * through CSN. It then turns each group of four 6-bit symbols into up to three output characters.
 * IsValidCode runs an alternating-sign sum over the decoded array, and Options reads a single
 * position from it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZENVAREL.License
{
    public class Validate
    {
        // This string defines the Base-64 encoding/decoding alphabet used by this module
        //                               1234567891123456789212345678931234567894123456789512345678961234
        public const string mc_strSerialAlphabet = "ABCDEFGH$JKLMN@PQRSTUVWXYZabcdefghijk*mn%pqrstuvwxyz?#23456789+&";
        public static bool IsValidCode(string strCode, int nCoder)
        {
            return IsValidCode(Decode(strCode), nCoder);
        }

        public static char Options(string strCode)
        {
            char[] achDecoded = Decode(strCode);
            // Serials that decode to fewer than three characters report '\0'.
            if (achDecoded.Length <= 2)
                return default(char);
            return achDecoded[2];
        }

        /// <summary>
        /// Starts at nCoder, adds characters at even indices and subtracts those at odd indices,
        /// skipping the last one. The low 6 bits of the result must equal that last character.
        /// Example: decoded {10, 3, 7} with nCoder 0 gives 10 - 3 = 7, and 7 &amp; 0x3F = 7
        /// matches. Negative sums also land in 0..63, for example -1 &amp; 0x3F = 63.
        /// </summary>
        private static bool IsValidCode(char[] achRegistrationCode, int nCoder)
        {
            int nChecksumComponents = nCoder;
            for (int nIndex = 0; nIndex < achRegistrationCode.Length - 1; ++nIndex)
                nChecksumComponents += achRegistrationCode[nIndex] * (1 - ((nIndex & 1) << 1));
            int nComputedChecksum = nChecksumComponents & 0x3F;
            int nEmbeddedChecksum = achRegistrationCode.Length == 0 ? 0 : achRegistrationCode[achRegistrationCode.Length - 1];
            return nComputedChecksum == nEmbeddedChecksum;
        }

        public static uint[] BuildDecoder()
        {
            // Allocate an array of characters sufficient to hold all the valid character indices we'll use
            char chMax = '\x00';
            foreach (char ch in mc_strSerialAlphabet)
                if (ch > chMax)
                    chMax = ch;
            // The table is sized by the highest code point in the alphabet, so any alphabet
            // character indexes it directly. Unlisted slots, including the '\0' used as padding,
            // stay at 0.
            uint[] adpsDecoder = new uint[chMax + 1];

            // Initialize all characters to the ignore value (zero)
            foreach (uint chInitialize in adpsDecoder)
                adpsDecoder[(char)chInitialize] = 0;

            // Fill in the character values in the corresponding indexes in the array
            uint nValue = 0;
            // Each alphabet character maps to its position, from 0 to 63.
            foreach (char ch in mc_strSerialAlphabet)
                adpsDecoder[ch] = nValue++;

            return adpsDecoder;
        }

        public static char[] Decode(string strSerial)
        {
            // Strip illegal characters from the string
            strSerial = CSN(strSerial);

            // Compute the buffer size required to hold the decoded string
            int nLength = strSerial.Length * 6;
            // Rounds 6 bits per symbol up to whole 8-bit characters. Example: 10 symbols make 60
            // bits, which need 7 characters.
            nLength = nLength / 8 + (nLength % 8 != 0 ? 1 : 0);

            // Allocate the target string and working buffer

            char[] achTarget = new char[nLength];
            char ch1, ch2, ch3, ch4;
            uint[] adwDecoder = BuildDecoder();
            int nOffset = 0, nIndex = 0;
            // Each pass reads four symbols, and positions past the end read as '\0', which maps to
            // 0. The loop stops when the input runs out or the target is full.
            while (nOffset < strSerial.Length && nIndex < achTarget.Length)
            {
                // Only ignore by the true end of string
                ch1 = (nOffset < strSerial.Length ? strSerial[nOffset] : '\x00');
                ++nOffset;
                ch2 = (nOffset < strSerial.Length ? strSerial[nOffset] : '\x00');
                ++nOffset;
                ch3 = (nOffset < strSerial.Length ? strSerial[nOffset] : '\x00');
                ++nOffset;
                ch4 = (nOffset < strSerial.Length ? strSerial[nOffset] : '\x00');
                ++nOffset;

                // Decode the characters into the buffer
                uint dwGroup = (adwDecoder[ch1] << 18)
                             + (adwDecoder[ch2] << 12)
                             + (adwDecoder[ch3] << 6)
                             + (adwDecoder[ch4]);

                // Only the final output slot takes the first symbol's raw 6-bit value instead of a
                // byte. Example: with 10 symbols and 7 slots, the first two groups fill slots 0-5.
                // In the third group nIndex is 6, which equals Length - 1, so slot 6 gets the
                // 6-bit value of symbol 8 and the loop ends.
                if (nIndex < achTarget.Length - 1)
                    achTarget[nIndex++] = (char)((dwGroup >> 16) & 0xFF);
                else if (nIndex == achTarget.Length - 1)
                    achTarget[nIndex++] = (char)((dwGroup >> 18) & 0x3F);       // Un-shifted 6-bit chunk

                if (nIndex < achTarget.Length)
                    achTarget[nIndex++] = (char)((dwGroup >> 8) & 0xFF);

                if (nIndex < achTarget.Length)
                    achTarget[nIndex++] = (char)((dwGroup >> 0) & 0xFF);
            }

            return achTarget;
        }

        private static string CSN(string str)
        {
            str = str ?? String.Empty;
            // Builds a negated bracket class from the alphabet and deletes every other character,
            // for example turning "AB-CD" into "ABCD". A null input becomes empty. No alphabet
            // character is special inside a bracket class, so the alphabet is used unescaped.
            Regex rgxSerial = new Regex(String.Format("[^{0}]", mc_strSerialAlphabet), RegexOptions.CultureInvariant);
            return rgxSerial.Replace(str, "");
        }
    }
}
