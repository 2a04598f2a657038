/*
 * Hosts a Scintilla editor whose lines are sent to the attached serial source, either one at a
 * time or on a timer, with margin markers for the playhead, stop lines and skipped lines. A
 * MonkeyEngine drives the sending and calls back through the IMonkeyTextSource members: one
 * fetches the line under the next-line marker, the other moves that marker forward past
 * comment-marked lines and wraps at the end when looping. Text and marker line indices are saved
 * as a missive, either in project settings or in named stores held in shared MessageMonkeyData,
 * and restored by rebuilding the text and then re-adding the markers. Toolbar and context-menu
 * handlers insert brace commands, such as delays and trigger waits, at the caret. One
 * TriggerManager is shared by the trigger panel, the line processor and the incoming-data handler.
 * The constructor must create the editor and the engine before UpdateLineIntervalSelection runs,
 * because that method reads the engine's interval.
 */
#region CP Using Statements
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using ScintillaNET;
using ZENVAREL.Editor;
using ZENVAREL.Persistence;
using ZENVAREL.ProtocolHandlers;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.UI;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Project;
using ZENVAREL.Properties;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Storage;
using Color = System.Drawing.Color;
using DialogResult = System.Windows.Forms.DialogResult;
#endregion

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Parse and visualize incoming serial data
	/// </summary>
	[VisualizerAttribute("MessageMonkey", "Message Monkey")]
	[VisualizerResourceAttribute(typeof(Properties.Resources), Name = "VIS_MessageMonkey", Description = "VIS_MessageMonkey_Description", Icon = "MessageMonkey")]
	[VisualizerDocumentation("https://docs.example/documentation/message-monkey/")]
	[VisualizerLifetime(LifetimeOptions.NoBatch)]
	public partial class ccMessageMonkey : ccSerialVisualizer, IMonkeyTextSource
	{
		/// <summary>Visualizer ID</summary>
		public const string VisualizerId = "MessageMonkey";

		#region Private data
		/// <summary>
		/// Created in InitTextArea rather than by the designer, so it is null until the constructor
		/// reaches that call.
		/// </summary>
		private Scintilla m_TextArea;
		/// <summary>
		/// Wraps the current serial source for the line processor; AttachToSource and ReleaseSource
		/// swap its Source.
		/// </summary>
		private readonly SerialSourceProvider m_SerialChannelProvider = new SerialSourceProvider();
		/// <summary>
		/// One trigger set shared by the trigger panel, the line processor, the data handler and
		/// the trigger menus; it is saved under "triggers" in project state.
		/// </summary>
		private readonly TriggerManager m_Triggers = new TriggerManager();
		private readonly LineProcessor m_LineProcessor;
		/// <summary>
		/// Message part last highlighted; it is compared by reference, so repeated PartSent events
		/// for the same part don't redraw.
		/// </summary>
		private MessagePartContext m_CurrentPart;
		/// <summary>
		/// Named store the editor content belongs to; null means the content is unsaved, and the
		/// missive button then shows "unsaved".
		/// </summary>
		private MonkeyMissiveStore m_CurrentMissiveStore;
		/// <summary>
		/// Shared store of saved missives; null while no shared data manager is attached, which
		/// disables the save and manage menu items.
		/// </summary>
		private MessageMonkeyData m_MonkeyData;
		/// <summary>
		/// Digit count the line-number margin was last sized for; it starts at 0, so the first text
		/// change sizes the margin.
		/// </summary>
		private int m_nMaximumLineNumberCharacters;

		/// <summary>
		/// Index of the symbol margin that shows markers and takes clicks; margin 0 holds the line
		/// numbers.
		/// </summary>
		private const int IndicatorMargin = 1;
		/// <summary>
		/// Marker indices are bit positions in the mask from MarkerGet, so they must stay within
		/// 0..31 for the shift in IsSet; index 15, for example, tests bit value 32768.
		/// </summary>
		private const int CommentLineMarkerIndex = 2;
		private const int StopLineMarkerIndex = 15;
		private const int NextLineMarkerIndex = 20;
		/// <summary>
		/// Indicator number used to box the message part currently being sent.
		/// </summary>
		private const int MessagePartIndictor = 8;

		// The line to send next.
		private MarkerHandle m_mhNextLineToSend = MarkerHandle.Zero;
		/// <summary>
		/// Reads lines back through this control's IMonkeyTextSource members and reports progress
		/// through the events wired in the constructor.
		/// </summary>
		private readonly MonkeyEngine m_MonkeyEngine;
		/// <summary>
		/// Registered as the IMessageMonkey data destination of the attached source; it receives
		/// the trigger set and the selected channels.
		/// </summary>
		private readonly MessageMonkeyHandler m_DataHandler;
		private bool m_bShowTriggerPanel;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the ccMessageMonkey class.
		/// </summary>
		public ccMessageMonkey()
		{
			InitializeComponent();

			// Gives the panel the shared trigger set, so edits made there change the same triggers
			// that the commands use.
			ccTriggerManager1.TriggerManager = m_Triggers;

			HelpPath = "message-monkey/";
			MainToolStrip = toolStrip1;
			AddControls(toolStrip1);

			// Only touches toolbar items and fields, so it can run before the editor and engine
			// exist.
			UpdateControls();

			SetDefaultSourceSelector(ccSourceSelector);
			// Must run before the line processor and engine are built, since both receive this
			// control as their text source.
			InitTextArea();

			m_LineProcessor = new LineProcessor(m_Triggers, m_SerialChannelProvider, this);
			m_DataHandler = new MessageMonkeyHandler(m_Triggers, ccMultiChannelSelector.SelectedChannels);

			m_MonkeyEngine = new MonkeyEngine(this, m_LineProcessor);
			m_MonkeyEngine.IsSendingChanged += MonkeyEngine_IsSendingChanged;
			m_MonkeyEngine.PartSent += MonkeyEngine_PartSent;
			m_MonkeyEngine.SendingMultiPartLineChanged += MonkeyEngine_SendingMultiPartLineChanged;

			// Reads m_MonkeyEngine.LineInterval, so it has to follow the engine's construction; it
			// checks the preset whose tag matches the default interval.
			UpdateLineIntervalSelection();
		}
		#endregion

		private void InitTextArea()
		{
			CodeEditorTools.FixScintillaBug();

			m_TextArea = new Scintilla
			{
				Dock = DockStyle.Fill,
				WrapMode = WrapMode.None,
				IndentationGuides = IndentView.LookBoth,
			};

			m_TextArea.TextChanged += TextArea_TextChanged;
			m_TextArea.MarginClick += TextArea_MarginClick;
			m_TextArea.Click += TextArea_Click;
			m_TextArea.CharAdded += TextArea_CharAdded;

			m_TextArea.WrapMode = WrapMode.Whitespace;
			m_TextArea.WrapIndentMode = WrapIndentMode.Fixed;
			m_TextArea.WrapVisualFlagLocation = WrapVisualFlagLocation.EndByText;
			m_TextArea.WrapVisualFlags = WrapVisualFlags.End;
			m_TextArea.UsePopup(false);
			m_TextArea.ViewEol = false;
			m_TextArea.CaretLineVisible = true;
			m_TextArea.CaretLineBackColorAlpha = 25;

			// Sensitive makes clicks in this margin raise MarginClick, and the all-ones mask lets
			// every marker index draw here.
			var marginLineNumbers = m_TextArea.Margins[IndicatorMargin];
			marginLineNumbers.Width = 16;
			marginLineNumbers.Sensitive = true;
			marginLineNumbers.Type = MarginType.Symbol;
			marginLineNumbers.Mask = uint.MaxValue;
			marginLineNumbers.Cursor = MarginCursor.Arrow;

			// Configure the symbol markers
			var markerNextLine = m_TextArea.Markers[NextLineMarkerIndex];
			markerNextLine.Symbol = MarkerSymbol.ShortArrow;
			markerNextLine.SetBackColor(Color.SkyBlue);
			markerNextLine.SetForeColor(Color.DarkBlue);

			var markerStopLine = m_TextArea.Markers[StopLineMarkerIndex];
			markerStopLine.Symbol = MarkerSymbol.Circle;
			markerStopLine.SetBackColor(Color.LightSalmon);
			markerStopLine.SetForeColor(Color.DarkRed);

			var markerComment = m_TextArea.Markers[CommentLineMarkerIndex];
			// A background marker tints the whole line instead of drawing a symbol, so skipped
			// lines appear greyed.
			markerComment.Symbol = MarkerSymbol.Background;
			markerComment.SetBackColor(Color.LightGray);
			markerComment.SetForeColor(Color.DarkGray);

			// UpdateHighlighting fills this box over the text range of the part being sent and
			// clears it afterwards.
			var indMessagePart = m_TextArea.Indicators[MessagePartIndictor];
			indMessagePart.Style = IndicatorStyle.Box;
			indMessagePart.Under = false;
			indMessagePart.ForeColor = Color.OrangeRed;
			indMessagePart.OutlineAlpha = 100;
			indMessagePart.Alpha = 100;

			InitSyntaxColouring(m_TextArea);
			SuspendLayout();
			Controls.Add(m_TextArea);
			// Index 0 puts the editor at the front of the z-order. WinForms docks it last, so its
			// Fill takes only the space left by the toolbar and the right-docked trigger panel.
			Controls.SetChildIndex(m_TextArea, 0);
			ResumeLayout();
		}

		private void InitSyntaxColouring(Scintilla TextArea)
		{
			// The default style is reset and given a font, then StyleClearAll copies it to every
			// style, so all text uses 10 pt Consolas.
			TextArea.StyleResetDefault();
			TextArea.Styles[Style.Default].Font = "Consolas";
			TextArea.Styles[Style.Default].Size = 10;
			TextArea.StyleClearAll();
		}

		#region Visualizer Overrides

		protected override void AttachSharedDataManager(IDataStoreContainer SharedDataManager)
		{
			// Finds or creates the store, so visualizers sharing the manager see the same
			// missives.
			m_MonkeyData = SharedDataManager.TryFindOrCreateDataStore<MessageMonkeyData>();
			UpdateControls();
		}

		protected override void DetachSharedDataManager(IDataStoreContainer Manager)
		{
			m_MonkeyData = null;
			UpdateControls();
		}

		protected override bool SupportsMLPZFiles()
		{
			return true;
		}

		protected override void LoadState(IItemSettingsReader Source)
		{
			base.LoadState(Source);

			// The id only selects which store is current; the text itself comes from the "data"
			// element below, so edits saved with the project survive a reload even if never saved
			// to the store.
			var strMissiveId = Source.GetOrDefault("active-missive", String.Empty);

			if (m_MonkeyData != null && !String.IsNullOrEmpty(strMissiveId))
			{
				m_CurrentMissiveStore = m_MonkeyData.Find(strMissiveId);
			}

			// Each setting falls back to the current value when absent; SetInterval also refreshes
			// the interval menu.
			SetInterval(Source.GetOrDefault("line-interval", m_MonkeyEngine.LineInterval));
			ShowTriggerPanel = Source.GetOrDefault("show-trigger-panel", ShowTriggerPanel);
			Loop = Source.GetOrDefault("loop", Loop);

			if (Source.TryGet("data", out var xData))
			{
				MonkeyMissive missive = new MonkeyMissive(xData);
				// LoadMissive sets a save point and empties the undo buffer, so restored content
				// is not shown as modified.
				LoadMissive(missive);
			}

			if (Source.TryGet("triggers", out var xTriggers))
			{
				// Triggers are loaded after the text; the trigger panel shows this same
				// TriggerManager.
				m_Triggers.Load(xTriggers);
			}

			// Set the start line after the text has been updated.
			SetNextLineToSend(0);

			// Runs after the text is in place, so the asterisk reflects the loaded state.
			UpdateMissiveSelectorLabel();
		}

		/// <summary>
		/// Project state holds the content, markers, interval, loop flag and triggers;
		/// SaveUserState keeps only the active missive id and the panel visibility.
		/// </summary>
		protected override void SaveProjectState(IItemSettingsWriter Destination)
		{
			base.SaveProjectState(Destination);

			Destination.Set("line-interval", m_MonkeyEngine.LineInterval);
			Destination.Set("loop", Loop);

			// LoadState reads this element back under the "data" key; the element's own name is
			// not read.
			XElement xTextData = new XElement("missive");
			MonkeyMissive missive = SaveToMissive();
			missive.Save(xTextData);
			Destination.Set("data", xTextData);

			XElement xTriggers = new XElement("triggers");
			m_Triggers.Save(xTriggers);
			Destination.Set("triggers", xTriggers);
		}

		protected override void SaveUserState(IItemSettingsWriter Destination)
		{
			base.SaveUserState(Destination);

			// An empty id is written for unsaved content, and LoadState skips the lookup for an
			// empty id.
			Destination.Set("active-missive", m_CurrentMissiveStore?.Id ?? string.Empty);
			Destination.Set("show-trigger-panel", ShowTriggerPanel);
		}
		#endregion

		#region Load and save content
		private void ShowMissive(string strMissiveId)
		{
			// Only reached from missive menu items, which are listed only while m_MonkeyData is
			// set.
			ShowMissive(m_MonkeyData.Find(strMissiveId));
		}

		private void ShowMissive(MonkeyMissiveStore MissiveStore)
		{
			// A null store clears the current store but leaves the editor text unchanged.
			if (MissiveStore != null)
			{
				m_CurrentMissiveStore = MissiveStore;
				LoadMissive(MissiveStore.Missive);
			}
			else
			{
				m_CurrentMissiveStore = null;
			}

			UpdateMissiveSelectorLabel();
		}

		private void LoadMissive(MonkeyMissive Missive)
		{
			if (Missive != null)
			{
				m_TextArea.Text = Missive.Content;

				// Set the start line after the text has been updated.
				SetNextLineToSend(0);

				// Markers are added only after the new text exists, because RestoreMarkers checks
				// indices against its line count.
				RestoreMarkers(Missive.StopLines, StopLineMarkerIndex);
				RestoreMarkers(Missive.CommentLines, CommentLineMarkerIndex);

				//  We're not dirty if we just loaded the data
				m_TextArea.SetSavePoint();
				// Emptying the undo buffer stops Undo from stepping back into the previous
				// content.
				m_TextArea.EmptyUndoBuffer();
			}
		}

		private void RestoreMarkers(List<int> Markers, int nMarkerId)
		{
			// Indices outside the text are dropped silently; a stop line at index 12 in a 10-line
			// missive, for example, is lost.
			int nLineCount = m_TextArea.Lines.Count;
			foreach (int line in Markers)
			{
				if (line >= 0 && line < nLineCount)
				{
					m_TextArea.Lines[line].MarkerAdd(nMarkerId);
				}
			}
		}

		/// <summary>
		/// Returns false only when the name prompt is cancelled; with no data store it does nothing
		/// and returns true.
		/// </summary>
		private bool SaveMissive(bool bForceSaveAs = false)
		{
			if (m_MonkeyData != null)
			{
				// Prompt for the name of the missive
				if (m_CurrentMissiveStore == null || bForceSaveAs)
				{
					using (frmPromptForName prompt = new frmPromptForName())
					{
						// Save as pre-fills the current name, but OK always creates and adds a new
						// store, and the previous store stays in the list.
						prompt.MissiveName = m_CurrentMissiveStore?.Name ?? string.Empty;

						if (prompt.ShowDialog(this) == DialogResult.OK)
						{
							m_CurrentMissiveStore = new MonkeyMissiveStore
							{
								Name = prompt.MissiveName
							};
							m_MonkeyData.Add(m_CurrentMissiveStore);
						}
						else
						{
							return false;
						}
					}
				}

				// Save the current text
				if (m_CurrentMissiveStore != null)
				{
					m_CurrentMissiveStore.Missive = SaveToMissive();
					// Marks the editor unmodified, so the label loses its asterisk.
					m_TextArea.SetSavePoint();
					UpdateMissiveSelectorLabel();
				}

				// The shared store changed, so the project is flagged as needing a save.
				Dirty = true;
			}

			return true;
		}

		private MonkeyMissive SaveToMissive()
		{
			MonkeyMissive Missive = new MonkeyMissive
			{
				Content = m_TextArea.Text,
			};

			foreach (var oLine in m_TextArea.Lines)
			{
				// MarkerGet returns a bit mask of the marker indices present on the line.
				var uCurrentMarkers = oLine.MarkerGet();
				if (IsSet(uCurrentMarkers, StopLineMarkerIndex))
				{
					Missive.StopLines.Add(oLine.Index);
				}

				if (IsSet(uCurrentMarkers, CommentLineMarkerIndex))
				{
					Missive.CommentLines.Add(oLine.Index);
				}
			}
			return Missive;
		}
		#endregion

		#region Source connection
		protected override void AttachToSource(SerialSource NewSource)
		{
			m_SerialChannelProvider.Source = NewSource;

			if (NewSource != null)
			{
				// Registers the data handler so incoming data reaches it, and points the channel
				// selector at the source's channel tracker; ReleaseSource undoes both.
				NewSource.DataDestinations.Register<IMessageMonkey>(m_DataHandler);
				ccMultiChannelSelector.ActiveChannelTracker = NewSource.Services.GetService<IChannelTracker>();
			}

			UpdateControls();
		}

		protected override void ReleaseSource(SerialSource Source)
		{
			m_SerialChannelProvider.Source = null;

			if (Source != null)
			{
				Source.DataDestinations.RemoveAllInterfaces(m_DataHandler);
				ccMultiChannelSelector.ActiveChannelTracker = null;
			}

			UpdateControls();
		}

		protected override void ConnectionStateChanged(bool bConnected)
		{
			if (!bConnected)
			{
				if (m_MonkeyEngine.IsSending || m_MonkeyEngine.SendingMultiPartLine)
				{
					// Can't keep sending if we're disconnected. 
					m_MonkeyEngine.StopSending();

				}
			}

			// Re-reads m_bConnected to enable or disable the two send buttons.
			UpdateControls();
		}
		#endregion

		#region Visualizer parameter properties
		/// <summary>
		/// Get the currently selected channels.
		/// </summary>
		[Category("Visualizer")]
		[Description("Selects channels that will be parsed for commands")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChannelSelection SelectedChannels => ccMultiChannelSelector.SelectedChannels;

		/// <summary>
		/// Determine if the trigger panel should be displayed.
		/// </summary>
		[Category("Behavior")]
		[Description("Hide/show the trigger panel")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowTriggerPanel
		{
			get { return m_bShowTriggerPanel; }
			set
			{
				// Keeps the field, the menu check and the panel visibility in step; LoadState uses
				// this setter to restore the saved visibility.
				m_bShowTriggerPanel = value;
				tsmShowTriggerPanel.Checked = value;
				ccTriggerManager1.Visible = value;
			}
		}

		/// <summary>
		/// Determine if the sending should continue from the first line when the last line is sent.
		/// </summary>
		[Category("Behavior")]
		[Description("Continue sending from the first line after the last line is sent")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Loop 
		{ 
			// The flag lives only in the engine; the menu check is refreshed from the engine after
			// each set.
			get { return m_MonkeyEngine.Loop;  }
			set
			{
				m_MonkeyEngine.Loop = value;
				mnuSendInLoop.Checked = m_MonkeyEngine.Loop;
			}
		}

		#endregion

		#region IMonkeyTextSource members
		/// <summary>
		/// Called by the engine. It returns the line under the next-line marker with comment and
		/// stop flags taken from that line's markers, and null only if no line index is valid.
		/// </summary>
		ILine IMonkeyTextSource.FindNextLineToSend()
		{
			// Where do we start?

			int line = m_TextArea.MarkerLineFromHandle(m_mhNextLineToSend);

			// Start at the beginning if there's not valid line to send.
			if (line < 0 || line >= m_TextArea.Lines.Count)
			{
				line = 0;
				SetNextLineToSend(0);
			}

			if (line >= 0 && line < m_TextArea.Lines.Count)
			{
				Line oLine = m_TextArea.Lines[line];
				var uCurrentMarkers = oLine.MarkerGet();

				return new GenericLine(oLine.Text, oLine.Index, oLine.Position)
				{
					IsComment = IsSet(uCurrentMarkers, CommentLineMarkerIndex),
					IsBreakpoint = IsSet(uCurrentMarkers, StopLineMarkerIndex),
				};
			}

			return null;
		}

		bool IMonkeyTextSource.AdvanceToNextLine(bool bLoop)
		{
			int nStartLine = -1;
			bool bAdvanceSuccess = false;
			bool bSendingContinues = true;

			var line = m_TextArea.MarkerLineFromHandle(m_mhNextLineToSend);

			while (!bAdvanceSuccess)
			{
				// Advance to next line.
				line++;

				// Wrap around at the end.
				if (line >= m_TextArea.Lines.Count)
				{
					line = 0;

					// Exit the send if there's no looping
					if (!bLoop)
					{
						bSendingContinues = false;
						bAdvanceSuccess = true;
						break;
					}
				}

				// Get the first line we tried to send.
				if (nStartLine < 0)
				{
					// Remembers the first candidate, so a full circle can be detected when
					// looping.
					nStartLine = line;
				}

				// Look for a free first line.
				else if (nStartLine == line)
				{
					// Loop back to start so we skipped all the lines. All are comments so lets stop sending.
					bSendingContinues = false;
					// Every line is a comment: with 3 lines all skipped, looping on and the marker
					// on 0, the candidates are 1, 2, 0 and then 1 again, which stops here. The
					// marker stays where it was.
					break;
				}

				Line oLine = m_TextArea.Lines[line];
				var uCurrentMarkers = oLine.MarkerGet();

				// Check the next line is not a comment
				bAdvanceSuccess = !IsSet(uCurrentMarkers, CommentLineMarkerIndex);
			}

			if (bAdvanceSuccess)
			{
				SetNextLineToSend(line);
			}

			return bSendingContinues;
		}
		#endregion

		#region Monkey Engine Events
		private void SetNextLineToSend(int nNewNextLineToSend)
		{
			// Marker handles follow their line as text is edited, so the current line is looked up
			// from the handle each time.
			var nLineToSend = m_TextArea.MarkerLineFromHandle(m_mhNextLineToSend);

			// Out-of-range requests and requests for the line that already has the marker change
			// nothing.
			if (nNewNextLineToSend >= 0 && nNewNextLineToSend < m_TextArea.Lines.Count)
			{
				// Selected a valid line.
				if (nNewNextLineToSend != nLineToSend)
				{
					// Valid line that's different to the current line.
					if (nLineToSend != -1)
					{
						// We've got an active line, clear the current line.
						m_TextArea.Lines[nLineToSend].MarkerDelete(NextLineMarkerIndex);
					}

					// The old line's marker is deleted first, then the handle of the new marker
					// replaces the stored one.
					Line oLine = m_TextArea.Lines[nNewNextLineToSend];

					//Set the new line
					m_mhNextLineToSend = oLine.MarkerAdd(NextLineMarkerIndex);
				}
			}
		}


		private void MonkeyEngine_IsSendingChanged(object sender, IsSendingEventArgs e)
		{
			// The button stays pressed while sending, and tsbSendPeriodically_Click reads this
			// check to decide between start and stop.
			tsbSendPeriodically.Checked = e.IsSending;

			if (!e.IsSending)
			{
				// Null clears the part highlight once sending ends.
				UpdateHighlighting(null);
			}
		}

		private void MonkeyEngine_PartSent(object sender, PartSentEventArgs e)
		{
			UpdateHighlighting(e.Part);
		}

		private void MonkeyEngine_SendingMultiPartLineChanged(object sender, IsSendingEventArgs e)
		{
			var bIsSending = e.IsSending;
			// Both send buttons are disabled while a multi-part line is going out and re-enabled
			// when this event reports it has ended.
			tsbSendPeriodically.Enabled = !bIsSending;
			tsbSendNextLine.Enabled = !bIsSending;
		}
		#endregion

		#region Update the form
		// Enable/disable controls.
		private void UpdateControls()
		{
			// Update the toolstrip buttons
			bool bHaveHaveMonkeyData = m_MonkeyData != null;
			tsbSaveMissive.Enabled = bHaveHaveMonkeyData;
			mnuMissiveManage.Enabled = bHaveHaveMonkeyData;
			mnuMissiveSave.Enabled = bHaveHaveMonkeyData;
			mnuMissiveSaveAs.Enabled = bHaveHaveMonkeyData;

			// Sending needs a connected source.
			tsbSendPeriodically.Enabled = m_bConnected;
			tsbSendNextLine.Enabled = m_bConnected;
		}

		private void UpdateMissiveSelectorLabel()
		{
			// Add an asterix after the name if the document has been modified.
			string strLabel = (m_CurrentMissiveStore == null ? "unsaved" : m_CurrentMissiveStore.Name) + (m_TextArea.Modified ? "*" : string.Empty);

			// The text is only written when it changes, since this runs on every edit.
			if (!String.Equals(strLabel, tsbMissives.Text))
			{
				tsbMissives.Text = strLabel;
			}
		}

		private void UpdateHighlighting(MessagePartContext context)
		{
			// The same reference means the box already shows this part.
			if (!ReferenceEquals(context, m_CurrentPart))
			{
				m_CurrentPart = context;
				m_TextArea.IndicatorCurrent = MessagePartIndictor;
				// The indicator is cleared over the whole document before the new range is filled,
				// so at most one part is boxed.
				m_TextArea.IndicatorClearRange(0, m_TextArea.TextLength);
				if (context != null)
				{
					m_TextArea.IndicatorFillRange(context.StartPosition, context.Length);
				}
			}
		}

		private void SetInterval(TimeSpan tsInterval)
		{
			m_MonkeyEngine.LineInterval = tsInterval;
			UpdateLineIntervalSelection();
		}
		#endregion

		#region Utility functions
		private bool IsSet(uint uCurrentMarkers, int nMarkerIndex)
		{
			// Index 2, for example, gives mask 4; a line mask of 0x8004 has both the comment bit
			// and the stop bit set.
			var uMarker = (uint)1 << nMarkerIndex;
			return (uCurrentMarkers & uMarker) == uMarker;
		}

		// Get a timer interval from the TAG property of a menu item.
		private bool TryGetTimeSpan(ToolStripMenuItem tsmi, out TimeSpan tsInterval)
		{
			// Interval tags hold whole milliseconds, so "2000" gives 2 s. Separators also carry
			// tags, but they are not menu items, so this method never receives them.
			string intervalText = tsmi.Tag as string;
			if (intervalText != null)
			{
				if (int.TryParse(intervalText, out var nInterval))
				{
					tsInterval = TimeSpan.FromMilliseconds(nInterval);
					return true;
				}
			}

			tsInterval = TimeSpan.FromMilliseconds(0);
			return false;
		}

		// Set the label of the dropdown based on the selections
		private void UpdateLineIntervalSelection()
		{
			bool bMatchSomething = false;
			string strLabel = null;

			foreach (ToolStripItem tsi in tsbSendInterval.DropDownItems)
			{
				if (tsi is ToolStripMenuItem tsmi && TryGetTimeSpan(tsmi, out var tsInterval))
				{
					// An item is checked only when its parsed tag equals the engine interval
					// exactly. The Custom item's tag "0" also parses, so a zero interval checks it
					// and uses its text as the label.
					bool bMatch = tsInterval == m_MonkeyEngine.LineInterval;
					bMatchSomething |= bMatch;
					tsmi.Checked = bMatch;
					if (bMatch)
					{
						strLabel = tsmi.Text;
					}
				}
			}

			tsmCustomInterval.Checked = !bMatchSomething;
			if (!bMatchSomething)
			{
				strLabel = "Custom";
				// A 750 ms interval, for example, shows as "Custom (00:00:00.750)"; the item keeps
				// this text after a preset is later chosen.
				tsmCustomInterval.Text = $"Custom ({m_MonkeyEngine.LineInterval:hh\\:mm\\:ss\\.fff})";
			}
			tsbSendInterval.Text = strLabel;
		}

		private void ToggleStopSending(int nCurrentLine)
		{
			ToggleMarker(nCurrentLine, StopLineMarkerIndex);
		}

		// Toggle stop sending for line containing the cursor
		private void ToggleStopSendingForSelection()
		{
			// Only the caret line is toggled, unlike skip, which covers every selection.
			var nCurrentLine = m_TextArea.LineFromPosition(m_TextArea.CurrentPosition);
			ToggleStopSending(nCurrentLine);
		}

		// Toggle skip line for every selection
		private void ToggleSkipLineForSelection()
		{
			var nFirstSelection = m_TextArea.LineFromPosition(m_TextArea.SelectionStart);
			var first = m_TextArea.Lines[nFirstSelection];
			// The first selected line's state decides the new state for all selected lines, so a
			// mixed selection becomes uniformly skipped or uniformly unskipped.
			bool bCurrentState = IsSet(first.MarkerGet(), CommentLineMarkerIndex);

			foreach (Selection selection in m_TextArea.Selections)
			{
				var firstSelectedLine = m_TextArea.LineFromPosition(selection.Start);
				var lastSelectedLine = m_TextArea.LineFromPosition(selection.End);
				// Each range is inclusive, so a selection that ends at the start of a line also
				// changes that line.
				for (int nLine = firstSelectedLine; nLine <= lastSelectedLine; nLine++)
				{
					SetMarker(nLine, CommentLineMarkerIndex, !bCurrentState);
				}
			}
		}

		private void ToggleMarker(int line, int nMarkerId)
		{
			// Check if the click is within the document
			if (line >= 0 && line < m_TextArea.Lines.Count)
			{
				// Out-of-range lines are ignored; otherwise the marker's presence is flipped.
				uint mask = (uint)1 << nMarkerId;

				var oLine = m_TextArea.Lines[line];
				var uCurrentMarkers = oLine.MarkerGet();

				// Already has marker?
				if ((uCurrentMarkers & mask) == mask)
					m_TextArea.Lines[line].MarkerDelete(nMarkerId);

				//Does not already have marker.
				else
					m_TextArea.Lines[line].MarkerAdd(nMarkerId);
			}
		}

		private bool SetMarker(int line, int nMarkerId, bool bOn)
		{
			// Check if the click is within the document
			if (line >= 0 && line < m_TextArea.Lines.Count)
			{
				var oLine = m_TextArea.Lines[line];
				var uCurrentMarkers = oLine.MarkerGet();

				// The marker is added or removed only when its current state differs from bOn;
				// out-of-range lines are ignored.
				bool bIsSet = IsSet(uCurrentMarkers, nMarkerId);

				if (bOn && !bIsSet)
				{
					oLine.MarkerAdd(nMarkerId);
				}

				if (!bOn && bIsSet)
				{
					oLine.MarkerDelete(nMarkerId);
				}
			}

			return false;
		}

		private void InsertAwaitTrigger(object source)
		{
			InsertTriggerCommand(source, "await-trigger");
		}

		private void InsertClearTrigger(object source)
		{
			InsertTriggerCommand(source, "clear-trigger");
		}

		/// <summary>
		/// The name comes from the clicked item's tag, which PopulateTriggerMenu sets to the
		/// trigger name; an item without a tag, such as the context menu's Wait item, inserts
		/// "Trigger1".
		/// </summary>
		private void InsertTriggerCommand(object source, string strCommand)
		{
			// Get the tag and use it as the trigger name
			string strTriggerName = (source as ToolStripMenuItem)?.Tag as string ?? "Trigger1";

			// Insert
			InsertTriggerCommand(strCommand, strTriggerName);
		}

		private void InsertTriggerCommand(string strCommand, string strTriggerName)
		{
			// Position -1 inserts at the caret, so the command "await-trigger" with the name "T2"
			// gives "{await-trigger T2}".
			m_TextArea.InsertText(-1, "{" + strCommand + " " + strTriggerName + "}");
		}

		private void InsertClearAllTriggers()
		{
			m_TextArea.InsertText(-1, "{clear-all-triggers}");
		}

		private void InsertPauseFromMenuItemTag(object sender)
		{
			var tsmi = sender as ToolStripMenuItem;
			if (tsmi != null)
			{
				var tag = tsmi.Tag as string;
				if (tag != null)
				{
					// The tag is only checked for parsing and then inserted unchanged, so "0:1:0"
					// gives "{delay 0:1:0}".
					if (TimeSpan.TryParse(tag, out var _))
					{
						var pausetext = $"{{delay {tag}}}";
						m_TextArea.InsertText(-1, pausetext);
					}
				}
			}
		}

		// Get a trigger name and insert the pause
		private void InsertNewTriggerCommand(string strCommand)
		{
			using (frmEditTrigger prompt = new frmEditTrigger(m_Triggers))
			{

				// A trigger is added only when the dialog returns OK, and its name is then
				// inserted with the command.
				if (prompt.ShowDialog(this) == DialogResult.OK)
				{
					var trigger = prompt.CreateTrigger();
					m_Triggers.AddTrigger(trigger);
					InsertTriggerCommand(strCommand, trigger.Name);
				}
			}
		}

		/// <summary>
		/// Rebuilds everything after tsmStart each time a menu opens: old items are removed and
		/// disposed, then one item per trigger, sorted by name, is added with the name as its tag
		/// and tsmEvent as its click handler. Nothing happens when the separator is missing or is
		/// the first item.
		/// </summary>
		private void PopulateTriggerMenu(ToolStripItemCollection Items, ToolStripSeparator tsmStart, EventHandler tsmEvent)
		{
			var nStartMenu = Items.IndexOf(tsmStart);
			if (nStartMenu > 0)
			{
				// Remove all trigger items
				++nStartMenu;
				while (Items.Count > nStartMenu)
				{
					var tsmi = Items[nStartMenu];
					Items.RemoveAt(nStartMenu);
					tsmi.Dispose();
				}

				// Sorted list of triggers
				foreach (var trigger in m_Triggers.Triggers.OrderBy(x => x.Name))
				{
					var tsmi = new ToolStripMenuItem(trigger.Name)
					{
						Image = trigger.AutoReset ? Resources.AutoResetTrigger : Resources.Trigger,
					};
					tsmi.Click += tsmEvent;
					tsmi.Tag = trigger.Name;
					Items.Add(tsmi);
				}
			}
		}
		#endregion

		#region Form events
		// Missive, New, Save, Save As
		private void mnuMissiveNew_Click(object sender, EventArgs e)
		{
			// A new missive has no store, so the label shows "unsaved".
			m_CurrentMissiveStore = null;
			m_TextArea.Text = string.Empty;

			// Set the start line after the text has been updated.
			SetNextLineToSend(0);

			//  We're not dirty if we loaded the data
			m_TextArea.SetSavePoint();
			// Project state holds the content, so clearing it flags the project even though the
			// editor is at a save point.
			Dirty = true;
			UpdateMissiveSelectorLabel();
		}

		private void mnuMissiveSave_Click(object sender, EventArgs e)
		{
			SaveMissive(false);
		}

		private void mnuMissiveSaveAs_Click(object sender, EventArgs e)
		{
			SaveMissive(true);
		}

		private void mnuMissiveManage_Click(object sender, EventArgs e)
		{
			if (m_MonkeyData != null)
			{
				using (frmManageMissives form = new frmManageMissives(m_MonkeyData))
				{
					form.ShowDialog(this);

					// Mark as dirty, as we don't know what changed in the Monkey Data form
					Dirty = true;
				}
			}
		}

		// Save icon
		private void tsbSaveMissive_Click(object sender, EventArgs e)
		{
			// Holding Shift while clicking turns the save into a save as.
			var bSaveAs = ModifierKeys.HasFlag(Keys.Shift);
			SaveMissive(bSaveAs);
		}

		// Load a missive
		private void tsbMissives_DropDownOpening(object sender, EventArgs e)
		{
			// Items after tssMissiveList are regenerated each time the menu opens, and the removed
			// ones are disposed.
			var nStartToRemove = tsbMissives.DropDownItems.IndexOf(tssMissiveList) + 1;

			//  Clear the current missive menu
			while (tsbMissives.DropDownItems.Count > nStartToRemove)
			{
				var tsi = tsbMissives.DropDownItems[nStartToRemove];
				tsbMissives.DropDownItems.Remove(tsi);
				tsi.Dispose();
			}

			if (m_MonkeyData != null)
			{
				foreach (var missive in m_MonkeyData.Missives)
				{
					// Add a new menu item
					ToolStripMenuItem tsmi = new ToolStripMenuItem(missive.Name) { Tag = missive };
					tsmi.Click += miMissive_Click;
					tsbMissives.DropDownItems.Add(tsmi);
				}
			}
		}

		private void miMissive_Click(object sender, EventArgs e)
		{
			// Unsaved edits prompt first. Yes saves and abandons the switch if the name prompt is
			// cancelled, No discards the edits, and Cancel keeps the current content.
			if (m_TextArea.Modified)
			{
				var result = MessageBox.Show(this, "Save changes to content?", Resources.VIS_MessageMonkey, MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					if (!SaveMissive(false))
						return;
				}
				else if (result == DialogResult.Cancel)
				{
					return;
				}
			}

			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			MonkeyMissiveStore missiveStore = tsmi?.Tag as MonkeyMissiveStore;
			if (missiveStore != null)
			{
				ShowMissive(missiveStore.Id);
			}
		}

		private void tsbRewind_Click(object sender, EventArgs e)
		{
			SetNextLineToSend(0);
		}

		private void tsbSendNextLine_Click(object sender, EventArgs e)
		{
			m_MonkeyEngine.SendOneLine();
		}

		private void tsbSendPeriodically_Click(object sender, EventArgs e)
		{
			// The checked state mirrors whether the engine is sending;
			// MonkeyEngine_IsSendingChanged sets it.
			if (tsbSendPeriodically.Checked)
			{
				m_MonkeyEngine.StopSending();
			}
			else
			{
				m_MonkeyEngine.BeginSending();
			}
		}

		private void tsmSetLineInterval_Click(object sender, EventArgs e)
		{
			var tsmi = sender as ToolStripMenuItem;

			if (tsmi != null && TryGetTimeSpan(tsmi, out var tsInterval))
			{
				SetInterval(tsInterval);
				// The interval is saved in project state, so the project is flagged.
				Dirty = true;
			}
		}

		private void tsmCustomInterval_Click(object sender, EventArgs e)
		{
			var tsInterval = m_MonkeyEngine.LineInterval;
			// The dialog starts at the current interval; Cancel changes nothing.
			using (frmCustomInterval form = new frmCustomInterval(tsInterval))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					SetInterval(form.Selected);
					Dirty = true;
				}
			}
		}

		private void TextArea_TextChanged(object sender, EventArgs e)
		{
			// Any edit flags the project, because the text is saved in project state, and
			// refreshes the asterisk.
			Dirty = true;
			UpdateMissiveSelectorLabel();

			// did the number of characters in the line number display change?
			// i.e. nnn VS nn, or nnnn VS nn, etc...
			var maxLineNumberCharLength = m_TextArea.Lines.Count;
			// Digits in the line count: for 120 lines, log10(120) is 2.08, plus 1 gives 3.08,
			// truncated to 3.
			var intMaxLineNumberCharLength = maxLineNumberCharLength > 0 ? (int)(Math.Log10(maxLineNumberCharLength) + 1) : 0;

			// we only need to resize the line margin if we have an extra digit to display           
			if (m_nMaximumLineNumberCharacters != intMaxLineNumberCharLength)
			{
				const int intMargin = 2;
				// Width of digits+1 nines in the line-number style plus 2 pixels, such as "9999"
				// for 3 digits, leaving room for one more digit.
				var marginWidth = m_TextArea.TextWidth(Style.LineNumber, new string('9', intMaxLineNumberCharLength + 1)) + intMargin;
				m_TextArea.Margins[0].Width = marginWidth;
				m_nMaximumLineNumberCharacters = intMaxLineNumberCharLength;
			}
		}

		private void TextArea_Click(object sender, EventArgs e)
		{
			var me = e as MouseEventArgs;
			if (me != null)
			{
				if (me.Button == MouseButtons.Right)
				{
					// When Opening the context menu, the text area consumes the mouse but does not pass the position.
					// So we need to remember the position of the click. We can do that here.
					ctxLineActions.Show(m_TextArea, me.Location);
				}
			}
		}

		private void TextArea_CharAdded(object sender, CharAddedEventArgs e)
		{
			// Typing '{' offers the command keywords unless a list is already showing.
			if (e.Char == '{' && !m_TextArea.AutoCActive)
			{
				const string triggerList = "{await-trigger {clear-trigger {clear-all-triggers {delay";
				// Length 1 covers the '{' already typed, so picking an entry replaces it with the
				// entry's own brace; entries are space separated.
				m_TextArea.AutoCShow(1, triggerList);
			}
		}

		private void TextArea_MarginClick(object sender, MarginClickEventArgs e)
		{
			// Only clicks in the symbol margin move the playhead, to the line that was clicked.
			if (e.Margin == IndicatorMargin)
			{
				var nLine = m_TextArea.LineFromPosition(e.Position);
				SetNextLineToSend(nLine);
			}
		}

		// Line actions context menu
		private void mnuLineActionsSetNextLine_Click(object sender, EventArgs e)
		{
			var nLine = m_TextArea.LineFromPosition(m_TextArea.CurrentPosition);
			SetNextLineToSend(nLine);
		}

		private void mnuLineActionsStopSending_Click(object sender, EventArgs e)
		{
			ToggleStopSendingForSelection();
		}

		private void mnuLineActionsSkipLine_Click(object sender, EventArgs e)
		{
			ToggleSkipLineForSelection();
		}

		private void ctxLineActions_Opening(object sender, CancelEventArgs e)
		{
			// Set the state of the line context menu items based on the line where the cursor is.
			var nLine = m_TextArea.LineFromPosition(m_TextArea.CurrentPosition);

			//  Check that the line is in the visible document
			if (nLine >= 0 && nLine < m_TextArea.Lines.Count)
			{
				var oLine = m_TextArea.Lines[nLine];
				var uCurrentMarkers = oLine.MarkerGet();

				// Set comment (skip) line state
				{
					// Setting the next line is disabled when the caret line already carries the
					// marker.
					mnuLineActionsSetNextLine.Enabled = !IsSet(uCurrentMarkers, NextLineMarkerIndex);
					mnuLineActionsStopSending.Checked = IsSet(uCurrentMarkers, StopLineMarkerIndex);
					mnuLineActionsSkipLine.Checked = IsSet(uCurrentMarkers, CommentLineMarkerIndex);
				}
			}

			// Items related to the document content and the clipboard
			{
				// Cut, Copy and Delete need a non-empty main selection.
				var bHaveSelection = m_TextArea.SelectionStart != m_TextArea.SelectionEnd;

				mnuLineActionsUndo.Enabled = m_TextArea.CanUndo;
				mnuLineActionsRedo.Enabled = m_TextArea.CanRedo;
				mnuLineActionsCut.Enabled = bHaveSelection;
				mnuLineActionsCopy.Enabled = bHaveSelection;
				mnuLineActionsDelete.Enabled = bHaveSelection;
				mnuLineActionsPaste.Enabled = m_TextArea.CanPaste;
				mnuLineActionsSelectAll.Enabled = true;

			}
		}

		private void mnuLineActionsInsertPause_Click(object sender, EventArgs e)
		{
			InsertPauseFromMenuItemTag(sender);
		}

		private void mnuLineActionsTriggerWait_Click(object sender, EventArgs e)
		{
			InsertAwaitTrigger(sender);
		}

		private void mnuLineActionsTriggerClear_Click(object sender, EventArgs e)
		{
			InsertClearTrigger(sender);
		}

		private void mnuLineActionsTriggerClearAll_Click(object sender, EventArgs e)
		{
			InsertClearAllTriggers();
		}

		private void mnuLineActionsUndo_Click(object sender, EventArgs e)
		{
			m_TextArea.Undo();
		}

		private void mnuLineActionsRedo_Click(object sender, EventArgs e)
		{
			m_TextArea.Redo();
		}

		private void mnuLineActionsCut_Click(object sender, EventArgs e)
		{
			m_TextArea.Cut();
		}

		private void mnuLineActionsCopy_Click(object sender, EventArgs e)
		{
			m_TextArea.Copy();
		}

		private void mnuLineActionsPaste_Click(object sender, EventArgs e)
		{
			m_TextArea.Paste();
		}

		private void mnuLineActionsDelete_Click(object sender, EventArgs e)
		{
			m_TextArea.Clear();
		}

		private void mnuLineActionsSelectAll_Click(object sender, EventArgs e)
		{
			m_TextArea.SelectAll();
		}

		private void tsbShowTriggerPanel_Click(object sender, EventArgs e)
		{
			ShowTriggerPanel = !ShowTriggerPanel;
		}

		private void tsbToggleStop_Click(object sender, EventArgs e)
		{
			ToggleStopSendingForSelection();
		}

		private void tsbToggleSkip_Click(object sender, EventArgs e)
		{
			ToggleSkipLineForSelection();
		}

		private void tsmInsertPause_Click(object sender, EventArgs e)
		{
			InsertPauseFromMenuItemTag(sender);
		}

		private void tsbTriggers_DropDownOpening(object sender, EventArgs e)
		{
			// Re-syncs the check with the property each time the menu opens.
			tsmShowTriggerPanel.Checked = ShowTriggerPanel;
		}

		private void tsmShowTriggerPanel_Click(object sender, EventArgs e)
		{
			ShowTriggerPanel = !ShowTriggerPanel;
		}

		private void tsmInsertWaitForTrigger_Click(object sender, EventArgs e)
		{
			InsertAwaitTrigger(sender);
		}

		private void tsmInsertClearTrigger_Click(object sender, EventArgs e)
		{
			InsertClearTrigger(sender);
		}

		private void tsmInsertClearAllTriggers_Click(object sender, EventArgs e)
		{
			InsertClearAllTriggers();
		}

		private void tsmInsertWaitForTrigger_DropDownOpening(object sender, EventArgs e)
		{
			// Each opening rebuilds the trigger entries after the separator; their clicks insert
			// "{await-trigger name}" using the tag.
			PopulateTriggerMenu(tsmInsertWaitForTrigger.DropDownItems, tssInsertAwaitTriggerCurrentTriggerSeparator, tsmInsertWaitForTrigger_Click);
		}

		private void tsmInsertAwaitTriggerNewTrigger_Click(object sender, EventArgs e)
		{
			// The trigger is created through the dialog first, and the wait command is inserted
			// only on OK.
			InsertNewTriggerCommand("await-trigger");
		}

		private void tsmInsertClearTrigger_DropDownOpening(object sender, EventArgs e)
		{
			PopulateTriggerMenu(tsmInsertClearTrigger.DropDownItems, tssInsertClearTriggerCurrentTriggerSeparator, tsmInsertClearTrigger_Click);
		}

		private void tsmInsertClearTriggerNewTrigger_Click(object sender, EventArgs e)
		{
			InsertNewTriggerCommand("clear-trigger");
		}

		private void tsbSetNextLine_Click(object sender, EventArgs e)
		{
			var nLine = m_TextArea.LineFromPosition(m_TextArea.CurrentPosition);
			SetNextLineToSend(nLine);
		}

		private void mnuSendInLoop_Click(object sender, EventArgs e)
		{
			Loop = !Loop;
			// The loop flag is saved in project state, so the project is flagged.
			Dirty = true;
		}
		#endregion
	}
}
