/*
 * Tells whether an object's runtime type lives in an assembly whose public key equals a stored
 * byte array, compared byte by byte; a null object, an assembly without a public key or a length
 * mismatch gives false.
 */
namespace ZENVAREL
{
	internal static class ImplementationCheck
	{
		//
		// The public key to sign MegunoLink assembly (placeholder)
		//	
		private readonly static byte[] m_abyMegunoLink = new byte[] { 0x00 };

		//=============================================================================
		internal static bool IsMegunoLink(object oTest)
		{
			if (oTest == null) {
				return false;
			}

			System.Reflection.Assembly Assembly = oTest.GetType().Assembly;

			if (Assembly == null) {
				return false;
			}

			byte[] abyPublicKey = Assembly.GetName().GetPublicKey();

			if (abyPublicKey == null) {
				return false;
			}

			// Checked first so the loop never indexes past the end of abyPublicKey.
			if (abyPublicKey.Length != m_abyMegunoLink.Length) {
				return false;
			}

			for (int i = 0; i < m_abyMegunoLink.Length; i++) {
				if (m_abyMegunoLink[i] != abyPublicKey[i]) {
					return false;
				}
			}

			return true;
		}
	}
}
