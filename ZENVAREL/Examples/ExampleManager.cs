using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using ArduinoIntegration;
using ZENVAREL.ErrorHandling;
using ZENVAREL.Measurement;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using NLog;

namespace ZENVAREL.Examples {
  /// <summary>
  /// Scans for Arduino sketches and their associated MegunoLink project files,
  ///   either .mlpz (control plane) or .mlx (legacy).
  /// </summary>
  /// <remarks>
  /// This tree will be built for every active Arduino installation, and the trees merged.
  /// The end of the current menu is marked with a sperator, and the example menu items
  ///   inserted before that.
  /// </remarks>	
  internal class ExampleManager {
    /// <summary>
    /// Count of one allows only one caching pass at a time, so overlapping calls cannot load the
    /// same paths and assign results concurrently.
    /// </summary>
    private readonly SemaphoreSlim m_ssProjectPropertiesCaching = new SemaphoreSlim(1, 1);
    private readonly IProjectPersistence m_ProjectPersistence;
    private readonly ToolStripDropDownItem m_tsddExampleMenu;
    private readonly ToolStripSeparator m_tssExampleEnd;
    /// <summary>
    /// Each scan replaces this tree as a whole instead of editing it. The menu is therefore always
    /// built from a finished tree.
    /// </summary>
    private ExampleContainer m_ExampleRoot = new ExampleContainer(string.Empty);

    /// <summary>
    /// Initializes a new instance of the ExampleManager.
    /// </summary>
    public ExampleManager(IProjectPersistence ProjectPersistence, ToolStripDropDownItem tsddExampleMenu, ToolStripSeparator tssExampleEnd) {
      m_ProjectPersistence = ProjectPersistence ?? throw new ArgumentNullException(nameof(ProjectPersistence));
      m_tsddExampleMenu = tsddExampleMenu ?? throw new ArgumentNullException(nameof(tsddExampleMenu));
      m_tssExampleEnd = tssExampleEnd ?? throw new ArgumentNullException(nameof(tssExampleEnd));
      // Stays visible until the first scan's UpdateMenu clears everything above the separator.
      AddPlaceholder();
    }

    /// <summary>
    /// An event raised when <see cref="StartScanForExamples"/> completes.
    /// </summary>
    public event EventHandler ExamplesUpdated;

    /// <summary>
    /// Returns the container with the specified Title or null.
    /// </summary>
    public ExampleContainer FindContainer(string strContainerName) {
      return m_ExampleRoot.FindContainer(strContainerName);
    }

    /// <summary>
    /// Loads properties for the Examples listed in the tree in the specified container.
    /// </summary>
    /// <param name="Container">The root of the tree that is to be loaded.</param>
    public async Task CacheProjectPropertiesAsync(ExampleContainer Container) {
      // Released in finally, so a failed load does not block later callers.
      await m_ssProjectPropertiesCaching.WaitAsync();
      try
      {
        // Gather the paths to load first, then load them in the background
        //   and apply the results to the tree.
        Dictionary<string, ProjectProperties> PropertiesCache = new Dictionary<string, ProjectProperties>();

        // Keys are project paths, so items that share a project file cause a single load.
        AssembleCacheRequests(Container, PropertiesCache);

        // Skips the background step when every item already has properties or none has a project.
        if (PropertiesCache.Count > 0) {
          // File reads run on the thread pool. UpdateProperties runs after the await, back on the
          // caller's context.
          await Task.Run(() => LoadProjectProperties(PropertiesCache));
          // A path whose load failed keeps null, so its items stay unloaded and are requested
          // again on the next call.
          UpdateProperties(Container, PropertiesCache);
        }
      } finally
      {
        m_ssProjectPropertiesCaching.Release();
      }
    }

