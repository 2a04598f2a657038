/*
 * Keeps an ordered list of keyed creator delegates that build project components from one shared
 * service provider. Install runs every creator in registration order and adds each non-null
 * component to a container under its key. If a catalog is supplied and holds a store for that key,
 * Install then restores the component through IXmlPersistence. Save goes the other way: it walks a
 * container's components and writes each one that has a site name into the catalog under that
 * name. Keys are compared ordinally, and Add rejects duplicates.
 */
using ZENVAREL.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZENVAREL.Project
{
    internal class ComponentFactory : IProjectComponentFactory
    {
        private readonly IServiceProvider m_Services;
        /// <summary>
        /// List order is registration order, which is the order Install creates and loads
        /// components in.
        /// </summary>
        private readonly List<Item> m_Factories = new List<Item>();

        public ComponentFactory(IServiceProvider Services)
        {
            if (Services == null)
                throw new ArgumentNullException("Services");
            m_Services = Services;
        }

        public void Add(string strKey, Func<IServiceProvider, IComponent> fCreator)
        {
            if (string.IsNullOrEmpty(strKey))
                throw new ArgumentNullException("strKey");
            if (fCreator == null)
                throw new ArgumentNullException("fCreator");
            // Lookup is ordinal and case-sensitive, so "Grid" and "grid" can both be registered,
            // while adding "Grid" twice throws.
            if (Find(strKey) != null)
                throw new ArgumentException(string.Format("A factory for the key {0} already exists", strKey));
            m_Factories.Add(new Item { Key = strKey, Factory = fCreator });
        }

        public void Remove(string strKey)
        {
            // For an unknown key Find returns null, and List.Remove(null) finds nothing and
            // returns false, so removing an unregistered key is a no-op. A null or empty key is
            // ignored outright.
            if (!string.IsNullOrEmpty(strKey))
                m_Factories.Remove(Find(strKey));
        }

        class Item
        {
            public string Key { get; set; }
            public Func<IServiceProvider, IComponent> Factory { get; set; }
        }


        internal void Install(IContainer Destination, Catalog Source = null)
        {
            if (Destination == null)
                throw new ArgumentNullException("Destination");
            foreach (Item i in m_Factories)
            {
                // A creator that returns null skips that key entirely: nothing is added to the
                // container and nothing is loaded.
                var c = i.Factory.Invoke(m_Services);
                if (c != null)
                {
                    // The key becomes the component's site name, and Save later reads Site.Name
                    // back to choose the catalog entry, so keys must match across Install and
                    // Save.
                    Destination.Add(c, i.Key);

                    // State is restored only when a catalog was passed and it has a store for this
                    // key; otherwise the component keeps whatever its creator gave it.
                    var sc = Source?.GetStoreContainer(i.Key);
                    if (sc != null)
                    {
                        var r = new StoreReader(sc);
                        Load(i.Key, c, r);
                    }
                }
            }
        }

        private Item Find(string strKey)
        {
            return m_Factories.FirstOrDefault(x => string.Equals(strKey, x.Key, StringComparison.Ordinal));
        }

        /// <summary>
        /// The key must be registered through Add and the component must implement IXmlPersistence;
        /// its state is written to the writer's Default target.
        /// </summary>
        private void Save(string strKey, IComponent component, IStoreWriter Writer)
        {
            if (Find(strKey) == null)
                throw new ArgumentException("Unknown component", strKey);
            if(component is IXmlPersistence x)
            {
                x.Save(Writer.Default);
            }
            else
                throw new ArgumentException(string.Format("Component {0}/{1} doesn't support any persistence interfaces", strKey, component.GetType()), "component");
        }

        private void Load(string strKey, IComponent component, IStoreReader Source)
        {
            if (component is IXmlPersistence persist)
            {
                // When the reader has no default XML document, null is passed to
                // IXmlPersistence.Load.
                persist.Load(Source.DefaultAsXmlDocument?.DocumentElement);
            }
            else
                throw new ArgumentException(string.Format("Component {0} doesn't support any persistence interfaces", strKey, component.GetType()), "component");
        }

        /// <summary>
        /// Components without a site, or with an empty site name, are skipped. For each remaining
        /// component, the catalog entry uses the site name for both of its first two arguments, and
        /// the actual write happens in the callback handed to AddOrUpdate. A named component whose
        /// name was never registered with Add makes the inner Save throw ArgumentException when
        /// that callback runs.
        /// </summary>
        internal void Save(IContainer Container, Catalog Destination, PersistentScope Scope)
        {
            if (Container == null)
                throw new ArgumentNullException("Container");
            if (Destination == null)
                throw new ArgumentNullException("Destination");

            foreach (IComponent c in Container.Components)
            {
                var strKey = c.Site == null ? null : c.Site.Name;
                if (!string.IsNullOrEmpty(strKey))
                {
                    var e = new CatalogEntry(strKey, strKey, null);
                    Destination.AddOrUpdate(e, Scope, (IStoreWriter sw) =>
                    {
                        Save(strKey, c, sw);
                    });
                }
            }
        }
    }
}
