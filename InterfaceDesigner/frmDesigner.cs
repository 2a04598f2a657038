/*
 * Runs the interface designer window: a docking panel that holds one document window per edited
 * design, plus toolbox, properties, code-view and outline tool windows whose docking layout is
 * saved to an XML file and restored from it. The constructor builds a HostSurfaceManager with its
 * services and registers the tool windows with the layout persistor. It binds every toolbar button
 * and menu item to a CommandID through MenuCommandUIService and starts them all disabled.
 * EditDesign either brings back the window already open for an IDesignUser or builds a new design
 * surface from XML. Switching documents changes the manager's active surface and refreshes the
 * command items. Closing the form or the application prompts to apply modified designs, can be
 * cancelled, and otherwise discards every design window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.Documentation;
using ZENVAREL.Design;
using InterfaceDesigner.Host;
using ZENVAREL.Shell;
using ZENVAREL.Dialog;
using ZENVAREL.Services;
using ZENVAREL.Editor.Persistence;
using ZENVAREL.Persistence;
using WeifenLuo.WinFormsUI.Docking;

namespace InterfaceDesigner
{
    public partial class frmDesigner : Form, IDesignEditor, IApplicationComponentPersistor
    {
        #region Fields

        /// <summary>
        /// Key under which a help topic id is stored in a MenuCommand's Properties; AddHelpCommand
        /// writes it and cmdShowHelp reads it back.
        /// </summary>
        public const string HelpIdProperty = "HelpId";

        /// <summary>
        /// Must be non-null. Dispose uses it again to unregister this form from the project
        /// components manager.
        /// </summary>
        private readonly IServiceProvider m_ParentServices;
        /// <summary>
        /// Maps a key combination to a CommandID. ProcessCmdKey checks it before normal key
        /// handling, so a key listed here never reaches the default processing.
        /// </summary>
        private Dictionary<Keys, CommandID> m_KeyboardShortcuts = new Dictionary<Keys, CommandID>();
        /// <summary>
        /// Owns the design surfaces and the services shared with the tool windows. Its
        /// ActiveDesignSurface is set by ConnectDesignTools and cleared by DisconnectDesignTools.
        /// </summary>
        private readonly HostSurfaceManager m_HostSurfaceManager;
        /// <summary>
        /// Links UI items to CommandIDs, runs the linked command when an item is clicked, and
        /// refreshes item state through UpdateUIItems.
        /// </summary>
        private global::ZENVAREL.Editor.Menu.MenuCommandUIService m_MenuCommandUIService;
        /// <summary>
        /// Builds, docks and shows the tool windows by string key, and loads or saves their layout.
        /// </summary>
        private readonly EditorLayoutPersistor m_LayoutPersistor;
        
        #endregion

        public frmDesigner(IToolboxItemsCatalog ToolboxCatalog, IServiceProvider ParentServices)
        {
       
            // Checked before InitializeComponent, so a null argument fails before any control is
            // created.
            m_ParentServices = ParentServices ?? throw new ArgumentNullException(nameof(ParentServices));
            
            
            InitializeComponent();
            // Guarantees a container exists, because the MenuCommandUIService is added to
            // components further down so that it is disposed with the form.
            if (components == null)
            {
                components = new Container();
            }
            this.ApplyDefaultIcon();

            this.dpMainWindow.Theme = new VS2005Theme();

            RestoreFormLocation.DefaultFormState = FormWindowState.Normal;
            // The designer code leaves Parent null; attaching it here lets the component restore
            // and track this form's window location.
            RestoreFormLocation.Parent = this;

            // The registration lets application-level QueryClose and DoClose reach this form. If
            // the service is missing, the designer still works, but application close will not
            // consult it.
            IApplicationProjectComponentsManager AppProjectObjectsManager = ParentServices.GetService<IApplicationProjectComponentsManager>();
            if (AppProjectObjectsManager != null)
            {
                AppProjectObjectsManager.Register(this);
            }

            m_HostSurfaceManager = new HostSurfaceManager(ParentServices);
            m_HostSurfaceManager.AddService<IToolboxItemsCatalog>(ToolboxCatalog);

            // Optional. When it is absent, no IDocProvider service is added, and the properties
            // and code-view windows receive null.
            var DocumentationProvider = AppServices.GetService<IDocProvider>();
            if (DocumentationProvider != null)
                m_HostSurfaceManager.AddService<IDocProvider>(DocumentationProvider);

            // Built over the host manager and then registered as a service of that manager, so
            // code that resolves services from the manager can reach the same instance.
            m_MenuCommandUIService = new global::ZENVAREL.Editor.Menu.MenuCommandUIService(m_HostSurfaceManager);
            m_HostSurfaceManager.AddService<global::ZENVAREL.Editor.Menu.MenuCommandUIService>(m_MenuCommandUIService);
            components.Add(m_MenuCommandUIService);

            // The creator lambdas are what the persistor uses to build each tool window for its
            // key, and each docking hint is passed along with them. The keys must match the ones
            // used by the cmdView handlers below.
            m_LayoutPersistor = new EditorLayoutPersistor(GetDesignerPersistencePath(), dpMainWindow);
            m_LayoutPersistor.Register(
                key: "ZENVAREL.Toolbox", 
                creator: () => new frmToolbox(m_HostSurfaceManager), 
                dockingHint: DockState.DockLeft);
            m_LayoutPersistor.Register(
                key: "ZENVAREL.Properties", 
                creator: () => new frmProperties(m_HostSurfaceManager, DocumentationProvider), 
                dockingHint: DockState.DockRight);
            m_LayoutPersistor.Register(
                key: "ZENVAREL.CodeView", 
                creator: () => new frmCodeView(m_HostSurfaceManager, DocumentationProvider), 
                dockingHint: DockState.DockBottom);
            m_LayoutPersistor.Register(
                key: "ZENVAREL.Outline", 
                creator: () => new frmOutline(m_HostSurfaceManager), 
                dockingHint: DockState.DockLeft);

            m_LayoutPersistor.SetFocus("ZENVAREL.Toolbox");
            

            // These run after the host manager and the UI service exist, because SetupMenuCommands
            // resolves IMenuCommandService from the manager and binds items to the UI service.
            SetupShortcuts();
            SetupMenuCommands();
            // Everything stays disabled until a design is activated; ConnectDesignTools then calls
            // UpdateUIItems to re-evaluate the items.
            m_MenuCommandUIService.Disable(this.MainMenu);
            m_MenuCommandUIService.Disable(tsMain);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the container also disposes the MenuCommandUIService added in the
                // constructor, along with imageList1 and RestoreFormLocation.
                if (components != null)
                {
                    components.Dispose();
                }

                // The null-conditional call means a missing manager service is simply skipped.
                m_ParentServices.GetService<IApplicationProjectComponentsManager>()?.Remove(this);
            }
            base.Dispose(disposing);
        }

        #region Initialization Methods

        /// <summary>
        /// Registration works in two layers. m_MenuCommandUIService.Add links a toolbar or menu
        /// item to a CommandID. AddCommand registers a handler for a CommandID with the host's
        /// IMenuCommandService. The Exit, View and Help commands get their handlers here; the
        /// standard layout commands are only linked to items.
        /// </summary>
        private void SetupMenuCommands()
        {
            IMenuCommandService svcMenuCommand = m_HostSurfaceManager.GetService(typeof(IMenuCommandService)) as IMenuCommandService;

            // Edit menu
            m_MenuCommandUIService.Add(tsbUndo, StandardCommands.Undo);
            m_MenuCommandUIService.Add(tsbRedo, StandardCommands.Redo);
            m_MenuCommandUIService.Add(tsbCut, StandardCommands.Cut);
            m_MenuCommandUIService.Add(tsbCopy, StandardCommands.Copy);
            m_MenuCommandUIService.Add(tsbPaste, StandardCommands.Paste);

            // Format menu
            m_MenuCommandUIService.Add(tsbAlignLeft, StandardCommands.AlignLeft);
            m_MenuCommandUIService.Add(tsbAlignCenter, StandardCommands.AlignVerticalCenters);
            m_MenuCommandUIService.Add(tsbAlignRight, StandardCommands.AlignRight);
            m_MenuCommandUIService.Add(tsbAlignTop, StandardCommands.AlignTop);
            m_MenuCommandUIService.Add(tsbAlignMiddle, StandardCommands.AlignHorizontalCenters);
            m_MenuCommandUIService.Add(tsbAlignBottom, StandardCommands.AlignBottom);
            m_MenuCommandUIService.Add(tsbBringForward, StandardCommands.BringForward);
            m_MenuCommandUIService.Add(tsbSendBackward, StandardCommands.SendBackward);
            m_MenuCommandUIService.Add(tsbBringToFront, StandardCommands.BringToFront);
            m_MenuCommandUIService.Add(tsbSendToBack, StandardCommands.SendToBack);

            // File menu
            m_MenuCommandUIService.Add(tsbApplyDesign, DesignerCommands.ApplyDesignOnly);
            m_MenuCommandUIService.Add(tsbApplyDesignOnly, DesignerCommands.ApplyDesignOnly);
            m_MenuCommandUIService.Add(tsbApplyDesignDefaultValues, DesignerCommands.ApplyDesignAndDefaultValues);
            m_MenuCommandUIService.Add(tsbApplyDesignDefaultValues, DesignerCommands.ApplyDesignAndDefaultValues);
            m_MenuCommandUIService.Add(mnuCloseDesign, DesignerCommands.CloseDesign);

            // MainMenu items
            // Edit menu
            m_MenuCommandUIService.Add(mnuCopy, StandardCommands.Copy);
            m_MenuCommandUIService.Add(mnuCut, StandardCommands.Cut);
            m_MenuCommandUIService.Add(mnuPaste, StandardCommands.Paste);
            // Format menu
            m_MenuCommandUIService.Add(mnuFormatAlignBottom, StandardCommands.AlignBottom);
            m_MenuCommandUIService.Add(mnuFormatAlignCenter, StandardCommands.AlignVerticalCenters);
            m_MenuCommandUIService.Add(mnuFormatAlignLeft, StandardCommands.AlignLeft);
            m_MenuCommandUIService.Add(mnuFormatAlignMiddle, StandardCommands.AlignHorizontalCenters);
            m_MenuCommandUIService.Add(mnuFormatAlignRight, StandardCommands.AlignRight);
            m_MenuCommandUIService.Add(mnuFormatAlignTop, StandardCommands.AlignTop);
            m_MenuCommandUIService.Add(mnuFormatOrderMoveBackward, StandardCommands.SendBackward);
            m_MenuCommandUIService.Add(mnuFormatOrderMoveForward, StandardCommands.BringForward);
            m_MenuCommandUIService.Add(mnuFormatOrderMoveToBack, StandardCommands.SendToBack);
            m_MenuCommandUIService.Add(mnuFormatOrderMoveToFront, StandardCommands.BringToFront);
            // Make same size
            m_MenuCommandUIService.Add(mnuSameBoth, StandardCommands.SizeToControl);
            m_MenuCommandUIService.Add(mnuSameWidth, StandardCommands.SizeToControlWidth);
            m_MenuCommandUIService.Add(mnuSameHeight, StandardCommands.SizeToControlHeight);
            // Horizontal spacing
            m_MenuCommandUIService.Add(mnuHorizontalSpaceEqual, StandardCommands.HorizSpaceMakeEqual);
            m_MenuCommandUIService.Add(mnuHorizontalSpaceIncrease, StandardCommands.HorizSpaceIncrease);
            m_MenuCommandUIService.Add(mnuHorizontalSpaceDecrease, StandardCommands.HorizSpaceDecrease);
            m_MenuCommandUIService.Add(mnuHorizontalSpaceRemove, StandardCommands.HorizSpaceConcatenate);
            // Vertical spacing
            m_MenuCommandUIService.Add(mnuVerticalSpaceEqual, StandardCommands.VertSpaceMakeEqual);
            m_MenuCommandUIService.Add(mnuVerticalSpaceIncrease, StandardCommands.VertSpaceIncrease);
            m_MenuCommandUIService.Add(mnuVerticalSpaceDecrease, StandardCommands.VertSpaceDecrease);
            m_MenuCommandUIService.Add(mnuVerticalSpaceRemove, StandardCommands.VertSpaceConcatenate);
            m_MenuCommandUIService.Add(mnuLockControls, StandardCommands.LockControls);

            m_MenuCommandUIService.Add(mnuRedo, StandardCommands.Redo);
            m_MenuCommandUIService.Add(mnuUndo, StandardCommands.Undo);
            m_MenuCommandUIService.Add(mnuApplyDesignAndDefaultValues, DesignerCommands.ApplyDesignAndDefaultValues);
            m_MenuCommandUIService.Add(mnuApplyDesignOnly, DesignerCommands.ApplyDesignOnly);
            m_MenuCommandUIService.Add(mnuExportDesign, DesignerCommands.ExportDesign);

            m_MenuCommandUIService.Add(mnuViewTabOrder, StandardCommands.TabOrder);

            m_MenuCommandUIService.Add(mnuHelpDesigner, DesignerCommands.HelpDesigner);
            m_MenuCommandUIService.Add(mnuHelpControls, DesignerCommands.HelpControls);
            m_MenuCommandUIService.Add(mnuHelpDynamicLayout, DesignerCommands.HelpDynamic);
            m_MenuCommandUIService.Add(mnuHelpSerialCmds, DesignerCommands.HelpSerialCmds);
            m_MenuCommandUIService.Add(mnuHelpArduinoUpdates, DesignerCommands.HelpArduinoUpdates);
            m_MenuCommandUIService.Add(mnuHelpArduinoLibrary, DesignerCommands.HelpArduinoReference);
            
            // Add menu command Handlers
            AddHelpCommand(svcMenuCommand, DesignerCommands.HelpDesigner, "DesignerReference");
            AddHelpCommand(svcMenuCommand, DesignerCommands.HelpControls, "ControlReference");
            AddHelpCommand(svcMenuCommand, DesignerCommands.HelpDynamic, "DynamicLayout");
            AddHelpCommand(svcMenuCommand, DesignerCommands.HelpSerialCmds, "SerialCommands");
            AddHelpCommand(svcMenuCommand, DesignerCommands.HelpArduinoUpdates, "ArduinoUpdatesReference");
            AddHelpCommand(svcMenuCommand, DesignerCommands.HelpArduinoReference, "ArduinoLibraryReference");
            
            // Add File Menu related items commands
            AddCommand(svcMenuCommand, DesignerCommands.Exit, cmdExitDesigner);
            m_MenuCommandUIService.Add(mnuExitDesigner, DesignerCommands.Exit);

            // Add View Menu related items commands
            AddCommand(svcMenuCommand, DesignerCommands.ViewGardeRa, cmdViewGardeRa);
            m_MenuCommandUIService.Add(mnuShowMLP, DesignerCommands.ViewGardeRa);
            AddCommand(svcMenuCommand, DesignerCommands.ViewOutline, cmdViewOutline);
            m_MenuCommandUIService.Add(mnuViewOutlineWindow, DesignerCommands.ViewOutline);
            AddCommand(svcMenuCommand, DesignerCommands.ViewProperties, cmdViewProperties);
            m_MenuCommandUIService.Add(mnuViewPropertiesWindow, DesignerCommands.ViewProperties);
            AddCommand(svcMenuCommand, DesignerCommands.ViewToolbox, cmdViewToolbox);
            m_MenuCommandUIService.Add(mnuViewToolboxWindow, DesignerCommands.ViewToolbox);
            AddCommand(svcMenuCommand, DesignerCommands.ViewCodeSamples, cmdViewCodeSamples);
            m_MenuCommandUIService.Add(mnuCodeSampleMenu, DesignerCommands.ViewCodeSamples);
            // The Checked flag starts from the manager's current setting, so the menu tick is
            // correct before the first toggle.
            AddCommand(svcMenuCommand, DesignerCommands.ShowSmartTagAutomatically, cmdViewSmartTagAutomatically).Checked = m_HostSurfaceManager.ShowSmartTagsAutomatically;
            m_MenuCommandUIService.Add(mnuViewSmartTagsAutomatically, DesignerCommands.ShowSmartTagAutomatically);
        }

        /// <summary>
        /// Every command is created enabled. A property is attached only when both the name and the
        /// value are non-empty. The MenuCommand is returned so the caller can set further state,
        /// such as Checked.
        /// </summary>
        private MenuCommand AddCommand(IMenuCommandService MenuService, CommandID CommandID, EventHandler EventHandler, string strPropertyName = null, string strPropertyValue = null)
        {
            MenuCommand ccMenuCommand = new MenuCommand(EventHandler, CommandID)
            {
                Enabled = true
            };

            if (!string.IsNullOrEmpty(strPropertyValue) && !string.IsNullOrEmpty(strPropertyName))
            {
                ccMenuCommand.Properties.Add(strPropertyName, strPropertyValue);
            }
            MenuService.AddCommand(ccMenuCommand);
            return ccMenuCommand;
        }

        private void AddHelpCommand(IMenuCommandService MenuService, CommandID CmdId, string strHelpId)
        {
            // Every help command shares cmdShowHelp; only the HelpId property stored on each
            // command tells them apart.
            AddCommand(MenuService, CmdId, cmdShowHelp, HelpIdProperty, strHelpId);
        }

        private void SetupShortcuts()
        {
        }

        #endregion

        #region IDesignEditor Implementation

        /// <summary>
        /// Keeps one window per IDesignUser. If a window for User already exists, it is activated
        /// and xnDesign is ignored, so reopening does not reload the XML.
        /// </summary>
        public void EditDesign(XmlNode xnDesign, IDesignUser User)
        {
            frmDesignWindow frmDesigner = FindDesign(User);

            if (frmDesigner != null)
            {
                ActivateDesign(frmDesigner);
            }
            else
            {
                CreateDesigner(xnDesign, User);
            }
        }

        #region private

        private frmDesignWindow FindDesign(IDesignUser User)
        {
            // Because the operands are typed as an interface, this compares references: a
            // different IDesignUser object for the same content still gets a new window.
            return DesignWindows.FirstOrDefault(x => x.DesignUser == User);
        }

        /// <summary>
        /// Lazily filters dpMainWindow.Documents to design windows. Callers that discard windows
        /// first copy it into a List, so they iterate a snapshot that stays fixed if closing
        /// changes the documents.
        /// </summary>
        private IEnumerable<frmDesignWindow> DesignWindows
        {
            get
            {
                foreach (var documentContent in dpMainWindow.Documents)
                {
                    if (documentContent is frmDesignWindow designWindow)
                    {
                        yield return designWindow;
                    }
                }
            }
        }

        private void CreateDesigner(XmlNode xnDesign, IDesignUser User)
        {
            // Builds a new host control and surface from the design XML. The undo engine is
            // switched on only after the window is shown and marked clean, so loading is not
            // recorded as undoable edits.
            ccHost DesignHostControl = m_HostSurfaceManager.GetNewHostControl(xnDesign);
            frmDesignWindow frmNew = CreateDesignWindow(DesignHostControl, User);
            ActivateDesign(frmNew);
            DesignHostControl.HostSurface.UndoEngine.Enabled = true;
        }

        private frmDesignWindow CreateDesignWindow(ccHost ccDesignSurface, IDesignUser User)
        {
            frmDesignWindow frmNew = new frmDesignWindow(ccDesignSurface, User);
            AttachDesignWindowEvents(frmNew);
            frmNew.Show(dpMainWindow);
            // Cleared after Show, so changes raised while loading and docking do not mark the
            // design modified and trigger the save prompt on close.
            ccDesignSurface.HostSurface.ClearDirty();

            return frmNew;
        }

        private void AttachDesignWindowEvents(frmDesignWindow frmNew)
        {
            // Unsubscribed again in frmDesignWindow_FormClosed, so a closed window keeps no
            // handler pointing back to this form.
            frmNew.FormClosed += frmDesignWindow_FormClosed;
        }

        private void DetachDesignWindowEvents(frmDesignWindow frmClosing)
        {
            frmClosing.FormClosed -= frmDesignWindow_FormClosed;
        }

        #endregion

        private void frmDesignWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is frmDesignWindow frmDesigner)
            {
                DetachDesignWindowEvents(frmDesigner);
                DeactiveDesign(frmDesigner);
            }
        }

        /// <summary>
        /// A non-design active document leaves the current surface connected; only a null document
        /// disconnects the tools.
        /// </summary>
        private void dpMainWindow_ActiveDocumentChanged(object sender, EventArgs e)
        {
            if (dpMainWindow.ActiveDocument is frmDesignWindow designWindow)
            {
                ActivateDesign(designWindow);
            }
            else if (dpMainWindow.ActiveDocument == null)
            {
                DisconnectDesignTools();
            }

            var _ = dpMainWindow.ActiveDocument;
        }

        private void ActivateDesign(frmDesignWindow frmDesignWindow)
        {
            // Show brings the window's tab forward before its surface becomes the active one.
            frmDesignWindow.Show();
            ConnectDesignTools(frmDesignWindow);
        }

        private void DeactiveDesign(frmDesignWindow frmDesigner)
        {
            // Clears the active surface whichever window closed.
            DisconnectDesignTools();
        }

        #endregion


        #region EventHandlers

        private void ConnectDesignTools(frmDesignWindow frmDesignWindow)
        {
            m_HostSurfaceManager.ActiveDesignSurface = frmDesignWindow.DesignHostControl.HostSurface;
            // Recomputes the enabled and checked state of every bound item for the newly active
            // surface.
            m_MenuCommandUIService.UpdateUIItems();
        }

        private void DisconnectDesignTools()
        {
            m_HostSurfaceManager.ActiveDesignSurface = null;
            m_MenuCommandUIService.UpdateUIItems();
        }


        #region Application (ZENVAREL.IApplicationComponent) events
        /// <summary>
        /// Returning false vetoes the application close; this happens only when the user cancels
        /// the save dialog.
        /// </summary>
        bool IApplicationComponentPersistor.QueryClose()
        {
            return ApplyModifiedAndDiscardDesigns();
        }

        void IApplicationComponentPersistor.DoClose()
        {
            // Discards every design window without prompting and without applying changes.
            var designers = new List<frmDesignWindow>(DesignWindows);
            designers.ForEach(x => x.Discard());
        }

        void IApplicationComponentPersistor.DoNew()
        {
        }

        void IApplicationComponentPersistor.DoLoadStarted()
        {
        }

        void IApplicationComponentPersistor.DoLoadComplete()
        {
        }

        /// <summary>
        /// Returns false only on Cancel. Yes applies each dirty design with defaults; No applies
        /// nothing. In both cases every window is then discarded. For example, with three windows
        /// of which two are dirty, the dialog lists the two names, and Yes applies those two before
        /// all three are discarded.
        /// </summary>
        private bool ApplyModifiedAndDiscardDesigns()
        {
            var designers = new List<frmDesignWindow>(DesignWindows);
            // A deferred query that is evaluated again by Any and by the dialog, each time reading
            // the current Dirty flags.
            var modifiedDesignNames = from dw in designers
                where dw.DesignHostControl.HostSurface.Dirty
                select dw.DesignUser.ContentName;

            if (modifiedDesignNames.Any())
            {
                using (var frmSaveChanges = new frmSaveChanges(modifiedDesignNames, "Interface Designer"))
                {
                    DialogResult SaveRequestResult = frmSaveChanges.ShowDialog(this);
                    if (SaveRequestResult == DialogResult.Yes)
                    {
                        // Walks the live DesignWindows and checks Dirty again rather than reusing
                        // the names list.
                        foreach (var dw in DesignWindows)
                        {
                            if (dw.DesignHostControl.HostSurface.Dirty)
                            {
                                dw.ApplyDesignWithDefaults();
                            }
                        }
                    }
                    else if (SaveRequestResult == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }

            designers.ForEach(x => x.Discard());
            return true;

        }
        #endregion

        /// <summary>
        /// Menu and toolbar clicks both pass the sender to the UI service, which looks up the
        /// CommandID bound in SetupMenuCommands.
        /// </summary>
        private void Menu_Click(object sender, EventArgs e)
        {
            m_MenuCommandUIService.ExecuteAssociatedCommand(sender);
        }

        private void ExecuteToolbarCommand(object sender, EventArgs e)
        {
            m_MenuCommandUIService.ExecuteAssociatedCommand(sender);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (m_KeyboardShortcuts.ContainsKey(keyData))
            {
                // Returning true marks the key as handled, so the form and its controls do not
                // process it further.
                m_MenuCommandUIService.ExecuteAssociatedCommand(m_KeyboardShortcuts[keyData]);
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void cmdViewGardeRa(object sender, EventArgs e)
        {
            // Activates the first open form other than this one, in Application.OpenForms order;
            // if this is the only open form, nothing happens.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm != this)
                {
                    frm.Activate();
                    break;
                }
            }
        }

        private void cmdViewToolbox(object sender, EventArgs e)
        {
            m_LayoutPersistor.Show("ZENVAREL.Toolbox");
        }

        private void cmdViewProperties(object sender, EventArgs e)
        {
            m_LayoutPersistor.Show("ZENVAREL.Properties");
        }

        private void cmdViewOutline(object sender, EventArgs e)
        {
            m_LayoutPersistor.Show("ZENVAREL.Outline");
        }

        private void cmdViewCodeSamples(object sender, EventArgs e)
        {
            m_LayoutPersistor.Show("ZENVAREL.CodeView");
        }
        

        private void cmdViewSmartTagAutomatically(object sender, EventArgs e)
        {
            // Toggles the manager's setting. The sender is the MenuCommand when the command runs
            // through the menu command service, so its tick is updated to match.
            m_HostSurfaceManager.ShowSmartTagsAutomatically = !m_HostSurfaceManager.ShowSmartTagsAutomatically;
            if (sender is MenuCommand ccCommand)
            {
                ccCommand.Checked = m_HostSurfaceManager.ShowSmartTagsAutomatically;
            }
        }

        private void cmdExitDesigner(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the save prompt in frmDesigner_FormClosing can still
            // cancel the exit.
            Close();
        }

        private void cmdShowHelp(object sender, EventArgs e)
        {
            if (sender is MenuCommand ccCommand)
            {
                // Reads back the topic id stored by AddHelpCommand; a missing or empty id shows
                // nothing.
                object oHelpValue = ccCommand.Properties[HelpIdProperty];
                if (oHelpValue is string strHelpId && !string.IsNullOrEmpty(strHelpId))
                {
                    AppServices.Require<IDocProvider>(dp => dp.ShowHelp("InterfacePanel", strHelpId, "Designer"));
                }
            }
        }

        private void frmDesigner_Load(object sender, EventArgs e)
        {
            // Runs after the constructor's Register calls, so the saved layout can be matched to
            // the registered window keys.
            m_LayoutPersistor.LoadLayout();
        }

        private void frmDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If another handler already cancelled, the prompt is skipped; otherwise the close is
            // cancelled when the user chooses Cancel.
            if(!e.Cancel && !ApplyModifiedAndDiscardDesigns())
            {
                e.Cancel = true;
            }
        }
        
        private void frmDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saved only after the close can no longer be cancelled, so a cancelled close never
            // writes the layout.
            m_LayoutPersistor.SaveLayout();
        }
        #endregion

        private string GetDesignerPersistencePath()
        {
            // Uses a fixed file name inside the folder returned by Storage.UserLocalAppDataPath,
            // so every instance for the same user shares one layout file.
            return Path.Combine(Storage.UserLocalAppDataPath(), "Designer layout.xml");
        }
    }
}
