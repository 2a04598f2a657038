/*
 * Shows a fixed-size reminder dialog with two choices: Buy Now opens BuyNowPage with the tag
 * "connect-0", and Continue Trial closes the form. All of the layout is built in
 * InitializeComponent, and the form owns components and disposes of it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using ZENVAREL.Properties;
using ZENVAREL.Shell;

namespace ZENVAREL.CoreInterface.Dialog
{
    /// <summary>
    /// Reminder with no coupon. Buy Now sends "connect-0", the same "connect-{value}" form with a
    /// zero discount.
    /// </summary>
    public class frmConnectionReminder : Form
    {
        private IContainer components;
        private Button bttnClose;
        private Button bttnBuyNow;
        private Panel panel1;
        private Label lblDiscountValue;
        private Panel panel2;

        public frmConnectionReminder()
        {
            InitializeComponent();
        }

        private void bttnBuyNow_Click(object sender, EventArgs e)
        {
            // The address comes from the IWebDestinations service on each click; the form does not
            // store it.
            Services.AppServices.Require<IWebDestinations>(wd => Shell.WebBrowser.ShowUrl(wd.BuyNowPage, "connect-0"));
        }

        private void bttnClose_Click(object sender, EventArgs e)
        {
            // Close also covers modeless display. When the dialog is modal, the button's
            // DialogResult.Cancel would end it anyway.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs last, so the form's own teardown follows the disposal of the
            // container.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConnectionReminder));
            this.bttnClose = new Button();
            this.bttnBuyNow = new Button();
            this.panel1 = new Panel();
            this.lblDiscountValue = new Label();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bttnClose.DialogResult = DialogResult.Cancel;
            this.bttnClose.Image = Resources.TryNow;
            this.bttnClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.bttnClose.Location = new Point(177, 121);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new Size(152, 42);
            this.bttnClose.TabIndex = 12;
            this.bttnClose.Text = "Continue Trial";
            this.bttnClose.UseVisualStyleBackColor = true;
            this.bttnClose.Click += new EventHandler(this.bttnClose_Click);
            // 
            // bttnBuyNow
            // 
            this.bttnBuyNow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bttnBuyNow.Image = Resources.BuyNow;
            this.bttnBuyNow.ImageAlign = ContentAlignment.MiddleLeft;
            this.bttnBuyNow.Location = new Point(12, 121);
            this.bttnBuyNow.Name = "bttnBuyNow";
            this.bttnBuyNow.Size = new Size(152, 42);
            this.bttnBuyNow.TabIndex = 11;
            this.bttnBuyNow.Text = "Buy Now";
            this.bttnBuyNow.UseVisualStyleBackColor = true;
            this.bttnBuyNow.Click += new EventHandler(this.bttnBuyNow_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.lblDiscountValue);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(341, 109);
            this.panel1.TabIndex = 13;
            // 
            // lblDiscountValue
            // 
            this.lblDiscountValue.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscountValue.Location = new Point(12, 2);
            this.lblDiscountValue.Name = "lblDiscountValue";
            this.lblDiscountValue.Size = new Size(317, 102);
            this.lblDiscountValue.TabIndex = 1;
            this.lblDiscountValue.Text = "Purchase MegunoLink today to:\r\n    • remove this reminder\r\n    • receive priority technical support\r\n    • support new feature development";
            this.lblDiscountValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.ControlDarkDark;
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 107);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(341, 2);
            this.panel2.TabIndex = 9;
            // 
            // frmConnectionReminder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(341, 175);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bttnClose);
            this.Controls.Add(this.bttnBuyNow);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectionReminder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MegunoLink Registration Reminder";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
