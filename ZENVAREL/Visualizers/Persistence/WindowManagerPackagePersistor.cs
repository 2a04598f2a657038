using System;
using System.Collections.Generic;
using System.Linq;
using ZENVAREL.Persistence;
using System.Xml;
using ZENVAREL.Content;

namespace ZENVAREL.Visualizers.Persistence
{
    /// <summary>
    /// Persists the docked viewer windows of a project: the workspace layout under a single
    /// "_default" entry, and one catalog entry per open visualizer.
    /// </summary>
    public class WindowManagerPackagePersistor : IApplicationComponentPackagePersistor
    {
        private readonly DockPanelWindowManager m_WindowManager;

        private const string DefaultWindowLayoutName = "_default";
        private const string WindowLayoutContentName = "window-layout";

        public WindowManagerPackagePersistor(DockPanelWindowManager WindowManager)
        {
            if (WindowManager == null)
            {
                throw new ArgumentNullException("WindowManager");
            }

            this.m_WindowManager = WindowManager;
        }

        #region IApplicationComponentPackagePersistor Members

        public void DoClose()
        {
            // reset showing any visualizer in the docking area.
            m_WindowManager.Reset();
        }

        public void DoLoadComplete()
        {
            // nothing to do
        }

        public void DoLoadStarted()
        {
            // nothing to do
        }

        public void DoNew()
        {
            // NOTE: nothing to do here as the state is always reset when
            // closing. (See DoClose) 
        }        

        public void Load(ProjectPackage pkg)
        {
            // load window information.
            Catalog catalog = pkg.GetVisualizersCatalog();
            // Reads the layout with PersistentScopeSelection.Any, so whichever stored scope holds
            // it is used.
            XmlDocument doc = GetDefaultWindowLayout(pkg);
            m_WindowManager.Load(doc.DocumentElement, catalog);
        }

        public void Save(ProjectPackage pkg, PersistentScope Scope)
        {
            // The layout is written only when the workspace flag is set; visualizers are saved for
            // every scope.
            if (Scope.HasFlag(PersistentScope.Workspace))
            {
                SaveWindowLayout(pkg);
            }

            SaveVisualizers(pkg, Scope);
        }

        private XmlDocument GetDefaultWindowLayout(ProjectPackage pkg)
        {
            return pkg.GetWindowLayoutCatalog()
                .GetStoreContainer(DefaultWindowLayoutName)
                .FindXmlDocument(WindowLayoutContentName, PersistentScopeSelection.Any);
        }

        private void SaveVisualizers(ProjectPackage pkg, PersistentScope Scope)
        {
            Catalog catalog = pkg.GetVisualizersCatalog();
            IVisualizerManager manager = m_WindowManager.VisualizerManager;

            // first we delete all windows that have been removed.
            foreach (string id in manager.DeletedVisualizers)
            {
                catalog.Remove(id);
            }

            // next we add or update the visualizer windows; placeholders for unknown visualizers
            // are hosted without the manager knowing them, and keep their entries too.
            foreach (IVisualizerInstance visualizer in manager.Visualizers.Union(m_WindowManager.HostedVisualizers.Where(x => x != null)))
            {
                // Entries are keyed by InstanceId, so a visualizer without one cannot be stored;
                // saving stops at the first such visualizer, after deletions and any earlier
                // entries were already written.
                if (String.IsNullOrEmpty(visualizer.InstanceId))
                {
                    throw new InvalidOperationException(
                        String.Format(
                        "Can't save visualizer {0}. It doesn't have a valid instance id",
                        visualizer.CreationId));
                }

                CatalogEntry entry = new CatalogEntry(
                    visualizer.InstanceId,
                    visualizer.CreationId,
                    null);

                // if the window supports persistence we pass on a delegate
                // that will save its state in the catalog while adding the visualizer entry.
                IPackagePersistence Persister = visualizer as IPackagePersistence;
                if (Persister != null)
                {
                    // The state writer runs inside AddOrUpdate, so the visualizer's state is
                    // stored with its entry under the given scope; entries without persistence
                    // support are stored without state.
                    catalog.AddOrUpdate(entry, Scope, delegate(IStoreWriter sw)
                    {
                        Persister.SaveState(sw);
                    });
                }
                else
                {
                    catalog.AddOrUpdate(entry);
                }
            }
        }


        private void SaveWindowLayout(ProjectPackage pkg)
        {
            Catalog catalog = pkg.GetWindowLayoutCatalog();
            CatalogEntry entry = new CatalogEntry(DefaultWindowLayoutName);
            catalog
                .AddOrUpdate(entry, PersistentScope.Workspace, delegate(IStoreWriter sw)
                {
                    // The layout document is named "window-layout" inside the "_default"
                    // container, matching what GetDefaultWindowLayout reads back on load.
                    using (XmlWriter w = sw.CreateWriter(WindowLayoutContentName, PersistentScopeSelection.Any))
                    {
                        m_WindowManager.Save(w);
                    }
                });
        }

        #endregion
    }
}
