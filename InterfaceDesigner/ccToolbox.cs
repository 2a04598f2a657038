/*
 * A WinForms user control that lists the toolbox items from a designer host's catalog in a grouped
 * list view and hands the chosen item to the root designer. Setting DesignerHost starts a rebuild.
 * InitializeToolbox asks the host for the catalog service and reloads the list only when the
 * catalog instance changes. AddTool files each item under its categories, and GetGroup creates
 * each missing group with a pointer entry at its top. Activating an entry passes it to the root
 * designer's IToolboxUser, and dragging an entry serializes it through the Toolbox service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using InterfaceDesigner.Tools;

namespace InterfaceDesigner
{
    public class ccToolbox : UserControl
    {
        private IDesignerHost m_DesignerHost;
        /// <summary>
        /// Created once here, exposed as IToolboxService, and used by the drag handler to turn an
        /// item into a DataObject.
        /// </summary>
        private readonly Toolbox m_ToolboxServiceProvider;

        /// <summary>
        /// The last catalog loaded into the list, compared by reference so that the same catalog is
        /// not loaded twice.
        /// </summary>
        private ZENVAREL.Design.IToolboxItemsCatalog m_CurrentToolboxCatalog;
        private readonly Tools.Pointer m_PointerTool;
        private const string PointToolImageKey = "Pointer";

        public ccToolbox()
        {
            InitializeComponent();

            m_ToolboxServiceProvider = new Toolbox();

            m_PointerTool = new Tools.Pointer();
            // The pointer bitmap is registered once under a fixed key, so the pointer entry in
            // every group shares one image.
            ilTools.Images.Add(PointToolImageKey, m_PointerTool.Bitmap);
        }

        private void InitializeToolbox(IDesignerHost DesignerHost)
        {
            // A null host gives a null catalog, which leaves the list disabled.
            ZENVAREL.Design.IToolboxItemsCatalog catalog = DesignerHost?.GetService<ZENVAREL.Design.IToolboxItemsCatalog>();

            if (catalog != null)
            {
                if (catalog != m_CurrentToolboxCatalog)
                {
                    lvTools.SuspendLayout();

                    try
                    {
                        lvTools.Items.Clear();
                        // Groups are cleared as well as items, so GetGroup rebuilds every group,
                        // and each group's pointer entry, from scratch.
                        lvTools.Groups.Clear();

                        foreach (IToolboxItemProvider provider in catalog.Providers)
                        {
                            foreach (ToolboxItem item in provider.Items)
                            {
                                AddTool(item);
                            }
                        }

                        // This is recorded only after every item has been added; if AddTool
                        // throws, the old catalog stays recorded and the next call tries the
                        // rebuild again.
                        m_CurrentToolboxCatalog = catalog;
                    }
                    finally
                    {
                        lvTools.ResumeLayout();
                    }
                }

                // The list is enabled even when the catalog was unchanged and the rebuild was
                // skipped.
                lvTools.Enabled = true;
            }
            else
            {
                lvTools.Enabled = false;
            }

            chTools.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);  // Expand tool name column to fit largest title
        }

        private void AddTool(ToolboxItem tbiTool)
        {
            Bitmap bmpIcon = tbiTool.Bitmap;
            // Images are keyed by type name, or by display name when the type name is empty.
            string strImageKey = string.IsNullOrEmpty(tbiTool.TypeName) ? tbiTool.DisplayName : tbiTool.TypeName;

            ilTools.Images.Add(strImageKey, bmpIcon);

            string[] strCategories = null;

            if (tbiTool is ToolboxControl tbcControl)
            {
                strCategories = tbcControl.Categories;
            }

            if (strCategories == null || strCategories.Length == 0)
            {
                // If the item names no categories, the CategoryAttribute values on its type, as
                // resolved through the current host, are used. For example, a type marked
                // [Category("Data")] lands in the "Data" group. An unresolved type gives no
                // attributes.
                Type toolType = tbiTool.GetType(m_DesignerHost);
                Attribute[] attribs = toolType == null ? new Attribute[0] : Attribute.GetCustomAttributes(toolType, typeof(CategoryAttribute));

                if (attribs.Length > 0)
                {
                    strCategories = attribs.Select(x => ((CategoryAttribute)x).Category).ToArray();
                }
            }

            if (strCategories == null || strCategories.Length == 0)
            {
                AddTool(tbiTool, strImageKey, GetGroup("General"));
            }
            else
            {

                // An item with several categories gets one entry per group, and every entry shares
                // the same ToolboxItem as its Tag.
                Array.ForEach(strCategories, (strCategory) =>
                {
                    AddTool(tbiTool, strImageKey, GetGroup(strCategory));
                });
            }
        }

        private void AddTool(System.Drawing.Design.ToolboxItem tbcTool, string strImageKey, ListViewGroup grpCategory)
        {
            // The Tag holds the ToolboxItem that SelectedTool reads back.
            ListViewItem liTool = new ListViewItem(tbcTool.DisplayName, grpCategory)
            {
                Tag = tbcTool,
                ToolTipText = tbcTool.Description,
                ImageKey = strImageKey
            };

            lvTools.Items.Add(liTool);
        }

        private ListViewGroup GetGroup(string strCategory)
        {
            foreach (ListViewGroup grpTemp in lvTools.Groups)
            {
                // Headers are matched ignoring case under the current culture, so "data" and
                // "Data" share one group, and the header keeps the spelling that was seen first.
                if (string.Equals(grpTemp.Header, strCategory, StringComparison.CurrentCultureIgnoreCase))
                {
                    return grpTemp;
                }
            }

            ListViewGroup grpNew = new ListViewGroup(strCategory);

            lvTools.Groups.Add(grpNew);

            if (m_PointerTool != null)
            {
                // The pointer is added before the caller adds its tool, so it heads each new
                // group.
                AddTool(m_PointerTool, PointToolImageKey, grpNew);
            }

            return grpNew;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IToolboxService ToolboxServiceProvider => m_ToolboxServiceProvider;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDesignerHost DesignerHost
        {
            get => m_DesignerHost;
            set
            {
                // Assigning the same host does nothing. A different host rebuilds the list only if
                // its catalog differs.
                if (m_DesignerHost != value)
                {
                    m_DesignerHost = value;

                    InitializeToolbox(m_DesignerHost);
                }
            } 
        }

        private void CreateSelectedItem()
        {
            ToolboxItem tblTool = SelectedTool;

            if (tblTool == null)
            {
                MessageBox.Show(this, "Select a tool", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                // Otherwise the tool goes to the designer of the host's root component through its
                // IToolboxUser.
                if (m_DesignerHost == null)
                {
                    MessageBox.Show(this, "No designer", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    (m_DesignerHost.GetDesigner(DesignerHost.RootComponent) as IToolboxUser).ToolPicked(tblTool);
                }
            }
        }

        private void lvTools_ItemActivate(object sender, EventArgs e)
        {
            CreateSelectedItem();
        }

        private void lvTools_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var tbiSelected = SelectedTool;

            // Items with no type name are not dragged. Other items are serialized and offered as a
            // copy.
            if (tbiSelected != null && !string.IsNullOrEmpty(tbiSelected.TypeName))
            {
                DataObject dobDragItem = ((IToolboxService)m_ToolboxServiceProvider).SerializeToolboxItem(tbiSelected) as DataObject;

                this.lvTools.DoDragDrop(dobDragItem, DragDropEffects.Copy);
            }
        }

        private ToolboxItem SelectedTool
        {
            get
            {
                // MultiSelect is off, so at most one entry can be selected; with none selected, or
                // with a Tag that is not a ToolboxItem, the result is null.
                if (lvTools.SelectedItems.Count == 1)
                {
                    return lvTools.SelectedItems[0].Tag as ToolboxItem;
                }
                else
                {
                    return null;
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private ColumnHeader chTools;
        private ImageList ilTools;
        private ListView lvTools;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvTools = new System.Windows.Forms.ListView();
            this.chTools = new System.Windows.Forms.ColumnHeader();
            this.ilTools = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // lvTools
            // 
            this.lvTools.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTools});
            this.lvTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTools.FullRowSelect = true;
            this.lvTools.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvTools.Location = new System.Drawing.Point(0, 0);
            this.lvTools.MultiSelect = false;
            this.lvTools.Name = "lvTools";
            this.lvTools.ShowItemToolTips = true;
            this.lvTools.Size = new System.Drawing.Size(150, 427);
            this.lvTools.SmallImageList = this.ilTools;
            this.lvTools.TabIndex = 0;
            this.lvTools.UseCompatibleStateImageBehavior = false;
            this.lvTools.View = System.Windows.Forms.View.Details;
            this.lvTools.ItemActivate += new System.EventHandler(this.lvTools_ItemActivate);
            this.lvTools.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvTools_ItemDrag);
            // 
            // chTools
            // 
            this.chTools.Text = "Tools";
            // 
            // ilTools
            // 
            this.ilTools.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.ilTools.ImageSize = new System.Drawing.Size(16, 16);
            this.ilTools.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ccToolbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lvTools);
            this.Name = "ccToolbox";
            this.Size = new System.Drawing.Size(150, 427);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
