/*
 * Keeps the list of report providers and the report folder. GenerateReports writes every enabled
 * provider's report into that folder, either on demand or on each tick of a WinForms timer. The
 * timer's Interval and Enabled properties are the only storage for the interval and for the
 * scheduled-reports flag. The folder and interval are saved as one reporting XML element through
 * SaveState and LoadState, which the package methods wrap in a catalog of the same name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.CoreInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Protocols;

namespace ZENVAREL.Reporting
{
	/// <summary>
	/// The program's reporting manager: collects the report providers (visualizers that make
	/// reports) and writes the report of each provider whose reporting is on into the report folder,
	/// as the provider's report settings say: on demand (Send reports now, REPORT SAVE) and at each
	/// interval while scheduled reports are on. The folder and interval are saved in the project.
	/// </summary>
	public class ReportingManager : IReportingManager, IReporting, IXmlDataSerializer, IApplicationComponentPackagePersistor
	{
		/// <summary>
		/// Used as the XML element name and as the catalog path, entry id, creation id and entry
		/// name, so Save and Load must agree on it.
		/// </summary>
		private const string c_strContainerName = "reporting";

		private readonly List<IReportProvider> m_Providers = new List<IReportProvider>();
		private readonly ReportToFolderConfiguration m_FolderSettings = new ReportToFolderConfiguration();
		// Ticks on the UI thread, where the providers draw their reports.
		private readonly Timer m_Schedule = new Timer();

		public ReportingManager()
		{
			m_FolderSettings.Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "EvbeRex Reports");
			// A new Timer starts disabled, so scheduled reports stay off until
			// ScheduledReportsEnabled is set.
			Interval = TimeSpan.FromMinutes(1);
			m_Schedule.Tick += (s, e) => GenerateReports();
		}

		public event EventHandler ScheduledReportsEnabledChanged;
		public event EventHandler ReportGenerated;

		public ReportToFolderConfiguration ReportToFolderSettings => m_FolderSettings;

		public IEnumerable<IReportProvider> Providers => m_Providers;

		public bool EnableAudibleFeedback { get; set; }

		/// <summary>
		/// Time between scheduled reports.
		/// </summary>
		public TimeSpan Interval
		{
			get { return TimeSpan.FromMilliseconds(m_Schedule.Interval); }
			// The cast keeps whole milliseconds, so 1.5 seconds becomes 1500. Timer refuses zero
			// or negative intervals.
			set { m_Schedule.Interval = (int)value.TotalMilliseconds; }
		}

		public bool ScheduledReportsEnabled
		{
			get { return m_Schedule.Enabled; }
			set
			{
				// The event fires only on a real change, so setting the same value twice raises it
				// once.
				if (m_Schedule.Enabled != value)
				{
					m_Schedule.Enabled = value;
					ScheduledReportsEnabledChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public void RegisterProvider(IReportProvider NewProvider)
		{
			// Duplicates are ignored, so a provider registered twice still reports only once per
			// run.
			if (!m_Providers.Contains(NewProvider))
				m_Providers.Add(NewProvider);
		}

		public void RemoveProvider(IReportProvider Provider)
		{
			m_Providers.Remove(Provider);
		}

		public void GenerateReports()
		{
			// CreateDirectory does nothing when the folder exists and creates any missing parent
			// folders.
			Directory.CreateDirectory(m_FolderSettings.Folder);
			FileNameTemplateProcessor Processor = new FileNameTemplateProcessor(m_FolderSettings.Folder);
			// The enabled providers are copied first, so registering or removing a provider during
			// GenerateTo does not break the loop.
			foreach (IReportProvider Provider in m_Providers.Where(p => p.ReportEnabled).ToList())
			{
				Provider.GenerateTo(Processor);
			}
			// The sound and ReportGenerated still happen when no provider is enabled.
			if (EnableAudibleFeedback)
				Sounds.PlayReportSaved();
			ReportGenerated?.Invoke(this, EventArgs.Empty);
		}

		public void EditConfiguration(Form frmParent, IProjectFile ProjectFile)
		{
			using (frmReportConfiguration dlg = new frmReportConfiguration(this, ProjectFile))
			{
				// Only an OK result marks the project file dirty.
				if (dlg.ShowDialog(frmParent) == DialogResult.OK)
					ProjectFile.MarkDirty();
			}
		}

		#region Persistence
		public void SaveState(XmlWriter xwOut, bool bTemplate)
		{
			xwOut.WriteStartElement(c_strContainerName);
			// A template leaves out the folder, so LoadState keeps whatever folder is current.
			if (!bTemplate)
				xwOut.WriteAttributeString("folder", m_FolderSettings.Folder);
			// XmlConvert writes the span as an xs:duration, so one minute becomes PT1M, which
			// LoadState reads back with ToTimeSpan.
			xwOut.WriteAttributeString("interval", XmlConvert.ToString(Interval));
			xwOut.WriteEndElement();
		}

		public void LoadState(XmlNode xnData)
		{
			// A null node or a missing reporting element leaves every setting unchanged.
			XmlElement xeReporting = xnData?.SelectSingleNode(c_strContainerName) as XmlElement;
			if (xeReporting == null)
				return;
			if (xeReporting.HasAttribute("folder"))
				m_FolderSettings.Folder = xeReporting.GetAttribute("folder");
			Interval = XmlConvert.ToTimeSpan(xeReporting.GetAttribute("interval"));
		}

		void IApplicationComponentPackagePersistor.Load(ProjectPackage pkg)
		{
			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			// Only the first entry is read, and Save writes exactly one entry.
			CatalogEntry Entry = Catalog.Entries.FirstOrDefault();
			if (Entry != null)
				LoadState(new StoreReader(Catalog.GetStoreContainer(Entry)).DefaultAsXmlDocument?.DocumentElement);
		}

		void IApplicationComponentPackagePersistor.Save(ProjectPackage pkg, PersistentScope Scope)
		{
			// Nothing is written unless the scope includes Project. The entry is always stored
			// under Project scope, and the Template flag only decides whether the folder is left
			// out.
			if (!Scope.HasFlag(PersistentScope.Project))
				return;
			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			Catalog.AddOrUpdate(new CatalogEntry(c_strContainerName, c_strContainerName, c_strContainerName), PersistentScope.Project,
				sw => SaveState(sw.Default, Scope.HasFlag(PersistentScope.Template)));
		}
		#endregion
	}
}
