/*
 * Tests how Connection Manager sources are saved with a project and restored from it. The tests do
 * not build their own services: they take the SerialSourceManager and IProjectManager from the
 * running application's main form. Because these are shared across tests, each test starts and
 * ends with an empty project. Sources replay small text files from a per-instance temporary
 * folder. A project is saved, the in-memory state is changed or cleared, and after the project is
 * loaded again the sources are compared with what was saved.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZENVAREL.CoreInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.SerialEngine;
using ZENVAREL.Services;
using ZENVAREL.Visualizers.Sources;

namespace EvbeRex.Tests
{
    // The sources of the Connection Manager in the project, as GardeRa joins its project manager,
    // persistors and source manager.
    public class ConnectionManagerTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "evberex-sources-" + Guid.NewGuid().ToString("N"));
        private readonly SerialSourceManager m_Sources;
        private readonly IProjectManager m_Project;

        public ConnectionManagerTests()
        {
            Directory.CreateDirectory(m_Dir);
            // The application is built with an id, as Program.Main sets it.
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            var site = ((frmMain)ZENVAREL.GardeRa.Application.Context.MainForm).Site;
            m_Sources = (SerialSourceManager)site.GetService(typeof(SerialSourceManager));
            m_Project = (IProjectManager)site.GetService(typeof(IProjectManager));
            // Starting from a new project ensures that sources created by an earlier test are not
            // present in this one.
            m_Project.New();
        }

        public void Dispose()
        {
            m_Project.New();
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// The source is created by the shared manager, so it becomes part of the current project
        /// and is saved with it.
        /// </summary>
        private SharedStreamSource AddFile(string strName, string strContent)
        {
            string strPath = Path.Combine(m_Dir, strName + ".txt");
            if (strContent != null) File.WriteAllText(strPath, strContent);
            var source = m_Sources.CreateSource<SharedStreamSource>();
            source.Path = new FilePath(strPath, false);
            source.DisplayName = strName;
            return source;
        }

        [Theory]
        [InlineData(".mlpz")]
        [InlineData(".mlx")]
        public void SourceSettingsOrderAndAutoConnectComeBackWithTheProject(string strExtension)
        {
            var first = AddFile("first", "{XYPLOT|DATA|A|1|2}\r\n");
            // Every setting gets a value that is unlikely to be a default, so the reload check
            // below can only pass if the values were saved.
            first.DataRate = 1200; first.Loop = true; first.BlockSize = 7; first.Position = 5;
            var second = AddFile("second", "x");
            // Putting second before first makes the saved order differ from the order of creation.
            m_Sources.ReorderSources(new[] { (SerialSource)second, first }.ToList());
            m_Sources.AutoConnectSourceIds = new[] { second.Id };
            string strProject = Path.Combine(m_Dir, "project" + strExtension);
            m_Project.SaveAs(strProject, true);
            // Clearing the ids after saving proves that the ids checked at 590 come back from the
            // project file and are not left over in memory.
            m_Sources.AutoConnectSourceIds = null;

            m_Project.Load(strProject);

            Assert.Equal(new[] { "second", "first" }, m_Sources.SortedSources.Select(x => x.DisplayName));
            var loaded = (SharedStreamSource)m_Sources.SortedSources[1];
            // Loading creates new source objects, but each keeps the Id it was saved with.
            Assert.NotSame(first, loaded);
            Assert.Equal(first.Id, loaded.Id);
            Assert.Equal(Path.Combine(m_Dir, "first.txt"), loaded.GetAbsolutePath());
            // Position is compared as a long, so the literal must be 5L; a boxed int 5 would not
            // equal a boxed long 5.
            Assert.Equal(new object[] { 1200, true, 7, 5L }, new object[] { loaded.DataRate, loaded.Loop, loaded.BlockSize, loaded.Position });
            Assert.Equal(new[] { second.Id }, m_Sources.AutoConnectSourceIds);
        }

        // A missing file leaves its source disconnected and the project still opens.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AutoConnectSourcesConnectWhenTheProjectLoads(bool bFileExists)
        {
            var auto = AddFile("auto", "{XYPLOT|DATA|A|1|2}\r\n");
            AddFile("manual", "x");
            m_Sources.AutoConnectSourceIds = new[] { auto.Id };
            string strProject = Path.Combine(m_Dir, "project.mlpz");
            m_Project.SaveAs(strProject, true);
            // The file is removed after saving, so the project still refers to a source whose file
            // no longer exists.
            if (!bFileExists) File.Delete(Path.Combine(m_Dir, "auto.txt"));

            m_Project.Load(strProject);

            // Only the auto-connect source may connect, and only if its file exists; the manual
            // source always stays disconnected.
            Assert.Equal(new[] { bFileExists, false }, m_Sources.SortedSources.Select(x => x.IsConnected));
        }
    }
}
