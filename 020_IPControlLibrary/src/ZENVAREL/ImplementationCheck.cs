namespace ZENVAREL
{
	/// <summary>
	/// This class contains a set of methods to check whether another plugin is implemented by us
	/// </summary>
	internal static class ImplementationCheck
	{
		/// <summary>
		/// Check whether this is one of our implementations
		/// </summary>
		internal static bool IsMegunoLink(object oTest)
		{
			if (oTest == null)
				return false;
			// The result depends on the key of the assembly that defines the object's runtime
			// type.
			byte[] abyPublicKey = oTest.GetType().Assembly?.GetName().GetPublicKey();
			if (abyPublicKey == null)
				return false;
			// The length is compared first, so the loop below never indexes past the end of
			// abyPublicKey.
			if (abyPublicKey.Length != m_abyMegunoLink.Length)
				return false;
			for (int i = 0; i < m_abyMegunoLink.Length; i++)
			{
				if (m_abyMegunoLink[i] != abyPublicKey[i])
					return false;
			}
			return true;
		}

		/// <summary>
		/// The public key of MegunoLink
		/// </summary>
		private static readonly byte[] m_abyMegunoLink = new byte[]
		{
			0 // PUBLIC_KEY_PLACEHOLDER
		};
	}
}
