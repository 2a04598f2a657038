using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Holds the start page's alert controls; shown only while it holds at least one.
    /// </summary>
    public class ccAlertContainer : FlowLayoutPanel
    {
        public void UpdateControls()
        {
            Visible = Controls.Count > 0;
        }
    }
}
