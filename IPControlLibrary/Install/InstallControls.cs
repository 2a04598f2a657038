/*
 * Passes the text of an embedded documentation resource to the given documentation provider when
 * called through the installer interface.
 */
using ZENVAREL.Documentation;
namespace IPControlLibrary.Install 
{
    [ZENVAREL.ServicesModel.Plugins.Plugin("ZENVAREL.IPControls")]
    public class InstallControls : IDocInstaller
    {
        /// <summary>
        /// Explicit interface implementation, so callers can reach this method only through an
        /// IDocInstaller reference.
        /// </summary>
        void IDocInstaller.RegisterDocumentation(IDocProvider dp)
        {
            string jd = Properties.Resources.Arduino_Library_Documentation;
            dp.AddDocumentationContent(jd);
        }
    }
}
