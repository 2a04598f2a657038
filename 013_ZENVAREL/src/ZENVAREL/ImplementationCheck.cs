namespace ZENVAREL
{
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// Verifies that an assembly is signed with the expected strong name key.
	/// </summary>
	internal static class ImplementationCheck
	{
		/// <summary>
		/// The expected public key (placeholder).
		/// </summary>
		static readonly byte[] m_abyMegunoLink = new byte[160];

		/// <summary>
		/// Determine if the specified object's assembly is signed with the expected key.
		/// </summary>
		/// <param name="oTest">The object to test.</param>
		/// <returns><b>True</b> if the specified object is signed with the expected key; otherwise returns <b>false</b>.</returns>
		internal static bool IsMegunoLink(object oTest)
		{
			// A null object has no assembly to check, so it never counts as a match.
			if (oTest == null) return false;
			// An unsigned assembly yields a null or empty key; the empty case fails the length
			// test below.
			byte[] abyPublicKey = oTest.GetType().Assembly?.GetName().GetPublicKey();
			if (abyPublicKey == null) return false;
			// A length mismatch rejects before the loop, which indexes both arrays by the expected
			// key's length.
			if (abyPublicKey.Length != m_abyMegunoLink.Length) return false;
			for (int x = 0; x < m_abyMegunoLink.Length; x++)
				if (m_abyMegunoLink[x] != abyPublicKey[x]) return false;
			return true;
		}
	}
}
