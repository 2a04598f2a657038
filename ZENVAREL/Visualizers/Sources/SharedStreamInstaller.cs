/*
 * A plugin that wires the file source into the host. It registers a factory under the key
 * "SharedStream" that builds SharedStreamSource objects. It also registers an editor factory, so
 * each such source is shown as a ccFile control, with SharedStreamCreator used when the user adds
 * a new one. Both installer methods are explicit interface implementations, so the host reaches
 * them only through ISourceInstaller and ISourceEditorInstaller.
 */
using System;
using ZENVAREL.Install;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI.Editors;
using ZENVAREL.ServicesModel.Plugins;

using ZENVAREL.Properties;

namespace ZENVAREL.Visualizers.Sources
{
/// <summary>
/// Plugin that adds a source that can open and read out a file from disk.
/// </summary>
    [PluginAttribute("ZENVAREL.SharedFileStream", Enabled = true)]
    public class SharedStreamInstaller: ISourceInstaller, ISourceEditorInstaller
    {
        public SharedStreamInstaller()
        {
        }

        void ISourceInstaller.InstallSource(SerialSourceFactory SourceFactory, IServiceProvider OtherServices)
        {
            // The two lambdas cover construction from pm alone and from pm together with an id;
            // both produce a SharedStreamSource.
            SourceFactory.RegisterSource("SharedStream", 
                                         (pm) => new SharedStreamSource(pm), 
                                         (pm, id) => new SharedStreamSource(pm, id));
        }

        void ISourceEditorInstaller.InstallSourceEditor(SourceEditorManager EditorManager, IServiceProvider OtherServices)
        {
            EditorManager.Add<SharedStreamSource>(new SourceEditorFactory(Resources.File_Default, new SharedStreamCreator(), (site, source) =>
                                                                                                                                 {
                                                                                                                                     // Both services are looked up from the editor's
                                                                                                                                     // site. ccFile throws ArgumentNullException if
                                                                                                                                     // either lookup returns null. It also throws if
                                                                                                                                     // source is not a SharedStreamSource, because the as
                                                                                                                                     // cast then yields null.
                                                                                                                                     SerialSourceManager manager = site.GetService<SerialSourceManager>();
                                                                                                                                     IProjectManager project = site.GetService<IProjectManager>();
                                                                                                                                     return new ccFile(manager, project, source as SharedStreamSource);
                                                                                                                                 }));
        }
    }
}
