/*
 * Base class for registering visualizer types and shared project data types. The public
 * SetupVisualizers resolves IVisualizerFactoryManager and IDataStoreFactory from the service
 * provider and throws VisualizerException if either is missing. It then passes both to the
 * abstract overload, which derived installers implement using the protected helpers. Every helper
 * applies the same category filter before registering a type.
 */
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers.Factory;
using ZENVAREL.Project;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Visualizers.Install
{
    public abstract class VisualizerInstaller : Visualizers.Install.IVisualizerInstaller
    {
        public const string StandardVisualizers = "ZENVAREL.Standard";
        public const string DiagnosticVisualizers = "ZENVAREL.Diagnostic";
        public const string LorderaVisualizers = "ZENVAREL.Lordera";
        /// <summary>
        /// Null means no filtering, so every type is installed. An empty sequence installs nothing,
        /// because an intersection with an empty sequence never has any element.
        /// </summary>
        public IEnumerable<string> CategoriesToInclude
        {
            get; set;
        }


        public void SetupVisualizers(IServiceProvider Services)
        {
            var vfm = Services.GetService<IVisualizerFactoryManager>();
            if (vfm == null)
                throw new VisualizerException("Missing IVisualizerFactoryManager");
            var sc = Services.GetService<IDataStoreFactory>();
            if (sc == null)
                throw new VisualizerException("Missing IDataStoreFactory");
            SetupVisualizers(vfm, sc, Services);
        }
        protected abstract void SetupVisualizers(IVisualizerFactoryManager VisualizerFactoryManager, IDataStoreFactory DataStoreFactoryManager, IServiceProvider Services);

        protected void InstallVisualizer<TVisualizer>(IVisualizerFactoryManager FactoryManager) where TVisualizer : IVisualizerInstance
        {
            bool b = true;
            if (this.CategoriesToInclude != null)
            {
                var cats = typeof(TVisualizer).GetAttributes<InstallationCategoryAttribute>(true);
                // Example: with CategoriesToInclude = {"ZENVAREL.Standard"}, a type tagged with
                // both StandardVisualizers and DiagnosticVisualizers shares one category and is
                // installed. A type carrying no InstallationCategoryAttribute yields an empty set
                // and is skipped. String matching here is case-sensitive.
                b = CategoriesToInclude.Intersect(cats.Select(x => x.InstallCategory)).Any();
            }
            if (b)
                FactoryManager.AddVisualizer<TVisualizer>();
        }

        /// <summary>
        /// Overload for data types built by a supplied delegate.
        /// </summary>
        protected void InstallSharedData<TData>(IDataStoreFactory FactoryManager, Func<IProjectItemData> Creator) where TData : IProjectItemData
        {
            bool b = true;
            if (this.CategoriesToInclude != null)
            {
                var cats = typeof(TData).GetAttributes<InstallationCategoryAttribute>(true);
                b = CategoriesToInclude.Intersect(cats.Select(x => x.InstallCategory)).Any();
            }
            if (b)
                FactoryManager.Add<TData>(Creator);
        }
        /// <summary>
        /// Overload for data types with a public parameterless constructor; the factory is asked to
        /// add the type without a delegate.
        /// </summary>
        protected void InstallSharedData<TData>(IDataStoreFactory FactoryManager) where TData : IProjectItemData, new()
        {
            bool b = true;
            if (this.CategoriesToInclude != null)
            {
                var cats = typeof(TData).GetAttributes<InstallationCategoryAttribute>(true);
                b = CategoriesToInclude.Intersect(cats.Select(x => x.InstallCategory)).Any();
            }
            if (b)
                FactoryManager.Add<TData>();
        }
    }
}
