/*
 * Checks a project package's signature on load and publishes the signing certificate as the
 * ISignature application service. Load accepts an unsigned package only when no issuer is set and
 * rejects invalid signatures. With an issuer set, the signing certificate must chain to that
 * issuer. Closing removes the service again, and saving does nothing.
 */
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel.Design;
using System;
using ZENVAREL.ServicesModel.Persistence;
using ZENVAREL.Services;

namespace ZENVAREL.Persistence
{
    public class SignaturePersistor : IApplicationComponentPackagePersistor, IApplicationComponentPersistor
    {
        private readonly X509Certificate2 m_ValidIssuer;
        private IServiceContainer m_ApplicationServices;

        public SignaturePersistor(IServiceContainer ApplicationServices, X509Certificate2 Issuer)
        {
            m_ApplicationServices = ApplicationServices ?? throw new ArgumentNullException("ApplicationServices");
            m_ValidIssuer = Issuer ?? throw new ArgumentNullException("Issuer");
        }

        bool IApplicationComponentPersistor.QueryClose()
        {
            return true;
        }

        public void DoClose()
        {
            RevokeProjectCertificate();
        }

        public void DoLoadComplete()
        {
        }

        public void DoLoadStarted()
        {
        }

        public void DoNew()
        {
        }

        public void Load(ProjectPackage pkg)
        {
            if (pkg.IsSigned)
            {
                if (!pkg.SignatureIsValid)
                {
                    throw new Project.InvalidSignatureException(pkg.Filename);
                }

                var signCert = pkg.GetSignatory("ZENVAREL.ProjectAuthorization");

                if (m_ValidIssuer != null && !CertificateIssuedByValidAuthority(signCert))
                {
                    throw new Project.InvalidSignatureException(pkg.Filename);
                }

                InstallProjectCertificate(signCert);
            }
            else if (m_ValidIssuer != null)
            {
                throw new Project.InvalidSignatureException(pkg.Filename);
            }
        }

        public void Save(ProjectPackage pkg, PersistentScope Scope)
        {
        }

        private void InstallProjectCertificate(X509Certificate NewCertificate)
        {
            // The previous registration is removed first, so a later load replaces the earlier
            // certificate's service.
            RevokeProjectCertificate();
            m_ApplicationServices.AddService(typeof(ISignature), new SignatureContainer(NewCertificate));
        }

        private void RevokeProjectCertificate()
        {
            m_ApplicationServices.RemoveService(typeof(ISignature));
        }

        private bool CertificateIssuedByValidAuthority(X509Certificate CertificateToTest)
        {
            if (CertificateToTest == null || m_ValidIssuer == null)
            {
                return false;
            }

            //  Chain ends with untrusted root (because we don't control trusted roots)
            //  Last chain element is thumbprint test
            var C = new X509Chain(false);
            // Revocation is not checked, and adding the issuer to ExtraStore lets Build find it as
            // the chain's root.
            C.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            C.ChainPolicy.ExtraStore.Add(m_ValidIssuer);
            // Build's return value is ignored; the verdict comes only from ChainStatus and the
            // chain elements checked below.
            C.Build(new X509Certificate2(CertificateToTest));

            var status = C.ChainStatus;

            // Exactly one status, UntrustedRoot, is required. A signer issued by the configured
            // issuer gives the chain [signer, issuer] with that single status and a matching last
            // thumbprint, so the result is true. An extra problem such as an expired certificate
            // adds a second status, and an issuer trusted as root yields no status; both give
            // false.
            return status.Length == 1 &&
                    status[0].Status == X509ChainStatusFlags.UntrustedRoot &&
                    C.ChainElements.Count > 0 &&
                    C.ChainElements[C.ChainElements.Count - 1].Certificate.Thumbprint == m_ValidIssuer.Thumbprint;
        }
    }
}
