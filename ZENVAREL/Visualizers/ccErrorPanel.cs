/*
 * Lists the message of each initialization error reported by the IVisualizerFactoryManager
 * service, read when the control is given a site, and lets the user copy them all as text. The
 * Site setter is the only place the list is filled, so nothing shows until the panel is sited in a
 * container that offers the manager; the Copy button reads back whatever the list then holds.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ZENVAREL.Shell;
using ZENVAREL.Visualizers.Factory;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Shows the messages of errors recorded by the visualizer factory manager, and hides itself
    /// when there are none.
    /// </summary>
    public class ccErrorPanel : UserControl
    {
        private IContainer components;
        private FlowLayoutPanel flpHeader;
        private Label lblTitle;
        private ListBox lbErrors;
        private Button bttnCopyInitializationErrors;

        public ccErrorPanel()
        {
            InitializeComponent();
        }
        public override ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                base.Site = value;

                // The list is filled when the panel is sited. Without a manager the list stays
                // empty and visibility is left as it was.
                if (value != null)
                {
                    var mgr = value.GetService<IVisualizerFactoryManager>();
                    if (mgr != null)
                    {
                        // Messages are appended and the list is never cleared, so each later
                        // non-null site that offers a manager adds them again.
                        foreach (var exception in mgr.InitializationErrors)
                            lbErrors.Items.Add(exception.Message);
                        Visible = lbErrors.Items.Count > 0;
                    }

                }
            }
        }
        private void bttnCopyInitializationErrors_Click(object sender, EventArgs e)
        {
            var builder = new StringBuilder();
            // Items are only ever message strings, so the cast holds. Each message gets one line.
            foreach (string s in lbErrors.Items)
            {
                builder.AppendLine(s);
            }
            // An empty list gives an empty string, which is still passed on.
            builder.ToString().SafelySetText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header is added after the list, so it is docked first and takes the top, and the
        /// list fills the space left below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpHeader = new FlowLayoutPanel();
            this.lblTitle = new Label();
            this.lbErrors = new ListBox();
            this.bttnCopyInitializationErrors = new Button();
            this.flpHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpHeader
            // 
            this.flpHeader.AutoSize = true;
            this.flpHeader.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flpHeader.Controls.Add(this.lblTitle);
            this.flpHeader.Controls.Add(this.bttnCopyInitializationErrors);
            this.flpHeader.Dock = DockStyle.Top;
            this.flpHeader.Location = new System.Drawing.Point(0, 0);
            this.flpHeader.Name = "flpHeader";
            this.flpHeader.Padding = new Padding(0, 0, 0, 8);
            this.flpHeader.Size = new System.Drawing.Size(650, 47);
            this.flpHeader.TabIndex = 12;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 102);
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(0, 10, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(184, 39);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Error Messages";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbErrors
            // 
            this.lbErrors.Dock = DockStyle.Fill;
            this.lbErrors.FormattingEnabled = true;
            this.lbErrors.HorizontalScrollbar = true;
            this.lbErrors.IntegralHeight = false;
            this.lbErrors.Location = new System.Drawing.Point(0, 47);
            this.lbErrors.Name = "lbErrors";
            this.lbErrors.ScrollAlwaysVisible = true;
            this.lbErrors.Size = new System.Drawing.Size(650, 103);
            this.lbErrors.TabIndex = 13;
            // 
            // bttnCopyInitializationErrors
            // 
            this.bttnCopyInitializationErrors.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.bttnCopyInitializationErrors.Location = new System.Drawing.Point(193, 13);
            this.bttnCopyInitializationErrors.Name = "bttnCopyInitializationErrors";
            this.bttnCopyInitializationErrors.Size = new System.Drawing.Size(75, 23);
            this.bttnCopyInitializationErrors.TabIndex = 8;
            this.bttnCopyInitializationErrors.Text = "Copy";
            this.bttnCopyInitializationErrors.UseVisualStyleBackColor = true;
            this.bttnCopyInitializationErrors.Click += new EventHandler(this.bttnCopyInitializationErrors_Click);
            // 
            // ccErrorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbErrors);
            this.Controls.Add(this.flpHeader);
            this.Name = "ccErrorPanel";
            this.Size = new System.Drawing.Size(650, 150);
            this.flpHeader.ResumeLayout(false);
            this.flpHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
