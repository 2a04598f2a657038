/*
 * Shows a trial welcome page that collects a first name and e-mail address and hands every button
 * press to the host as an event. The text boxes are bound to Settings.Default, so saved details
 * reappear and edits reach the settings object at once. Three validity flags are refreshed in the
 * constructor, on each keystroke and when a box loses focus, and UpdateControls turns them into
 * the sign-up button's enabled state. A sign-up click checks the entries again, saves the settings
 * and raises Subscribe with a Subscriber built from the box texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZENVAREL.Persistence;
using ZENVAREL.Services;
using ZENVAREL.Shell;
using ZENVAREL.Properties;
using WebBrowser = ZENVAREL.Shell.WebBrowser;

namespace ZENVAREL.CoreInterface
{
	/// <summary>
	/// Trial welcome page. It does no subscribing or purchasing itself: each button raises an event
	/// for the host, and Subscribe carries the entered names and address.
	/// </summary>
	public sealed class ccEmailWelcome : UserControl, IReminderPage
	{
        bool m_bExtendedTrial = false;
        int m_nRemain = 5;
        int m_nTrialLength = 30;
        bool m_bHasSignedUpForNewsletter = false;
        /// <summary>
        /// Each flag is written by the constructor, its box's TextChanged handler and its box's
        /// Validating handler, and UpdateControls is the only reader.
        /// </summary>
        bool m_bValidFirstName = false;
        bool m_bValidLastName = false;
        bool m_bValidEmail = false;
        /// <summary>
        /// Turning this on would also need the constructor to stop hiding txtLastName and
        /// lblLastName, or the button would wait on a box the user cannot see.
        /// </summary>
        const bool c_bCaptureLastName = false;

        private IContainer components;
        private Button bttnBuyNow;
        private Button bttnEnterKey;
        private Label lblThanks;
        private TextBox txtEmailAddress;
        private TextBox txtLastName;
        private TextBox txtFirstName;
        private Label lblEmailAddress;
        private Label lblLastName;
        private Label lblFirstName;
        private Button bttnSignupForNewsletter;
        private Label lblOptOut;
        private LinkLabel llMailChimp;
        private ErrorProvider epFirstName;
        private ErrorProvider epLastName;
        private ErrorProvider epEmailAddress;
        private Label label1;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        
        public ccEmailWelcome()
		{
			InitializeComponent();
		    // This must follow InitializeComponent, which creates the boxes and fills them from
		    // Settings.Default. Details saved earlier can therefore enable sign-up straight away.
		    m_bValidFirstName = ValidationHelpers.IsValidName(txtFirstName);
		    m_bValidLastName = ValidationHelpers.IsValidName(txtLastName);
		    m_bValidEmail = ValidationHelpers.IsValidEmail(txtEmailAddress);
            UpdateControls();
            // The last name is not collected, in line with c_bCaptureLastName.
            txtLastName.Visible = false;
            lblLastName.Visible = false;
		}

		/// <summary>
		/// TrialLength, Remaining, ExtendedTrial and HasSignedUpForNewsletter let the host pass
		/// trial state in; each setter stores the value and then re-runs UpdateControls.
		/// </summary>
		public int TrialLength
		{
		    get { return m_nTrialLength; }
		    set
		    {
		        m_nTrialLength = value;
		        UpdateControls();
		    }
		}

		public int Remaining
		{
            get { return m_nRemain; }
		    set
		    {
		        m_nRemain = value;
                UpdateControls();
		    }
		}

        public bool ExtendedTrial
        {
            get { return m_bExtendedTrial; }
            set
            {
                m_bExtendedTrial = value;
                UpdateControls();
            }
        }

        public bool HasSignedUpForNewsletter
        {
            get { return m_bHasSignedUpForNewsletter; }
            set
            {
                m_bHasSignedUpForNewsletter = value;
                UpdateControls();
            }
        }

	    public event EventHandler BuyNow;
		public event EventHandler RequestTrialExtension;
		public event EventHandler EnterLicense;
        public event EventHandler Continue;
        public event EventHandler<EventValueArgs<Subscriber>> Subscribe;
        public event EventHandler<EventValueArgs<Uri>> VisitWebsite;

	    private void RaiseVisitWebsite( Uri uriDestiation )
	    {
	        VisitWebsite.Dispatch( this, uriDestiation );
	    }

        /// <summary>
        /// Example: with a valid first name and e-mail but an empty last name, the test is true
        /// &amp;&amp; true &amp;&amp; (false || true), so the button is enabled.
        /// </summary>
        private void UpdateControls()
	    {
	        // Sign-up needs a valid e-mail and first name. The last name counts only when
	        // c_bCaptureLastName is true, and since that is false, a missing last name never
	        // disables the button.
	        bttnSignupForNewsletter.Enabled = m_bValidEmail && m_bValidFirstName && (m_bValidLastName || !c_bCaptureLastName);
	    }

        private void pbWebBanner_Click(object sender, EventArgs e)
        {
			AppServices.Require<IWebDestinations>(wd => WebBrowser.ShowUrl(wd.HomePage, "web-banner"));
		}

		private void bttnBuyNow_Click(object sender, EventArgs e)
		{
			BuyNow.Dispatch(this);
		}

		private void bttnRequestTrialExtension_Click(object sender, EventArgs e)
		{
			RequestTrialExtension.Dispatch(this);
		}

		private void bttnEnterKey_Click(object sender, EventArgs e)
		{
			EnterLicense.Dispatch(this);
		}

		private void bttnClose_Click(object sender, EventArgs e)
		{
			Continue.Dispatch(this);
		}

        private void bttnSignupForNewsletter_Click(object sender, EventArgs e)
        {
            // Only emptiness is tested here; the stricter ValidationHelpers rules act earlier
            // through the button's enabled state.
            if (string.IsNullOrEmpty(txtFirstName.Text))
            {
                MessageBox.Show( "Please enter your first name" );
                txtFirstName.Focus();
                return;
            }

            // An empty address or one without "@" stops here with a message, and focus moves back
            // to the box.
            if (string.IsNullOrEmpty(txtEmailAddress.Text) || !txtEmailAddress.Text.Contains( "@" ))
            {
                MessageBox.Show( "Please enter a valid email address" );
                txtEmailAddress.Focus();
                return;
            }

            // The bindings have already copied the entries into Settings.Default, and saving here
            // persists them before the subscriber is handed on.
            Settings.Default.Save();
            // MailAddress throws FormatException on text it cannot parse, such as "a@", which
            // passes the check above. The last name is sent as the hidden box holds it, which is
            // whatever Settings.Default.LastName held.
            Subscribe.Dispatch( this, new Subscriber( new System.Net.Mail.MailAddress( txtEmailAddress.Text ), txtFirstName.Text, txtLastName.Text ) );
        }

        private void llMailChimp_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // Opens a fixed address through the shell browser helper, without the tag argument
            // that the other ShowUrl call passes.
            WebBrowser.ShowUrl( new Uri( "http://www.mailchimp.com/" ) );
        }

        private void txtFirstName_Validating( object sender, CancelEventArgs e )
        {
            m_bValidFirstName = ValidationHelpers.IsValidName( txtFirstName, epFirstName );
            // Cancelling keeps focus in the box until the name passes.
            e.Cancel = !m_bValidFirstName;
            UpdateControls();
        }

        private void txtLastName_Validating( object sender, CancelEventArgs e )
        {
            m_bValidLastName = ValidationHelpers.IsValidName(txtLastName, epLastName);
            // The box is hidden in this layout and so never takes focus, which means this handler
            // does not run and the flag comes from the constructor or TextChanged.
            e.Cancel = !m_bValidLastName;
            UpdateControls();
        }

        private void txtEmailAddress_Validating( object sender, CancelEventArgs e )
        {
            m_bValidEmail = ValidationHelpers.IsValidEmail(txtEmailAddress, epEmailAddress);
            // While Cancel is set, focus cannot move to any control whose CausesValidation is
            // true, and that is the default for the page's buttons.
            e.Cancel = !m_bValidEmail;
            UpdateControls();
        }

        private void txtEmailAddress_TextChanged(object sender, EventArgs e)
        {
            // The ErrorProvider is not used here, so the button follows each keystroke while error
            // marks are left to the Validating handler.
            m_bValidEmail = ValidationHelpers.IsValidEmail(txtEmailAddress);
            UpdateControls();
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            // Runs for the hidden box too, so a change to its bound text still refreshes the flag.
            m_bValidLastName = ValidationHelpers.IsValidName(txtLastName);
            UpdateControls();
        }

        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            m_bValidFirstName = ValidationHelpers.IsValidName(txtFirstName);
            UpdateControls();
        }

        private void ccEmailWelcome_Load(object sender, EventArgs e)
        {
            // Load runs only the first time the control is shown.
            txtFirstName.Focus();
        }

        /// <summary>
        /// Lets the host put the cursor back in the first-name box each time the page is shown
        /// again, which Load does not do.
        /// </summary>
        public void SetFocus()
        {
            txtFirstName.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the three ErrorProviders, so disposing it also removes their error
            // marks.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each text box is bound two-way to the matching Settings.Default property with
        /// OnPropertyChanged, so every edit updates the in-memory setting. The values reach disk
        /// when Save is called, as the sign-up handler does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bttnBuyNow = new Button();
            this.bttnEnterKey = new Button();
            this.lblThanks = new Label();
            this.txtEmailAddress = new TextBox();
            this.txtLastName = new TextBox();
            this.txtFirstName = new TextBox();
            this.lblEmailAddress = new Label();
            this.lblLastName = new Label();
            this.lblFirstName = new Label();
            this.bttnSignupForNewsletter = new Button();
            this.lblOptOut = new Label();
            this.llMailChimp = new LinkLabel();
            this.epFirstName = new ErrorProvider(this.components);
            this.epLastName = new ErrorProvider(this.components);
            this.epEmailAddress = new ErrorProvider(this.components);
            this.label1 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label2 = new Label();
            ((ISupportInitialize)(this.epFirstName)).BeginInit();
            ((ISupportInitialize)(this.epLastName)).BeginInit();
            ((ISupportInitialize)(this.epEmailAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // bttnBuyNow
            // 
            this.bttnBuyNow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bttnBuyNow.Image = Resources.BuyNow;
            this.bttnBuyNow.ImageAlign = ContentAlignment.MiddleLeft;
            this.bttnBuyNow.Location = new Point(439, 45);
            this.bttnBuyNow.Name = "bttnBuyNow";
            this.bttnBuyNow.Padding = new Padding(10, 0, 0, 0);
            this.bttnBuyNow.Size = new Size(202, 42);
            this.bttnBuyNow.TabIndex = 6;
            this.bttnBuyNow.Text = "Buy MegunoLink Pro Now";
            this.bttnBuyNow.UseVisualStyleBackColor = true;
            this.bttnBuyNow.Click += new EventHandler(this.bttnBuyNow_Click);
            // 
            // bttnEnterKey
            // 
            this.bttnEnterKey.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bttnEnterKey.Image = Resources.EnterRegistrationKey;
            this.bttnEnterKey.ImageAlign = ContentAlignment.MiddleLeft;
            this.bttnEnterKey.Location = new Point(439, 93);
            this.bttnEnterKey.Name = "bttnEnterKey";
            this.bttnEnterKey.Padding = new Padding(10, 0, 0, 0);
            this.bttnEnterKey.Size = new Size(202, 42);
            this.bttnEnterKey.TabIndex = 7;
            this.bttnEnterKey.Text = "Enter License Information";
            this.bttnEnterKey.UseVisualStyleBackColor = true;
            this.bttnEnterKey.Click += new EventHandler(this.bttnEnterKey_Click);
            // 
            // lblThanks
            // 
            this.lblThanks.AutoSize = true;
            this.lblThanks.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblThanks.Location = new Point(5, 12);
            this.lblThanks.Name = "lblThanks";
            this.lblThanks.Size = new Size(383, 24);
            this.lblThanks.TabIndex = 10;
            this.lblThanks.Text = "Thank you for downloading MegunoLink Pro";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.DataBindings.Add(new Binding("Text", Settings.Default, "EmailAddress", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtEmailAddress.Location = new Point(86, 259);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new Size(333, 20);
            this.txtEmailAddress.TabIndex = 5;
            this.txtEmailAddress.Text = Settings.Default.EmailAddress;
            this.txtEmailAddress.TextChanged += new EventHandler(this.txtEmailAddress_TextChanged);
            this.txtEmailAddress.Validating += new CancelEventHandler(this.txtEmailAddress_Validating);
            // 
            // txtLastName
            // 
            this.txtLastName.DataBindings.Add(new Binding("Text", Settings.Default, "LastName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtLastName.Location = new Point(86, 320);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new Size(333, 20);
            this.txtLastName.TabIndex = 3;
            this.txtLastName.Text = Settings.Default.LastName;
            this.txtLastName.Visible = false;
            this.txtLastName.TextChanged += new EventHandler(this.txtLastName_TextChanged);
            this.txtLastName.Validating += new CancelEventHandler(this.txtLastName_Validating);
            // 
            // txtFirstName
            // 
            this.txtFirstName.DataBindings.Add(new Binding("Text", Settings.Default, "FirstName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.txtFirstName.Location = new Point(86, 233);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new Size(333, 20);
            this.txtFirstName.TabIndex = 1;
            this.txtFirstName.Text = Settings.Default.FirstName;
            this.txtFirstName.TextChanged += new EventHandler(this.txtFirstName_TextChanged);
            this.txtFirstName.Validating += new CancelEventHandler(this.txtFirstName_Validating);
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.AutoSize = true;
            this.lblEmailAddress.Location = new Point(6, 262);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new Size(73, 13);
            this.lblEmailAddress.TabIndex = 4;
            this.lblEmailAddress.Text = "Email Address";
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new Point(6, 323);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new Size(58, 13);
            this.lblLastName.TabIndex = 2;
            this.lblLastName.Text = "Last Name";
            this.lblLastName.Visible = false;
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new Point(6, 236);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new Size(57, 13);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name";
            // 
            // bttnSignupForNewsletter
            // 
            this.bttnSignupForNewsletter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bttnSignupForNewsletter.Image = Resources.Email;
            this.bttnSignupForNewsletter.ImageAlign = ContentAlignment.MiddleLeft;
            this.bttnSignupForNewsletter.Location = new Point(439, 237);
            this.bttnSignupForNewsletter.Name = "bttnSignupForNewsletter";
            this.bttnSignupForNewsletter.Padding = new Padding(10, 0, 0, 0);
            this.bttnSignupForNewsletter.Size = new Size(202, 42);
            this.bttnSignupForNewsletter.TabIndex = 8;
            this.bttnSignupForNewsletter.Text = "Sign-up && Start Trial";
            this.bttnSignupForNewsletter.UseVisualStyleBackColor = true;
            this.bttnSignupForNewsletter.Click += new EventHandler(this.bttnSignupForNewsletter_Click);
            // 
            // lblOptOut
            // 
            this.lblOptOut.AutoSize = true;
            this.lblOptOut.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblOptOut.ForeColor = Color.Gray;
            this.lblOptOut.Location = new Point(83, 282);
            this.lblOptOut.Name = "lblOptOut";
            this.lblOptOut.Size = new Size(332, 15);
            this.lblOptOut.TabIndex = 15;
            this.lblOptOut.Text = "We will never share your e-mail address. We hate spam too!";
            // 
            // llMailChimp
            // 
            this.llMailChimp.AutoSize = true;
            this.llMailChimp.ForeColor = Color.Gray;
            this.llMailChimp.LinkArea = new LinkArea(22, 30);
            this.llMailChimp.Location = new Point(439, 284);
            this.llMailChimp.Name = "llMailChimp";
            this.llMailChimp.Size = new Size(172, 17);
            this.llMailChimp.TabIndex = 9;
            this.llMailChimp.TabStop = true;
            this.llMailChimp.Text = "Email list managed by MailChimp";
            this.llMailChimp.UseCompatibleTextRendering = true;
            this.llMailChimp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llMailChimp_LinkClicked);
            // 
            // epFirstName
            // 
            this.epFirstName.ContainerControl = this;
            // 
            // epLastName
            // 
            this.epLastName.ContainerControl = this;
            // 
            // epEmailAddress
            // 
            this.epEmailAddress.ContainerControl = this;
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(6, 64);
            this.label1.Name = "label1";
            this.label1.Size = new Size(427, 40);
            this.label1.TabIndex = 11;
            this.label1.Text = "Signup to our free newsletter to activate your trial and get access to our exclusive project content.";
            // 
            // label3
            // 
            this.label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(42, 148);
            this.label3.Name = "label3";
            this.label3.Size = new Size(373, 19);
            this.label3.TabIndex = 11;
            this.label3.Text = "• learn how to use MegunoLink";
            // 
            // label4
            // 
            this.label4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(42, 167);
            this.label4.Name = "label4";
            this.label4.Size = new Size(373, 19);
            this.label4.TabIndex = 11;
            this.label4.Text = "• make cool things with your Arduino and";
            // 
            // label5
            // 
            this.label5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(42, 186);
            this.label5.Name = "label5";
            this.label5.Size = new Size(373, 19);
            this.label5.TabIndex = 11;
            this.label5.Text = "• get your Arduino program working quickly";
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(6, 127);
            this.label2.Name = "label2";
            this.label2.Size = new Size(427, 40);
            this.label2.TabIndex = 11;
            this.label2.Text = "Each week you'll receive tips from our experts to help you:";
            // 
            // ccEmailWelcome
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.llMailChimp);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.txtLastName);
            this.Controls.Add(this.txtFirstName);
            this.Controls.Add(this.bttnSignupForNewsletter);
            this.Controls.Add(this.lblEmailAddress);
            this.Controls.Add(this.lblLastName);
            this.Controls.Add(this.lblFirstName);
            this.Controls.Add(this.bttnBuyNow);
            this.Controls.Add(this.lblOptOut);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bttnEnterKey);
            this.Controls.Add(this.lblThanks);
            this.Name = "ccEmailWelcome";
            this.Size = new Size(650, 340);
            this.Load += new EventHandler(this.ccEmailWelcome_Load);
            ((ISupportInitialize)(this.epFirstName)).EndInit();
            ((ISupportInitialize)(this.epLastName)).EndInit();
            ((ISupportInitialize)(this.epEmailAddress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
