namespace ZENVAREL
{
    internal static class ImplementationCheck
    {
        /// <summary>
        /// Returns true only when the public key of the assembly that defines the object's type
        /// equals m_abyEvbeRex byte for byte.
        /// </summary>
        internal static bool IsEvbeRex(object oTest)
        {
            if (oTest == null)
            {
                return false;
            }
            byte[] arr;
            // An assembly with no public key gives null here and the result is false.
            if ((arr = oTest.GetType().Assembly?.GetName().GetPublicKey()) == null)
            {
                return false;
            }
            // A length check first, so the loop below never indexes past the end of arr.
            if (arr.Length != m_abyEvbeRex.Length)
            {
                return false;
            }
            for (int i = 0; i < m_abyEvbeRex.Length; i++)
            {
                if (m_abyEvbeRex[i] != arr[i])
                {
                    return false;
                }
            }
            return true;
        }
        private static readonly byte[] m_abyEvbeRex = { 0x00 /* PUBLIC_KEY_PLACEHOLDER */ };
    }
}
