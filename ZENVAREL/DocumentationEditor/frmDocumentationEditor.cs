/*
 * Hosts a docking editor window over an IDocumentationStore. The asset window raises open, delete
 * and set-home-page events, which this form passes to the store or to the dock window manager.
 * Toolbar buttons add pages, import image files and commit open editors. The constructor builds
 * the designer controls first, then swaps in a service container parented to the caller's
 * services, and creates the location helper, the visualizer managers and the window manager in the
 * order their dependencies need. Page and image editors are registered with the factory manager
 * last, after the asset window is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using ZENVAREL.ServicesModel;
using ZENVAREL.Shell;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;
using ZENVAREL.Visualizers.Factory;
using WeifenLuo.WinFormsUI.Docking;

namespace ZENVAREL.DocumentationEditor
{
    /// <summary>
    /// Main editor window. Pages and images open as tabbed editors in the dock panel, and the asset
    /// list docks on the right.
    /// </summary>
    public class frmDocumentationEditor : Form
    {
        /// <summary>
        /// Created lazily by ShowAssetsWindow and kept for the form's lifetime, so the same
        /// instance is reused each time the Assets menu is clicked.
        /// </summary>
        private frmAssets m_frmAssets;
        /// <summary>
        /// Set once in the constructor and never null after it; every asset event and toolbar
        /// command goes through it.
        /// </summary>
        private IDocumentationStore m_Store;
        private RestoreFormLocation RestoreFormLocation;
        /// <summary>
        /// Holds the editor types that can be opened; SetupVisualizerFactories registers the page
        /// and image editors here.
        /// </summary>
        private readonly VisualizerFactoryManager m_FactoryManager;
        /// <summary>
        /// Built from m_FactoryManager; tsbApplyAll_Click walks its Visualizers collection to find
        /// editors to commit.
        /// </summary>
        private readonly VisualizerManager m_Visualizers;
        private readonly DockPanelWindowManager m_WindowManager;
        /// <summary>
        /// Typed as the interface because the constructor replaces the designer's value with a
        /// ZENVARELServiceContainer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.MenuStrip MainMenu;
        private DockPanel dpMainWindow;
        private ToolStripButton tsbNewPage;
        private ToolStripButton tsbImportImage;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuViewAssets;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbApplyAll;
        private OpenFileDialog ofnImportImage;
        /// <summary>
        /// Store must not be null; ParentServices becomes the parent of the form's own service
        /// container.
        /// </summary>
        public frmDocumentationEditor(IDocumentationStore Store, IServiceProvider ParentServices)
        {
            if (Store == null)
                throw new ArgumentNullException(nameof(Store));

            m_Store = Store;
            InitializeComponent();

            // The designer must leave components null, because it is replaced by a service
            // container that has the caller's services as its parent.
            if (this.components != null)
                throw new ArgumentNullException(nameof(components), "components shoud be null!");

            this.components = new ZENVARELServiceContainer(ParentServices);

            this.ApplyDefaultIcon();

            dpMainWindow.Theme = new VS2005Theme();
            // This needs the service container, so it must come after components is replaced.
            this.RestoreFormLocation = new RestoreFormLocation( this.components );
            this.RestoreFormLocation.Name = "Documentation Editor";
            this.RestoreFormLocation.Parent = this;
            m_FactoryManager = new VisualizerFactoryManager();
            m_Visualizers = new VisualizerManager( m_FactoryManager );
            // The window manager uses dpMainWindow, so it can only be built after
            // InitializeComponent.
            m_WindowManager = new DockPanelWindowManager( this.dpMainWindow, this.m_Visualizers, true );
            // Adding it to components means it is disposed with the form.
            components.Add( this.m_WindowManager );

            ShowAssetsWindow();
            SetupVisualizerFactories();
        }

        private void SetupVisualizerFactories()
        {
            m_FactoryManager.AddVisualizer<ccPageEditor>();
            m_FactoryManager.AddVisualizer<ccImageEditor>();

            m_FactoryManager.ThrowAggregateExceptions();
        }

        void ShowAssetsWindow()
        {
            // The asset window is created and its events are wired only once. Later calls reuse
            // it, so no handler is attached twice.
            if (m_frmAssets == null)
            {
                m_frmAssets = new frmAssets( m_Store );
                m_frmAssets.OpenItem += Assets_OpenItem;
                m_frmAssets.DeleteItem += Assets_DeleteItem;
                m_frmAssets.SetHomePage += Assets_SetHomePage;
            }
            // A hidden asset window is docked right again; a visible one is only brought to the
            // front.
            if (m_frmAssets.IsHidden)
                m_frmAssets.Show(dpMainWindow, DockState.DockRight);
            else
                m_frmAssets.Activate();
        }

        private void Assets_SetHomePage(object sender, OpenItemEventArgs e)
        {
            // An item that is not a Page sets HomePage to null.
            m_Store.HomePage = e.Item as Page;
        }

        void Assets_DeleteItem(object sender, OpenItemEventArgs e)
        {
            // Items that are neither Page nor NamedImage are ignored.
            if (e.Item is Page)
                m_Store.RemovePage((Page)e.Item);
            else if (e.Item is NamedImage)
                m_Store.RemoveImage((NamedImage)e.Item);
        }

        private void Assets_OpenItem(object sender, OpenItemEventArgs e)
        {
            // Opening an item from the asset list goes through the same Edit path as any other
            // item.
            Edit(e.Item);
        }

        private void tsbNewPage_Click(object sender, EventArgs e)
        {
            // Only the store is changed here; no editor window is opened for the new page.
            m_Store.AddPage();
        }

        private void tsbImportImage_Click( object sender, EventArgs e )
        {
            // Cancelling the dialog leaves the store unchanged.
            if ( ofnImportImage.ShowDialog( this ) == DialogResult.OK )
            {
                FileInfo fi = new FileInfo( ofnImportImage.FileName );
                // The bare file name is used both in messages and as the image's name in the
                // store; for example pics\logo.png gives "logo.png".
                string s = Path.GetFileName( ofnImportImage.FileName );
                // The size is checked in bytes before decoding, so an oversized file is never
                // loaded. The limit is shown as 300000 / 1024 = 292.96875 kb.
                if ( fi.Length > 300000 )
                {
                    // A file of 300001 bytes is rejected here, while one of exactly 300000 bytes
                    // passes on to decoding.
                    System.Windows.Forms.MessageBox.Show( this, string.Format( "{0} is too large. It must be less than {1} kb", s, 300000 / 1024F ), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return;
                }
                Image img;
                // Out-of-memory, argument and IO errors from Image.FromFile are all reported as an
                // unreadable image; any other exception is not caught here.
                try
                {
                    img = Image.FromFile( ofnImportImage.FileName );
                }
                catch ( Exception ex ) when ( ex is OutOfMemoryException || ex is ArgumentException || ex is IOException )
                {
                    System.Windows.Forms.MessageBox.Show( this, string.Format( "{0} could not be loaded as an image.", s ), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    return;
                }
                // Reached only when the file passed the size check and decoded, so the store
                // receives a loaded image together with its bare file name.
                m_Store.AddImage( img, s );
            }
        }

        void Edit(IContent PageToEdit)
        {
            // No type check is made here; the window manager decides which registered editor is
            // used for the item.
            m_WindowManager.Visualize( PageToEdit );
        }

        private void mnuViewAssets_Click( object sender, EventArgs e )
        {
            this.ShowAssetsWindow();
        }

        private void tsbApplyAll_Click( object sender, EventArgs e )
        {
            // Only open editors that implement IContentEditor commit; other visualizers are
            // skipped.
            foreach ( IVisualizerInstance item in m_Visualizers.Visualizers )
            {
                // Commits run in the order of the Visualizers collection, one editor at a time.
                if ( item is IContentEditor editor )
                    editor.CommitChanges();
            }
        }

        protected override void Dispose( bool disposing )
        {
            // This disposes the service container along with the window manager and location
            // helper it holds.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Adding dpMainWindow before the toolbar and menu lets those two take the top edge first,
        /// so the dock panel fills only the space left below them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof(frmDocumentationEditor) );
            this.tsMain = new ToolStrip();
            this.tsbNewPage = new ToolStripButton();
            this.tsbImportImage = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbApplyAll = new ToolStripButton();
            this.MainMenu = new MenuStrip();
            this.mnuView = new ToolStripMenuItem();
            this.mnuViewAssets = new ToolStripMenuItem();
            this.dpMainWindow = new DockPanel();
            this.ofnImportImage = new OpenFileDialog();
            this.tsMain.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange( new ToolStripItem[] { this.tsbNewPage, this.tsbImportImage, this.toolStripSeparator1, this.tsbApplyAll } );
            this.tsMain.Location = new Point( 0, 24 );
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new Size( 744, 25 );
            this.tsMain.TabIndex = 0;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbNewPage
            // 
            this.tsbNewPage.Image = global::ZENVAREL.Properties.Resources.NewPage;
            this.tsbNewPage.ImageTransparentColor = Color.Magenta;
            this.tsbNewPage.Name = "tsbNewPage";
            this.tsbNewPage.Size = new Size( 80, 22 );
            this.tsbNewPage.Text = "New Page";
            this.tsbNewPage.Click += new EventHandler( this.tsbNewPage_Click );
            // 
            // tsbImportImage
            // 
            this.tsbImportImage.Image = global::ZENVAREL.Properties.Resources.NewImage;
            this.tsbImportImage.ImageTransparentColor = Color.Magenta;
            this.tsbImportImage.Name = "tsbImportImage";
            this.tsbImportImage.Size = new Size( 99, 22 );
            this.tsbImportImage.Text = "Import Image";
            this.tsbImportImage.Click += new EventHandler( this.tsbImportImage_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size( 6, 25 );
            // 
            // tsbApplyAll
            // 
            this.tsbApplyAll.Image = global::ZENVAREL.Properties.Resources.ApplyDesign;
            this.tsbApplyAll.ImageTransparentColor = Color.Magenta;
            this.tsbApplyAll.Name = "tsbApplyAll";
            this.tsbApplyAll.Size = new Size( 73, 22 );
            this.tsbApplyAll.Text = "Apply all";
            this.tsbApplyAll.Click += new EventHandler( this.tsbApplyAll_Click );
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange( new ToolStripItem[] { this.mnuView } );
            this.MainMenu.Location = new Point( 0, 0 );
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new Size( 744, 24 );
            this.MainMenu.TabIndex = 1;
            this.MainMenu.Text = "menuStrip1";
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange( new ToolStripItem[] { this.mnuViewAssets } );
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new Size( 44, 20 );
            this.mnuView.Text = "View";
            // 
            // mnuViewAssets
            // 
            this.mnuViewAssets.Name = "mnuViewAssets";
            this.mnuViewAssets.Size = new Size( 107, 22 );
            this.mnuViewAssets.Text = "Assets";
            this.mnuViewAssets.Click += new EventHandler( this.mnuViewAssets_Click );
            // 
            // dpMainWindow
            // 
            this.dpMainWindow.Dock = DockStyle.Fill;
            this.dpMainWindow.Location = new Point( 0, 49 );
            this.dpMainWindow.Name = "dpMainWindow";
            this.dpMainWindow.Size = new Size( 744, 415 );
            this.dpMainWindow.TabIndex = 6;
            // 
            // ofnImportImage
            // 
            this.ofnImportImage.FileName = "ofnImportImage";
            this.ofnImportImage.Filter = "Supported Images|*.jpg;*.jpeg;*.png|All files|*.*";
            this.ofnImportImage.Title = "Import Image";
            // 
            // frmDocumentationEditor
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size( 744, 464 );
            this.Controls.Add( this.dpMainWindow );
            this.Controls.Add( this.tsMain );
            this.Controls.Add( this.MainMenu );
            this.Icon = ((Icon)(resources.GetObject( "$this.Icon" )));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "frmDocumentationEditor";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Documentation Editor";
            this.tsMain.ResumeLayout( false );
            this.tsMain.PerformLayout();
            this.MainMenu.ResumeLayout( false );
            this.MainMenu.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
