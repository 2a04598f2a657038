/*
 * Drives the whole program on one dedicated STA thread. ProgramFixture reaches the application
 * object, the main form and its managers through reflection. Run queues each step to that thread,
 * waits up to a minute for it to finish, and rethrows the step's exception on the test thread.
 * Every test in the "Program" collection shares this one fixture, so all their steps run in turn
 * on the same UI thread, and each test class's Dispose returns the program to a new project.
 * Answer replies to modal dialogs from the Idle event, which a modal dialog's message loop raises,
 * so a step can open a dialog and still finish.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Visualizers;

namespace EvbeRex.Tests
{
    // The program as Program.Main builds it (GardeRa: main window, project manager with the .mlx and
    // .mlpz persistors, recent files, auto-save), driven on one UI thread without showing the window.
    public sealed class ProgramFixture : IDisposable
    {
        /// <summary>
        /// Covers public, private, instance and static members, so Get, Set and Call can reach the
        /// program's private fields and methods.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Steps are taken off this queue in the order they were added, by the one thread below.
        /// </summary>
        private readonly BlockingCollection<Action> m_Work = new BlockingCollection<Action>();
        private readonly Thread m_Thread;
        private object m_App;
        /// <summary>
        /// Once a step overruns, this stays true, so every later Run fails at once instead of
        /// waiting another minute.
        /// </summary>
        private bool m_bStalled;
        public Form Main;
        public ProjectManager Project;
        public DockPanelWindowManager Windows;
        public ProjectPersistenceUI PersistenceUI;
        public IRecentFilesManager RecentFiles;

        public ProgramFixture()
        {
            // Under Mono every WindowsFormsSynchronizationContext posts through one control, made on the
            // thread that first makes a control: make it on the tests' thread, which the other tests pump.
            _ = WindowsFormsSynchronizationContext.AutoInstall;
            // The loop ends only when Dispose calls CompleteAdding. Being a background thread, it
            // does not keep the process alive.
            m_Thread = new Thread(() => { foreach (var a in m_Work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            // The apartment state must be set before Start.
            m_Thread.SetApartmentState(ApartmentState.STA);
            m_Thread.Start();
            // The program's objects are made inside a step, so the main form belongs to the worker
            // thread that later steps run on.
            Run(() =>
            {
                // Layout errors of the Mono controls are not what these tests look at.
                Application.ThreadException += (s, e) => { };
                if (string.IsNullOrEmpty(ZENVAREL.Services.AppServices.Id)) ZENVAREL.Services.AppServices.SetId("MLP", false);
                // Reads the static Application property of the GardeRa type found by name. The
                // fields below are taken from that object and from its main form.
                m_App = typeof(ProjectManager).Assembly.GetType("ZENVAREL.GardeRa").GetProperty("Application", Any).GetValue(null);
                Main = (Form)Get(m_App, "m_MainForm");
                Project = (ProjectManager)Get(m_App, "m_ProjectManager");
                RecentFiles = (IRecentFilesManager)Get(m_App, "m_RecentFilesManager");
                Windows = (DockPanelWindowManager)Get(Main, "m_WindowManager");
                PersistenceUI = (ProjectPersistenceUI)Get(Main, "m_PersistenceUI");
                // Reading Handle creates the main window's handle without showing the form.
                _ = Main.Handle;
            });
        }

        /// <summary>
        /// Type.GetField does not return private fields declared on a base class. For such a name
        /// it returns null, and the GetValue call then throws.
        /// </summary>
        public static object Get(object o, string strField) => o.GetType().GetField(strField, Any).GetValue(o);

        public static void Set(object o, string strField, object oValue) => o.GetType().GetField(strField, Any).SetValue(o, oValue);

        /// <summary>
        /// When o is a Type, its static methods are searched and invoked with no target. A method
        /// matches when its name does and its parameter types equal the arguments' runtime types
        /// exactly, with a null argument accepting whatever type is in its place. For example,
        /// (null, EventArgs.Empty) matches a handler taking (object, EventArgs), while a string
        /// argument would not match an object parameter.
        /// </summary>
        public static object Call(object o, string strMethod, params object[] args) =>
            (o as Type ?? o.GetType()).GetMethods(Any)
                .First(m => m.Name == strMethod && m.GetParameters().Select(p => p.ParameterType)
                    .SequenceEqual(args.Select((a, i) => a?.GetType() ?? m.GetParameters()[i].ParameterType)))
                .Invoke(o is Type ? null : o, args);

        /// <summary>
        /// The step runs a and then DoEvents, so UI work the step queued is done before Done is
        /// set. An exception wrapped by a reflected call is unwrapped to its inner one, and
        /// ExceptionDispatchInfo keeps that exception's stack when it is rethrown here.
        /// </summary>
        public void Run(Action a)
        {
            ExceptionDispatchInfo Error = null;
            var Done = new ManualResetEventSlim();
            m_Work.Add(() =>
            {
                try { a(); Application.DoEvents(); }
                catch (TargetInvocationException e) { Error = ExceptionDispatchInfo.Capture(e.InnerException); }
                catch (Exception e) { Error = ExceptionDispatchInfo.Capture(e); }
                finally { Done.Set(); }
            });
            // A step that does not end in a minute fails its test, and every later step at once.
            if (!m_bStalled) m_bStalled = !Done.Wait(TimeSpan.FromMinutes(1));
            Assert.False(m_bStalled, "The program's UI thread has not finished a step in a minute");
            // The step's failure is rethrown on the test's own thread, so the test fails with the
            // program's exception.
            Error?.Throw();
        }

        // Answers the next modal dialog of type TForm once it is up.
        public static void Answer<TForm>(Action<TForm> Reply) where TForm : Form
        {
            // The handler removes itself the first time a TForm is open, so it answers one dialog
            // only. It must be registered before the step that opens the dialog.
            EventHandler Idle = null;
            Idle = (s, e) =>
            {
                var Dialog = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (Dialog == null) return;
                Application.Idle -= Idle;
                Reply(Dialog);
            };
            Application.Idle += Idle;
        }

        /// <summary>
        /// Tests index this list, taking index 1 as the toolbox, 2 as the code samples and 3 as the
        /// added start page, so the order of the dock panel's contents matters.
        /// </summary>
        public List<frmVisualizerHost> Hosts() => Windows.DockPanelWindowHost.Contents.OfType<frmVisualizerHost>().ToList();

        /// <summary>
        /// One line per window, holding its tab text, dock state, creation id, instance id and type
        /// name, so two layouts compare as whole lists.
        /// </summary>
        public List<string> Layout() => Hosts()
            .Select(h => $"{h.DockHandler.TabText}|{h.DockState}|{h.Visualizer.CreationId}|{h.Visualizer.InstanceId}|{h.Visualizer.GetType().Name}").ToList();

        // A new project with a second start page renamed "Second" (added as the Visualizers menu
        // adds it), the toolbox floated and the code samples docked left.
        public void MakeProject()
        {
            Run(() =>
            {
                Project.New();
                Call(Main, "NewVisualizer", "Startup");
            });
            // The renaming and docking happen in a second step, after the first step's DoEvents
            // has let the new start page's window appear.
            Run(() =>
            {
                var h = Hosts();
                ((ccVisualizerCore)h[3].Visualizer).ContentName = "Second";
                h[1].DockState = DockState.Float;
                h[2].DockState = DockState.DockLeft;
            });
        }

        // The application object is the process's one GardeRa.Application, so it stays built.
        public void Dispose()
        {
            // Ending the queue lets the worker thread's loop finish, and Join waits up to a minute
            // for it.
            m_Work.CompleteAdding();
            m_Thread.Join(TimeSpan.FromMinutes(1));
        }
    }

    // The tests that drive the program on its UI thread share it, so that thread stays the one its
    // main window was made on.
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    /// <summary>
    /// Joins the shared "Program" collection, so the constructor receives the one ProgramFixture.
    /// </summary>
    [Collection("Program")]
    public class ProjectWindowsTests : IDisposable
    {
        private readonly ProgramFixture m_App;
        /// <summary>
        /// A new folder name is used for each test instance, so files left by one test do not meet
        /// another.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "evberex-projects-" + Guid.NewGuid().ToString("N"));

        public ProjectWindowsTests(ProgramFixture App)
        {
            m_App = App;
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            // A new project is made on the UI thread before the folder is deleted, so the open
            // project no longer has a path inside it.
            m_App.Run(() => m_App.Project.New());
            Directory.Delete(m_Folder, true);
        }

        [Theory]
        [InlineData(".mlpz")]
        [InlineData(".mlx")]
        public void SavedProjectReopensFromRecentFilesWithItsWindowsAndLayout(string strExtension)
        {
            string strPath = Path.Combine(m_Folder, "two" + strExtension);
            m_App.MakeProject();
            List<string> Before = null;
            m_App.Run(() =>
            {
                // MakeProject leaves unsaved changes. SaveAs must clear them and put the path
                // first in the recent files.
                Assert.True(m_App.Project.Dirty);
                Before = m_App.Layout();
                m_App.Project.SaveAs(strPath, true);
                Assert.False(m_App.Project.Dirty);
                Assert.Equal(strPath, m_App.RecentFiles.Files.First().Path);
                m_App.Project.New();
                Assert.NotEqual(Before, m_App.Layout());
                // The reopen happens in this step and is checked in the next one, after this
                // step's DoEvents has run the work the open queued.
                m_App.RecentFiles.OpenRecentFile(strPath);
            });
            m_App.Run(() =>
            {
                Assert.Equal(Before, m_App.Layout());
                Assert.Equal("Second", m_App.Hosts()[3].DockHandler.TabText);
                Assert.Equal(strPath, m_App.Project.ProjectPath);
            });
        }

        // A file that fails to open leaves the project with no path, so Save cannot write the
        // empty project over it.
        [Fact]
        public void ProjectThatFailsToOpenIsNotSavedOver()
        {
            string strPath = Path.Combine(m_Folder, "broken.mlpz");
            File.WriteAllText(strPath, "not a project");
            m_App.Run(() =>
            {
                // Any exception is accepted from the failed load. Afterwards the project must be
                // left with an empty path.
                Assert.ThrowsAny<Exception>(() => m_App.Project.Load(strPath));
                Assert.Equal(string.Empty, m_App.Project.ProjectPath);
                // With no path, Save throws FileNotFoundException rather than writing, and the
                // file's text is checked unchanged below.
                Assert.Throws<FileNotFoundException>(() => m_App.Project.Save());
            });
            Assert.Equal("not a project", File.ReadAllText(strPath));
        }

        [Theory]
        [InlineData(".mlpz", "ccErrorVisualizer")]
        [InlineData(".mlx", "ccMLPErrorVisualizer")]
        public void UnknownVisualizerOpensAsPlaceholderThatSurvivesSaving(string strExtension, string strPlaceholder)
        {
            string strPath = Path.Combine(m_Folder, "unknown" + strExtension);
            string strAgain = Path.Combine(m_Folder, "again" + strExtension);
            m_App.MakeProject();
            m_App.Run(() =>
            {
                string strSecondId = m_App.Hosts()[3].Visualizer.InstanceId;
                m_App.Project.SaveAs(strPath, true);
                // In .mlx the window's PersistString attribute is changed. In .mlpz the CreationId
                // is changed in the visualizer catalog part inside the package.
                if (strExtension == ".mlx")
                    EditXml(strPath, d => ((XmlElement)d.SelectSingleNode("//Content[TabTitle='Second']")).SetAttribute("PersistString", "NoSuchVisualizer"));
                else
                    EditPackagePart(strPath, "/visualizers/visualizers.xml", d => d.SelectSingleNode($"//CatalogEntry[InstanceId='{strSecondId}']/CreationId").InnerText = "NoSuchVisualizer");

                // The first pass loads the edited file and saves it again, and the second pass
                // loads that saved copy. So the placeholder must survive a save of its own.
                foreach (string strFile in new[] { strPath, strAgain })
                {
                    m_App.Project.Load(strFile);
                    var Placeholder = m_App.Hosts()[3].Visualizer;
                    Assert.Equal(strPlaceholder, Placeholder.GetType().Name);
                    Assert.Equal("NoSuchVisualizer", (string)Placeholder.CreationId);
                    if (strExtension == ".mlx") Assert.Equal("Unknown Visualizer", m_App.Hosts()[3].DockHandler.TabText);
                    // The floated toolbox checks that the rest of the layout still loads around
                    // the placeholder.
                    Assert.Equal(DockState.Float, m_App.Hosts()[1].DockState);
                    if (strFile == strPath) m_App.Project.SaveAs(strAgain, true);
                }
            });
            if (strExtension == ".mlx")
            {
                // The placeholder keeps the window's saved state as it was, not nested in itself.
                var Saved = new XmlDocument();
                Saved.Load(strAgain);
                var Content = Saved.SelectSingleNode("//Content[@PersistString='NoSuchVisualizer']");
                Assert.Equal("Second", Content.SelectSingleNode("TabTitle").InnerText);
                // No Content element may sit inside the saved Content element.
                Assert.Null(Content.SelectSingleNode("Content"));
            }
        }

        [Theory]
        [InlineData(".mlx")]
        [InlineData(".mlpz")]
        public void ExampleManagerReadsPropertiesOfProjectsTheProgramSaves(string strExtension)
        {
            string strPath = Path.Combine(m_Folder, "example" + strExtension);
            ProjectProperties Read = null;
            m_App.Run(() =>
            {
                m_App.Project.New();
                // Properties are set in the project's ProjectProperties data store, so saving
                // writes them into the project file.
                var Stores = (IDataStoreContainer)ZENVAREL.Services.AppServices.GetService<IDataStoreManager>();
                var Properties = Stores.TryFindOrCreateDataStore<ProjectProperties>(null);
                Properties.Title = "Blink";
                Properties.SortOrder = 3;
                m_App.Project.SaveAs(strPath, true);
                var ExampleManager = typeof(ProjectManager).Assembly.GetType("ZENVAREL.Examples.ExampleManager");
                // Passing the type makes Call find and invoke LoadProjectProperties as a static
                // method.
                Read = (ProjectProperties)ProgramFixture.Call(ExampleManager, "LoadProjectProperties", strPath);
            });
            // Read?. makes a null result fail this assertion, instead of throwing a
            // NullReferenceException.
            Assert.Equal("Blink", Read?.Title);
            Assert.Equal(3, Read.SortOrder);
        }

        // The Arduino library the build ships beside the program, scanned as the examples menu and the start
        // page scan it: its Getting Started example has a brace-protocol sketch and a project with properties
        // that opens with a Time Series Plot.
        [Fact]
        public void ShippedLibraryExampleHasItsSketchAndAProjectThatOpens()
        {
            // The library folder is found relative to the test assembly's base directory.
            string strExamples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Libraries", "Arduino", "examples");
            m_App.Run(() =>
            {
                var Examples = ZENVAREL.Services.AppServices.GetService<ZENVAREL.Examples.ExampleManager>();
                var Root = new ZENVAREL.Examples.ExampleContainer(string.Empty);
                ProgramFixture.Call(Examples, "ScanForExamples", strExamples, Root);
                // Single requires exactly one example under "Getting Started".
                var Example = Assert.Single(Root.FindContainer("Getting Started").ChildItems);
                Assert.Contains("{TIMEPLOT|DATA|", File.ReadAllText(Example.ArduinoPath));
                var Properties = (ProjectProperties)ProgramFixture.Call(typeof(ZENVAREL.Examples.ExampleManager), "LoadProjectProperties", Example.MegunoLinkPath);
                Assert.Equal("Time Plot", Properties?.Title);

                m_App.Project.New();
                Examples.OpenGardeRaject(Example);
                // Opening the example must set the project path to its project file.
                Assert.Equal(Example.MegunoLinkPath, m_App.Project.ProjectPath);
                Assert.Contains(m_App.Hosts(), h => h.DockHandler.TabText == "Time Series Plot");
            });
        }

        [Fact]
        public void AutoSaveRecoveryListsBackupsNewestFirstAndOpensTheChosenOne()
        {
            m_App.MakeProject();
            m_App.Run(() =>
            {
                List<string> Expected = m_App.Layout();
                object Engine = ProgramFixture.Get(m_App.Main, "m_AutoSaveEngine");
                // Calling the timer handler directly writes a backup now, without waiting for the
                // timer to fire.
                ProgramFixture.Call(Engine, "AutoSaveTimer_Tick", null, EventArgs.Empty);
                string strFolder = Path.Combine(Storage.UserLocalAppDataPath(), "Autosave");
                string strBackup = Directory.GetFiles(strFolder, "*.mlpz").OrderByDescending(File.GetLastWriteTime).First();
                // A copy dated a day back is the older backup. The dialog must list the newest
                // file before it.
                string strOlder = Path.Combine(strFolder, "older-" + Guid.NewGuid().ToString("N") + ".mlpz");
                File.Copy(strBackup, strOlder);
                File.SetLastWriteTime(strOlder, DateTime.Now.AddDays(-1));
                try
                {
                    var Listed = new List<string>();
                    ProgramFixture.Answer<ZENVAREL.CoreInterface.Dialog.frmReviewAutosaves>(Dialog => Dialog.DialogResult = DialogResult.Cancel);
                    // With Cancel chosen in the dialog, CheckForAutoSaves returns an empty string.
                    Assert.Equal(string.Empty, ProgramFixture.Call(Engine, "CheckForAutoSaves"));

                    ProgramFixture.Answer<ZENVAREL.CoreInterface.Dialog.frmReviewAutosaves>(Dialog =>
                    {
                        var List = (ListView)ProgramFixture.Get(Dialog, "lvAutosaves");
                        // Column 1 holds the file name, which is why positions are compared with
                        // Path.GetFileName below.
                        Listed.AddRange(List.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
                        List.Items[0].Selected = true;
                        Dialog.DialogResult = DialogResult.OK;
                    });
                    string strChosen = (string)ProgramFixture.Call(Engine, "CheckForAutoSaves");
                    Assert.Equal(strBackup, strChosen);
                    Assert.True(Listed.IndexOf(Path.GetFileName(strBackup)) < Listed.IndexOf(Path.GetFileName(strOlder)));

                    m_App.Project.New();
                    // Opening the backup through PersistenceUI.New restores the layout, but the
                    // project counts as never saved.
                    m_App.PersistenceUI.New(strChosen);
                    Assert.Equal(Expected, m_App.Layout());
                    Assert.False(m_App.Project.HasBeenSaved);
                }
                finally
                {
                    // Both backups are removed even if an assertion fails, so later runs do not
                    // find them in the Autosave folder.
                    File.Delete(strOlder);
                    File.Delete(strBackup);
                }
            });
        }

        /// <summary>
        /// Cancel stops the close and No allows it. Either way nothing is saved, so the project
        /// stays changed.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Cancel, false)]
        [InlineData(DialogResult.No, true)]
        public void ChangedProjectPromptsToSaveBeforeClosing(DialogResult Answer, bool bMayClose)
        {
            m_App.MakeProject();
            m_App.Run(() =>
            {
                Assert.True(m_App.Project.Dirty);
                bool bAsked = false;
                ProgramFixture.Answer<ZENVAREL.Dialog.frmSaveChanges>(Dialog =>
                {
                    bAsked = true;
                    Dialog.DialogResult = Answer;
                });
                Assert.Equal(bMayClose, m_App.PersistenceUI.SaveIfChanged());
                Assert.True(bAsked);
                Assert.True(m_App.Project.Dirty);
            });
        }

        // A window that holds no visualizer yet does not stop the project's layout from saving.
        [Fact]
        public void ProjectWithAnEmptyWindowSaves()
        {
            string strPath = Path.Combine(m_Folder, "empty-window.mlpz");
            m_App.Run(() =>
            {
                // The empty window is closed in finally, so later tests that share the program do
                // not find it among the hosts.
                var Empty = m_App.Windows.CreateEmptyWindow();
                Empty.Show(m_App.Windows.DockPanelWindowHost);
                try
                {
                    m_App.Project.SaveAs(strPath, true);
                }
                finally
                {
                    Empty.Close();
                }
            });
            Assert.True(File.Exists(strPath));
        }

        private class DerivedToolbox : ccVisualizerToolbox { }

        [Fact]
        public void VisualizerDerivedFromASingletonIsASingleton()
        {
            // DerivedToolbox adds nothing, so Singleton being true means the flag is taken from
            // the base ccVisualizerToolbox.
            Assert.True(new VisualizerDescription(new ZENVAREL.Factory.CreationId("Derived"), "Derived", typeof(DerivedToolbox)).Singleton);
        }

        /// <summary>
        /// Loads the .mlx file as XML, lets the caller change it, and writes it back in place.
        /// </summary>
        private static void EditXml(string strPath, Action<XmlDocument> Edit)
        {
            var Document = new XmlDocument();
            Document.Load(strPath);
            Edit(Document);
            Document.Save(strPath);
        }

        private static void EditPackagePart(string strPath, string strPart, Action<XmlDocument> Edit)
        {
            // An .mlpz file is opened as a System.IO.Packaging package, and disposing the package
            // saves the changed part.
            using (Package Package = Package.Open(strPath, FileMode.Open, FileAccess.ReadWrite))
            {
                PackagePart Part = Package.GetPart(new Uri(strPart, UriKind.Relative));
                var Document = new XmlDocument();
                using (Stream s = Part.GetStream(FileMode.Open, FileAccess.Read))
                    Document.Load(s);
                Edit(Document);
                // FileMode.Create replaces the part's old content with the edited document.
                using (Stream s = Part.GetStream(FileMode.Create, FileAccess.Write))
                    Document.Save(s);
            }
        }
    }
}
