using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.Project;

namespace ZENVAREL.Reporting
{
    public interface IReportProvider
        : IComponent
    {
        String ContentName { get; set; }

        bool ReportEnabled { get; set; }

        Control CreateReportPropertiesUI();

        /// <summary>
        /// Writes this provider's output, using the processor to build file names.
        /// </summary>
        void GenerateTo(FileNameTemplateProcessor TemplateProcessor);
    }

    public interface IReportingManager
    {
        /// <summary>
        /// Lets the user edit the reporting configuration for ProjectFile, with frmParent as the
        /// owner window.
        /// </summary>
        void EditConfiguration(
            Form frmParent,
            IProjectFile ProjectFile);

        void RegisterProvider(
            IReportProvider NewProvider);

        void RemoveProvider(
            IReportProvider Provider);

        /// <summary>
        /// Save the reporting configuration to an XML document.
        /// </summary>
        /// <param name="xwOut">The output XML document.</param>
        /// <param name="bTemplate">If true, don't persist the output directory.</param>
        void SaveState(
            XmlWriter xwOut,
            bool bTemplate);

        /// <summary>
        /// Restores the configuration written by SaveState.
        /// </summary>
        void LoadState(
            XmlNode xnData);

        /// <summary>
        /// Changing this raises ScheduledReportsEnabledChanged.
        /// </summary>
        bool ScheduledReportsEnabled
        { get; set; }

        event EventHandler ScheduledReportsEnabledChanged;

        /// <summary>
        /// Produces output from every registered provider; ReportGenerated signals when the full
        /// set is done.
        /// </summary>
        void GenerateReports();

        /// <summary>
        /// Triggered when a full set of reports is complete.
        /// </summary>
        event EventHandler ReportGenerated;

        ReportToFolderConfiguration ReportToFolderSettings
        { get; }

        IEnumerable<IReportProvider> Providers
        { get; }

        /// <summary>
        /// Whether report generation gives audible feedback.
        /// </summary>
        bool EnableAudibleFeedback { get; set; }
    }
}
