using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZENVAREL.CoreInterface;
using ZENVAREL.Project;
using ZENVAREL.Services;
using ZENVAREL.Visualizers;

namespace EvbeRex.Tests
{
    // The code samples panel of the main window, with the samples the plugins register.
    public class CodeSamplesTests
    {
        // A sample picked in the tree shows its code; turning Track Active Tab on shows the sample
        // of the plot tab that is active.
        [Fact]
        public void ChosenSampleAndActivePlotSampleAreShown()
        {
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            var main = (frmMain)ZENVAREL.GardeRa.Application.Context.MainForm;
            ((IProjectManager)main.Site.GetService(typeof(IProjectManager))).New();
            var windows = (DockPanelWindowManager)ProgramFixture.Get(main, "m_WindowManager");
            var panel = (ccDocumentationPanel)windows.ActivateFirstVisualizer(ccDocumentationPanel.VisualizerId).Visualizer;
            var code = (Control)ProgramFixture.Get(panel, "m_TextArea");

            var tree = (TreeView)ProgramFixture.Get(panel, "tvItems");
            _ = tree.Handle;
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Interface Panel").Nodes.Cast<TreeNode>().Single(n => n.Text == "Gauge");
            Assert.StartsWith("Serial.print(F(\"{UI|SET|{Name}.Value=\"));", code.Text);

            var track = (ToolStripButton)ProgramFixture.Get(panel, "tsbTrackActiveTab");
            foreach (var (strPlot, strSample) in new[] { (ccChart.VisualizerId, "{TIMEPLOT|DATA|"), (ccScatterPlotter.VisualizerId, "{XYPLOT|DATA|") })
            {
                main.NewVisualizer(strPlot);
                if (track.Checked) track.PerformClick();
                track.PerformClick();
                Assert.Contains(strSample, code.Text);
            }
            ((IProjectManager)main.Site.GetService(typeof(IProjectManager))).New();
        }
    }
}
