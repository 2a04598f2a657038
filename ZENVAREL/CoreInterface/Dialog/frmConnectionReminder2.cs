/*
 * Shows a fixed dialog that lists the benefits of buying and displays a coupon code in a text box
 * with a Copy button. The constructor fills in the code and the discount percentage, and keeps the
 * percentage so Buy Now can tag the store page request with it.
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
    /// Reminder that shows the coupon code for the user to copy. Buy Now opens the store page
    /// without the code.
    /// </summary>
    public class frmConnectionReminder2 : Form
    {
        /// <summary>
        /// Used only to build the Buy Now tag; the code itself stays in the text box.
        /// </summary>
        private readonly decimal m_dValue;

        private IContainer components;
        private Button bttnClose;
        private Button bttnBuyNow;
        private Panel panel1;
        private Label lblDiscountValue;
        private Panel panel2;
        private Button bttnCopyCouponCode;
        private TextBox txtCouponCode;
        private Label label2;
        private Label lblCoupon;

        public frmConnectionReminder2(decimal dCouponValue, string strCouponCode)
        {
            InitializeComponent();

            txtCouponCode.Text = strCouponCode;
            // This replaces the designer placeholder text. A decimal keeps its scale, so 15.0m
            // shows "15.0%" and 15m shows "15%".
            lblCoupon.Text = String.Format("Enter this coupon code at checkout to receive {0}% off the normal price.", dCouponValue);
            m_dValue = dCouponValue;
        }

        private void bttnBuyNow_Click(object sender, EventArgs e)
        {
            // The tag carries the discount value, so 15 gives "connect-15".
            Services.AppServices.Require<IWebDestinations>(wd => Shell.WebBrowser.ShowUrl(wd.BuyNowPage, String.Format("connect-{0}", m_dValue)));

        }

        private void bttnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void bttnCopyCouponCode_Click(object sender, EventArgs e)
        {
            // Reads the text box at click time, so any edit the user made to the code is what gets
            // passed on.
            txtCouponCode.Text.SafelySetText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The "XXXXX" code and "2%" text set here are overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConnectionReminder2));
            this.bttnClose = new Button();
            this.bttnBuyNow = new Button();
            this.panel1 = new Panel();
            this.lblDiscountValue = new Label();
            this.panel2 = new Panel();
            this.lblCoupon = new Label();
            this.label2 = new Label();
            this.txtCouponCode = new TextBox();
            this.bttnCopyCouponCode = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bttnClose.DialogResult = DialogResult.Cancel;
            this.bttnClose.Image = Resources.TryNow;
            this.bttnClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.bttnClose.Location = new Point(177, 175);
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
            this.bttnBuyNow.Location = new Point(12, 175);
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
            this.panel1.Controls.Add(this.bttnCopyCouponCode);
            this.panel1.Controls.Add(this.txtCouponCode);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCoupon);
            this.panel1.Controls.Add(this.lblDiscountValue);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(341, 164);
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
            this.panel2.Location = new Point(0, 162);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(341, 2);
            this.panel2.TabIndex = 9;
            // 
            // lblCoupon
            // 
            this.lblCoupon.Location = new Point(94, 125);
            this.lblCoupon.Name = "lblCoupon";
            this.lblCoupon.Size = new Size(235, 32);
            this.lblCoupon.TabIndex = 10;
            this.lblCoupon.Text = "Enter this coupon code at checkout to receive 2% off the normal price.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 104);
            this.label2.Name = "label2";
            this.label2.Size = new Size(75, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Coupon Code:";
            // 
            // txtCouponCode
            // 
            this.txtCouponCode.Font = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCouponCode.Location = new Point(94, 101);
            this.txtCouponCode.Name = "txtCouponCode";
            this.txtCouponCode.Size = new Size(154, 20);
            this.txtCouponCode.TabIndex = 12;
            this.txtCouponCode.Text = "XXXXX";
            this.txtCouponCode.TextAlign = HorizontalAlignment.Center;
            // 
            // bttnCopyCouponCode
            // 
            this.bttnCopyCouponCode.Location = new Point(254, 99);
            this.bttnCopyCouponCode.Name = "bttnCopyCouponCode";
            this.bttnCopyCouponCode.Size = new Size(75, 23);
            this.bttnCopyCouponCode.TabIndex = 13;
            this.bttnCopyCouponCode.Text = "Copy";
            this.bttnCopyCouponCode.UseVisualStyleBackColor = true;
            this.bttnCopyCouponCode.Click += new EventHandler(this.bttnCopyCouponCode_Click);
            // 
            // frmConnectionReminder2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(341, 229);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bttnClose);
            this.Controls.Add(this.bttnBuyNow);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectionReminder2";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MegunoLink Discount Offer";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
