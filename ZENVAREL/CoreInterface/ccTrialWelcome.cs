/*
 * A WinForms user control that serves as an IReminderPage and shows the trial status with buy,
 * enter-license, request-extension and continue buttons plus three web links. It does no licensing
 * work itself: every button click and link click becomes a public event raised through
 * EventHelper.Dispatch, and the host decides what happens next. The host passes state in through
 * the TrialLength, Remaining, ExtendedTrial and HasSignedUpForNewsletter setters. Each setter
 * stores its value and calls UpdateControls, which rewrites the remaining-days label, the close
 * button and the visibility of the extension button. The constructor only builds the controls, so
 * the designer texts stay on screen until the host calls one of these setters.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using ZENVAREL.Services;
using ZENVAREL.Properties;

namespace ZENVAREL.CoreInterface
{
	/// <summary>
	/// The screen you see when you start for the first time up and for the first 30 days
	/// </summary>
	sealed public class ccTrialWelcome : UserControl, IReminderPage
	{
		#region Member data
		/// <summary>
		/// Days left in the trial. UpdateControls treats zero or any negative value as an ended
		/// trial. The starting value of 5 shows only after some setter calls UpdateControls.
		/// </summary>
		int m_nRemain = 5;
		/// <summary>
		/// Stored and returned by TrialLength. UpdateControls does not read this value.
		/// </summary>
		int m_nTrialLength = 30;
		/// <summary>
		/// When true, UpdateControls hides the extension button whatever the remaining-days count.
		/// </summary>
		bool m_bExtendedTrial;
		bool m_bHasSignedUpForNewsletter;
		#endregion

		#region Controls
		/// <summary>
		/// Designer container that Dispose releases. InitializeComponent never assigns it here, so
		/// it stays null and the null check in Dispose skips it.
		/// </summary>
		private IContainer components;
		private PictureBox pbTrialExpires;
		private Button bttnRequestTrialExtension;
		private Button bttnClose;
		private Button bttnBuyNow;
		private Button bttnEnterKey;
		private Label lblRegister;
		private Label lblThanks;
		private Label lblTrialPeriodRemaining;
		private Label lblMoreInformation;
		private PictureBox pbWeb;
		private LinkLabel llGettingStarted;
		private LinkLabel llForum;
		private LinkLabel llOnlineDocumentation;
		private PictureBox pictureBox1;
		#endregion

		/// <summary>
		/// Default constructor
		/// </summary>
		public ccTrialWelcome ()
			{
			// Builds and places the child controls only. Nothing is refreshed from the fields
			// until a property setter runs.
			InitializeComponent ();
			}

		/// <summary>
		/// The length of the trial period
		/// </summary>
		public int TrialLength
		{
			get { return m_nTrialLength; }
			set
				{
				// Setting this property also triggers a full refresh, even though the refresh does
				// not use the length.
				m_nTrialLength = value;
				UpdateControls ();
				}
		}

		/// <summary>
		/// The number of days remaining in the trial.
		/// </summary>
		public int Remaining
		{
			get { return m_nRemain; }
			set
				{
                // This is the value that drives UpdateControls. For example, 0 switches the page
                // into the ended-trial state, and 2 shows the extension button.
                m_nRemain = value;
                UpdateControls ();
				}
		}
		
		/// <summary>
		/// Indicate whether the trial period has been extended
		/// </summary>
		public bool ExtendedTrial
		{
			get { return m_bExtendedTrial; }
			set
				{
				// The refresh runs right away, so setting this to true after Remaining hides an
				// extension button that is already visible.
				m_bExtendedTrial = value;
				UpdateControls ();
				}
		}

        /// <summary>
        /// Indicate whether the user signed up for the newsletter
        /// </summary>
        public bool HasSignedUpForNewsletter
        {
            get { return m_bHasSignedUpForNewsletter; }
            set
            {
                // Stored for the host to read back. UpdateControls does not change any control
                // based on it.
                m_bHasSignedUpForNewsletter = value;
                UpdateControls();
            }
        }

		#region Events
		/// <summary>
		/// The 'Buy' button was pressed
		/// </summary>
		public event EventHandler BuyNow;

		/// <summary>
		/// An extension of the trial period was requested
		/// </summary>
		public event EventHandler RequestTrialExtension;
		
		/// <summary>
		/// The 'Enter registration information' button was pressed
		/// </summary>
		public event EventHandler EnterLicense;

		/// <summary>
		/// The 'Continue' button was pressed
		/// </summary>
		public event EventHandler Continue;
		#endregion

		#region Events
		/// <summary>
		/// The user has signed up for the newsletter
		/// </summary>
		public event EventHandler<EventValueArgs<Subscriber>> Subscribe;
		#endregion

		private void RaiseSubscribe ( Subscriber NewSubscriber )
			{
			// Passes NewSubscriber to Dispatch along with the Subscribe event. Listeners receive
			// it typed as EventValueArgs<Subscriber>.
			EventHelper.Dispatch ( Subscribe, this, NewSubscriber );
			}

		/// <summary>
		/// A uri to visit was requested
		/// </summary>
		public event EventHandler<EventValueArgs<Uri>> VisitWebsite;

		/// <summary>
		/// Set the keyboard focus to the default controls
		/// </summary>
		public void SetFocus ()
			{
			// Puts the buy button under the keyboard focus, so pressing Enter or Space right after
			// this call activates the purchase path.
			this.bttnBuyNow.Focus ();
			}

		/// <summary>
		/// Finalise the looks of the controls
		/// </summary>
		void UpdateControls ()
			{
			// Zero and negative counts both count as an ended trial, so a caller that lets the
			// count go below zero still gets the end-of-trial page.
			if ( m_nRemain <= 0 )
				{
				this.lblTrialPeriodRemaining.Text = Resources.RMD_TrialEnd;
				this.bttnClose.Text = Resources.RMD_TrialQuit;
				// Changes the close button's result from the designer's Cancel to Abort. A modal
				// form hosting this page then closes with Abort, which lets the caller tell
				// quitting after expiry apart from continuing the trial.
				this.bttnClose.DialogResult = DialogResult.Abort;
				}
			else
				{
				// The resource string is used as a format pattern, and m_nRemain fills its first
				// placeholder. This branch sets only the label, so the close button keeps the text
				// and DialogResult it already has.
				this.lblTrialPeriodRemaining.Text =
					String.Format ( Resources.RMD_TrialRemain, m_nRemain );
				}

            // The button shows only when no extension has been granted and two or fewer days
            // remain. With 3 days left and no extension it is hidden. With 2 days, or with 0, it
            // is shown. Once ExtendedTrial is true it stays hidden at any count.
            this.bttnRequestTrialExtension.Visible = !m_bExtendedTrial && !( m_nRemain > 2 );
			// Re-enables the close button on every refresh, whichever branch ran above.
			this.bttnClose.Enabled = true;
			}

		/// <summary>
		/// The 'buy' button was pressed
		/// </summary>
		private void bttnBuyNow_Click ( object sender, EventArgs e )
			{
			// Each click handler only forwards to its event. The host receives this control as the
			// sender and plain EventArgs.
			EventHelper.Dispatch ( BuyNow , this );
			}

		/// <summary>
		/// The 'Request extension for the trial period' button was pressed
		/// </summary>
		private void bttnRequestTrialExtension_Click ( object sender, EventArgs e )
			{
			EventHelper.Dispatch ( RequestTrialExtension, this );
			}

		/// <summary>
		/// The 'Activate' button was pressed
		/// </summary>
		private void bttnEnterKey_Click ( object sender, EventArgs e )
			{
			EventHelper.Dispatch ( EnterLicense, this );
			}

		/// <summary>
		/// The 'Continue' button was pressed
		/// </summary>
		private void bttnClose_Click ( object sender, EventArgs e )
			{
			// Raises Continue. Because the button also has a DialogResult, clicking it inside a
			// modal form closes that form as well. The form closes with Cancel, or with Abort once
			// the trial has ended.
			EventHelper.Dispatch ( Continue, this );
			}

        /// <summary>
        /// The 'Getting Started Guide' link was clicked
        /// </summary>
        private void llGettingStarted_LinkClicked ( object sender, LinkLabelLinkClickedEventArgs e )
            {
            // The lambda receives the IWebDestinations instance that Require supplies. It looks up
            // the getting-started address by its CustomUrlNames key and raises VisitWebsite with
            // that Uri, so the host decides how the page is opened.
            AppServices.Require<IWebDestinations> ( wd =>
                EventHelper.Dispatch ( VisitWebsite , this , wd.Find ( CustomUrlNames.GettingStartedWithEvbeRex ) ) );
            }

		/// <summary>
		/// The 'Forum' link was clicked
		/// </summary>
		private void llForum_LinkClicked ( object sender, LinkLabelLinkClickedEventArgs e )
			{
			// Works like the getting-started link, except that the Uri comes straight from the
			// service's ForumPage property rather than from a named lookup.
			AppServices.Require<IWebDestinations> ( wd =>
				EventHelper.Dispatch ( VisitWebsite , this , wd.ForumPage ) );
			}

        /// <summary>
        /// The 'Online documentation' link was clicked
        /// </summary>
        private void llOnlineDocumentation_LinkClicked ( object sender, LinkLabelLinkClickedEventArgs e )
            {
            // Raises VisitWebsite with the service's DocumentationHomePage Uri, following the same
            // pattern as the other two links.
            AppServices.Require<IWebDestinations> ( wd =>
                EventHelper.Dispatch ( VisitWebsite , this , wd.DocumentationHomePage ) );
            }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
			{
			// Managed components are released only on an explicit Dispose call, not when disposing
			// is false during finalization.
			if ( disposing && ( components != null ) )
				{
				components.Dispose ();
				}
			// The base call still has to run afterwards so the control and its child controls are
			// torn down.
			base.Dispose ( disposing );
			}

		#region Component Designer generated code
		private void InitializeComponent ()
			{
			// All child controls are created before any property is set, because the later
			// sections refer to one another through the fields.
			this.pbTrialExpires = new System.Windows.Forms.PictureBox ();
			this.bttnRequestTrialExtension = new System.Windows.Forms.Button ();
			this.bttnClose = new System.Windows.Forms.Button ();
			this.bttnBuyNow = new System.Windows.Forms.Button ();
			this.bttnEnterKey = new System.Windows.Forms.Button ();
			this.lblRegister = new System.Windows.Forms.Label ();
			this.lblThanks = new System.Windows.Forms.Label ();
			this.lblTrialPeriodRemaining = new System.Windows.Forms.Label ();
			this.lblMoreInformation = new System.Windows.Forms.Label ();
			this.pbWeb = new System.Windows.Forms.PictureBox ();
			this.llGettingStarted = new System.Windows.Forms.LinkLabel ();
			this.llForum = new System.Windows.Forms.LinkLabel ();
			this.llOnlineDocumentation = new System.Windows.Forms.LinkLabel ();
			this.pictureBox1 = new System.Windows.Forms.PictureBox ();
			( (System.ComponentModel.ISupportInitialize) ( this.pbTrialExpires ) ).BeginInit ();
			( (System.ComponentModel.ISupportInitialize) ( this.pbWeb ) ).BeginInit ();
			( (System.ComponentModel.ISupportInitialize) ( this.pictureBox1 ) ).BeginInit ();
			// Layout is suspended while the controls are configured. This avoids a layout pass
			// after every property change.
			this.SuspendLayout ();
			// 
			// pbTrialExpires
			// 
			this.pbTrialExpires.BackgroundImage = Resources.Secure_Ok;
			// The three 32×32 picture boxes sit at x 9 and line up with the text rows at y 55, 152
			// and 295.
			this.pbTrialExpires.Location = new System.Drawing.Point ( 9, 55 );
			this.pbTrialExpires.Name = "pbTrialExpires";
			this.pbTrialExpires.Size = new System.Drawing.Size ( 32, 32 );
			this.pbTrialExpires.TabIndex = 17;
			this.pbTrialExpires.TabStop = false;
			// 
			// bttnRequestTrialExtension
			// 
			this.bttnRequestTrialExtension.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			// The four action buttons share x 439, a size of 202×42, and a Top|Right anchor, so
			// they move together when the control is resized.
			this.bttnRequestTrialExtension.Image = Resources.ExtendTrial;
			this.bttnRequestTrialExtension.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bttnRequestTrialExtension.Location = new System.Drawing.Point ( 439, 247 );
			this.bttnRequestTrialExtension.Name = "bttnRequestTrialExtension";
			this.bttnRequestTrialExtension.Padding = new System.Windows.Forms.Padding ( 10, 0, 0, 0 );
			this.bttnRequestTrialExtension.Size = new System.Drawing.Size ( 202, 42 );
			this.bttnRequestTrialExtension.TabIndex = 8;
			this.bttnRequestTrialExtension.Text = "Request Trial Extension";
			this.bttnRequestTrialExtension.UseVisualStyleBackColor = true;
			this.bttnRequestTrialExtension.Click += new System.EventHandler ( this.bttnRequestTrialExtension_Click );
			// 
			// bttnClose
			// 
			this.bttnClose.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			// This designer default is what UpdateControls replaces with Abort when no days
			// remain.
			this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnClose.Image = Resources.TryNow;
			this.bttnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bttnClose.Location = new System.Drawing.Point ( 439, 295 );
			this.bttnClose.Name = "bttnClose";
			this.bttnClose.Padding = new System.Windows.Forms.Padding ( 10, 0, 0, 0 );
			this.bttnClose.Size = new System.Drawing.Size ( 202, 42 );
			this.bttnClose.TabIndex = 9;
			this.bttnClose.Text = "Try MegunoLink Pro";
			this.bttnClose.UseVisualStyleBackColor = true;
			this.bttnClose.Click += new System.EventHandler ( this.bttnClose_Click );
			// 
			// bttnBuyNow
			// 
			this.bttnBuyNow.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.bttnBuyNow.Image = Resources.BuyNow;
			this.bttnBuyNow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// Buy is the top button, with tab index 2, and SetFocus targets it as the default
			// control.
			this.bttnBuyNow.Location = new System.Drawing.Point ( 439, 45 );
			this.bttnBuyNow.Name = "bttnBuyNow";
			this.bttnBuyNow.Padding = new System.Windows.Forms.Padding ( 10, 0, 0, 0 );
			this.bttnBuyNow.Size = new System.Drawing.Size ( 202, 42 );
			this.bttnBuyNow.TabIndex = 2;
			this.bttnBuyNow.Text = "Buy MegunoLink Pro Now";
			this.bttnBuyNow.UseVisualStyleBackColor = true;
			this.bttnBuyNow.Click += new System.EventHandler ( this.bttnBuyNow_Click );
			// 
			// bttnEnterKey
			// 
			this.bttnEnterKey.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.bttnEnterKey.Image = Resources.EnterRegistrationKey;
			this.bttnEnterKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bttnEnterKey.Location = new System.Drawing.Point ( 439, 93 );
			this.bttnEnterKey.Name = "bttnEnterKey";
			this.bttnEnterKey.Padding = new System.Windows.Forms.Padding ( 10, 0, 0, 0 );
			this.bttnEnterKey.Size = new System.Drawing.Size ( 202, 42 );
			this.bttnEnterKey.TabIndex = 3;
			this.bttnEnterKey.Text = "Enter License Information";
			this.bttnEnterKey.UseVisualStyleBackColor = true;
			this.bttnEnterKey.Click += new System.EventHandler ( this.bttnEnterKey_Click );
			// 
			// lblRegister
			// 
			this.lblRegister.Font = new System.Drawing.Font ( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblRegister.Location = new System.Drawing.Point ( 48, 55 );
			this.lblRegister.Name = "lblRegister";
			this.lblRegister.Size = new System.Drawing.Size ( 385, 32 );
			this.lblRegister.TabIndex = 1;
			this.lblRegister.Text = "If you have already purchased MegunoLink Pro, please enter the registration information you received now.";
			// 
			// lblThanks
			// 
			this.lblThanks.AutoSize = true;
			this.lblThanks.Font = new System.Drawing.Font ( "Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblThanks.Location = new System.Drawing.Point ( 5, 12 );
			this.lblThanks.Name = "lblThanks";
			this.lblThanks.Size = new System.Drawing.Size ( 319, 24 );
			this.lblThanks.TabIndex = 0;
			this.lblThanks.Text = "Thank you for trying MegunoLink Pro";
			// 
			// lblTrialPeriodRemaining
			// 
			this.lblTrialPeriodRemaining.Font = new System.Drawing.Font ( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblTrialPeriodRemaining.ForeColor = System.Drawing.Color.Red;
			this.lblTrialPeriodRemaining.Location = new System.Drawing.Point ( 51, 295 );
			this.lblTrialPeriodRemaining.Name = "lblTrialPeriodRemaining";
			this.lblTrialPeriodRemaining.Size = new System.Drawing.Size ( 380, 41 );
			this.lblTrialPeriodRemaining.TabIndex = 10;
			this.lblTrialPeriodRemaining.Text = "Trial period remaining: 30 days";
			// 
			// lblMoreInformation
			// 
			this.lblMoreInformation.Font = new System.Drawing.Font ( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.lblMoreInformation.Location = new System.Drawing.Point ( 48, 152 );
			this.lblMoreInformation.Name = "lblMoreInformation";
			this.lblMoreInformation.Size = new System.Drawing.Size ( 385, 20 );
			this.lblMoreInformation.TabIndex = 4;
			this.lblMoreInformation.Text = "You'll find lots more information about MegunoLink on our website:";
			// 
			// pbWeb
			// 
			this.pbWeb.BackgroundImage = Resources.Website;
			this.pbWeb.Location = new System.Drawing.Point ( 9, 152 );
			this.pbWeb.Name = "pbWeb";
			this.pbWeb.Size = new System.Drawing.Size ( 32, 32 );
			this.pbWeb.TabIndex = 17;
			this.pbWeb.TabStop = false;
			// 
			// llGettingStarted
			// 
			this.llGettingStarted.AutoSize = true;
			// LinkArea takes a start index and a length in characters of Text. Only that span of
			// text is clickable. If Text changes, the two numbers must be updated to match, or the
			// link covers the wrong words.
			this.llGettingStarted.LinkArea = new System.Windows.Forms.LinkArea ( 16, 21 );
			this.llGettingStarted.Location = new System.Drawing.Point ( 69, 179 );
			this.llGettingStarted.Name = "llGettingStarted";
			this.llGettingStarted.Size = new System.Drawing.Size ( 345, 17 );
			this.llGettingStarted.TabIndex = 5;
			this.llGettingStarted.TabStop = true;
			this.llGettingStarted.Text = "• Check out our Getting Started Guide for tips on Arduino integration";
			this.llGettingStarted.UseCompatibleTextRendering = true;
			this.llGettingStarted.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler ( this.llGettingStarted_LinkClicked );
			// 
			// llForum
			// 
			this.llForum.AutoSize = true;
			this.llForum.LinkArea = new System.Windows.Forms.LinkArea ( 2, 15 );
			this.llForum.Location = new System.Drawing.Point ( 69, 200 );
			this.llForum.Name = "llForum";
			this.llForum.Size = new System.Drawing.Size ( 213, 17 );
			this.llForum.TabIndex = 6;
			this.llForum.TabStop = true;
			this.llForum.Text = "• Visit our forum and join in the discussion";
			this.llForum.UseCompatibleTextRendering = true;
			this.llForum.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler ( this.llForum_LinkClicked );
			// 
			// llOnlineDocumentation
			// 
			this.llOnlineDocumentation.AutoSize = true;
			// The forum and documentation labels follow the same rule: their LinkArea values are
			// tied to the exact character positions in their Text.
			this.llOnlineDocumentation.LinkArea = new System.Windows.Forms.LinkArea ( 21, 30 );
			this.llOnlineDocumentation.Location = new System.Drawing.Point ( 69, 224 );
			this.llOnlineDocumentation.Name = "llOnlineDocumentation";
			this.llOnlineDocumentation.Size = new System.Drawing.Size ( 212, 17 );
			this.llOnlineDocumentation.TabIndex = 7;
			this.llOnlineDocumentation.TabStop = true;
			this.llOnlineDocumentation.Text = "• Take a look at our online documentation";
			this.llOnlineDocumentation.UseCompatibleTextRendering = true;
			this.llOnlineDocumentation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler ( this.llOnlineDocumentation_LinkClicked );
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = Resources.Calendar;
			this.pictureBox1.Location = new System.Drawing.Point ( 9, 295 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size ( 32, 32 );
			this.pictureBox1.TabIndex = 17;
			this.pictureBox1.TabStop = false;
			// 
			// ccTrialWelcome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// Controls added first sit at the front of the z-order. Overlapping controls therefore
			// draw with the links on top and the remaining-days label at the back.
			this.Controls.Add ( this.llOnlineDocumentation );
			this.Controls.Add ( this.llForum );
			this.Controls.Add ( this.llGettingStarted );
			this.Controls.Add ( this.pictureBox1 );
			this.Controls.Add ( this.pbWeb );
			this.Controls.Add ( this.pbTrialExpires );
			this.Controls.Add ( this.bttnRequestTrialExtension );
			this.Controls.Add ( this.bttnClose );
			this.Controls.Add ( this.bttnBuyNow );
			this.Controls.Add ( this.bttnEnterKey );
			this.Controls.Add ( this.lblMoreInformation );
			this.Controls.Add ( this.lblRegister );
			this.Controls.Add ( this.lblThanks );
			this.Controls.Add ( this.lblTrialPeriodRemaining );
			this.Name = "ccTrialWelcome";
			// The control is 650×340. Its right edge leaves room for the 202-pixel buttons that
			// start at x 439.
			this.Size = new System.Drawing.Size ( 650, 340 );
			( (System.ComponentModel.ISupportInitialize) ( this.pbTrialExpires ) ).EndInit ();
			( (System.ComponentModel.ISupportInitialize) ( this.pbWeb ) ).EndInit ();
			( (System.ComponentModel.ISupportInitialize) ( this.pictureBox1 ) ).EndInit ();
			// Passing false resumes layout without running a pending layout pass immediately.
			this.ResumeLayout ( false );
			// The explicit PerformLayout then applies the anchors and auto-sizing in a single pass
			// once every control is configured.
			this.PerformLayout ();
			}
		#endregion
		}
}
