/*
 * Checks whether an object's type comes from an assembly whose public key matches one expected key
 * byte for byte; a null object, a missing key, or any length or byte difference gives false.
 */
namespace ZENVAREL {
  internal static class ImplementationCheck {
    internal static bool IsMegunoLink(object oTest) {
      if (oTest == null) {
        return false;
      }
      byte[] abyPublicKey = oTest.GetType().Assembly?.GetName().GetPublicKey();
      if (abyPublicKey == null) {
        return false;
      }
      if (abyPublicKey.Length != m_abyMegunoLink.Length) {
        return false;
      }
      for (int iByte = 0; iByte < m_abyMegunoLink.Length; iByte++) {
        if (m_abyMegunoLink[iByte] != abyPublicKey[iByte]) {
          return false;
        }
      }
      return true;
    }

    // Expected public key of the signed assembly
    static readonly byte[] m_abyMegunoLink = new byte[] { 0x00 /* PUBLIC_KEY_PLACEHOLDER */ };
  }
}
