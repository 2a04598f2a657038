using System;

namespace ZENVAREL
{
    /// <summary>
    /// This class contains a method to check whether plug-ins come from us.
    /// </summary>
    static internal class ImplementationCheck
    {

        /// <summary>
        /// Checks whether the given object is of EvbeRex origin.
        /// </summary>
        /// <param name="oTest">Object to check for authenticity.</param>
        internal static bool IsEvbeRex(object oTest)
        {
            if (oTest == null)
            {
                return false;
            }

            // GetPublicKey yields the full public key of the defining assembly, not its token, so
            // the stored bytes must hold the whole key.
            byte[] PublicToken = oTest.GetType().Assembly?.GetName().GetPublicKey();
            if (PublicToken == null)
            {
                return false;
            }

            // A length mismatch rejects early and also keeps the loop below inside both arrays.
            if (PublicToken.Length != m_abyEvbeRex.Length)
            {
                return false;
            }

            for (int iIndex = 0; iIndex < m_abyEvbeRex.Length; iIndex++)
            {
                if (m_abyEvbeRex[iIndex] != PublicToken[iIndex])
                {
                    return false;
                }
            }

            return true;
        }

        // Placeholder for the strong-name public key of genuine plug-ins.
        static readonly byte[] m_abyEvbeRex = { 0x00, 0x00, 0x00, 0x00 };
    }

}
