/*
 * Keeps a ccStartItemList of template entries in step with a TemplateFileManager and starts a new
 * project when an entry is clicked. The constructor lists the existing templates, then attaches
 * the added and removed handlers and turns on NotifyChanges, so later changes arrive as events.
 * Dispose detaches those handlers and disposes the file manager. Each entry carries its
 * TemplateFile in Tag, which is how a removal finds the matching control.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using System.IO;
using ZENVAREL.Project;
using ZENVAREL.CoreInterface;


namespace ZENVAREL.Visualizers
{
	class TemplateListManager : Component
	{
		private readonly ccStartItemList m_ItemControl;
		private readonly StartupPanelStyles m_Styles;
		private readonly ccVisualizerCore m_Host;
		private readonly TemplateFileManager m_TemplateFiles;

		//-----------------------------------------------------------------------------
		public TemplateListManager(ccStartItemList control, ccVisualizerCore Host, StartupPanelStyles Styles)
		{
			if (control == null) throw new ArgumentNullException("control");
			m_ItemControl = control;

			if (Host == null) throw new ArgumentNullException("Host");
			m_Host = Host;

			if (Styles == null) throw new ArgumentNullException("Styles");
			m_Styles = Styles;

			// create template file manager
			m_TemplateFiles = new TemplateFileManager(StartupPanelStyles.ShowUserTemplates);

			foreach (TemplateFile tf in m_TemplateFiles.Templates) AddTemplateItem(tf);

			m_TemplateFiles.TemplateAdded += TemplateFiles_TemplateAdded;
			m_TemplateFiles.TemplateRemoved += TemplateFiles_TemplateRemoved;
			// Existing templates are listed and both handlers attached before NotifyChanges is set
			// to true.
			m_TemplateFiles.NotifyChanges = true;
			m_ItemControl.ReHeight();
		}

		//-----------------------------------------------------------------------------
		private void TemplateFiles_TemplateRemoved(object sender, TemplateFileArgs e)
		{
			RemoteTemplateItem(e.Template);
		}

		//-----------------------------------------------------------------------------
		private void TemplateFiles_TemplateAdded(object sender, TemplateFileArgs e)
		{
			AddTemplateItem(e.Template);
		}

		//-----------------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_TemplateFiles.TemplateAdded -= TemplateFiles_TemplateAdded;
				m_TemplateFiles.TemplateRemoved -= TemplateFiles_TemplateRemoved;
				m_TemplateFiles.Dispose();
			}
			
			base.Dispose(disposing);
		}

		//-----------------------------------------------------------------------------
		private void AddTemplateItem(TemplateFile tf, int nPosition = 0)
		{
			RecentFileItem rfi = new RecentFileItem(tf.FilePath);
			// Tag holds the template so RemoteTemplateItem can later match this control using
			// TemplateFile.Equals.
			rfi.Tag = tf;
			rfi.HighlightColor = m_Styles.FileItemHighlightColour;
			rfi.ForeColor = m_Styles.FileItemForeColour;
			rfi.PinEnabled = false;
			rfi.FilenameClicked += Template_Clicked;
			m_ItemControl.AddRecentItem(rfi, 0);
			// ReHeight runs after each addition, so during construction the list also resizes once
			// per template.
			m_ItemControl.ReHeight();
		}

		//-----------------------------------------------------------------------------
		private void RemoteTemplateItem(TemplateFile template)
		{
			// lets remove the control
			RecentFileItem rfi = null;
			// Expects every child to be a RecentFileItem whose Tag is a TemplateFile. The first
			// equal one is removed and disposed, and no match leaves the list unchanged.
			foreach (RecentFileItem ctrl in m_ItemControl.Items.Cast<RecentFileItem>())
			{
				if ((ctrl.Tag as TemplateFile).Equals(template))
				{
					rfi = ctrl;
					break;
				}
			}

			if (rfi != null)
			{
				m_ItemControl.Items.Remove(rfi);
				rfi.Dispose();
				m_ItemControl.ReHeight();
			}
		}

		//-----------------------------------------------------------------------------
		private void Template_Clicked(object sender, EventArgs e)
		{
			// process template clicked
			RecentFileItem rfi = sender as RecentFileItem;

			if (rfi != null)
			{
				var strPath = rfi.FilePath;
				// An existing template file seeds the new project; if the file is gone, a blank
				// project is created instead.
				if (File.Exists(strPath))
				{
					m_Host.Site.Require<IProjectPersistence>(pp => pp.New(strPath));
				}
				else
				{
					m_Host.Site.Require<IProjectPersistence>(pp => pp.New());
				}
			}
		}
	}
}
