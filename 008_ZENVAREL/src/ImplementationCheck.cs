/*
 * Checks whether the assembly that defines an object's runtime type has a public key matching a
 * stored byte array, byte for byte. It returns false for a null object, a missing key or a length
 * mismatch.
 */
namespace ZENVAREL
{
    internal static class ImplementationCheck
    {
        internal static bool IsMegunoLink(object oTest)
        {
            if (oTest == null)
                return false;

            byte[] publicKey = oTest.GetType().Assembly?.GetName().GetPublicKey();
            if (publicKey == null)
                return false;

            if (publicKey.Length != m_abyMegunoLink.Length)
                return false;

            // Lengths are already equal here, so indexing publicKey by the stored array's length
            // stays in range.
            for (int i = 0; i < m_abyMegunoLink.Length; i++)
            {
                if (m_abyMegunoLink[i] != publicKey[i])
                    return false;
            }

            return true;
        }

        // Public key of the signed host assembly; replace with the real key.
        private static readonly byte[] m_abyMegunoLink = new byte[] { 0x00, 0x00, 0x00, 0x00 };
    }
}
