/*
 * Keeps an ordered list of catalog entries for one container in a project package and links each
 * entry to its data store. The constructor loads the XML catalog part from the master package into
 * memory. AddOrUpdate, Remove and RemoveIfNotPresent edit that list and set a changed flag, and
 * Save rewrites the whole part only while that flag is set. Store relationships hang off the
 * catalog part and use the store's container part URI as their relationship type, which is how
 * RemoveStore finds them again.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Linq;

namespace ZENVAREL.Persistence
{
    public class Catalog
    {
        private readonly List<CatalogEntry> m_Entries = new List<CatalogEntry>();
        private readonly ProjectPackagePair m_Packages;
        private readonly ContainerPath m_ParentContainer;
        /// <summary>
        /// Serves as both the XML root element name and the catalog part's file name. It is
        /// "Catalog" unless the constructor gets a non-empty name, so for container "Root" the part
        /// is /Root/Catalog.xml.
        /// </summary>
        private readonly string m_strCatalogName = "Catalog";
        /// <summary>
        /// Set by every edit that alters the list and cleared by Load and Save; Save writes nothing
        /// while it is false.
        /// </summary>
        private bool m_bChanged;

        internal Catalog(ProjectPackagePair ProjectFile, ContainerPath ParentContainer, string strCatalogName = null)
        {
            if (ProjectFile == null)
            {
                throw new ArgumentNullException("ProjectFile");
            }

            m_Packages = ProjectFile;

            if (ParentContainer == null)
            {
                throw new ArgumentNullException("ParentContainer");
            }

            m_ParentContainer = ParentContainer;

            if (!string.IsNullOrEmpty(strCatalogName))
            {
                m_strCatalogName = strCatalogName;
            }

            // Load runs last because it needs the packages, container and catalog name set above.
            Load();
        }

        internal ContainerPath Container { get { return m_ParentContainer; } }

        internal void Save()
        {
            if (m_bChanged)
            {
                // FileMode.Create truncates the existing part, so entries removed from the list do
                // not survive in the stored XML. GetCatalogPart creates the part and its package
                // relationship if it is absent.
                using (Stream S = GetCatalogPart(PersistentScopeSelection.Master).GetStream(FileMode.Create, FileAccess.ReadWrite))
                {
                    using (XmlWriter xw = XmlWriter.Create(S, new XmlWriterSettings() { Indent = true }))
                    {
                        xw.WriteStartDocument(true);
                        xw.WriteStartElement(m_strCatalogName);

                        XmlSerializer EntrySerializer = new XmlSerializer(typeof(CatalogEntry));

                        foreach (CatalogEntry E in m_Entries)
                        {
                            EntrySerializer.Serialize(xw, E);
                        }

                        xw.WriteEndElement();
                    }
                }

                // Cleared only after the writers are disposed, so an exception while writing
                // leaves the catalog marked as changed.
                m_bChanged = false;
            }
        }

        /// <summary>
        /// Links the scope's catalog part to a target, using the store's container part URI as the
        /// relationship type; RemoveStore looks relationships up by the same type string.
        /// </summary>
        internal void CreateRelationship(ContainerPath Store, Uri uriTarget, PersistentScopeSelection Scope)
        {
            PackagePart pp = GetCatalogPart(Scope);
            Uri srcPartName = Store.CreateContainerPartUri();
            pp.CreateRelationship(uriTarget, TargetMode.Internal, srcPartName.ToString());
        }

        /// <summary>
        /// For each matching internal relationship on the master catalog part, deletes the parts
        /// that the target part itself relates to, then the target part, then the relationship.
        /// </summary>
        private void RemoveStore(string strInstanceId, PersistentScopeSelection Scope)
        {
            PackagePart pp = GetCatalogPart(PersistentScopeSelection.Master);
            Package pkg = m_Packages.Select(Scope, FileAccess.Write);

            ContainerPath StoreContainer = new ContainerPath(m_ParentContainer, strInstanceId);
            Uri srcPartName = StoreContainer.CreateContainerPartUri();

            // ToList and ToArray take snapshots, so deleting relationships does not change the
            // sequence being enumerated.
            foreach (PackageRelationship pr in pp.GetRelationshipsByType(srcPartName.ToString()).ToList())
            {
                if (pr.TargetMode == TargetMode.Internal)
                {
                    PackagePart pp2 = pkg.GetPart(pr.TargetUri);
                    PackageRelationship[] Relations = pp2.GetRelationships().ToArray();

                    foreach (PackageRelationship rel in Relations)
                    {
                        pkg.DeletePart(rel.TargetUri);
                        pp2.DeleteRelationship(rel.Id);
                    }
                }

                pkg.DeletePart(pr.TargetUri);
                pp.DeleteRelationship(pr.Id);
            }
        }

        private void Load()
        {
            m_Entries.Clear();
            Uri CatalogPartUri = GetCatalogPartUri();

            // With no catalog part yet the list stays empty; the part is only created later by
            // GetCatalogPart.
            if (m_Packages.MasterPackage.PartExists(CatalogPartUri))
            {
                PackagePart pp = m_Packages.MasterPackage.GetPart(CatalogPartUri);

                using (Stream S = pp.GetStream(FileMode.Open, FileAccess.Read))
                {
                    XDocument xdoc = XDocument.Load(S);

                    XmlSerializer EntrySerializer = new XmlSerializer(typeof(CatalogEntry));

                    // Each child element of the root becomes one CatalogEntry in document order,
                    // so the list keeps the order Save wrote.
                    m_Entries.AddRange(xdoc.Root.Elements().Select(x => (CatalogEntry)EntrySerializer.Deserialize(x.CreateReader())));
                }
            }

            m_bChanged = false;
        }

        public void AddOrUpdate(CatalogEntry NewEntry)
        {
            // Matches on InstanceId only, through CatalogEntry.Equals(string). A match counts as a
            // change only if CreationId or Name differ, so re-adding an identical entry leaves the
            // changed flag alone.
            int nIndex = m_Entries.FindIndex(x => x.Equals(NewEntry.InstanceId));

            if (nIndex < 0)
            {
                m_Entries.Add(NewEntry);
                m_bChanged = true;
            }
            else if (!m_Entries[nIndex].Equals(NewEntry))
            {
                m_Entries[nIndex] = NewEntry;
                m_bChanged = true;
            }
        }

        /// <summary>
        /// Records the entry, then hands a StoreWriter on the entry's store to the callback and
        /// disposes it afterwards. Any exception, including one from the callback, is wrapped in a
        /// PersistenceException naming the creation id and scope.
        /// </summary>
        public void AddOrUpdate(CatalogEntry NewEntry, PersistentScope Scope, Action<IStoreWriter> StoreData)
        {
            try
            {
                AddOrUpdate(NewEntry);

                using (StoreWriter sw = new StoreWriter(CreateStoreContainer(NewEntry), Scope))
                {
                    StoreData.Invoke(sw);
                }
            }
            catch (Exception e)
            {
                throw new PersistenceException(string.Format("Error updating {0} @ {1}", NewEntry.CreationId, Scope), e);
            }
        }

        public IEnumerable<CatalogEntry> Entries
        {
            get { return m_Entries; }
        }

        public CatalogEntry FindEntry(string strInstanceId)
        {
            return m_Entries.Find(x => x.Equals(strInstanceId));
        }

        public IEnumerable<CatalogEntry> FindEntriesOfType(string strCreationId)
        {
            // Deferred: the ordinal filter runs when the result is enumerated, against the list as
            // it is then.
            return m_Entries.Where(x => string.Equals(x.CreationId, strCreationId, StringComparison.Ordinal));
        }

        public StoreContainer GetStoreContainer(CatalogEntry e)
        {
            return GetStoreContainer(e.InstanceId);
        }

        /// <summary>
        /// Unlike FindStoreContainer, an unknown id throws ArgumentException instead of returning
        /// null.
        /// </summary>
        public StoreContainer GetStoreContainer(string strInstanceId)
        {
            CatalogEntry Entry = m_Entries.Find(x => x.Equals(strInstanceId));

            if (Entry == null)
            {
                throw new ArgumentException(strInstanceId + " not present");
            }

            return CreateStoreContainer(Entry);
        }

        public StoreContainer FindStoreContainer(CatalogEntry e)
        {
            CatalogEntry Entry = m_Entries.Find(x => x.Equals(e.InstanceId));

            if (Entry != null)
            {
                return CreateStoreContainer(Entry);
            }

            return null;
        }

        private StoreContainer CreateStoreContainer(CatalogEntry entry)
        {
            ContainerPath ObjectContainer = new ContainerPath(m_ParentContainer, entry.InstanceId);
            return new StoreContainer(m_Packages, this, entry.InstanceId);
        }

        /// <summary>
        /// Removes every entry with the id, compared ordinally, and deletes its stored parts from
        /// the master package even when no entry matched.
        /// </summary>
        public void Remove(string strInstanceId)
        {
            m_Entries.RemoveAll(x => string.Equals(x.InstanceId, strInstanceId));
            RemoveStore(strInstanceId, PersistentScopeSelection.Master);
            m_bChanged = true;
        }

        /// <summary>
        /// Drops every entry whose InstanceId is not in Instances. Only the in-memory list changes
        /// until Save; stored parts are not touched here.
        /// </summary>
        public void RemoveIfNotPresent(IEnumerable<string> Instances)
        {
            // Entries are collected first and removed afterwards because removing from m_Entries
            // inside the foreach would invalidate its enumerator.
            List<CatalogEntry> FoundZENVAREL = new List<CatalogEntry>();

            foreach (CatalogEntry Entry in m_Entries)
            {
                if (!Instances.Contains(Entry.InstanceId))
                {
                    FoundZENVAREL.Add(Entry);
                }
            }

            FoundZENVAREL.ForEach(x => { m_Entries.Remove(x); });

            if (FoundZENVAREL.Count > 0)
            {
                m_bChanged = true;
            }
        }

        /// <summary>
        /// Opens the scope's package for read and switches to write only when the part must be
        /// created. A new part also gets a package-level relationship whose type comes from
        /// CreateRelationshipUri for this container.
        /// </summary>
        private PackagePart GetCatalogPart(PersistentScopeSelection Scope)
        {
            Uri CatalogPartUri = GetCatalogPartUri();
            PackagePart pp;

            Package pkg = m_Packages.Select(Scope, FileAccess.Read);

            if (pkg.PartExists(CatalogPartUri))
            {
                pp = pkg.GetPart(CatalogPartUri);
            }
            else
            {
                pkg = m_Packages.Select(Scope, FileAccess.Write);

                pp = pkg.CreatePart(CatalogPartUri, System.Net.Mime.MediaTypeNames.Text.Xml, CompressionOption.Normal);

                pkg.CreateRelationship(pp.Uri, TargetMode.Internal, m_Packages.CreateRelationshipUri(m_ParentContainer).ToString());
            }

            return pp;
        }

        private Uri GetCatalogPartUri()
        {
            return m_ParentContainer.CreateXmlPartUri(m_strCatalogName);
        }
    }
}
