/*
 * A WinForms control that edits one Page: a header row with a name box and a content-type
 * drop-down sits above a Scintilla text area. The constructor builds the designer controls and
 * fills the drop-down with every PageContentType value. It then creates and styles the text area,
 * loads the page into all three fields, and finally clears the dirty flag. After that, any edit to
 * the name, text or type calls MarkDirty. CommitChanges writes all three values back through
 * Page.Update and clears the flag. Choosing a content type switches the Scintilla lexer to none,
 * HTML or Markdown.
 */
namespace ZENVAREL.DocumentationEditor
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using ZENVAREL.Editor;
	using ZENVAREL.Storage;
	using ZENVAREL.Visualizers;

	using ScintillaNET;

	using CommandID = System.ComponentModel.Design.CommandID;

	[Visualizer("ZENVAREL.Editor.Page", "Page Editor")]
	[VisualizerIcon(typeof(ZENVAREL.Properties.Resources), "Document")]
	[Views("ZENVAREL.Doc.Page")]
	[ShowVisualizerInUI(false)]
	public class ccPageEditor : ccBaseEditor, IContentEditor
	{
		#region lifecycle management

		#region constructors
		/// <summary>
		/// Creates no child controls and leaves every field null; only the Page constructor sets
		/// the editor up.
		/// </summary>
		public ccPageEditor()
		{
		}

		public ccPageEditor(Page PageToEdit)
			: base(PageToEdit)
		{
			// The base constructor has already received PageToEdit before this check runs.
			if (PageToEdit == null)
				throw new ArgumentNullException("PageToEdit");

			m_Page = PageToEdit;

			InitializeComponent();

			// The items are boxed enum values, so SelectedItem can be cast straight back to
			// PageContentType in CommitChanges and in the selection handler.
			foreach (PageContentType pct in Enum.GetValues(typeof(PageContentType)))
				cbContentType.Items.Add(pct);

			// This must run before EditPage, which writes to m_TextArea.
			InitTextArea();

			EditPage(m_Page);

			// Loading the text and selecting the type fire TextChanged and SelectedIndexChanged,
			// and both handlers mark the editor dirty; clearing the flag here makes a freshly
			// opened page start clean.
			ClearDirty();
		}
		#endregion

		#region disposal
		/// <summary>
		/// Managed resources are released only when disposing is true; base.Dispose also disposes
		/// child controls, including the text area that InitTextArea adds to Controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion
		#endregion

		#region syntax colouring
		/// <summary>
		/// A raw style index; InitHtmlSyntaxColouring gives it the blue-grey background.
		/// </summary>
		private const int StyleHtmlSgmlDefault = 21;

		private void InitTextArea()
		{
			// Runs before the first Scintilla instance is constructed.
			ZENVAREL.Editor.CodeEditorTools.FixScintillaBug();

			m_TextArea = new Scintilla()
			{
				Dock = DockStyle.Fill,
				WrapMode = WrapMode.None,
				IndentationGuides = IndentView.LookBoth,
			};

			// Every text change marks the editor dirty, including the assignment made when a page
			// is loaded.
			m_TextArea.TextChanged += TextArea_TextChanged;

			// Overrides the WrapMode.None set in the initializer. Lines wrap at whitespace,
			// continuation lines use a fixed indent, and an end-of-line wrap flag is drawn beside
			// the text.
			m_TextArea.WrapMode = WrapMode.Whitespace;
			m_TextArea.WrapIndentMode = WrapIndentMode.Fixed;
			m_TextArea.WrapVisualFlagLocation = WrapVisualFlagLocation.EndByText;
			m_TextArea.WrapVisualFlags = WrapVisualFlags.End;

			//	ezt mindenképp előre kell venni!!!
			InitSyntaxColouring(m_TextArea);

			//	reset view
			SuspendLayout();
			// Moving the text area to index 0 makes it dock last. WinForms docks the
			// highest-indexed control first, so the header panel takes its 28-pixel strip at the
			// top before the Fill text area takes the remaining space. Without this, the text area
			// would cover the header.
			Controls.Add(m_TextArea);
			Controls.SetChildIndex(m_TextArea, 0);
			ResumeLayout();
		}

		private void TextArea_TextChanged(object sender, EventArgs e)
		{
			MarkDirty();
		}

		/// <summary>
		/// StyleClearAll copies the default style to every style index. The font must therefore be
		/// set before it, and the per-style colours after it, or they would be overwritten.
		/// </summary>
		private void InitSyntaxColouring(Scintilla TextArea)
		{
			TextArea.StyleResetDefault();

			TextArea.Styles[Style.Default].Font = "Consolas";
			TextArea.Styles[Style.Default].Size = 10;
			TextArea.StyleClearAll();

			InitMarkdownSyntaxColouring(TextArea);
			InitHtmlSyntaxColouring(TextArea);
		}

		/// <summary>
		/// Headers of levels 1 to 3 become bold, and link titles become underlined and blue; other
		/// Markdown styles keep the default black on white.
		/// </summary>
		private void InitMarkdownSyntaxColouring(Scintilla TextArea)
		{
			TextArea.Styles[MarkdownLexer.StyleDefault].ForeColor = Color.Black;
			TextArea.Styles[MarkdownLexer.StyleDefault].BackColor = Color.White;

			TextArea.Styles[MarkdownLexer.StyleHeader1].Bold = true;
			TextArea.Styles[MarkdownLexer.StyleHeader2].Bold = true;
			TextArea.Styles[MarkdownLexer.StyleHeader3].Bold = true;

			TextArea.Styles[MarkdownLexer.StyleLinkTitle].Underline = true;
			TextArea.Styles[MarkdownLexer.StyleLinkTitle].ForeColor = Color.Blue;
		}

		/// <summary>
		/// These styles are set once at start-up, not per lexer; SetLexer only changes which lexer
		/// is active. Hex strings are parsed by ColorTranslator.FromHtml.
		/// </summary>
		private void InitHtmlSyntaxColouring(Scintilla TextArea)
		{
			TextArea.Styles[Style.Html.Default].ForeColor = Color.Black;
			TextArea.Styles[Style.Html.Default].BackColor = Color.White;

			TextArea.Styles[Style.Html.Comment].ForeColor = ColorTranslator.FromHtml("#008000");
			TextArea.Styles[Style.Html.Comment].BackColor = Color.White;

			TextArea.Styles[Style.Html.Number].ForeColor = Color.Red;
			TextArea.Styles[Style.Html.Number].BackColor = Color.White;

			TextArea.Styles[Style.Html.DoubleString].ForeColor = ColorTranslator.FromHtml("#8000FF");
			TextArea.Styles[Style.Html.DoubleString].BackColor = Color.White;

			TextArea.Styles[Style.Html.SingleString].ForeColor = ColorTranslator.FromHtml("#8000FF");
			TextArea.Styles[Style.Html.SingleString].BackColor = Color.White;

			TextArea.Styles[Style.Html.Tag].ForeColor = Color.Blue;
			TextArea.Styles[Style.Html.Tag].BackColor = Color.White;

			TextArea.Styles[Style.Html.TagEnd].ForeColor = Color.Blue;
			TextArea.Styles[Style.Html.TagEnd].BackColor = Color.White;

			TextArea.Styles[Style.Html.TagUnknown].ForeColor = Color.Black;
			TextArea.Styles[Style.Html.TagUnknown].BackColor = Color.White;

			TextArea.Styles[Style.Html.Attribute].ForeColor = Color.Red;
			TextArea.Styles[Style.Html.Attribute].BackColor = Color.White;

			TextArea.Styles[Style.Html.AttributeUnknown].ForeColor = Color.Black;
			TextArea.Styles[Style.Html.AttributeUnknown].BackColor = Color.White;

			// This entry is addressed through the raw index constant instead of a Style.Html
			// member.
			TextArea.Styles[StyleHtmlSgmlDefault].ForeColor = Color.Black;
			TextArea.Styles[StyleHtmlSgmlDefault].BackColor = ColorTranslator.FromHtml("#A6CAF0");

			TextArea.Styles[Style.Html.CData].ForeColor = ColorTranslator.FromHtml("#FF8000");
			TextArea.Styles[Style.Html.CData].BackColor = Color.White;

			TextArea.Styles[Style.Html.Value].ForeColor = ColorTranslator.FromHtml("#FF8000");
			TextArea.Styles[Style.Html.Value].BackColor = ColorTranslator.FromHtml("#FEFDE0");

			TextArea.Styles[Style.Html.Entity].ForeColor = Color.Black;
			TextArea.Styles[Style.Html.Entity].BackColor = ColorTranslator.FromHtml("#FEFDE0");
		}

		/// <summary>
		/// Text turns colouring off with Lexer.Null. Any other unlisted value leaves the current
		/// lexer in place.
		/// </summary>
		private void SetLexer(PageContentType pct)
		{
			switch (pct)
			{
			case PageContentType.Text:
				m_TextArea.Lexer = Lexer.Null;
				break;

			case PageContentType.Html:
				SetHtmlLexer();
				break;

			case PageContentType.MarkDown:
				SetMarkdownLexer();
				break;

				default:
					break;
			}
		}

		/// <summary>
		/// Keyword set 0 is the space-separated list of HTML tag and attribute names. Names the
		/// lexer finds in it get the Tag or Attribute style; other names get TagUnknown or
		/// AttributeUnknown.
		/// </summary>
		private void SetHtmlLexer()
		{
			m_TextArea.Lexer = Lexer.Html;

			//	Html

			m_TextArea.SetKeywords(0,
				//	html_tags
				"!doctype a abbr accept accept-charset accesskey acronym action address align alink alt applet archive area article aside audio axis b background base basefont bdi bdo bgsound bgcolor big blink blockquote body border br button canvas caption cellpadding cellspacing center char charoff charset checkbox checked cite class classid clear code codebase codetype col colgroup color cols colspan command compact content contenteditable contextmenu coords data datafld dataformatas datalist datapagesize datasrc datetime dd declare defer del details dfn dialog dir disabled div dl draggable dropzone dt element em embed enctype event face fieldset figcaption figure file font footer for form frame frameborder frameset h1 h2 h3 h4 h5 h6 head header height hgroup hidden hr href hreflang hspace html http-equiv i id iframe image img input ins isindex ismap kbd keygen label lang language leftmargin legend li link listing longdesc main map marginheight marginwidth mark marquee maxlength media menu menuitem meta meter multicol method multiple name nav nobr noembed noframes nohref noresize noscript noshade nowrap object ol onabort onautocomplete onautocompleteerror onafterprint onbeforeonload onbeforeprint onblur oncancel oncanplay oncanplaythrough onchange onclick onclose oncontextmenu oncuechange ondblclick ondrag ondragend ondragenter ondragleave ondragover ondragstart ondrop ondurationchange onemptied onended onerror onfocus onhashchange oninput oninvalid onkeydown onkeypress onkeyup onload onloadeddata onloadedmetadata onloadstart onmessage onmousedown onmouseenter onmouseleave onmousemove onmouseout onmouseover onmouseup onmousewheel onoffline ononline onpagehide onpageshow onpause onplay onplaying onpointercancel onpointerdown onpointerenter onpointerleave onpointerlockchange onpointerlockerror onpointermove onpointerout onpointerover onpointerup onpopstate onprogress onratechange onreadystatechange onredo onreset onresize onscroll onseeked onseeking onselect onshow onsort onselect onstalled onstorage onsubmit onsuspend ontimeupdate ontoggle onundo onunload onvolumechange onwaiting optgroup option output p param picture plaintext password placeholder pre profile progress prompt public q radio readonly rel reset rev rows rowspan rp rt rtc ruby rules s samp scheme scope script section select shadow selected shape size small source spacer span spellcheck src standby start strike strong style sub submit summary sup svg svg:svg tabindex table target tbody td template text textarea tfoot th thead time title topmargin tr track tt type u ul usemap valign value valuetype var version video vlink vspace wbr xmp width xml xmlns");
		}

		private void SetMarkdownLexer()
		{
			m_TextArea.Lexer = MarkdownLexer.Markdown;
		}

		/// <summary>
		/// Packs 0xRRGGBB into an opaque colour, and the byte casts drop any higher bits. For
		/// example, 0x8000FF gives 0x80 after the 16-bit shift, 0x8000 after the 8-bit shift (cast
		/// to 0x00), and 0xFF, so R=128, G=0, B=255 with alpha 255.
		/// </summary>
		public static Color IntToColor(int rgb)
		{
			return Color.FromArgb(255, (byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
		}
		#endregion

		#region operations
		/// <summary>
		/// SelectedItem is unboxed to PageContentType, so a content type must be selected when this
		/// runs. The dirty flag is cleared even when there is no page.
		/// </summary>
		public override void CommitChanges()
		{
			if (m_Page != null)
				m_Page.Update(txtName.Text, m_TextArea.Text, (PageContentType)(cbContentType.SelectedItem));

			ClearDirty();
		}

		/// <summary>
		/// A null page disables the header and the text area and leaves their contents as they
		/// were. Setting SelectedItem matches the boxed enum by value. It fires
		/// SelectedIndexChanged, which calls SetLexer, so the lexer always follows the loaded
		/// page's type.
		/// </summary>
		private void EditPage(Page PageToEdit)
		{
			m_Page = PageToEdit;

			pnlHeader.Enabled = m_Page != null;
			m_TextArea.Enabled = m_Page != null;

			if (m_Page != null)
			{
				txtName.Text = m_Page.ContentName;
				m_TextArea.Text = m_Page.Content;
				cbContentType.SelectedItem = m_Page.ContentType;

				UpdateTabText();
			}
		}

		/// <summary>
		/// Compares by reference, so only this exact page object counts as being viewed.
		/// </summary>
		public bool IsViewing(IContent TestItem)
		{
			return (m_Page == TestItem);
		}

		/// <summary>
		/// Switches the lexer before marking dirty; a type change counts as an edit.
		/// </summary>
		private void cbContentType_SelectedIndexChanged(object sender, EventArgs e)
		{
			PageContentType pct = (PageContentType)cbContentType.SelectedItem;
			SetLexer(pct);

			MarkDirty();
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			MarkDirty();
		}
		#endregion

		#region variables
		/// <summary>
		/// Created in InitTextArea, not in InitializeComponent.
		/// </summary>
		private Scintilla m_TextArea;
		private Page m_Page;
		private IContainer components;
		#endregion

		#region IContentEditor Members
		#region command handlers
		/// <summary>
		/// Reports every command as unavailable, so Execute, which does nothing, has no command to
		/// act on.
		/// </summary>
		public bool CanDo(CommandID cmd)
		{
			return false;
		}

		public void Execute(CommandID cmd)
		{
		}
		#endregion
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Builds a 28-pixel header docked at the top. The name box stretches between the Name
		/// label and the right-anchored Content label and drop-down, and the drop-down list only
		/// accepts its own items. The text area is added afterwards by InitTextArea.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.cbContentType = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.Controls.Add(this.cbContentType);
			this.pnlHeader.Controls.Add(this.txtName);
			this.pnlHeader.Controls.Add(this.label2);
			this.pnlHeader.Controls.Add(this.label1);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(330, 28);
			this.pnlHeader.TabIndex = 0;
			// 
			// cbContentType
			// 
			this.cbContentType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbContentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbContentType.FormattingEnabled = true;
			this.cbContentType.Location = new System.Drawing.Point(242, 3);
			this.cbContentType.Name = "cbContentType";
			this.cbContentType.Size = new System.Drawing.Size(85, 21);
			this.cbContentType.TabIndex = 3;
			this.cbContentType.SelectedIndexChanged += new System.EventHandler(this.cbContentType_SelectedIndexChanged);
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(47, 3);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(136, 20);
			this.txtName.TabIndex = 1;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(189, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Content:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			// 
			// ccPageEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlHeader);
			this.Name = "ccPageEditor";
			this.Size = new System.Drawing.Size(330, 515);
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.ComboBox cbContentType;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		#endregion
	}
}
