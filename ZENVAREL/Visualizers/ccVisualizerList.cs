/*
 * Shows one item control per visualizer factory, stacked top to bottom, and passes their New and
 * ShowHelp requests on to its own subscribers. The panel grows and shrinks to fit its items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Visualizers.Factory;
using System.Drawing;

namespace ZENVAREL.Visualizers
{
    class ccVisualizerList : Panel
    {
        public ccVisualizerList()
        {
            BackColor = SystemColors.Window;

            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public event EventHandler<VisualizerItemEventArgs> New;
        public event EventHandler<VisualizerItemEventArgs> ShowHelp;

        public void RemoveAllItems()
        {
            SuspendLayout();
            // Removing a control does not dispose it, so each item is disposed after it is taken
            // out, and layout is suspended so that all the removals cause a single layout pass.
            while (Controls.Count > 0)
            {
                var Item = (ccVisualizerItem)Controls[0];
                Controls.RemoveAt(0);
                Item.Dispose();
            }
            ResumeLayout(true);
        }

        public void PopulateVisualizers(IEnumerable<IVisualizerFactory> Factories, bool bShowDetails)
        {
            RemoveAllItems();

            SuspendLayout();
            // Docked-top controls added later sit above earlier ones, so adding in descending name
            // order shows the names ascending: B, A, C are added as C, B, A and appear as A, B, C.
            foreach (var Factory in Factories.OrderByDescending(x => x.Description.Name))
                AppendVisualizer(Factory, bShowDetails);
            ResumeLayout(true);
        }

        void AppendVisualizer(IVisualizerFactory v, bool bShowDetails)
        {
            Control Item = bShowDetails ? CreateVisualizerItem(v) : CreateVisualizerItem_Small(v);

            Item.Dock = DockStyle.Top;
            Controls.Add(Item);
        }

        Control CreateVisualizerItem(IVisualizerFactory v)
        {
            ccVisualizerItem Item = new ccVisualizerItem(v);
            Item.New += VisualizerItem_New;
            Item.ShowHelp += VisualizerItem_ShowHelp;

            return Item;
        }

        Control CreateVisualizerItem_Small(IVisualizerFactory v)
        {
            ccVisualizerItemSmall Item = new ccVisualizerItemSmall(v);
            Item.New += VisualizerItem_New;
            Item.ShowHelp += VisualizerItem_ShowHelp;

            return Item;
        }

        /// <summary>
        /// The event is re-raised with the list as sender and the item's arguments unchanged, so
        /// subscribers need not attach to each item.
        /// </summary>
        void VisualizerItem_New(object sender, VisualizerItemEventArgs e)
        {
            if (New != null)
                New(this, e);
        }

        void VisualizerItem_ShowHelp(object sender, VisualizerItemEventArgs e)
        {
            if (ShowHelp != null)
                ShowHelp(this, e);
        }
    }
}