    /// <summary>
    /// Updates the persisted properties for the specified item.
    /// </summary>
    /// <param name="Item">The item whose properties are to be saved.</param>
    public void SaveProperties(ExampleItem Item) {
      if(Item == null) {
        throw new ArgumentNullException(nameof(Item));
      }

      // Never creates a project. Saving requires an existing file.
      if(!Item.GardeRajectExists()) {
        throw new InvalidOperationException("Project file not found");
      }

      using(ProjectPackage package = ProjectPackage.Open(Item.MegunoLinkPath, FileMode.Open, FileAccess.ReadWrite, true, true)) {
        Catalog Catalog = package.GetDataStoreCatalog();
        CatalogEntry ItemEntry = Catalog.FindEntriesOfType("ZENVAREL.ProjectProperties").FirstOrDefault();
        // When the package has no properties entry, nothing is written, but the package is still
        // committed.
        if(ItemEntry != null) {
          Catalog.GetStoreContainer(ItemEntry);
          // Item.ProjectProperties must be set before saving, because the delegate calls Save on
          // it.
          Catalog.AddOrUpdate(ItemEntry, PersistentScope.Shared, sw => Item.ProjectProperties.Save(sw));
        }
        package.Commit();
      }
    }

    /// <summary>
    /// Returns <c>true</c> if the MegunoLink project referenced by the example can be updated.
    /// </summary>
    public bool CanUpdateProperties(ExampleItem Item) {
      // We can't update templates (read only), so we only support opening control plane projects.
      return Item != null && Item.GardeRajectExists() && string.Equals(Path.GetExtension(Item.MegunoLinkPath), ".mlpz", StringComparison.OrdinalIgnoreCase);
    }

    private void AssembleCacheRequests(ExampleContainer Container, Dictionary<string, ProjectProperties> PropertiesCache) {
      foreach(ExampleItem Item in Container.ChildItems) {
        // Items that already have properties are skipped, so repeated calls do not reload them.
        if(Item.ProjectProperties == null && Item.HasMegunoLinkFile) {
          // Prime the cache for a background update later
          PropertiesCache[Item.MegunoLinkPath] = null;
        }
      }

      foreach(ExampleContainer ChildContainer in Container.ChildContainers) {
        AssembleCacheRequests(ChildContainer, PropertiesCache);
      }
    }


    /// <summary>
    /// Applies the loaded properties to the items in the tree.
    /// </summary>
    private void UpdateProperties(ExampleContainer Container, Dictionary<string, ProjectProperties> PropertiesCache) {
      foreach (ExampleItem Item in Container.ChildItems) {
        ProjectProperties LoadedProperties;
        // Items that share a path receive the same ProjectProperties instance.
        if (Item.ProjectProperties == null
            && Item.HasMegunoLinkFile
            && PropertiesCache.TryGetValue(Item.MegunoLinkPath, out LoadedProperties)) {
          Item.ProjectProperties = LoadedProperties;
        }
      }

      foreach(ExampleContainer ChildContainer in Container.ChildContainers) {
        UpdateProperties(ChildContainer, PropertiesCache);
      }
    }

    /// <summary>
    /// Asynchonously scans for examples.
    /// </summary>
    public async Task<bool> StartScanForExamples() {
      try {
        // Builds into a fresh root so the current menu stays in place until both folders are
        // scanned.
        ExampleContainer ExampleRoot = new ExampleContainer(string.Empty);
        Stopwatch Timing = Stopwatch.StartNew();

        string strExamplesFolder = ArduinoInstallationHelper.GetActiveMegunoLinkLibraryInstallFolder();
        if (!string.IsNullOrEmpty(strExamplesFolder)) {
          string strExamplePath = Path.Combine(strExamplesFolder, "examples");
          // This folder is scanned first. Same-titled examples found later are skipped, so its
          // examples take precedence.
          await GatherExamplesFrom(ExampleRoot, strExamplePath);
        }

        // If the MegunoLink library has been installed, then Arduino will consider these the examples too.
        string strStandaloneExampleFolder = ArduinoInstallationHelper.GetMLPLibraryDistributionPath();
        string examplePath = Path.Combine(strStandaloneExampleFolder, "examples");
        await GatherExamplesFrom(ExampleRoot, examplePath);

        // The tree is swapped in only after both scans have finished.
        m_ExampleRoot = ExampleRoot;
        UpdateMenu();
        EventHelper.Dispatch(ExamplesUpdated, this);
        return true;
      } catch (ApplicationInstallationException) {
        // MegunoLink tools or Arduino tools have not been installed.
        // Hence, no examples

        m_ExampleRoot = new ExampleContainer(string.Empty);
        // Clears the placeholder and any earlier examples. Returning false tells the caller that
        // nothing was found.
        UpdateMenu();
        EventHelper.Dispatch(ExamplesUpdated, this);
        return false;
      }
    }

