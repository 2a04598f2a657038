/*
 * Shows a vertical tool strip with one button per visualizer factory, and opens a new hosted
 * visualizer when a button is clicked. When a site is assigned, it asks that site for the factory
 * manager and fills the strip from it. Each button keeps its factory's creation id in its Tag,
 * which the click handler passes to the host window manager. The visualizer interface members
 * return fixed values, and state loading and saving do nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.Factory;
using ZENVAREL.Persistence;
using ZENVAREL.Visualizers.Factory;
using WeifenLuo.WinFormsUI.Docking;

namespace ZENVAREL.Visualizers
{
    [DockingAttribute(DockState.DockRight, DockAreas.Float | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop)]
    [VisualizerResource(typeof (ZENVAREL.Properties.Resources), Icon = "VisualizersToolbox")]
    [Obsolete("Use ccVisualizerSelector")]
    [SingletonVisualizer(true)]
    [ShowVisualizerInUI(false)]
    public partial class ccVisualizerToolbox : UserControl, IVisualizerInstance, IComponent, IXmlDataSerializer
    {
        public const string VisualizerId = "VisualizerToolbox";

        private readonly Guid m_gToolbox = new Guid("xxx584CB55C-7FF2-41A5-B2AB-FDB53D6FC85F");

        public ccVisualizerToolbox()
        {
            InitializeComponent();
            Text = "Visualizers";
        }

        /// <summary>
        /// The site to which the control is added.
        /// </summary>
        public override ISite Site
        {
          get { return base.Site; }
          set 
          { 
              // Clearing before the site changes drops buttons built from the previous site's
              // factories, and the strip stays empty when the site is set to null.
              tsVisualizers.Items.Clear();
              base.Site = value;

              if (value != null)
              {
                  value.Require<IVisualizerFactoryManager>(PopulateToolbox);
              }
          }
        }

        private void PopulateToolbox(IVisualizerFactoryManager vfm)
        {
            // Clearing again keeps a repeated call from adding a second copy of every button.
            tsVisualizers.Items.Clear();

            // Only factories marked for menus are listed, in name order; for example, factories
            // named "Table" and "Chart" appear as Chart, then Table.
            foreach (IVisualizerFactory Factory in vfm.Factories.Where( x => x.Description.ShowOnMenus ).OrderBy( x => x.Description.Name ))
            {
                // The Tag holds the creation id that NewVisualizer_Click reads back to decide what
                // to create.
                ToolStripMenuItem Item = new ToolStripMenuItem(Factory.Description.Name, Factory.Description.CreateImage(tsVisualizers.ImageScalingSize),
                    NewVisualizer_Click)
                {
                    ImageAlign = ContentAlignment.MiddleLeft,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Tag = Factory.Description.CreationId
                };

                tsVisualizers.Items.Add(Item);
            }
        }

        private void NewVisualizer_Click(object sender, EventArgs e)
        {
            ToolStripItem Item = sender as ToolStripItem;
            // The as-cast gives null when the Tag is not a CreationId, so the click then does
            // nothing.
            CreationId CreationId = Item.Tag as CreationId;

            if (CreationId != null)
            {
                // The host window manager is requested from the site on each click, not kept from
                // an earlier call.
                Site.Require<IVisualizerHostWindowManager>(vhm =>
                {
                    vhm.NewHostedVisualizer(CreationId);
                });
            }
        }

        string IVisualizerInstance.ContentName
        {
            get { return "Visualizers"; }
        }

        CreationId IVisualizerInstance.CreationId
        {
          get
          {
            // Reads the first VisualizerAttribute on the concrete type; First throws
            // InvalidOperationException if the type carries none.
            return AttributeExtensions.GetAttributes<VisualizerAttribute>(GetType(), false).First().CreationId;
          }
        }

        /// <summary>
        /// The toolbox shows no content, so it never claims to be viewing any.
        /// </summary>
        bool IVisualizerInstance.IsViewing(IContent Content)
        {
            return false;
        }

        bool IVisualizerInstance.Dirty
        {
            get { return false; }
        }

        string IVisualizerInstance.InstanceId
        {
            get { return m_gToolbox.ToString(); }
        }

        Control IVisualizerInstance.UI
        {
            get { return this; }
        }

        public ContextMenuStrip CreateContextMenu()
        {
            return null;
        }

        /// <summary>
        /// No commands are supported, so Execute is never expected to do anything.
        /// </summary>
        public bool CanDo(CommandID cmd)
        {
            return false;
        }

        public void Execute(CommandID cmd)
        {
        }

        void IXmlDataSerializer.LoadState(XmlNode xnContainer)
        {
        }

        void IXmlDataSerializer.SaveState(XmlWriter xmlContainer, bool bTemplate)
        {
        }
    }
}
