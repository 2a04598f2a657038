/*
 * Saves a project package holding a test data store type and reads it back. NoteData writes three
 * settings, one of them through the secure setter, and reads each with a default that shows when
 * it is missing. The fixture registers NoteData with a data store factory, registers a package
 * persistor for ".mlpz", and adds the data store persistor to the package's content group. The
 * tests check the package's catalog and application properties, and that a store's values, changed
 * and saved again, come back after loading.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;
using ZENVAREL.Project;

namespace EvbeRex.Tests
{
    /// <summary>
    /// The catalog entry of each saved store records this id, as 594 checks.
    /// </summary>
    [CreationId("EvbeRex.Tests.NoteData")]
    public class NoteData : ProjectItemData
    {
        public string Text = "";
        public int Count;
        public string Secret = "";

        public override void Save(IStoreWriter writer)
        {
            // Nothing is written unless the writer is saving project configuration.
            if (!writer.SaveProjectConfiguration) return;
            writer.ProjectSettings.Set("text", Text);
            writer.ProjectSettings.Set("count", Count);
            writer.ProjectSettings.SetSecure("secret", Secret, "pass");
        }

        public override void Load(IStoreReader reader)
        {
            // The defaults "?" and -1 differ from the saved values, so a setting that was not
            // stored shows up as a failed assertion.
            Text = reader.ProjectSettings.GetOrDefault("text", "?");
            Count = reader.ProjectSettings.GetOrDefault("count", -1);
            Secret = reader.ProjectSettings.GetOrDefaultSecure("secret", "?", "pass");
        }
    }

    public class ProjectPackageTests : IDisposable
    {
        private readonly string m_Path = Path.Combine(Path.GetTempPath(), "evberex-test-" + Guid.NewGuid().ToString("N") + ".mlpz");
        private readonly DataStoreManager m_Stores;
        private readonly ProjectManager m_Project = new ProjectManager();

        public ProjectPackageTests()
        {
            var factory = new DataStoreFactory();
            factory.Add<NoteData>();
            m_Stores = new DataStoreManager(factory);
            var persistor = new PackagePersistor(true);
            m_Project.PersistenceEngines.Register(".mlpz", "Project", persistor);
            m_Project.ApplicationProjectComponents.Register(m_Stores);
            // Content group registration makes the data stores part of what the package persistor
            // writes and reads.
            persistor.AddPersistor(new DataStoreManagerPersistor(m_Stores), PersistorGroup.Content);
        }

        public void Dispose() => File.Delete(m_Path);

        [Fact]
        public void SavedPackageHoldsCatalogEntriesAndApplicationProperties()
        {
            m_Stores.TryFindOrCreateDataStore<NoteData>("first");
            m_Stores.TryFindOrCreateDataStore<NoteData>("second");
            m_Project.SaveAs(m_Path, true);

            using (var pkg = ProjectPackage.Open(m_Path, FileMode.Open, FileAccess.Read, true))
            {
                Assert.Equal(ApplicationProperties.CurrentVersion().Application, pkg.GetApplicationProperties().Application);
                // The package was saved without a signature, so it does not count as validly
                // signed.
                Assert.False(pkg.SignatureIsValid);
                var entries = pkg.GetDataStoreCatalog().Entries.ToList();
                Assert.Equal(2, entries.Count);
                Assert.All(entries, e => Assert.Equal("EvbeRex.Tests.NoteData", e.CreationId));
            }
        }

        [Fact]
        public void DataStoreComesBackAfterSaveAndReopen()
        {
            var note = m_Stores.TryFindOrCreateDataStore<NoteData>("first");
            note.Text = "abc"; note.Count = 42; note.Secret = "s3cret";
            m_Project.SaveAs(m_Path, true);
            // Changed after SaveAs and written by Save; loading 43 at 612 shows that Save wrote to
            // the same file.
            note.Count = 43;
            m_Project.Save();

            m_Project.Load(m_Path);
            var loaded = m_Stores.FindDataStore<NoteData>("first");

            Assert.NotNull(loaded);
            Assert.Equal("abc", loaded.Text);
            Assert.Equal(43, loaded.Count);
            Assert.Equal("s3cret", loaded.Secret);
        }
    }
}