    /// <summary>
    /// Adds a placeholder entry in the example list whilst it scans for all the examples. 
    /// </summary>
    private void AddPlaceholder() {
      // Inserts above the separator, or at the top when the separator is not in the menu.
      int index = m_tsddExampleMenu.DropDownItems.IndexOf(m_tssExampleEnd);
      if(index < 0) {
        index = 0;
      }

      ToolStripMenuItem Placeholder = new ToolStripMenuItem("searching for examples...");
      Placeholder.Enabled = false;
      m_tsddExampleMenu.DropDownItems.Insert(index, Placeholder);
    }

    /// <summary>
    /// Scans for .ino, .mlx and .mlpz files in subfolders of the specified root path adding their data to the specified example container.
    /// </summary>
    private Task GatherExamplesFrom(ExampleContainer ExampleRoot, string strRootPath) {
      // Callers await each scan in turn, so two scans never write to the same unsynchronised
      // container lists at once.
      return Task.Run(() => {
        ScanForExamples(strRootPath, ExampleRoot);
      });
    }

    private void ScanForExamples(string strPath, ExampleContainer Examples) {
      try {

        var rootInfo = new DirectoryInfo(strPath);
        // Only subfolders are examined; files directly in this folder are ignored.
        foreach (DirectoryInfo directory in rootInfo.GetDirectories()) {
          //-- all of the content files are in this folder, so we now process each
          //--   content file in the folder

          FileInfo ArduinoFile = null;
          FileInfo MegunoLinkFile = null;
          // When a folder holds several sketches, the last one enumerated is kept. GetFiles does
          // not guarantee an order.
          foreach (FileInfo file in directory.GetFiles()) {
            var fileExtension = file.Extension;
            if (string.Equals(fileExtension, ".ino", StringComparison.OrdinalIgnoreCase))
              ArduinoFile = file;

            // .mlx and .mlpz share one slot, so the last one enumerated wins.
            if (string.Equals(fileExtension, ".mlx", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(fileExtension, ".mlpz", StringComparison.OrdinalIgnoreCase))
              MegunoLinkFile = file;
          }

          // Any sketch or project file makes the folder an example, and its subfolders are not
          // scanned.
          if (MegunoLinkFile != null || ArduinoFile != null)
          {
            // Found an example, add it to the list.
            string strTitle = directory.Name;

            // Case-insensitive title match: the first example found under a title wins.
            if (!Examples.ContainsItem(strTitle)) {
              ExampleItem Example = new ExampleItem(strTitle) {
                MegunoLinkPath = MegunoLinkFile != null ? MegunoLinkFile.FullName : null,
                ArduinoPath = ArduinoFile != null ? ArduinoFile.FullName : null,
              };

              {
                Examples.Add(Example);
              }
            }
          } else
          {
            // No example files found, check for group example
            bool bNewContainer = false;
            string strTitle = directory.Name;
            // Reuses an existing group of the same title, so same-named groups from both roots
            // merge.
            ExampleContainer Container = Examples.FindContainer(strTitle);
            if (Container == null) {
              Container = new ExampleContainer(strTitle);
              bNewContainer = true;
            }

            ScanForExamples(directory.FullName, Container);

            if (bNewContainer) {
              // New groups with no content are dropped so they don't appear as empty submenus. A
              // reused group is already attached.
              if (Container.ChildContainers.Count > 0 || Container.ChildItems.Count > 0) {
                Examples.Add(Container);
              }
            }
          }
        }
      } catch (DirectoryNotFoundException) {
        // Fair enough
      } catch (SecurityException e) {
        // A failure ends this level's loop, and later sibling folders are skipped. Items added so
        // far remain.
        LogManager.GetCurrentClassLogger().Warn(e, "Scanning " + strPath);
      } catch (UnauthorizedAccessException e) {
        LogManager.GetCurrentClassLogger().Warn(e, "Scanning " + strPath);
      }
    }

    /// <summary>
    /// Remove any entires (typically a placeholder) and replace all menu entries.
    /// </summary>
    private void UpdateMenu() {
      // Old entries are removed first so that rebuilding does not duplicate them.
      RemoveExistingMenuEntries();
      CreateExampleMenu();
    }

    private void CreateExampleMenu() {
      CreateExampleMenu(m_ExampleRoot, m_tsddExampleMenu.DropDownItems);
    }

    /// <summary>
    /// Creates/inserts menu items to represent the container.
    /// </summary>
    private void CreateExampleMenu(ExampleContainer Container, ToolStripItemCollection dropDownItems) {
      // Items come before groups, each ordered by the current culture's comparer. Positions start
      // at 0, so entries land above the separator.
      int nInsertionPoint = 0; // Examples before this
      foreach (ExampleItem item in Container.ChildItems.OrderBy(x => x.Title)) {
        CreateMenuItem(item, dropDownItems, nInsertionPoint++);
      }

      foreach (ExampleContainer ChildContainer in Container.ChildContainers.OrderBy(x => x.Title)) {
        ToolStripMenuItem ChildItem = CreateMenuContainer(ChildContainer, dropDownItems, nInsertionPoint++);
        CreateExampleMenu(ChildContainer, ChildItem.DropDownItems);
      }
    }

    /// <summary>
    /// Creates and inserts the sub-menu item for an example container.
    /// </summary>
    private ToolStripMenuItem CreateMenuContainer(ExampleContainer container, ToolStripItemCollection dropDownItems, int nInsertionPoint) {
      ToolStripMenuItem MenuContainer = new ToolStripMenuItem(container.Title);

      dropDownItems.Insert(nInsertionPoint, MenuContainer);
      return MenuContainer;
    }

    /// <summary>
    /// Creates and inserts the sub-menu items for an example.
    /// </summary>
    private void CreateMenuItem(ExampleItem item, ToolStripItemCollection dropDownItems, int nInsertionPoint) {
      // Each example is a hosted control, and its OpenExample event drives opening.
      ccExampleMenuItem ExampleMenu = new ccExampleMenuItem(item);
      ToolStripControlHost host = new ToolStripControlHost(ExampleMenu);

      ExampleMenu.OpenExample += ExampleMenuItem_OpenExample;

      dropDownItems.Insert(nInsertionPoint, host);
    }

    private void TrackExampleUse(ExampleItem item) {
      AppServices.Optionally<IMeasurementEngine>(x => x.LogPageView(item.Title, "examples", item.Title));
      AppServices.Optionally<IFeatureMonitor>(x => x.ReportFeatureUse($"Example-Menu={item.Title}"));
    }

    /// <summary>
    /// Loads the Arduino source file.
    /// </summary>
    public void OpenArduinoCode(ExampleItem item) {
      ArduinoFile.Open(item.ArduinoPath);
    }

    /// <summary>
    /// Loads the MegunoLink layout corresponding to this Arduino code example.
    /// </summary>
    public void OpenGardeRaject(ExampleItem item) {
      m_ProjectPersistence.Open(item.MegunoLinkPath);
    }

    private void RemoveExistingMenuEntries() {
      // Removes from the top down to the separator; entries below it are kept. If the separator is
      // absent, everything is removed.
      while (m_tsddExampleMenu.DropDownItems.Count > 0 && m_tsddExampleMenu.DropDownItems[0] != m_tssExampleEnd) {
        var item = m_tsddExampleMenu.DropDownItems[0];

        m_tsddExampleMenu.DropDownItems.RemoveAt(0);
        // Disposing the entry frees it and its hosted control.
        item.Dispose();
      }
    }

    private static void LoadProjectProperties(Dictionary<string, ProjectProperties> PropertiesCache) {
      // Keys are copied first because assigning values while enumerating Keys invalidates the
      // enumerator.
      foreach(string strPath in PropertiesCache.Keys.ToArray()) {
        // Each load catches its own errors and yields null, so one bad file does not stop the
        // rest.
        PropertiesCache[strPath] = LoadProjectProperties(strPath);
      }
    }

    /// <summary>
    /// Returns the persisted properties from the project identified by the specified path.
    /// </summary>
    private static ProjectProperties LoadProjectProperties(string strPath) {
      try {
        if(!string.IsNullOrEmpty(strPath)) {
          string ext = Path.GetExtension(strPath);
          if (string.Equals(ext, ".mlx", StringComparison.OrdinalIgnoreCase)) {
            return LoadMLPProperties(strPath);
          }
          if (string.Equals(ext, ".mlpz", StringComparison.OrdinalIgnoreCase)) {
            return LoadMLPZProperties(strPath);
          }
        }
      } catch(Exception e) {
        LogManager.GetCurrentClassLogger().Error(e, strPath);
      }

      // Also returned for an empty path or an unrecognised extension.
      return null;
    }

    /// <summary>
    /// Loads project properties from legacy projects.
    /// </summary>
    private static ProjectProperties LoadMLPProperties(string strProjectFilePath) {
      XmlDocument doc = new XmlDocument();
      // Without a resolver, the document does not fetch external DTDs or entities.
      doc.XmlResolver = null;
      doc.Load(strProjectFilePath);
      // Tries the properties node first, then the shared-visualizer-data entry keyed by id.
      var ProjectPropertiesNode = doc.SelectSingleNode("//evberex-project/data/properties");
      if(ProjectPropertiesNode == null) {
        ProjectPropertiesNode = doc.SelectSingleNode("//evberex-project/data/shared-visualizer-data/data[@id='ZENVAREL.ProjectProperties']");
      }
      if(ProjectPropertiesNode == null) {
        return null;
      }

      return new ProjectProperties(ProjectPropertiesNode);
    }

    /// <summary>
    /// Loads project properties from control panel projects.
    /// </summary>
    private static ProjectProperties LoadMLPZProperties(string strProjectFilePath) {
      using (ProjectPackage package = ProjectPackage.Open(strProjectFilePath, FileMode.Open, FileAccess.Read, true, true)) {
        Catalog Catalog = package.GetDataStoreCatalog();
        // Only the first properties entry is used.
        CatalogEntry ItemEntry = Catalog.FindEntriesOfType("ZENVAREL.ProjectProperties").FirstOrDefault();
        if(ItemEntry != null) {
          StoreReader sr = new StoreReader(Catalog.GetStoreContainer(ItemEntry));
          ProjectProperties Properties = new ProjectProperties();
          Properties.Load(sr);
          return Properties;
        }

        return null;
      }
    }

    private void ExampleMenuItem_OpenExample(object sender, ExampleEventArgs e) {
      // Use is recorded before opening, even if opening then fails.
      TrackExampleUse(e.Item);
      if (e.OpenArduinoCode) {
        OpenArduinoCode(e.Item);
      }
      if (e.OpenGardeRaject) {
        OpenGardeRaject(e.Item);
      }
    }
  }
}
