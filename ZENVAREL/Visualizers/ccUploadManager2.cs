/*
 * Hosts an ordered set of programming-step panels bound to the project's shared step list and runs
 * them as one sequence. Events from the shared data drive the panels: an appended record gets a
 * panel built and sited, a removed record has its panel torn down, and a sort change only restacks
 * them. Panels raise events back here, which mark the project dirty or delete their record, so
 * changes go through the shared data rather than the panel list. ProgramAll walks the enabled
 * panels in step order and waits on a completion source that each panel's ProgrammingComplete
 * event, or StopAll, resolves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZENVAREL.Policy;
using ZENVAREL.Programmers;
using ZENVAREL.Programmers.AVRDude;
using ZENVAREL.Programmers.Test;
using ZENVAREL.Project;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.SerialEngine;
using ZENVAREL.Storage;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// The upload manager: a list of programming steps (upload, download, ID writer, test
	/// validator, external program) kept in the project's shared <see cref="UploadManagerData"/>.
	/// Each step is a panel that edits and runs its own data through <see cref="IUploadDataEditor"/>;
	/// all of them write their output to one log.
	/// </summary>
	[Visualizer(VisualizerId, "Upload Manager")]
	[SingletonVisualizer(true)]
	[VisualizerResource(typeof(global::UploadManager.Properties.Resources), Name = "VIS_UploadManager", Description = "VIS_Programmer_Description", Icon = "ProgramDevices")]
	[VisualizerDocumentation("https://docs.example/documentation/upload-manager/")]
	public partial class ccUploadManager2 : ccVisualizerCore
	{
		/// <summary>Visualizer ID</summary>
		public const string VisualizerId = "UploadManager";

		/// <summary>
		/// Null until the shared data manager attaches and again after it detaches; UpdateControls
		/// keeps the add button disabled while it is null, since AddStep uses it without a check.
		/// </summary>
		private UploadManagerData m_Data;
		private IProjectFile m_ProjectFile;
		private IServiceProvider m_Services;
		private MLPComponentContainer m_PanelContainer;
		private UploadManagerPolicyData m_Policy;
		/// <summary>
		/// Holds panels in the order they were added, not step order; Editors and LayoutEditors
		/// sort by the record's SortOrder wherever order matters.
		/// </summary>
		private readonly List<IUploadDataEditor> m_Editors = new List<IUploadDataEditor>();
		/// <summary>
		/// Set while ProgramAll runs; StopAll clears it so the loop stops before starting its next
		/// step.
		/// </summary>
		private bool m_bSequenceRunning;
		/// <summary>
		/// Null outside a sequence, so a step run on its own completes without resolving anything
		/// here.
		/// </summary>
		private TaskCompletionSource<bool> m_StepComplete;

		public ccUploadManager2()
		{
			InitializeComponent();

			HelpPath = "upload-manager/";
			MainToolStrip = tsMain;
			// No data is attached yet, so add, reorder and program-all all start disabled.
			UpdateControls();
		}

		#region Visualizer Overrides

		protected override void AttachProjectPersistence(IProjectFile Persistence)
		{
			m_ProjectFile = Persistence;
		}

		protected override void DetachProjectPersistence(IProjectFile Persistence)
		{
			m_ProjectFile = null;
		}

		protected override void AttachSharedDataManager(IDataStoreContainer SharedDataManager)
		{
			// The three subscriptions made here are undone in DetachSharedDataManager.
			m_Data = SharedDataManager.TryFindOrCreateDataStore<UploadManagerData>();
			m_Data.AppendRecord += Data_AppendRecord;
			m_Data.RemovedRecord += Data_RemovedRecord;
			m_Data.SortOrderChanged += Data_SortOrderChanged;
		}

		protected override void DetachSharedDataManager(IDataStoreContainer Manager)
		{
			// Panels are built from this store's records, so they are removed before the store is
			// released.
			RemoveAllEditors();
			if (m_Data != null)
			{
				m_Data.AppendRecord -= Data_AppendRecord;
				m_Data.RemovedRecord -= Data_RemovedRecord;
				m_Data.SortOrderChanged -= Data_SortOrderChanged;
				m_Data = null;
			}
			UpdateControls();
		}

		/// <summary>
		/// Runs last when the visualizer is sited: the project, the shared data and the services
		/// are all known, so the step panels are built here. The panels are sited in their own
		/// container so they reach the application's services (the connection manager frees a
		/// port before avrdude opens it).
		/// </summary>
		protected override void AttachToServices(IServiceProvider ServiceProvider)
		{
			m_Services = ServiceProvider;
			m_PanelContainer = new MLPComponentContainer(ServiceProvider);
			if (m_Data != null)
			{
				// Records already present get a panel here; later ones arrive through
				// Data_AppendRecord.
				foreach (IProgrammingInfo Info in m_Data.UploadData.OrderBy(x => x.SortOrder))
				{
					AddEditor(Info);
				}
			}
			LayoutEditors();
			UpdateControls();
		}

		protected override void DetachFromServices(IServiceProvider ServiceProvider)
		{
			RemoveAllEditors();
			// Panels are removed first, so each one leaves the container before the container is
			// disposed.
			m_PanelContainer?.Dispose();
			m_PanelContainer = null;
			m_Services = null;
		}

		protected override void ApplyPolicies(IPolicyManager PolicyManager)
		{
			base.ApplyPolicies(PolicyManager);

			// With no policy for this content name, m_Policy and the toolbar visibility keep their
			// last values.
			if (PolicyManager.TryGetPolicy(out UploadManagerPolicyData Policy, ContentName))
			{
				m_Policy = Policy;
				tsbAdd.Visible = !Policy.HideAddProgrammer;
				tsbReorder.Visible = !Policy.HideReorderProgrammers;
				tsbProgramAll.Visible = !Policy.HideProgramAll;
				// Stop All follows the Program All flag, so the two buttons show or hide together.
				tsbStopAll.Visible = !Policy.HideProgramAll;
				foreach (IUploadDataEditor Editor in m_Editors)
				{
					Editor.ApplyPolicies(Policy);
				}
				UpdateToolbarSeparators();
			}
		}

		#endregion

		#region Step panels

		/// <summary>
		/// The panel that edits one kind of step. A step type the manager doesn't know gets none.
		/// </summary>
		private IUploadDataEditor CreateEditor(IProgrammingInfo Info)
		{
			IDeviceTemplateManager Templates = Services.AppServices.GetService<IDeviceTemplateManager>();
			// The cast with as yields null when the service is absent, and that null is passed on
			// to the panels.
			SerialSourceManager SourceManager = m_Services.GetService(typeof(SerialSourceManager)) as SerialSourceManager;

			// Every panel writes to txtLog; only the upload, download and external-program panels
			// receive the project file.
			switch (Info)
			{
				case UploadData Upload:
					return new ccProgramUpload(Upload, Templates, m_ProjectFile, txtLog);
				case IdWriterData IdWriter:
					return new ccIdWriter(IdWriter, Templates, txtLog);
				case DeviceDownloadData Download:
					return new ccDownloadFromDevice(Download, Templates, m_ProjectFile, txtLog);
				case TestInformation Tests:
					return new ccTestValidator(Tests, SourceManager, m_Services.GetService(typeof(IExpressionEvaluator)) as IExpressionEvaluator, txtLog);
				case ExternalProgramConfiguration External:
					return new ccStartExternalProgram(External, m_ProjectFile, SourceManager, txtLog);
				default:
					return null;
			}
		}

		private void AddEditor(IProgrammingInfo Info)
		{
			IUploadDataEditor Editor = CreateEditor(Info);
			// A record of an unknown type stays in the data but gets no panel, so ProgramAll never
			// runs it.
			if (Editor == null)
			{
				return;
			}

			Control Panel = (Control)Editor;
			Panel.Dock = DockStyle.Top;
			m_PanelContainer.Add((System.ComponentModel.IComponent)Editor);
			// RemoveEditor unhooks each of these four handlers and must stay in step with this
			// list.
			Editor.Delete += Editor_Delete;
			Editor.ProgrammingComplete += Editor_ProgrammingComplete;
			Editor.ShowProgrammingDetail += Editor_ShowProgrammingDetail;
			Editor.PropertiesChanged += Editor_PropertiesChanged;
			// Uses whatever ApplyPolicies last stored, so a panel added later gets the same policy
			// as the existing ones.
			Editor.ApplyPolicies(m_Policy);
			m_Editors.Add(Editor);
			// Appended at the end of the controls; LayoutEditors then moves it into its place
			// among the others.
			pnlSteps.Controls.Add(Panel);
		}

		private void RemoveEditor(IUploadDataEditor Editor)
		{
			Editor.Delete -= Editor_Delete;
			Editor.ProgrammingComplete -= Editor_ProgrammingComplete;
			Editor.ShowProgrammingDetail -= Editor_ShowProgrammingDetail;
			Editor.PropertiesChanged -= Editor_PropertiesChanged;
			m_Editors.Remove(Editor);
			pnlSteps.Controls.Remove((Control)Editor);
			m_PanelContainer?.Remove((System.ComponentModel.IComponent)Editor);
			((Control)Editor).Dispose();
		}

		private void RemoveAllEditors()
		{
			// ToList makes a copy because RemoveEditor removes from m_Editors while it is being
			// walked.
			foreach (IUploadDataEditor Editor in m_Editors.ToList())
			{
				RemoveEditor(Editor);
			}
		}

		/// <summary>
		/// Panels dock to the top, so the last one added shows first: they are put in reverse
		/// step order.
		/// </summary>
		private void LayoutEditors()
		{
			pnlSteps.SuspendLayout();
			int nIndex = 0;
			// Example: SortOrders 1, 2, 3 give child indexes 0, 1, 2 to steps 3, 2, 1; docking
			// starts with the highest index, so step 1 takes the top edge.
			foreach (IUploadDataEditor Editor in m_Editors.OrderByDescending(x => x.Data.SortOrder))
			{
				pnlSteps.Controls.SetChildIndex((Control)Editor, nIndex++);
			}
			pnlSteps.ResumeLayout();
		}

		/// <summary>
		/// The steps in the order they run.
		/// </summary>
		public IEnumerable<IUploadDataEditor> Editors => m_Editors.OrderBy(x => x.Data.SortOrder);

		#endregion

		#region Data events

		private void Data_AppendRecord(object sender, UploadManagerDataEventArgs e)
		{
			// Without a container there is nowhere to site a panel; the build loop in
			// AttachToServices covers records present at that point.
			if (m_PanelContainer != null)
			{
				AddEditor(e.Data);
				LayoutEditors();
			}
			UpdateControls();
		}

		private void Data_RemovedRecord(object sender, UploadManagerDataEventArgs e)
		{
			// Panels are matched to records by reference; a record with no panel only refreshes
			// the toolbar.
			IUploadDataEditor Editor = m_Editors.FirstOrDefault(x => x.Data == e.Data);
			if (Editor != null)
			{
				RemoveEditor(Editor);
			}
			UpdateControls();
		}

		private void Data_SortOrderChanged(object sender, EventArgs e)
		{
			LayoutEditors();
		}

		#endregion

		#region Editor events

		private void Editor_Delete(object sender, EventArgs e)
		{
			// The panel is not removed here; it goes only when the data raises RemovedRecord.
			m_Data?.Remove(((IUploadDataEditor)sender).Data);
			MarkDirty();
		}

		private void Editor_PropertiesChanged(object sender, EventArgs e)
		{
			MarkDirty();
		}

		private void Editor_ShowProgrammingDetail(object sender, EventArgs e)
		{
			// Any panel's request toggles the one shared log pane, so two requests in a row hide
			// it again.
			scMain.Panel2Collapsed = !scMain.Panel2Collapsed;
		}

		private void Editor_ProgrammingComplete(object sender, ProgrammingCompleteEventArgs e)
		{
			MarkDirty();
			// TrySetResult ignores a second completion of the same step, and outside a sequence
			// only the dirty mark happens.
			m_StepComplete?.TrySetResult(e.Succeeded);
		}

		private void MarkDirty()
		{
			m_ProjectFile?.MarkDirty();
		}

		#endregion

		#region Programming sequence

		/// <summary>
		/// Runs every step that isn't locked, in order, each after the one before has finished.
		/// The sequence stops at the first step that fails or won't start. True when all ran and
		/// succeeded.
		/// </summary>
		public async Task<bool> ProgramAll()
		{
			// A second call while one is running returns false at once and leaves the running
			// sequence alone.
			if (m_bSequenceRunning)
			{
				return false;
			}

			m_bSequenceRunning = true;
			UpdateControls();
			bool bSuccess = true;
			try
			{
				// The step list is fixed here, so panels added or enabled during the run are not
				// included.
				List<IUploadDataEditor> Steps = Editors.Where(x => x.IsProgrammingEnabled).ToList();
				foreach (IUploadDataEditor Editor in Steps)
				{
					Editor.BeginProgrammingSequence();
				}

				foreach (IUploadDataEditor Editor in Steps)
				{
					// A stop seen between steps makes the whole sequence count as failed.
					if (!m_bSequenceRunning)
					{
						bSuccess = false;
						break;
					}

					// A fresh source is made before starting, so a completion raised while
					// StartProgramming is still being awaited is not lost.
					m_StepComplete = new TaskCompletionSource<bool>();
					// Example: with three steps, a failure reported by the second ends the loop
					// there, the third never starts, and ProgramAll returns false.
					if (!await Editor.StartProgramming() || !await m_StepComplete.Task)
					{
						bSuccess = false;
						break;
					}
				}
			}
			finally
			{
				// Runs even when an exception escapes, so later completions are ignored and the
				// toolbar buttons come back.
				m_StepComplete = null;
				m_bSequenceRunning = false;
				UpdateControls();
			}
			return bSuccess;
		}

		/// <summary>
		/// Stops the sequence and every step that is running.
		/// </summary>
		public void StopAll()
		{
			m_bSequenceRunning = false;
			// Every panel is told to abort, not only the ones in the running sequence.
			foreach (IUploadDataEditor Editor in m_Editors.ToList())
			{
				Editor.AbortProgramming();
			}
			// Releases ProgramAll's await with false in case no panel raises ProgrammingComplete
			// after being aborted.
			m_StepComplete?.TrySetResult(false);
		}

		#endregion

		#region Toolbar

		private void UpdateControls()
		{
			bool bHaveData = (m_Data != null);
			tsbAdd.Enabled = bHaveData && !m_bSequenceRunning;
			// Counts panels, not records, so records that have no panel don't enable reorder or
			// program-all.
			tsbReorder.Enabled = bHaveData && !m_bSequenceRunning && m_Editors.Count > 1;
			tsbProgramAll.Enabled = bHaveData && !m_bSequenceRunning && m_Editors.Count > 0;
			tsbStopAll.Enabled = m_bSequenceRunning;
		}

		private void AddStep(IProgrammingInfo Info)
		{
			// Steps derived from CommonProgrammingData start with the store's verify default;
			// others are appended unchanged.
			if (Info is CommonProgrammingData Common)
			{
				Common.VerifyUpload = m_Data.VerifyDefault;
			}
			// No panel is made here; panels are built only when the store raises AppendRecord.
			m_Data.Append(Info);
			MarkDirty();
		}

		private void tsmAddUpload_Click(object sender, EventArgs e)
		{
			AddStep(new UploadData());
		}

		private void tsmAddDownload_Click(object sender, EventArgs e)
		{
			AddStep(new DeviceDownloadData());
		}

		private void tsmAddIdWriter_Click(object sender, EventArgs e)
		{
			AddStep(new IdWriterData());
		}

		private void tsmAddTest_Click(object sender, EventArgs e)
		{
			AddStep(new TestInformation { SourceId = -1 });
		}

		private void tsmAddExternalProgram_Click(object sender, EventArgs e)
		{
			AddStep(new ExternalProgramConfiguration());
		}

		/// <summary>
		/// The result of ProgramAll is discarded here; failures show only through the panels and
		/// the log.
		/// </summary>
		private async void tsbProgramAll_Click(object sender, EventArgs e)
		{
			await ProgramAll();
		}

		private void tsbStopAll_Click(object sender, EventArgs e)
		{
			StopAll();
		}

		private void tsbReorder_Click(object sender, EventArgs e)
		{
			// The dialog lists records in their current step order; after OK the panels restack
			// only through the store's SortOrderChanged event.
			using (var dlg = new frmReorderSteps(Editors.Select(x => x.Data)))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					m_Data.ReorderProgrammers(dlg.Steps);
					MarkDirty();
				}
			}
		}

		#endregion
	}
}
