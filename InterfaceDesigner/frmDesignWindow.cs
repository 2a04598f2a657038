/*
 * Hosts one design surface in a dockable document window and connects it to the design user whose
 * content it edits. The constructor parents the surface, copies the user's content name into the
 * title and registers four menu commands with the surface's IMenuCommandService; closing the
 * window removes them again. The surface's Dirty flag adds a trailing "*" to the title and enables
 * the two apply commands. Closing either this window or the design user runs the same save prompt,
 * and a discard flag stops later closes from asking again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using ZENVAREL.Services;
using InterfaceDesigner.Host;
using ZENVAREL.Shell;
using ZENVAREL.Documentation;
using WeifenLuo.WinFormsUI.Docking;

namespace InterfaceDesigner
{
	public class frmDesignWindow : DockContent
	{
		ccHost m_DesignHost = null;
		IDesignUser m_DesignUser = null;
		private MenuCommand m_cmdApplyDesignAndDefaults = null;
		private MenuCommand m_cmdApplyDesignOnly = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SaveFileDialog sfnExport;
		/// <summary>
		/// Filled on the first export. It stays null if no doc provider supplies a URI, and then
		/// the dialog's Help button is hidden.
		/// </summary>
		private Uri m_uriExportHelp = null;
		/// <summary>
		/// Set by Discard() or by answering No in the save prompt. Once it is true,
		/// PromptToSaveChanges never asks again for this window.
		/// </summary>
		private bool m_bDiscardChanges = false;

		public frmDesignWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.Padding = new Padding(3);
			this.CloseButton =  true;
			this.CloseButtonVisible = true;
			// Limits the window to the document area or a floating window.
			this.DockAreas = (DockAreas)DockAreas.Document | DockAreas.Float;
		}
		/// <summary>
		/// Events subscribed here on the design user are detached in Dispose. AddServices runs
		/// last, so both apply commands start enabled only if the surface is already dirty.
		/// </summary>
		public frmDesignWindow(ccHost ccDesignSurface, IDesignUser User)
			: this()
		{
			m_DesignHost = ccDesignSurface;
			m_DesignUser = User;
			Text = User.ContentName;
			User.ContentNameChanged += User_ContentNameChanged;
			User.DesignClosing += User_DesignClosing;
			User.Closed += User_DesignClosed;
			ccDesignSurface.Parent = this;
			ccDesignSurface.Dock = DockStyle.Fill;
			ccDesignSurface.BackColor = Color.White;
			ccDesignSurface.HostSurface.DirtyChanged += new EventHandler(DesignSurface_DirtyChanged);
			this.AddServices();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				// These handlers are detached only when disposing. FormClosed has already removed
				// the name handler.
				m_DesignUser.ContentNameChanged -= User_ContentNameChanged;
				m_DesignUser.DesignClosing -= User_DesignClosing;
				m_DesignUser.Closed -= User_DesignClosed;
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sfnExport = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// sfnExport
			// 
			this.sfnExport.DefaultExt = "mlpi";
			this.sfnExport.Filter = "MegunoLink Interface Design (*.mlpi)|*.mlpi|All files|*.*";
			this.sfnExport.Title = "Export Design";
			this.sfnExport.HelpRequest += new System.EventHandler(this.sfnExport_HelpRequest);
			// 
			// frmDesignWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "frmDesignWindow";
			this.Text = "frmDesignWindow";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDesignWindow_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDesignWindow_FormClosed);
			this.ResumeLayout(false);

		}
		#endregion
		#region Services
		private void AddServices()
		{
			// If the surface offers no menu command service, no commands are registered and both
			// apply command fields stay null.
			IMenuCommandService mcs = m_DesignHost.HostSurface.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
			if (mcs != null)
			{
				//add our design commands here
				m_cmdApplyDesignAndDefaults = AddCommand(mcs, DesignerCommands.ApplyDesignAndDefaultValues, new EventHandler(cmdApplyDesignWithDefaults), m_DesignHost.HostSurface.Dirty);
				// The apply commands are kept in fields so DesignSurface_DirtyChanged can toggle
				// them. Close and export use the default bEnabled of true.
				m_cmdApplyDesignOnly = AddCommand(mcs, DesignerCommands.ApplyDesignOnly, new EventHandler(cmdApplyDesignOnly), m_DesignHost.HostSurface.Dirty);
				AddCommand(mcs, DesignerCommands.CloseDesign, new EventHandler(cmdCloseDesign));
				AddCommand(mcs, DesignerCommands.ExportDesign, new EventHandler(cmdExport));
			}
		}
		private void RemoveServices()
		{
			IMenuCommandService mcs = m_DesignHost.HostSurface.GetService(typeof(IMenuCommandService)) as IMenuCommandService;
			if (mcs != null)
			{
				//remove handlers here
				RemoveCommand(mcs,DesignerCommands.ApplyDesignAndDefaultValues);
				RemoveCommand(mcs,DesignerCommands.ApplyDesignOnly);
				RemoveCommand(mcs, DesignerCommands.CloseDesign);
				RemoveCommand(mcs, DesignerCommands.ExportDesign);
			}
		}
		public void Discard()
		{
			this.m_bDiscardChanges = true;
			Close();
		}
		/// <summary>
		/// Builds the command with its handler, sets its enabled state and registers it. The
		/// command is returned so the caller can toggle it later.
		/// </summary>
		MenuCommand AddCommand(IMenuCommandService MenuService, CommandID CommandID, EventHandler EventHandler, bool bEnabled = true)
		{
			MenuCommand cmd = new MenuCommand(EventHandler,CommandID);
			cmd.Enabled = bEnabled;
			MenuService.AddCommand(cmd);
			return cmd;

		}
		/// <summary>
		/// Looks the command up by CommandID, so an ID that was never registered is ignored. A
		/// found command is disabled before it is removed.
		/// </summary>
		void RemoveCommand(IMenuCommandService MenuService, CommandID Command)
		{
			var cmd = MenuService.FindCommand(Command);
			if (cmd != null)
			{
				cmd.Enabled = false;
				MenuService.RemoveCommand(cmd);
			}


		}
		#region Command Handlers
		private void cmdApplyDesignWithDefaults(object sender, EventArgs e)
		{
			ApplyDesignWithDefaults();
		}
		private void cmdApplyDesignOnly(object sender, EventArgs e)
		{
			ApplyDesignOnly();
		}
		private void cmdCloseDesign(object sender, EventArgs e)
		{
			this.Close();
		}
		private void cmdExport(object Source, EventArgs e)
		{
			// If no URI comes back, the lookup is tried again on the next export.
			if (m_uriExportHelp == null)
				//Try and get the help URI from the doc provider
				AppServices.Optionally<IDocProvider>((dp) => m_uriExportHelp = dp.GetUri("InterfacePanel", "ExportInterfacePanel"));

			sfnExport.ShowHelp = m_uriExportHelp != null;
			// Nothing is exported unless the user confirms with OK.
			if (sfnExport.ShowDialog(this) == DialogResult.OK)
				Export(sfnExport.FileName);
		}
		private void sfnExport_HelpRequest(object sender, EventArgs e)
		{
			if (m_uriExportHelp != null)
				ZENVAREL.Shell.WebBrowser.ShowUrl(m_uriExportHelp, "ExportInterface");
		}
		#endregion
		#endregion
		#region Events
		/// <summary>
		/// Closing the design user also closes this window.
		/// </summary>
		private void User_DesignClosed(object sender, FormClosedEventArgs e)
		{
			Close();
		}
		private void User_DesignClosing(object sender, FormClosingEventArgs e)
		{
			PromptToSaveChanges(e);
		}
		private void frmDesignWindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Drops the name handler and the four commands. The closing and closed handlers on the
			// design user stay attached until Dispose.
			m_DesignUser.ContentNameChanged -= User_ContentNameChanged;
			RemoveServices();
		}
		private void frmDesignWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			PromptToSaveChanges(e);
		}
		/// <summary>
		/// Asks only when the user closes, the surface is dirty and changes have not been
		/// discarded. Yes applies with defaults and lets the close go on. Cancel vetoes it through
		/// e.Cancel. No sets the discard flag, so a later close does not ask again.
		/// </summary>
		private void PromptToSaveChanges(FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing && m_DesignHost.HostSurface.Dirty && !m_bDiscardChanges)
			{
				DialogResult result = MessageBox.Show(this, "Apply changes to visualizer before closing?", Properties.Resources.DesignerTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					ApplyDesignWithDefaults();
					return;
				}
				else if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
				m_bDiscardChanges = true;
			}
		}

		/// <summary>
		/// Keeps the title and both apply commands in step with the Dirty flag.
		/// </summary>
		private void DesignSurface_DirtyChanged(object sender, EventArgs e)
		{
			UpdateTitle();
			m_cmdApplyDesignAndDefaults.Enabled = m_DesignHost.HostSurface.Dirty;
			m_cmdApplyDesignOnly.Enabled = m_DesignHost.HostSurface.Dirty;
		}
		private void User_ContentNameChanged(object sender, EventArgs e)
		{
			UpdateTitle();
		}
		/// <summary>
		/// For example, ContentName "Panel1" gives the title "Panel1*" while dirty and "Panel1"
		/// when clean.
		/// </summary>
		private void UpdateTitle()
		{
			if (m_DesignHost.HostSurface.Dirty)
			{
				Text = m_DesignUser.ContentName + "*";
			}
			else
			{
				Text = m_DesignUser.ContentName;
			}


		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets a reference to the current designhost
		/// </summary>
		public ccHost DesignHostControl
		{
			get { return m_DesignHost; }
		}
		/// <summary>
		/// Gets a reference to the current design user
		/// </summary>
		public IDesignUser DesignUser
		{
			get { return m_DesignUser; }
		}
		#endregion
		#region Methods
		/// <summary>
		/// ApplyDesignWithDefaults
		/// Saves the design to the design user, including default values
		/// </summary>
		internal void ApplyDesignWithDefaults()
		{
			// Passes false, the variant this class describes as including default values.
			// ApplyDesignOnly passes true.
			m_DesignHost.HostSurface.Save(DesignUser,false);
		}
		/// <summary>
		/// Apply the design only
		/// </summary>
		internal void ApplyDesignOnly()
		{
			m_DesignHost.HostSurface.Save(DesignUser,true);
		}
		/// <summary>
		/// Export the design to the specified filename
		/// </summary>
		/// <param name="strFilename">Full path to file to export</param>
		private void Export(string strFilename)
		{
			this.DesignHostControl.HostSurface.Export(strFilename);
		}

		#endregion
	}
}
