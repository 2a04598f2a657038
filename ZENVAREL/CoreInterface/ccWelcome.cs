/*
 * Shows the trial-status panel of a welcome dialog. Three properties hold the trial length, the
 * days left and whether an extension was already granted. Each setter stores its value and calls
 * UpdateControls, which redraws the bar, the labels and the extension and close buttons from all
 * three values together. A banner click opens the home page through a service looked up at click
 * time, and the other buttons forward to internal events through EventHelper.Dispatch.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.Properties;
using ZENVAREL.Services;
using ZENVAREL.Shell;

namespace ZENVAREL.CoreInterface
{
    /// <summary>
    /// Trial welcome panel. Setting TrialLength, Remaining or ExtendedTrial refreshes the display
    /// at once, and each button only raises an event for the host to handle.
    /// </summary>
    public class ccWelcome : UserControl
    {
		#region Private Fields

		/// <summary>
		/// True once an extension has been granted; it only decides whether the extension button is
		/// offered.
		/// </summary>
		private bool m_bExtendedTrial;

		private IContainer components;

		private PictureBox pictureBox1;

		private PictureBox pbWebBanner;

		private Button bttnRequestTrialExtension;

		private Button bttnClose;

		private Button bttnBuyNow;

		private Button bttnEnterKey;

		private ProgressBar pbTrialRemains;

		private Label lblTrialExpiresWarning;

		private Label lblRegister;

		private Label lblTrialDuration;

		private Label lblMinValue;

		private Label lblThanks;

		private Label lblTrialPeriodRemaining;

		/// <summary>
		/// These defaults of 5 days left out of 30 are not drawn by the constructor, so the
		/// designer's texts show until a setter runs.
		/// </summary>
		private int m_nRemain = 5;

		private int m_nTrialLength = 30;

		#endregion Private Fields

		#region Constructors

		public ccWelcome()
        {
            InitializeComponent();
        }

		#endregion Constructors

		#region Public Properties

		public int TrialLength
        {
            get
            {
                return this.m_nTrialLength;
            }
            set
            {
                this.m_nTrialLength = value;
                this.UpdateControls();
            }
        }

        /// <summary>
        /// Every set redraws at once, so when both values change, set TrialLength first: Remaining
        /// 40 while TrialLength is still 30 is rejected by the bar.
        /// </summary>
        public int Remaining
        {
            get
            {
                return this.m_nRemain;
            }
            set
            {
                this.m_nRemain = value;
                this.UpdateControls();
            }
        }

        public bool ExtendedTrial
        {
            get
            {
                return this.m_bExtendedTrial;
            }
            set
            {
                this.m_bExtendedTrial = value;
                this.UpdateControls();
            }
        }

		#endregion Public Properties

		#region Public Events

		internal event EventHandler BuyNow;

		internal event EventHandler RequestTrialExtension;

		internal event EventHandler EnterLicense;

		/// <summary>
		/// bttnClose raises Continue both during and after the trial, so a handler tells the two
		/// apart by the button's DialogResult, Cancel or Abort.
		/// </summary>
		internal event EventHandler Continue;

		#endregion Public Events

		#region Private Members

		private void UpdateControls()
        {
            // Maximum is set before Value so that Value is checked against the new range.
            this.pbTrialRemains.Maximum = this.m_nTrialLength;
            // The label under the right end of the bar shows TrialLength, matching Maximum, while
            // the left label keeps the designer's 0.
            this.lblTrialDuration.Text = this.m_nTrialLength.ToString();
            // A negative Remaining shows as an empty bar. Remaining must not exceed TrialLength,
            // or ProgressBar rejects the value.
            this.pbTrialRemains.Value = Math.Max(this.m_nRemain, 0);
            // Zero or fewer days means the trial is over: the countdown is replaced by the end
            // message and the bar and its labels are hidden.
            if (this.m_nRemain <= 0)
            {
                this.lblTrialPeriodRemaining.Text = Resources.RMD_TrialEnd;
                bttnClose.Text = Resources.RMD_TrialQuit;
                lblMinValue.Visible = false;
                pbTrialRemains.Visible = false;
                lblTrialDuration.Visible = false;
                // The close button now returns Abort instead of the designer's Cancel, so the host
                // dialog can tell quitting from continuing the trial.
                bttnClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            else
            {
                // This branch only sets the text, so controls hidden by an earlier ended trial
                // stay hidden and keep the quit text and Abort result.
                this.lblTrialPeriodRemaining.Text = string.Format(Resources.RMD_TrialRemain, this.m_nRemain);
            }

            // The extension can be requested only once, and only near the end: with Remaining at 2
            // or less and ExtendedTrial false the button shows, so 3 days left hides it.
            this.bttnRequestTrialExtension.Enabled = !m_bExtendedTrial && m_nRemain <= 2;
            this.bttnRequestTrialExtension.Visible = !m_bExtendedTrial && m_nRemain <= 2;
        }
        #endregion

        #region Control Event Handlers

        private void pbWebBanner_Click(object sender, EventArgs e)
        {
            // The web destinations service is fetched only when the banner is clicked, and its
            // home page is opened with the tag "welcome".
            AppServices.Require(delegate (Persistence.IWebDestinations wd)
            {
                Shell.WebBrowser.ShowUrl(wd.HomePage, "welcome");
            });
        }

        private void bttnBuyNow_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(BuyNow, this);
        }

        private void bttnRequestTrialExtension_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(RequestTrialExtension, this);
        }

        private void bttnEnterKey_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(EnterLicense, this);
        }

        private void bttnClose_Click(object sender, EventArgs e)
        {
            EventHelper.Dispatch(Continue, this);
        }
		#endregion Control Event Handlers

		#region Windows Control Stuff

		/// <summary>
		/// components is disposed only when disposing is true; child controls in Controls are
		/// disposed by base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Bar Maximum 30, the label texts and bttnClose's Cancel result set here are what
        /// UpdateControls later overrides.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbWebBanner = new System.Windows.Forms.PictureBox();
            this.bttnRequestTrialExtension = new System.Windows.Forms.Button();
            this.bttnClose = new System.Windows.Forms.Button();
            this.bttnBuyNow = new System.Windows.Forms.Button();
            this.bttnEnterKey = new System.Windows.Forms.Button();
            this.pbTrialRemains = new System.Windows.Forms.ProgressBar();
            this.lblTrialExpiresWarning = new System.Windows.Forms.Label();
            this.lblRegister = new System.Windows.Forms.Label();
            this.lblTrialDuration = new System.Windows.Forms.Label();
            this.lblMinValue = new System.Windows.Forms.Label();
            this.lblThanks = new System.Windows.Forms.Label();
            this.lblTrialPeriodRemaining = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWebBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::ZENVAREL.Properties.Resources.Secure_Ok;
            this.pictureBox1.Location = new System.Drawing.Point(9, 146);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // pbWebBanner
            // 
            this.pbWebBanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pbWebBanner.BackColor = System.Drawing.Color.Transparent;
            this.pbWebBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbWebBanner.ErrorImage = global::ZENVAREL.Properties.Resources.DefaultBanner;
            this.pbWebBanner.InitialImage = global::ZENVAREL.Properties.Resources.DefaultBanner;
            this.pbWebBanner.Location = new System.Drawing.Point(15, 252);
            this.pbWebBanner.Name = "pbWebBanner";
            this.pbWebBanner.Size = new System.Drawing.Size(627, 80);
            this.pbWebBanner.TabIndex = 16;
            this.pbWebBanner.TabStop = false;
            this.pbWebBanner.Click += new System.EventHandler(this.pbWebBanner_Click);
            // 
            // bttnRequestTrialExtension
            // 
            this.bttnRequestTrialExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnRequestTrialExtension.Image = global::ZENVAREL.Properties.Resources.ExtendTrial;
            this.bttnRequestTrialExtension.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnRequestTrialExtension.Location = new System.Drawing.Point(227, 204);
            this.bttnRequestTrialExtension.Name = "bttnRequestTrialExtension";
            this.bttnRequestTrialExtension.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnRequestTrialExtension.Size = new System.Drawing.Size(202, 42);
            this.bttnRequestTrialExtension.TabIndex = 12;
            this.bttnRequestTrialExtension.Text = "Request Trial Extension";
            this.bttnRequestTrialExtension.UseVisualStyleBackColor = true;
            this.bttnRequestTrialExtension.Click += new System.EventHandler(this.bttnRequestTrialExtension_Click);
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnClose.Image = global::ZENVAREL.Properties.Resources.TryNow;
            this.bttnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnClose.Location = new System.Drawing.Point(439, 204);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnClose.Size = new System.Drawing.Size(202, 42);
            this.bttnClose.TabIndex = 13;
            this.bttnClose.Text = "Try MegunoLink Pro";
            this.bttnClose.UseVisualStyleBackColor = true;
            this.bttnClose.Click += new System.EventHandler(this.bttnClose_Click);
            // 
            // bttnBuyNow
            // 
            this.bttnBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnBuyNow.Image = global::ZENVAREL.Properties.Resources.BuyNow;
            this.bttnBuyNow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnBuyNow.Location = new System.Drawing.Point(15, 204);
            this.bttnBuyNow.Name = "bttnBuyNow";
            this.bttnBuyNow.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnBuyNow.Size = new System.Drawing.Size(202, 42);
            this.bttnBuyNow.TabIndex = 14;
            this.bttnBuyNow.Text = "Buy MegunoLink Pro Now";
            this.bttnBuyNow.UseVisualStyleBackColor = true;
            this.bttnBuyNow.Click += new System.EventHandler(this.bttnBuyNow_Click);
            // 
            // bttnEnterKey
            // 
            this.bttnEnterKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnEnterKey.Image = global::ZENVAREL.Properties.Resources.EnterRegistrationKey;
            this.bttnEnterKey.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnEnterKey.Location = new System.Drawing.Point(440, 42);
            this.bttnEnterKey.Name = "bttnEnterKey";
            this.bttnEnterKey.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.bttnEnterKey.Size = new System.Drawing.Size(202, 42);
            this.bttnEnterKey.TabIndex = 15;
            this.bttnEnterKey.Text = "Enter License Information";
            this.bttnEnterKey.UseVisualStyleBackColor = true;
            this.bttnEnterKey.Click += new System.EventHandler(this.bttnEnterKey_Click);
            // 
            // pbTrialRemains
            // 
            this.pbTrialRemains.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbTrialRemains.Location = new System.Drawing.Point(440, 91);
            this.pbTrialRemains.Maximum = 30;
            this.pbTrialRemains.Name = "pbTrialRemains";
            this.pbTrialRemains.Size = new System.Drawing.Size(202, 23);
            this.pbTrialRemains.TabIndex = 11;
            // 
            // lblTrialExpiresWarning
            // 
            this.lblTrialExpiresWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrialExpiresWarning.Location = new System.Drawing.Point(47, 146);
            this.lblTrialExpiresWarning.Name = "lblTrialExpiresWarning";
            this.lblTrialExpiresWarning.Size = new System.Drawing.Size(548, 49);
            this.lblTrialExpiresWarning.TabIndex = 5;
            this.lblTrialExpiresWarning.Text = "Note: You will not be able to use MegunoLink Pro after the trial period is finish" +
    "ed unless you purchase a license through our secure website.";
            // 
            // lblRegister
            // 
            this.lblRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegister.Location = new System.Drawing.Point(6, 45);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new System.Drawing.Size(350, 35);
            this.lblRegister.TabIndex = 6;
            this.lblRegister.Text = "If you have already purchased MegunoLink Pro, please enter the registration info" +
    "rmation you received now.";
            // 
            // lblTrialDuration
            // 
            this.lblTrialDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTrialDuration.AutoSize = true;
            this.lblTrialDuration.Location = new System.Drawing.Point(626, 117);
            this.lblTrialDuration.Name = "lblTrialDuration";
            this.lblTrialDuration.Size = new System.Drawing.Size(19, 13);
            this.lblTrialDuration.TabIndex = 7;
            this.lblTrialDuration.Text = "30";
            this.lblTrialDuration.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMinValue
            // 
            this.lblMinValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMinValue.AutoSize = true;
            this.lblMinValue.Location = new System.Drawing.Point(437, 117);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Size = new System.Drawing.Size(13, 13);
            this.lblMinValue.TabIndex = 8;
            this.lblMinValue.Text = "0";
            // 
            // lblThanks
            // 
            this.lblThanks.AutoSize = true;
            this.lblThanks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThanks.Location = new System.Drawing.Point(6, 8);
            this.lblThanks.Name = "lblThanks";
            this.lblThanks.Size = new System.Drawing.Size(206, 15);
            this.lblThanks.TabIndex = 9;
            this.lblThanks.Text = "Thank you for trying MegunoLink Pro";
            // 
            // lblTrialPeriodRemaining
            // 
            this.lblTrialPeriodRemaining.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrialPeriodRemaining.ForeColor = System.Drawing.Color.Red;
            this.lblTrialPeriodRemaining.Location = new System.Drawing.Point(6, 91);
            this.lblTrialPeriodRemaining.Name = "lblTrialPeriodRemaining";
            this.lblTrialPeriodRemaining.Size = new System.Drawing.Size(499, 27);
            this.lblTrialPeriodRemaining.TabIndex = 10;
            this.lblTrialPeriodRemaining.Text = "Trial period remaining: 30 days";
            // 
            // ccWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbWebBanner);
            this.Controls.Add(this.bttnRequestTrialExtension);
            this.Controls.Add(this.bttnClose);
            this.Controls.Add(this.bttnBuyNow);
            this.Controls.Add(this.bttnEnterKey);
            this.Controls.Add(this.pbTrialRemains);
            this.Controls.Add(this.lblTrialExpiresWarning);
            this.Controls.Add(this.lblRegister);
            this.Controls.Add(this.lblTrialDuration);
            this.Controls.Add(this.lblMinValue);
            this.Controls.Add(this.lblThanks);
            this.Controls.Add(this.lblTrialPeriodRemaining);
            this.Name = "ccWelcome";
            this.Size = new System.Drawing.Size(650, 340);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWebBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Control Stuff
    }
}
