/*
 * Shows example code for whatever is selected on the design surface in a read-only Scintilla
 * editor, with a toolbar to copy the code or control name, open help, and show a generated command
 * handler. Selection changes reach View through UpdateSelection. View joins the documentation
 * provider's text for each selected item and, for a single item, works out a name and help URI.
 * Show then stores these, and UpdateControls enables the toolbar buttons to match. The help URI is
 * kept in m_uriHelpPage so the help button can open it later. The chosen library is stored through
 * Registry under LibraryKeyName and restored when the form is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IPControlLibrary.Controls;
using IPControlLibrary.Protocols.Bang;
using ZENVAREL.Documentation;
using ZENVAREL.Editor;
using ZENVAREL.Protocols.Expressions;
using ZENVAREL.Shell;
using ScintillaNET;
using InterfaceDesigner.Host;
using InterfaceDesigner.Persistence;
using InterfaceDesigner.Properties;

namespace InterfaceDesigner
{
	public partial class frmCodeView : frmToolWindow, ICodeViewer
	{
		public const string Id = @"ZENVAREL.CodeView";
		const string CommandHandlerExampleId = "Command handler"; // ID for the Command handler code example.
		readonly IDocProvider m_DocProvider;
		internal const string LibraryKeyName = "CodeView.Library";
		internal const string DocumentationContext = "BraceProtocol";
		readonly Scintilla m_TextArea;

		Uri m_uriHelpPage;

		internal frmCodeView(HostSurfaceManager DesignSurfaceManager, IDocProvider DocumentationProvider) : base(Id, DesignSurfaceManager)
		{
			m_DocProvider = DocumentationProvider ?? throw new ArgumentNullException(nameof(DocumentationProvider));

			InitializeComponent();
			// m_TextArea must be assigned before SetText or UpdateControls run below, since both
			// read it.
			m_TextArea = InitTextArea();
			RegisterServices();

			// Populate documentation library list.
			if (m_DocProvider != null)
			{
				var colLibrarys = m_DocProvider.GetFilterValues("Embedded Library");
				tscbLibrary.Items.AddRange(colLibrarys.ToArray());

				if (tscbLibrary.Items.Count > 0)
				{
					// The stored name must match an item exactly. If it does not, for example when
					// nothing was stored and the empty default comes back, the first library is
					// chosen. Setting SelectedIndex raises SelectedIndexChanged, which writes the
					// choice back.
					var strStoredLibrary = Registry.GetValue(LibraryKeyName, string.Empty);

					var iIndex = tscbLibrary.FindStringExact(strStoredLibrary);

					if (iIndex < 0)
					    iIndex = 0;

					tscbLibrary.SelectedIndex = iIndex;
				}
			}
			else
			{
				SetText("No documentation library found");
			}

			UpdateControls();
		}

		private protected override void RegisterServices(HostSurfaceManager DesignSurfaceManager)
		{
			base.RegisterServices(DesignSurfaceManager);
			// Registers this window as the ICodeViewer service so other code can reach it through
			// the surface manager.
			DesignSurfaceManager.AddService<ICodeViewer>(this);
		}

		private protected override void ReleaseServices(HostSurfaceManager DesignSurfaceManager)
		{
			// Removed before the base release, the reverse of the order used when registering.
			DesignSurfaceManager.RemoveService<ICodeViewer>();
			base.ReleaseServices(DesignSurfaceManager);
		}

		Scintilla InitTextArea()
		{
			CodeEditorTools.FixScintillaBug(); // Fix Scintilla bug that results in black caret if caret is in nonvisible area before control gets visibility.

			var textArea = new Scintilla();
			textArea.Dock = DockStyle.Fill;
			CodeEditorTools.ConfigureCodeViewer(textArea);

			SuspendLayout();
			Controls.Add(textArea);
			// Moving the editor to index 0 puts it at the front of the z-order. It is then docked
			// last, so Fill takes only the space the toolbar leaves.
			Controls.SetChildIndex(textArea, 0);
			ResumeLayout();

			return textArea;
		}

		protected override void UpdateDesigner(IDesignerHost DesignHost)
		{
			base.UpdateDesigner(DesignHost);
			UpdateControls();
		}

		protected override void UpdateSelection(ISelectionService SelectionService)
		{
			// A null selection service passes null, which View shows as "Select a control".
			View(SelectionService?.GetSelectedComponents());
		}

		public void View(ICollection Selection)
		{
			// Each item's text is followed by a blank line, and items with no text are skipped.
			// For example, items giving "A", "" and "B" produce "A", a blank line, "B" and a blank
			// line.
			if (m_DocProvider != null && Selection != null && Selection.Count > 0)
			{
				var sbText = new StringBuilder();

				foreach (var oItem in Selection)
				{
					var strItemContent = GetContent(oItem);
					if (!string.IsNullOrEmpty(strItemContent))
					{
						sbText.AppendLine(strItemContent);
						sbText.AppendLine();
					}
				}
				// Get rest of info from selection.

				string strItemId;
				Uri uriHelpPage;
				(strItemId, uriHelpPage) = GetItemInfo(Selection);

				Show(sbText.ToString(), strItemId, uriHelpPage);
			}
			else
			{
				Show(string.Empty, "Select a control", null);
			}

			UpdateControls();
		}

		void Show(string strContent, string strItemId, Uri uriHelpPage)
		{
			SetText(strContent);

			tstxtItem.Text = strItemId;
			m_uriHelpPage = uriHelpPage;
		}

		// Returns the ID string and documentation URL for the current selection.
		(string, Uri) GetItemInfo(ICollection Selection)
		{
			// Only a single selection gets a real name and help page. Larger selections get a
			// fixed label and no help link.
			if (Selection.Count == 1)
			{
				var oEnum = Selection.GetEnumerator();
				oEnum.MoveNext();
				var oItem = oEnum.Current;

				// Checked before the Component test so the panel container shows the command
				// handler ID and help page instead of its site name.
				if (oItem is ccInterfacePanelContainer)
				{
					return (CommandHandlerExampleId, GetCommandHandlerHelpPage());
				}

				if (oItem is Component cItem)
				{
					var strName = cItem?.Site.Name;
					// The type name is used when the site has no name.
					if (string.IsNullOrEmpty(strName))
						strName = cItem.GetType().Name;

					return (strName, GetHelpPage(cItem));
				}

				return ("Not a component", null);

			}

			return ("Multiple items", null);
		}

		Uri GetHelpPage(Component cItem)
		{
			if (cItem is ccInterfacePanelContainer)
				return GetCommandHandlerHelpPage();

			// The full type name is the lookup key within the BraceProtocol documentation context.
			var strKey = cItem.GetType().FullName;
			return m_DocProvider.GetUri(DocumentationContext, strKey);
		}

		Uri GetCommandHandlerHelpPage()
		{
			return m_DocProvider.GetUri("InterfacePanel", "CommandHandlerReference");
		}

		string GetContent(object oItem)
		{
			if (oItem is ccInterfacePanelContainer)
				return GetCommandHandlerExample();

			var strKey = oItem.GetType().FullName;
			return m_DocProvider.GetContent(DocumentationContext, strKey, oItem);
		}

		string GetCommandHandlerExample()
		{
			try
			{
				// A missing service throws ArgumentException. The catch below handles only
				// InvalidValueNameException, so this propagates to the caller.
				var oValueProvider = CurrentDesignerHost.GetService<IExpressionEvaluator>() ?? throw new ArgumentException($"{typeof(IExpressionEvaluator)} service not availble", nameof(CurrentDesignerHost));
				var oControlProvider = CurrentDesignerHost.GetService<IControlValueService>() ?? throw new ArgumentException($"{typeof(IControlValueService)} service not availble", nameof(CurrentDesignerHost));
				var oReferenceService = CurrentDesignerHost.GetService<IReferenceService>() ?? throw new ArgumentException($"{typeof(IReferenceService)} service not availble", nameof(CurrentDesignerHost));

				var oCodeGenerator = new BangProtocolGenerator(CurrentDesignerHost.Container, oValueProvider, oControlProvider, oReferenceService);

				var strCodeExample = oCodeGenerator.GetCodeExample();

				// An empty result is replaced with a message so the viewer does not go blank.
				if (!string.IsNullOrEmpty(strCodeExample))
					return strCodeExample;
				else
					return "No controls send messages";
			}
			catch (InvalidValueNameException e)
			{
				// The error is written as comment lines so it reads as part of the code view.
				return "// Error: can't generate command handler example" + Environment.NewLine + "// " + e.Message;
			}
		}

		void UpdateControls()
		{
			// With no designer host loaded, every toolbar control is disabled.
			var bInitialized = (CurrentDesignerHost != null);

			tsbCopyCode.Enabled = bInitialized && (m_TextArea.TextLength > 0);
			tsbCopyControlName.Enabled = bInitialized && !string.IsNullOrEmpty(tstxtItem.Text);
			tsbOnlineHelp.Enabled = bInitialized && (m_uriHelpPage != null);
			tscbLibrary.Enabled = bInitialized && (m_DocProvider != null);
			tstxtItem.Enabled = bInitialized && (m_DocProvider != null);
			tsbCommandHandler.Enabled = bInitialized;
		}

		void SetText(string strValue)
		{
			// Read-only is lifted only for the assignment, so the user still cannot edit the text.
			if (!m_TextArea.IsDisposed)
			{
				m_TextArea.ReadOnly = false;
				m_TextArea.Text = strValue;
				m_TextArea.ReadOnly = true;
			}
		}

		void tscbLibrary_SelectedIndexChanged(object sender, EventArgs e)
		{
			CheckNotDisposed(nameof(tscbLibrary_SelectedIndexChanged));

			var strLibrary = tscbLibrary.SelectedItem as string;
			// SelectedItem is null when it is not a string, and that value is stored as is.
			Registry.SetValue(LibraryKeyName, strLibrary);
		}

		void txtContent_TextChanged(object sender, EventArgs e)
		{
			CheckNotDisposed(nameof(txtContent_TextChanged));

			UpdateControls();
		}

		void tsbCopyCode_Click(object sender, EventArgs e)
		{
			CheckNotDisposed(nameof(tsbCopyCode_Click));

			ClipboardExtensions.SafelySetText(m_TextArea.Text);
		}
		void tsbCopyControlName_Click(object sender, EventArgs e)
		{
			CheckNotDisposed(nameof(tsbCopyControlName_Click));

			ClipboardExtensions.SafelySetText(tstxtItem.Text);
		}

		void tsbOnlineHelp_Click(object sender, EventArgs e)
		{
			CheckNotDisposed(nameof(tsbOnlineHelp_Click));

			if (m_uriHelpPage != null)
				ZENVAREL.Shell.WebBrowser.ShowUrl(m_uriHelpPage, "Designer");
		}

		void tsbCommandHandler_Click(object sender, EventArgs e)
		{
			// Replaces the current view with the generated example whatever is selected. The help
			// page is also replaced, so Online Help then opens the command handler reference.
			Show(GetCommandHandlerExample(), CommandHandlerExampleId, GetCommandHandlerHelpPage());
		}
	}
}
