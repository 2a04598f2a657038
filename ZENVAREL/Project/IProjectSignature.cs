/*
 * Exposes a project signature's X509 certificate as a read-only property.
 */
using System.Security.Cryptography.X509Certificates;

namespace ZENVAREL.Project
{
    public interface IProjectSignature
    {
        X509Certificate Certificate { get; }
    }
}
