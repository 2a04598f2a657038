/*
 * A dockable panel, hidden rather than closed, that lists a documentation store's pages and images
 * in two ListView groups. The list is filled once from the store, then kept in step by store
 * events for new pages, new images and home-page changes, and by per-item events for renames and
 * disposal. Each row's Tag holds its content object, and lookups scan the rows comparing by
 * reference. The home page is drawn in blue. User actions never change the store here; they raise
 * OpenItem, DeleteItem or SetHomePage for the owner to handle.
 */
namespace ZENVAREL.DocumentationEditor
{
	using System;
	using WeifenLuo.WinFormsUI.Docking;
	using System.Windows.Forms;


	using ZENVAREL.Storage;
	using ZENVAREL.Visualizers;

	public class frmAssets
		: DockContent
	{
		#region lifecycle management
		/// <summary>
		/// The store events are subscribed only after the initial fill, and each handler adds or
		/// recolours a single row.
		/// </summary>
		public frmAssets(IDocumentationStore Store)
		{
			if (Store == null)
				throw new ArgumentNullException(nameof(Store));

			m_Store = Store;

			InitializeComponent();

			DockAreas = (DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom);
			HideOnClose = true;

			PopulateAssets();

			m_Store.NewPage += Store_NewPage;
			m_Store.HomePageChanged += Store_HomePageChanged;
			m_Store.NewImage += Store_NewImage;
		}

		/// <summary>
		/// InitializeComponent always assigns components, so this branch runs whenever disposing is
		/// true: it unsubscribes from the store and detaches every row's content handlers.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();

				m_Store.NewPage -= Store_NewPage;
				m_Store.HomePageChanged -= Store_HomePageChanged;
				m_Store.NewImage -= Store_NewImage;

				ClearAll();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region variables

		private IDocumentationStore m_Store;

		/// <summary>
		/// These indices follow the image list order: 0 is the image icon and 1 is the page icon.
		/// </summary>
		private const int IL_Image = 0;
		private const int IL_Page = 1;

		/// <summary>
		/// These indices follow the order the Pages and Images groups are added to lvAssets.
		/// </summary>
		private const int Grp_Page = 0;
		private const int Grp_Image = 1;

		private System.ComponentModel.IContainer components;
		private ListView lvAssets;
		private ColumnHeader colName;
		private ColumnHeader colSize;
		private ImageList ilAssets_Small;
		private ContextMenuStrip cmsAssetMenu;
		private ToolStripMenuItem mnuOpen;
		private ToolStripMenuItem mnuDelete;
		private ToolStripMenuItem mnuSetAsHomePage;
		#endregion

		#region event handling
		/// <summary>
		/// All three events carry the affected content in OpenItemEventArgs.
		/// </summary>
		public event EventHandler<OpenItemEventArgs> OpenItem;

		public event EventHandler<OpenItemEventArgs> DeleteItem;

		public event EventHandler<OpenItemEventArgs> SetHomePage;
		#endregion

		#region store event handlers
		private void Store_NewPage(object sender, PageEventArgs e)
		{
			Add(e.Page);
		}

		private void Store_HomePageChanged(object sender, PageEventArgs e)
		{
			UpdateHomePage();
		}

		private void Store_NewImage(object sender, ImageEventArgs e)
		{
			Add(e.Image);
		}

		/// <summary>
		/// Recolours page rows only: the store's home page becomes blue and every other page
		/// reverts to the list's fore colour.
		/// </summary>
		private void UpdateHomePage()
		{
			foreach (ListViewItem lvi in lvAssets.Items)
			{
				if (lvi.Tag is Page p)
				{
					lvi.ForeColor = (m_Store.HomePage == p)
						? System.Drawing.Color.Blue
						: lvAssets.ForeColor;
				}
			}
		}
		#endregion

		#region model management
		private void PopulateAssets()
		{
			foreach (var pg in m_Store.Pages)
				Add(pg);

			foreach (var ni in m_Store.Images)
				Add(ni);
		}

		private void Add(Page pg)
		{
			if (pg == null)
				throw new ArgumentNullException(nameof(pg));

			var lvi = Add(pg, IL_Page, Grp_Page);

			if (m_Store.HomePage == pg)
				lvi.ForeColor = System.Drawing.Color.Blue;
		}

		private void Add(NamedImage ni)
		{
			Add(ni, IL_Image, Grp_Image);
		}

		/// <summary>
		/// Each row subscribes to its content's rename and Disposed events; RemoveItem and ClearAll
		/// undo these subscriptions.
		/// </summary>
		private ListViewItem Add(IContent item, int nImageIndex, int nGroupIndex)
		{
			var lvi = new ListViewItem(item.ContentName)
			{
				ImageIndex = nImageIndex,
				Tag = item,
				Group = lvAssets.Groups[nGroupIndex],
			};

			item.ContentNameChanged += Content_ContentNameChanged;
			item.Disposed += Content_Disposed;

			lvAssets.Items.Add(lvi);

			return lvi;
		}

		/// <summary>
		/// Removes the row when its content is disposed; this is how deleted items leave the list.
		/// </summary>
		private void Content_Disposed(object sender, EventArgs e)
		{
			RemoveItem((IContent)sender);
		}

		/// <summary>
		/// Handlers are detached only when a row is found for the item.
		/// </summary>
		private void RemoveItem(IContent item)
		{
			var lvi = FindItem(item);

			if (lvi != null)
			{
				item.ContentNameChanged -= Content_ContentNameChanged;
				item.Disposed -= Content_Disposed;

				lvAssets.Items.Remove(lvi);
			}
		}

		private void Content_ContentNameChanged(object sender, ContentNameChangedEventArgs e)
		{
			if (sender is IContent item)
			{
				var lvi = FindItem(item);

				if (lvi != null)
					lvi.Text = item.ContentName;
			}
		}

		/// <summary>
		/// Linear scan by reference on Tag; returns null when the item is not listed.
		/// </summary>
		private ListViewItem FindItem(IContent item)
		{
			foreach (ListViewItem lvi in lvAssets.Items)
			{
				if (lvi.Tag == item)
					return lvi;
			}

			return null;
		}

		private void ClearAll()
		{
			foreach (ListViewItem lvi in lvAssets.Items)
			{
				if (lvi.Tag is IContent item)
				{
					item.ContentNameChanged -= Content_ContentNameChanged;
					item.Disposed -= Content_Disposed;
				}
			}

			// ListView.Clear removes the columns as well as the items; here it runs only during
			// disposal.
			lvAssets.Clear();
		}

		#endregion

		#region UI event handling
		/// <summary>
		/// Acts only on a single selection; the Open menu entry instead raises one OpenItem per
		/// selected row.
		/// </summary>
		private void lvAssets_DoubleClick(object sender, EventArgs e)
		{
			var SelectedItems = lvAssets.SelectedItems;

			if (SelectedItems.Count == 1)
			{
				var lvi = SelectedItems[0];

				if (lvi.Tag is IContent EditableItem)
				{
					EventHelper.Dispatch(OpenItem, this, () => new OpenItemEventArgs(EditableItem));
				}
			}
		}

		private void mnuOpen_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem lvi in lvAssets.SelectedItems)
			{
				if (lvi.Tag is IContent EditableItem)
				{
					EventHelper.Dispatch(OpenItem, this, () => new OpenItemEventArgs(EditableItem));
				}
			}
		}

		/// <summary>
		/// Raises one DeleteItem per selected content row after confirmation. Rows are not removed
		/// here; each row disappears once its content raises Disposed.
		/// </summary>
		private void mnuDelete_Click(object sender, EventArgs e)
		{
			var dlgRes = MessageBox.Show(this,
				"Permanently delete the selected items (this can't be undone)?", ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (dlgRes == DialogResult.OK)
			{
				foreach (ListViewItem lvi in lvAssets.SelectedItems)
				{
					if (lvi.Tag is IContent EditableItem)
					{
						EventHelper.Dispatch(DeleteItem, this, () => new OpenItemEventArgs(EditableItem));
					}
				}
			}
		}

		/// <summary>
		/// The 'as' cast passes null for a selected row that is not a Page.
		/// </summary>
		private void mnuSetAsHomePage_Click(object sender, EventArgs e)
		{
			var SelectedItems = lvAssets.SelectedItems;

			if (SelectedItems.Count == 1)
			{
				var EditableItem = SelectedItems[0].Tag as Page;

				EventHelper.Dispatch(SetHomePage, this, () => new OpenItemEventArgs(EditableItem));
			}
		}

		/// <summary>
		/// Only a single selection updates the entry; for any other selection count, it keeps its
		/// previous Enabled state.
		/// </summary>
		private void cmsAssetMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var SelectedItems = lvAssets.SelectedItems;

			if (SelectedItems.Count == 1)
			{
				var lvi = SelectedItems[0];

				mnuSetAsHomePage.Enabled = (lvi.Tag is Page);
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Pages", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Images", System.Windows.Forms.HorizontalAlignment.Left);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssets));
			this.lvAssets = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colSize = new System.Windows.Forms.ColumnHeader();
			this.ilAssets_Small = new System.Windows.Forms.ImageList(this.components);
			this.cmsAssetMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetAsHomePage = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsAssetMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvAssets
			// 
			this.lvAssets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colName,
			this.colSize});
			this.lvAssets.ContextMenuStrip = this.cmsAssetMenu;
			this.lvAssets.Dock = System.Windows.Forms.DockStyle.Fill;
			listViewGroup1.Header = "Pages";
			listViewGroup1.Name = "lvgPages";
			listViewGroup2.Header = "Images";
			listViewGroup2.Name = "lvgImages";
			this.lvAssets.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
			listViewGroup1,
			listViewGroup2});
			this.lvAssets.Location = new System.Drawing.Point(0, 0);
			this.lvAssets.Name = "lvAssets";
			this.lvAssets.Size = new System.Drawing.Size(182, 261);
			this.lvAssets.SmallImageList = this.ilAssets_Small;
			this.lvAssets.TabIndex = 0;
			this.lvAssets.UseCompatibleStateImageBehavior = false;
			this.lvAssets.View = System.Windows.Forms.View.Details;
			this.lvAssets.DoubleClick += new System.EventHandler(this.lvAssets_DoubleClick);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 115;
			// 
			// colSize
			// 
			this.colSize.Text = "Size";
			this.colSize.Width = 50;
			// 
			// ilAssets_Small
			// 
			this.ilAssets_Small.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilAssets_Small.ImageStream")));
			this.ilAssets_Small.TransparentColor = System.Drawing.Color.Transparent;
			this.ilAssets_Small.Images.SetKeyName(0, "Image_Small.png");
			this.ilAssets_Small.Images.SetKeyName(1, "Page_Small.png");
			// 
			// cmsAssetMenu
			// 
			this.cmsAssetMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuOpen,
			this.mnuDelete,
			this.mnuSetAsHomePage});
			this.cmsAssetMenu.Name = "cmsAssetMenu";
			this.cmsAssetMenu.Size = new System.Drawing.Size(170, 70);
			this.cmsAssetMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmsAssetMenu_Opening);
			// 
			// mnuOpen
			// 
			this.mnuOpen.Name = "mnuOpen";
			this.mnuOpen.Size = new System.Drawing.Size(169, 22);
			this.mnuOpen.Text = "Open";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Size = new System.Drawing.Size(169, 22);
			this.mnuDelete.Text = "Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// mnuSetAsHomePage
			// 
			this.mnuSetAsHomePage.Name = "mnuSetAsHomePage";
			this.mnuSetAsHomePage.Size = new System.Drawing.Size(169, 22);
			this.mnuSetAsHomePage.Text = "Set as Home Page";
			this.mnuSetAsHomePage.Click += new System.EventHandler(this.mnuSetAsHomePage_Click);
			// 
			// frmAssets
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(182, 261);
			this.Controls.Add(this.lvAssets);
			this.Name = "frmAssets";
			this.Text = "Assets";
			this.cmsAssetMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
