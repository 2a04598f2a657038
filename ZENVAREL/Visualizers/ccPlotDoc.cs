/*
 * Shows a dismissible help panel inside a host control that explains the serial message format for
 * time or XY plots and links to a library reference and to getting-started help. Each static Show
 * method reads a per-plot-type flag under a DocTips registry subkey and adds the panel at 10,10
 * only when that flag is on. Closing the panel writes the "Show next time" check box back to the
 * same flag and removes the panel from its parent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZENVAREL.Persistence;

namespace ZENVAREL.Visualizers
{
    [Obsolete("Information is in documentation panel now. ")]
    public partial class ccPlotDoc : UserControl
    {
        public ccPlotDoc()
        {
            InitializeComponent();
        }

        public static void ShowTimePlotDoc(Control cHost)
        {
            if (GetShowDoc(c_TimePlotSettingName))
            {
                ccPlotDoc timePlotDoc = Create();
                timePlotDoc.lblSerialMessage.Text = "{TIMEPLOT|DATA|SeriesName|T|12}";
                timePlotDoc.m_uriLibraryReference = new Uri(@"https://www.plotvendor.example/documentation/plotting/time-plot-reference/");
                timePlotDoc.m_bIsTimePlotDoc = true;
                cHost.Controls.Add(timePlotDoc);
            }
        }

        public static void ShowXYPlotDoc(Control cHost)
        {
            if (GetShowDoc(c_XYPlotSettingName))
            {
                ccPlotDoc timePlotDoc = Create();
                timePlotDoc.lblSerialMessage.Text = "{XYPLOT|DATA|SeriesName|1|12}";
                timePlotDoc.m_uriLibraryReference = new Uri(@"https://www.plotvendor.example/documentation/plotting/xy-plot-library-reference/");
                timePlotDoc.m_bIsTimePlotDoc = false;
                cHost.Controls.Add(timePlotDoc);
            }
        }

        private static ccPlotDoc Create()
        {
            return new ccPlotDoc
            {
                Left = 10,
                Top = 10
            };
        }

        private void llArduinoLibrary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens m_uriLibraryReference, which the Show method set for the chosen plot type.
            Shell.WebBrowser.ShowUrl(m_uriLibraryReference, "plot-doc");
        }

        private void llGettingStartedWithPlotting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Services.AppServices.GetService<Documentation.IDocProvider>().ShowHelp(@"Plotting", @"GettingStarted", "plot-doc");
        }

        private void bttnClose_Click(object sender, EventArgs e)
        {
            // The flag name follows m_bIsTimePlotDoc, so time and XY panels are remembered
            // separately, stored as 1 (show) or 0.
            using (var keyDocTips = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_DocTipsSubkeyName))
            {
                keyDocTips.SetValue(m_bIsTimePlotDoc ? c_TimePlotSettingName : c_XYPlotSettingName,
                    chkShowNextTime.Checked ? 1 : 0);
            }

            // If the panel has already been detached, nothing is removed.
            Parent?.Controls?.Remove(this);
        }

        /// <summary>
        /// Returns false unless the executable's file name starts with a fixed prefix, compared
        /// case-insensitively. Otherwise it reads the flag, which defaults to 1 when missing, and
        /// any non-zero value means show.
        /// </summary>
        private static bool GetShowDoc(string strPlotType)
        {
            if (!System.IO.Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath).StartsWith(@"GardeRa", StringComparison.OrdinalIgnoreCase))
                return false;

            using (var keyDocTips = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_DocTipsSubkeyName))
            {
                return ((int)keyDocTips.GetValue(strPlotType, 1) != 0);
            }
        }

        private void SetShowDoc()
        {
            using (var keyDocTips = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false).CreateSubKey(c_DocTipsSubkeyName))
            {
                keyDocTips.SetValue(m_bIsTimePlotDoc ? c_TimePlotSettingName : c_XYPlotSettingName,
                    chkShowNextTime.Checked ? 1 : 0);
            }
        }

        private const string c_TimePlotSettingName = "time-plot";
        private const string c_XYPlotSettingName = "xy-plot";
        private const string c_DocTipsSubkeyName = "DocTips";

        private Uri m_uriLibraryReference;
        /// <summary>
        /// Set by each Show method; it decides which flag is written when the panel closes.
        /// </summary>
        private bool m_bIsTimePlotDoc = true;
    }
}
