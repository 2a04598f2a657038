/*
 * Shows a fixed dialog that advertises a trial discount and sends the user to a checkout page with
 * the coupon already attached. The constructor stores the coupon code and stamps the percentage
 * into the label and both buy buttons. The click handlers then read that stored code or ask the
 * service locator for the store page, while Continue Trial only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Persistence;
using ZENVAREL.Shell;

namespace ZENVAREL.CoreInterface.Dialog
{
    /// <summary>
    /// Trial reminder offering a percentage discount. Both buy buttons pass the stored coupon code
    /// on to checkout, so the discount applies without the user typing it.
    /// </summary>
    public class frmConnectionOfferReminder : Form
    {
        /// <summary>
        /// Set once in the constructor and read only by the two buy handlers, which append it
        /// unchanged after the coupon query parameter.
        /// </summary>
        private readonly string m_strCouponCode;

        private IContainer components;
        private Button bttnBuyPersonal;
        private Button bttnBuyCommercial;
        private Button bttnContinueTrial;
        private Label lblDiscountValue;
        private LinkLabel llLearnMore;
        private Panel panel1;
        private Panel panel2;

        public frmConnectionOfferReminder(int nCouponValue, string strCouponCode)
        {
            m_strCouponCode = strCouponCode;

            // The controls are null until InitializeComponent runs, so the text changes below must
            // come after it.
            InitializeComponent();
            this.ApplyDefaultIcon();

            // This needs the designer text to keep the "[x]" token. Without it the label shows no
            // percentage. The button texts are rebuilt whole instead, so 30 gives "Buy Personal
            // Save 30%".
            lblDiscountValue.Text = lblDiscountValue.Text.Replace("[x]", nCouponValue.ToString());
            bttnBuyPersonal.Text = String.Format("Buy Personal Save {0}%", nCouponValue);
            bttnBuyCommercial.Text = String.Format("Buy Commercial Save {0}%", nCouponValue);
        }

        private void llLearnMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The page comes from the registered web-destination service rather than a fixed
            // address, and the "connect" tag matches the one the buy buttons pass.
            Services.AppServices.Require<IWebDestinations>(wd => Shell.WebBrowser.ShowUrl(wd.BuyNowPage, "connect"));
        }

        private void bttnBuyPersonal_Click(object sender, EventArgs e)
        {
            // The commercial handler below differs only in the checkout path.
            Shell.WebBrowser.ShowUrl(new Uri("https://sites.fastspring.com/megunolink/checkout/gardera?coupon=" + m_strCouponCode), "connect");
        }

        private void bttnBuyCommercial_Click(object sender, EventArgs e)
        {
            Shell.WebBrowser.ShowUrl(new Uri("https://sites.fastspring.com/megunolink/checkout/garderacommercial?coupon=" + m_strCouponCode), "connect");
        }

        private void bttnContinueTrial_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting a result makes ShowDialog return Cancel.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConnectionOfferReminder));
            this.bttnBuyPersonal = new Button();
            this.bttnBuyCommercial = new Button();
            this.bttnContinueTrial = new Button();
            this.lblDiscountValue = new Label();
            this.llLearnMore = new LinkLabel();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnBuyPersonal
            // 
            this.bttnBuyPersonal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bttnBuyPersonal.Location = new Point(12, 142);
            this.bttnBuyPersonal.Name = "bttnBuyPersonal";
            this.bttnBuyPersonal.Size = new Size(92, 48);
            this.bttnBuyPersonal.TabIndex = 5;
            this.bttnBuyPersonal.Text = "Buy Personal Save 25%";
            this.bttnBuyPersonal.UseVisualStyleBackColor = true;
            this.bttnBuyPersonal.Click += new EventHandler(this.bttnBuyPersonal_Click);
            // 
            // bttnBuyCommercial
            // 
            this.bttnBuyCommercial.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bttnBuyCommercial.Location = new Point(119, 142);
            this.bttnBuyCommercial.Name = "bttnBuyCommercial";
            this.bttnBuyCommercial.Size = new Size(92, 48);
            this.bttnBuyCommercial.TabIndex = 6;
            this.bttnBuyCommercial.Text = "Buy Commercial Save 25%";
            this.bttnBuyCommercial.UseVisualStyleBackColor = true;
            this.bttnBuyCommercial.Click += new EventHandler(this.bttnBuyCommercial_Click);
            // 
            // bttnContinueTrial
            // 
            this.bttnContinueTrial.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bttnContinueTrial.Location = new Point(226, 142);
            this.bttnContinueTrial.Name = "bttnContinueTrial";
            this.bttnContinueTrial.Size = new Size(92, 48);
            this.bttnContinueTrial.TabIndex = 7;
            this.bttnContinueTrial.Text = "Continue Trial";
            this.bttnContinueTrial.UseVisualStyleBackColor = true;
            this.bttnContinueTrial.Click += new EventHandler(this.bttnContinueTrial_Click);
            // 
            // lblDiscountValue
            // 
            this.lblDiscountValue.Dock = DockStyle.Fill;
            this.lblDiscountValue.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscountValue.Location = new Point(0, 0);
            this.lblDiscountValue.Name = "lblDiscountValue";
            this.lblDiscountValue.Padding = new Padding(10, 0, 0, 0);
            this.lblDiscountValue.Size = new Size(330, 104);
            this.lblDiscountValue.TabIndex = 1;
            this.lblDiscountValue.Text = "Purchase MegunoLink today to:\r\n    • get [x]% off the normal price\r\n    • remove this reminder";
            this.lblDiscountValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // llLearnMore
            // 
            this.llLearnMore.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.llLearnMore.AutoSize = true;
            this.llLearnMore.Location = new Point(12, 121);
            this.llLearnMore.Name = "llLearnMore";
            this.llLearnMore.Size = new Size(100, 13);
            this.llLearnMore.TabIndex = 3;
            this.llLearnMore.TabStop = true;
            this.llLearnMore.Text = "Compare versions...";
            this.llLearnMore.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llLearnMore_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.lblDiscountValue);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(330, 106);
            this.panel1.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.BackColor = SystemColors.ControlDarkDark;
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 104);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(330, 2);
            this.panel2.TabIndex = 9;
            // 
            // frmConnectionOfferReminder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(330, 202);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.llLearnMore);
            this.Controls.Add(this.bttnContinueTrial);
            this.Controls.Add(this.bttnBuyCommercial);
            this.Controls.Add(this.bttnBuyPersonal);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectionOfferReminder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MegunoLink Discount Offer";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
