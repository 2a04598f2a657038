/*
 * Builds a small Arduino installation in a temporary folder and runs the integration classes
 * against it. xUnit creates a new instance of the class for each test, so the constructor lays out
 * a fresh tree under m_Root before every test, and Dispose deletes it afterwards. The Ide, Addons
 * and Sketchbook paths are all derived from m_Root. ArduinoContributions, ParameterStore,
 * ArduinoInstallation and LibraryInstallation are called directly. The Setup Integration program
 * is started under mono and driven by key presses sent through xdotool, and its effect on the
 * sketchbook is checked between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ArduinoIntegration;
using Xunit;

namespace EvbeRex.Tests
{
    /// <summary>
    /// 001 on a small Arduino installation laid out in a temporary folder: an IDE folder with a
    /// preinstalled core, an Arduino15 folder with preferences, a package index, a package core and a tool.
    /// </summary>
    public class ArduinoIntegrationTests : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits with no hyphens, so each test instance gets its
        /// own folder and parallel tests never share files.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "evberex-arduino-" + Guid.NewGuid().ToString("N"));
        private string Ide => Path.Combine(m_Root, "arduino-1.8.19");
        private string Addons => Path.Combine(m_Root, "Arduino15");
        private string Sketchbook => Path.Combine(m_Root, "sketchbook");

        public ArduinoIntegrationTests()
        {
            // The version read back at 451 and 452 comes from this file, so both expect 1.8.19.
            Write(Path.Combine(Ide, "lib", "version.txt"), "1.8.19\n");
            // Pointing sketchbook.path into m_Root is what makes GetLibraryFolder return the
            // temporary sketchbook's libraries folder at 453 rather than a real one.
            Write(Path.Combine(Addons, "preferences.txt"), "update.check=false\nsketchbook.path=" + Sketchbook + "\n");
            // The index holds one package with no platforms and one avrdude tool, which is why the
            // scan test expects exactly one package definition.
            Write(Path.Combine(Addons, "package_arduino_index.json"),
                "{\"packages\":[{\"name\":\"arduino\",\"maintainer\":\"Arduino\",\"platforms\":[],\"tools\":[{\"name\":\"avrdude\",\"version\":\"6.3.0-arduino17\",\"systems\":[{\"host\":\"i686-mingw32\",\"url\":\"http://127.0.0.1/a.zip\",\"archiveFileName\":\"a.zip\",\"checksum\":\"\",\"size\":\"1\"}]}]}]}");
            // The upload pattern is built from placeholders that only resolve once board values
            // such as build.mcu and upload.protocol are known; the scan test only checks that at
            // least one pattern is gathered.
            string strPlatform = "name=Arduino AVR Boards\nversion=1.8.6\ntools.avrdude.path={runtime.tools.avrdude.path}\n" +
                "tools.avrdude.cmd.path={path}/bin/avrdude\n" +
                "tools.avrdude.upload.pattern=\"{cmd.path}\" -p{build.mcu} -c{upload.protocol} \"-P{serial.port}\" \"-Uflash:w:{build.path}/{build.project_name}.hex:i\"\n";
            string strBoards = "uno.name=Arduino Uno\nuno.upload.tool=avrdude\nuno.upload.protocol=arduino\nuno.build.mcu=atmega328p\nuno.build.f_cpu=16000000L\nuno.build.board=AVR_UNO\n";
            // The same core is written twice, once as the IDE's preinstalled core and once as an
            // installed package version 1.8.6, yet the scan test still expects a single "avr"
            // architecture.
            foreach (string strCore in new[] { Path.Combine(Ide, "hardware", "arduino", "avr"), Path.Combine(Addons, "packages", "arduino", "hardware", "avr", "1.8.6") })
            {
                Write(Path.Combine(strCore, "platform.txt"), strPlatform);
                Write(Path.Combine(strCore, "boards.txt"), strBoards);
            }
            // An empty file is enough to make the tool's version folder exist; the scan test
            // expects that folder as the only installed tool's path.
            Write(Path.Combine(Addons, "packages", "arduino", "tools", "avrdude", "6.3.0-arduino17", "bin", "avrdude.exe"), "");
            // The libraries folder exists but is empty, so FindLibraryInstallation finds nothing
            // until a test writes a library into it.
            Directory.CreateDirectory(Path.Combine(Sketchbook, "libraries"));
        }

        public void Dispose()
        {
            Directory.Delete(m_Root, true);
        }

        private static void Write(string strPath, string strContent)
        {
            // Missing parent folders are created first, so any nested path can be written in one
            // call.
            Directory.CreateDirectory(Path.GetDirectoryName(strPath));
            File.WriteAllText(strPath, strContent);
        }

        /// <summary>
        /// Returns a library at m_Root/strFolder/EvbeRex. A null version writes no
        /// library.properties and creates no folder, which models a library that is not installed.
        /// </summary>
        private LibraryInstallation Library(string strFolder, string strVersion)
        {
            string strPath = Path.Combine(m_Root, strFolder, "EvbeRex");
            if (strVersion != null)
                Write(Path.Combine(strPath, "library.properties"), "name=EvbeRex\nversion=" + strVersion + "\n");
            return new LibraryInstallation(strPath);
        }

        [Fact]
        public void ContributionsScanFindsPackagesCoresToolsAndBoards()
        {
            var Contributions = new ArduinoContributions(Addons, Ide);
            Contributions.ScanContributions();

            Assert.Single(Contributions.PackageDefinitions);
            Vendor Arduino = Contributions.FindVendor("arduino");
            Assert.Equal("avr", Assert.Single(Arduino.Architectures).Id);
            Assert.Equal("6.3.0-arduino17", Path.GetFileName(Assert.Single(Arduino.InstalledTools).FullPath));

            Board Uno = Contributions.FindBoard("uno");
            Assert.Equal("Arduino Uno", Uno.Name);
            Assert.Equal("16000000L", Uno.Frequency);
            Assert.Equal("AVR_UNO", Uno.BoardMacroName);
            Assert.NotNull(Uno.UploadTool);
            Assert.NotEmpty(Contributions.GatherUploadPatterns());
        }

        // A board value that extends its platform's value of the same name refers to itself, and
        // that reference is left as written instead of recursing without end.
        [Fact]
        public void ParameterReferringToItselfResolvesWithoutRecursing()
        {
            // The board store is built over the platform store, so a name missing from the board
            // is looked up in the platform.
            var Platform = new ParameterStore();
            Platform.Set("compiler.flags", "-Os");
            var Board = new ParameterStore(Platform);
            Board.Set("build.mcu", "atmega328p");
            Board.Set("compiler.flags", "{compiler.flags} -mmcu={build.mcu}");

            Assert.True(Board.TryResolveValue("compiler.flags", out string strFlags));
            // build.mcu is substituted from the board, while the self-reference is neither
            // expanded nor replaced by the platform's "-Os".
            Assert.Equal("{compiler.flags} -mmcu=atmega328p", strFlags);
        }

        [Fact]
        public void InstallationReadsTheIdeVersionAndTheSketchbookFromPreferences()
        {
            var Installation = new ArduinoInstallation(Ide, Addons);

            // GetVersion and the static ReadArduinoVersion must agree on the version.txt written
            // by the constructor.
            Assert.Equal("1.8.19", Installation.GetVersion().ToString());
            Assert.Equal(new Version(1, 8, 19), ArduinoInstallationHelper.ReadArduinoVersion(Ide));
            Assert.Equal(Path.Combine(Sketchbook, "libraries"), Installation.GetLibraryFolder(true));
            Assert.Null(Installation.FindLibraryInstallation("EvbeRex"));
        }

        /// <summary>
        /// The rows cover no installed copy, an older one and an equal one. The last row checks
        /// that the comparison is numeric: as strings "1.10.0" sorts before "1.9.0", but as
        /// versions 1.10 is newer than 1.9, so nothing is copied.
        /// </summary>
        [Theory]
        [InlineData(null, "1.2.0", true)]
        [InlineData("1.0.0", "1.2.0", true)]
        [InlineData("1.2.0", "1.2.0", false)]
        [InlineData("1.10.0", "1.9.0", false)]
        public void LibraryIsInstalledOrUpdatedOnlyFromANewerVersion(string strInstalled, string strSource, bool bCopied)
        {
            LibraryInstallation Source = Library("dist", strSource);
            // The example exists only in the source, so its presence in the installed folder at
            // 471 shows whether the copy happened.
            Write(Path.Combine(Source.LibraryPath, "examples", "Blink", "Blink.ino"), "");
            LibraryInstallation Installed = Library(Path.Combine("sketchbook", "libraries"), strInstalled);

            Assert.Equal(bCopied, Installed.UpdateFrom(Source));

            // strInstalled is null only in a row that copies, so ToString is never called on a
            // missing version.
            Assert.Equal(bCopied ? strSource : strInstalled, Installed.GetProperties().Version.ToString());
            Assert.Equal(bCopied, File.Exists(Path.Combine(Installed.LibraryPath, "examples", "Blink", "Blink.ino")));
            // After an update, no folder named with an "-old" suffix may remain beside the
            // library.
            Assert.False(Directory.Exists(Installed.LibraryPath + "-old"));
            // A fresh installation object has to find the library through the sketchbook named in
            // preferences, whether it was just copied or already there.
            Assert.NotNull(new ArduinoInstallation(Ide, Addons).FindLibraryInstallation("EvbeRex"));

            Installed.Remove();
            Assert.False(Installed.IsInstalled());
        }

        // Setup Integration as its user runs it, beside the library the build ships (Libraries/Arduino), with this
        // folder's Arduino15 and sketchbook; Tab Tab Space presses the first of Install (or Update)
        // and Remove that is on, then Escape closes it.
        private void RunSetupIntegration()
        {
            // The executable's name contains a space, so its path is quoted for mono.
            // UseShellExecute must be false for the EnvironmentVariables set below to take effect.
            var Start = new ProcessStartInfo("mono", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup Integration.exe")}\"") { UseShellExecute = false };
            // The home and data folders both point at m_Root, so the program sees this test's
            // installation instead of the user's.
            Start.EnvironmentVariables["XDG_DATA_HOME"] = m_Root;
            Start.EnvironmentVariables["HOME"] = m_Root;
            // Tells Mono to map file paths case-insensitively and accept either path separator.
            Start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // xdotool waits with --sync until a visible window with that title exists, focuses it,
            // and then sends the keys, so the keys are not lost if they are typed before the
            // window appears.
            using (Process Setup = Process.Start(Start))
            using (Process Keys = Process.Start(new ProcessStartInfo("xdotool",
                "search --sync --onlyvisible --name \"Setup Arduino Integration\" windowfocus --sync key Tab Tab space Escape") { UseShellExecute = false }))
            {
                // The program gets 30 seconds and is killed if still running, so a window that
                // never closes fails the test instead of hanging it. Both processes are stopped
                // before the assertion can throw.
                bool bClosed = Setup.WaitForExit(30000);
                if (!bClosed) Setup.Kill();
                if (!Keys.WaitForExit(1000)) Keys.Kill();
                Assert.True(bClosed, "Setup Integration did not close");
            }
        }

        [Fact]
        public void SetupIntegrationInstallsUpdatesAndRemovesTheLibraryInTheSketchbook()
        {
            // The shipped properties are read before any run so that the update step can be
            // compared against them.
            string strShipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Libraries", "Arduino", "library.properties"));
            RunSetupIntegration();
            // Exactly one library folder must appear in the sketchbook after the first run.
            string strInstalled = Assert.Single(Directory.GetDirectories(Path.Combine(Sketchbook, "libraries")));
            string strExample = Path.Combine(strInstalled, "examples", "Getting Started", "TimePlot", "TimePlot.ino");
            Assert.True(File.Exists(strExample));

            // Lowering the version to 0.9.0 and deleting the example makes the second run offer
            // Update, and the two checks below show that both the properties and the example were
            // restored.
            Write(Path.Combine(strInstalled, "library.properties"), "name=EvbeRex\nversion=0.9.0\n");
            File.Delete(strExample);
            RunSetupIntegration();
            Assert.Equal(strShipped, File.ReadAllText(Path.Combine(strInstalled, "library.properties")));
            Assert.True(File.Exists(strExample));

            // The library is now current, so the first enabled button is Remove, and the folder
            // must be gone afterwards.
            RunSetupIntegration();
            Assert.False(Directory.Exists(strInstalled));
        }
    }
}
