/*
 * Stacks a bold title over a visualizer list inside an auto-sizing panel, so the group grows and
 * shrinks with the list it holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Visualizers.Factory;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// A titled group of visualizer items in the toolbox. It re-raises its items' New and
    /// ShowHelp events as its own.
    /// </summary>
    class ccVisualizerGroup : Panel
    {
        readonly ccVisualizerList m_List = new ccVisualizerList { Dock = DockStyle.Top };

        public ccVisualizerGroup(string strTitle)
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The list's item events are raised again with the group itself as sender.
            m_List.New += (s, e) => New?.Invoke(this, e);
            m_List.ShowHelp += (s, e) => ShowHelp?.Invoke(this, e);
            Controls.Add(m_List);
            // Added after the list, so it has the higher child index and docks first, taking the
            // top edge above the list.
            Controls.Add(new Label
            {
                Text = strTitle,
                Dock = DockStyle.Top,
                Font = new Font(Font, FontStyle.Bold),
                BackColor = SystemColors.Control,
                Padding = new Padding(3, 0, 0, 0),
                TextAlign = ContentAlignment.MiddleLeft,
            });
        }

        public event EventHandler<VisualizerItemEventArgs> New;
        public event EventHandler<VisualizerItemEventArgs> ShowHelp;

        public void PopulateVisualizers(IEnumerable<IVisualizerFactory> Factories, bool bShowDetails)
        {
            m_List.PopulateVisualizers(Factories, bShowDetails);
        }
    }
}
