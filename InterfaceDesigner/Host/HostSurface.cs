/*
 * A design surface that registers its own services as it is built. These are a reference service
 * when none exists, a property filter wrapping any existing filter, and one XML serialization
 * service under two service types. It also adds a menu command service carrying undo and redo
 * commands, and an undo engine capped at ten steps. InitializeWithDesign loads a design from XML
 * and only then subscribes to component change events, each of which marks the surface dirty. Save
 * and Export throw until a design is loaded, and Save clears the dirty flag. CreateDesigner
 * adjusts designers for tab controls and split containers.
 */
#pragma warning disable // Prototype is still in very early development and contains several warnings:

using IPControlLibrary.Controls.Design;
using ZENVAREL;
using ZENVAREL.Editor.Menu;
using ZENVAREL.Services;
using ZENVAREL.ServicesModel.Factory;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

namespace InterfaceDesigner.Host
{
    public class HostSurface : DesignSurface
    {
        public HostSurface(IServiceProvider parentProvider) : base(parentProvider)
        {
            // This runs first because UpdateUndoState at the end of the constructor writes to the
            // undo and redo commands it creates.
            CreateMenuCommands();

            // Retrieve the host designer from the container that has been created for us
            m_HostDesigner = ServiceContainer.GetRequiredService<IDesignerHost>();


            // Create an UIDesignHost that can be passed to the serializer.
            m_UIDesignHost = new Persistence.DesignerHostWrapper(m_HostDesigner);

            // Mono's design surface offers no reference service, so the host supplies its own.
            if (ServiceContainer.GetService<IReferenceService>() == null)
            {
                AddService(typeof(IReferenceService), new ReferenceService(m_HostDesigner.Container));
            }
            // After the conditional add, this resolves either the parent's reference service or
            // the one just added.
            m_ReferenceService = ServiceContainer.GetRequiredService<IReferenceService>();
            // The event binding service may be absent; a null value is passed on as is to the
            // serializer and the persistence.
            m_EventBindingService = ServiceContainer.GetService<IEventBindingService>();
            m_SelectionService = ServiceContainer.GetRequiredService<ISelectionService>();
            m_SelectionService.SelectionChanged += SelectionService_SelectionChanged;

            m_ChangeService = ServiceContainer.GetRequiredService<IComponentChangeService>();

            var MainTdfs = ServiceContainer.GetService<ITypeDescriptorFilterService>();
            if (MainTdfs != null)
            {
                // Any existing filter is removed so that the new filter, which receives it (or
                // null), replaces it instead of clashing with a duplicate registration.
                ServiceContainer.RemoveService<ITypeDescriptorFilterService>();
            }
            AddService(typeof(ITypeDescriptorFilterService), new InterfacePanelControlPropertyFilter(MainTdfs));

            // A single instance backs both serialization service types registered below.
            var x = new Persistence.XmlComponentSerializationService(m_UIDesignHost, m_HostDesigner, m_ReferenceService, m_ChangeService, m_EventBindingService);
            AddService(typeof(IMenuCommandService), m_MenuService);
            AddService(typeof(IDesignerSerializationService), x);
            AddService(typeof(ComponentSerializationService), x);
            AddService(typeof(IPControlLibrary.Controls.IControlValueService), new IPControlLibrary.Controls.ControlValueService(m_HostDesigner.Container));
            // The second argument caps the undo list at ten steps; older ones are dropped as new
            // ones arrive.
            m_UndoEngine = new InterfaceDesignerUndoEngine(ServiceContainer, 10);

            m_UndoEngine.Enabled = false; // don't enable until the design has completedly loaded from a file.
            m_UndoEngine.StateChanged += UndoEngine_StateChanged;
            // Mono's property grid does not follow component changes, so it is refreshed to show
            // what an undo or redo put back.
            m_UndoEngine.Undone += (sender, e) => (GetService(typeof(IPropertyViewer)) as IPropertyViewer)?.RefreshProperties();
            // Both stacks are empty here, so the undo and redo commands start disabled.
            UpdateUndoState();

            AddService(typeof(ZENVAREL.Services.IUndoEngine), m_UndoEngine);
        }

