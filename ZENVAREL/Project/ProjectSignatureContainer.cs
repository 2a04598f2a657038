/*
 * Stores one certificate, set once in the constructor, and returns it through the read-only
 * signature interface.
 */
using System.Security.Cryptography.X509Certificates;

namespace ZENVAREL.Project
{
    internal class ProjectSignatureContainer : IProjectSignature
    {
        private readonly X509Certificate m_Certificate;

        public X509Certificate Certificate => m_Certificate;

        public ProjectSignatureContainer(X509Certificate Certificate)
        {
            // Rejecting null here means the Certificate property never returns null on a
            // constructed instance.
            if (Certificate == null)
            {
                throw new System.ArgumentNullException(nameof(Certificate));
            }

            m_Certificate = Certificate;
        }
    }
}
