/*
 * Registers a new DocumentationEditorService under IDocumentationEditorService in the host's
 * IServiceContainer when the plugin is installed, and removes that service type when it is
 * removed. Each step does nothing if the provider offers no IServiceContainer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

using ZENVAREL.ServicesModel.Plugins;
using System;
using System.Windows.Forms;
using ZENVAREL.DocumentationEditor;

namespace ZENVAREL.Install
{
    [Plugin("ZENVAREL.DocumentationEditor")] public class DocumentationEditorInstaller : IComponentInstaller
    {
        public void InstallComponent(IContainer Container, IServiceProvider Services)
        {
            IServiceContainer sc = Services.GetService<IServiceContainer>();
            if (sc != null)
            {
                sc.AddService(typeof(IDocumentationEditorService), new DocumentationEditorService());
            }
        }


        public void RemoveComponent(IContainer Container, IServiceProvider Services)
        {
            IServiceContainer sc = Services.GetService<IServiceContainer>();
            if (sc != null)
            {
                // Removal works by service type, so whatever instance is registered under it is
                // dropped.
                sc.RemoveService(typeof(IDocumentationEditorService));
            }

        }
    }
}