        protected override void Dispose(bool disposing)
        {
            m_SelectionService.SelectionChanged -= SelectionService_SelectionChanged;
            base.Dispose(disposing);
        }

        public void InitializeWithDesign(XmlNode xnDesign)
        {
            // Until this assignment m_Persistence is null, which is what Save and Export check
            // for.
            m_Persistence = new Persistence.InterfaceDesignXmlPersistence(xnDesign, m_ReferenceService, m_EventBindingService);
            BeginLoad(m_Persistence);

            // The handlers are attached after BeginLoad, so change notices raised by the loader
            // within that call do not mark the surface dirty. A second call attaches every handler
            // again.
            m_ChangeService.ComponentAdded += new ComponentEventHandler(ChangeService_ComponentAdded);
            m_ChangeService.ComponentAdding += new ComponentEventHandler(ChangeService_ComponentAdding);
            m_ChangeService.ComponentRemoving += new ComponentEventHandler(ChangeService_ComponentRemoving);
            m_ChangeService.ComponentRemoved += new ComponentEventHandler(ChangeService_ComponentRemoved);
            m_ChangeService.ComponentChanged += new ComponentChangedEventHandler(ChangeService_ComponentChanged);
            m_ChangeService.ComponentChanging += new ComponentChangingEventHandler(ChangeService_ComponentChanging);
            m_ChangeService.ComponentRename += new ComponentRenameEventHandler(ChangeService_ComponentRename);
        }

        /// <summary>
        /// DirtyChanged fires only on a real transition, so the many SetDirty calls from change
        /// notices raise it once until the flag is cleared.
        /// </summary>
        public bool Dirty
        {
            get { return m_bDirty; }
            private set
            {
                if (value != m_bDirty)
                {
                    m_bDirty = value;
                    DirtyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler DirtyChanged;
        internal void ClearDirty()
        {
            Dirty = false;
        }
        internal void SetDirty()
        {
            Dirty = true;
        }

        public UndoEngine UndoEngine { get { return m_UndoEngine; } }


        /// <summary>
        /// The flag is cleared only after the persistence save returns; if the save throws, the
        /// surface stays dirty.
        /// </summary>
        public void Save(IDesignUser Destination, bool bPreserveContent)
        {
            if (m_Persistence == null)
            {
                throw new InvalidOperationException("No design loaded");
            }
            m_Persistence.Save(Destination, bPreserveContent);
            ClearDirty();
        }

        /// <summary>
        /// Unlike Save, exporting leaves the dirty flag untouched.
        /// </summary>
        public void Export(string strPath)
        {
            if (m_Persistence == null)
            {
                throw new InvalidOperationException("No design loaded");
            }
            m_Persistence.Export(strPath);
        }


        private void CreateMenuCommands()
        {
            m_MenuService = new MenuCommandService(this);
            m_MenuService.MenuCommandsChanged += MenuService_MenuCommandsChanged;

            m_UndoCommand = new MenuCommand(cmdUndo, StandardCommands.Undo);
            m_RedoCommand = new MenuCommand(cmdRedo, StandardCommands.Redo);
            m_MenuService.AddCommand(m_UndoCommand);
            m_MenuService.AddCommand(m_RedoCommand);
            // Mono's MenuCommandService reports no command state changes, so the undo engine's
            // changes to these two are passed on here.
            m_UndoCommand.CommandChanged += UndoRedoCommand_CommandChanged;
            m_RedoCommand.CommandChanged += UndoRedoCommand_CommandChanged;
        }

        /// <summary>
        /// The sender is always one of the two commands subscribed in CreateMenuCommands, so the
        /// cast holds; the change is forwarded as a CommandChanged event.
        /// </summary>
        private void UndoRedoCommand_CommandChanged(object sender, EventArgs e)
        {
            MenuService_MenuCommandsChanged(m_MenuService, new MenuCommandsChangedEventArgs(MenuCommandsChangedType.CommandChanged, (MenuCommand)sender));
        }

        /// <summary>
        /// Called from the constructor and after every undo engine state change, so the menu
        /// commands follow the stack counts.
        /// </summary>
        private void UpdateUndoState()
        {
            m_UndoCommand.Enabled = m_UndoEngine.CanUndo;
            m_RedoCommand.Enabled = m_UndoEngine.CanRedo;
        }

        /// <summary>
        /// Creates a designer for the given component and customizes it for tab controls and split containers.
        /// </summary>
        protected override IDesigner CreateDesigner(System.ComponentModel.IComponent component, bool rootDesigner)
        {
            // The base designer is created first; the customizations then edit its verb lists.
            IDesigner ReturnValue = base.CreateDesigner(component, rootDesigner);
            if (component is TabControl tc)
            {
                Design.TabControlDesignerCustomization.CustomizeDesigner(ReturnValue, tc);
            }
            else if (component is SplitContainer sc)
            {
                Design.SplitContainerDesignerCustomization.CustomizeDesigner(ReturnValue, sc);
            }
            return ReturnValue;
        }
        protected override object CreateInstance(Type type)
        {
            return base.CreateInstance(type);
        }



        private void UndoEngine_StateChanged(object sender, EventArgs e)
        {
            UpdateUndoState();
        }

        private void cmdUndo(object sender, EventArgs e)
        {
            m_UndoEngine.Undo();
        }

        private void cmdRedo(object sender, EventArgs e)
        {
            m_UndoEngine.Redo();
        }



        /// <summary>
        /// Forwards to a MenuCommandUIService if one is registered in the surface's services;
        /// otherwise the change is dropped.
        /// </summary>
        private void MenuService_MenuCommandsChanged(object sender, MenuCommandsChangedEventArgs e)
        {
            if (GetService(typeof(MenuCommandUIService)) is MenuCommandUIService uimenu)
            {
                uimenu.MenuCommandsChanged(e);
            }
        }

        public void AddService(Type ServiceType, object ServiceInstance)
        {
            ServiceContainer.AddService(ServiceType, ServiceInstance);
        }

        #region Event Handlers form SelectionService and ComponentChangeService
        #region SelectionService

        private void SelectionService_SelectionChanged(object sender, EventArgs e)
        {
            ShowRelatedComponents();
        }

        private void ShowRelatedComponents()
        {

        }




        /// <summary>
        /// Every notice marks the surface dirty, including the Changing, Adding and Removing ones
        /// that come before a change.
        /// </summary>
        private void ChangeService_ComponentRename(object sender, ComponentRenameEventArgs e) => SetDirty();
        private void ChangeService_ComponentChanging(object sender, ComponentChangingEventArgs e) => SetDirty();
        private void ChangeService_ComponentChanged(object sender, ComponentChangedEventArgs e) => SetDirty();
        private void ChangeService_ComponentRemoved(object sender, ComponentEventArgs e) => SetDirty();
        private void ChangeService_ComponentRemoving(object sender, ComponentEventArgs e) => SetDirty();
        private void ChangeService_ComponentAdding(object sender, ComponentEventArgs e) => SetDirty();
        private void ChangeService_ComponentAdded(object sender, ComponentEventArgs e) => SetDirty();

        #endregion
        #endregion

        #region Fields

        /// <summary>
        /// Backs the Dirty property; change it only through the setter so that DirtyChanged fires.
        /// </summary>
        private bool m_bDirty;
        private Persistence.InterfaceDesignXmlPersistence m_Persistence;

        private ISelectionService m_SelectionService;
        private IDesignerHost m_HostDesigner;
        private Persistence.IUIDesignHost m_UIDesignHost;


        private MenuCommandService m_MenuService;
        private MenuCommand m_UndoCommand, m_RedoCommand;

        private IReferenceService m_ReferenceService;
        private IEventBindingService m_EventBindingService;
        private IComponentChangeService m_ChangeService;

        /// <summary>
        /// Created in the constructor with the surface's ServiceContainer as its service provider,
        /// and also registered as the IUndoEngine service.
        /// </summary>
        private InterfaceDesignerUndoEngine m_UndoEngine;

        #endregion

    }
}
