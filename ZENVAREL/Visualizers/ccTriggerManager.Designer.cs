namespace ZENVAREL.Visualizers
{
    partial class ccTriggerManager
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccTriggerManager));
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.bttnClearTrigger = new System.Windows.Forms.Button();
            this.bttnEditTrigger = new System.Windows.Forms.Button();
            this.bttnSetTrigger = new System.Windows.Forms.Button();
            this.bttnAddTrigger = new System.Windows.Forms.Button();
            this.bttnRemoveTrigger = new System.Windows.Forms.Button();
            this.lvTriggers = new System.Windows.Forms.ListView();
            this.chInfo = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chState = new System.Windows.Forms.ColumnHeader();
            this.ilTriggers = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.bttnClearTrigger);
            this.pnlEdit.Controls.Add(this.bttnEditTrigger);
            this.pnlEdit.Controls.Add(this.bttnSetTrigger);
            this.pnlEdit.Controls.Add(this.bttnAddTrigger);
            this.pnlEdit.Controls.Add(this.bttnRemoveTrigger);
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEdit.Location = new System.Drawing.Point(0, 0);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(182, 30);
            this.pnlEdit.TabIndex = 3;
            // 
            // bttnClearTrigger
            // 
            this.bttnClearTrigger.Image = ZENVAREL.Properties.Resources.ClearTrigger;
            this.bttnClearTrigger.Location = new System.Drawing.Point(39, 0);
            this.bttnClearTrigger.Name = "bttnClearTrigger";
            this.bttnClearTrigger.Size = new System.Drawing.Size(30, 23);
            this.bttnClearTrigger.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnClearTrigger, "Clear selected triggers");
            this.bttnClearTrigger.UseVisualStyleBackColor = true;
            this.bttnClearTrigger.Click += new System.EventHandler(this.bttnClearTrigger_Click);
            // 
            // bttnEditTrigger
            // 
            this.bttnEditTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnEditTrigger.Image = ZENVAREL.Properties.Resources.EditTrigger;
            this.bttnEditTrigger.Location = new System.Drawing.Point(115, 0);
            this.bttnEditTrigger.Name = "bttnEditTrigger";
            this.bttnEditTrigger.Size = new System.Drawing.Size(30, 23);
            this.bttnEditTrigger.TabIndex = 3;
            this.toolTip1.SetToolTip(this.bttnEditTrigger, "Edit selected trigger");
            this.bttnEditTrigger.UseVisualStyleBackColor = true;
            this.bttnEditTrigger.Click += new System.EventHandler(this.bttnEditTrigger_Click);
            // 
            // bttnSetTrigger
            // 
            this.bttnSetTrigger.Image = ZENVAREL.Properties.Resources.SetTrigger;
            this.bttnSetTrigger.Location = new System.Drawing.Point(3, 1);
            this.bttnSetTrigger.Name = "bttnSetTrigger";
            this.bttnSetTrigger.Size = new System.Drawing.Size(30, 23);
            this.bttnSetTrigger.TabIndex = 0;
            this.toolTip1.SetToolTip(this.bttnSetTrigger, "Set selected triggers [space-bar]");
            this.bttnSetTrigger.UseVisualStyleBackColor = true;
            this.bttnSetTrigger.Click += new System.EventHandler(this.bttnSetTrigger_Click);
            // 
            // bttnAddTrigger
            // 
            this.bttnAddTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnAddTrigger.Image = ZENVAREL.Properties.Resources.AddTrigger;
            this.bttnAddTrigger.Location = new System.Drawing.Point(79, 1);
            this.bttnAddTrigger.Name = "bttnAddTrigger";
            this.bttnAddTrigger.Size = new System.Drawing.Size(30, 23);
            this.bttnAddTrigger.TabIndex = 2;
            this.toolTip1.SetToolTip(this.bttnAddTrigger, "Add a new trigger");
            this.bttnAddTrigger.UseVisualStyleBackColor = true;
            this.bttnAddTrigger.Click += new System.EventHandler(this.bttnAddTrigger_Click);
            // 
            // bttnRemoveTrigger
            // 
            this.bttnRemoveTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnRemoveTrigger.Image = ZENVAREL.Properties.Resources.RemoveTrigger;
            this.bttnRemoveTrigger.Location = new System.Drawing.Point(151, 0);
            this.bttnRemoveTrigger.Name = "bttnRemoveTrigger";
            this.bttnRemoveTrigger.Size = new System.Drawing.Size(30, 23);
            this.bttnRemoveTrigger.TabIndex = 4;
            this.toolTip1.SetToolTip(this.bttnRemoveTrigger, "Remove selected triggers");
            this.bttnRemoveTrigger.UseVisualStyleBackColor = true;
            this.bttnRemoveTrigger.Click += new System.EventHandler(this.bttnRemoveTrigger_Click);
            // 
            // lvTriggers
            // 
            this.lvTriggers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chInfo,
            this.chName,
            this.chState});
            this.lvTriggers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTriggers.FullRowSelect = true;
            this.lvTriggers.GridLines = true;
            this.lvTriggers.HideSelection = false;
            this.lvTriggers.Location = new System.Drawing.Point(0, 30);
            this.lvTriggers.Name = "lvTriggers";
            this.lvTriggers.ShowItemToolTips = true;
            this.lvTriggers.Size = new System.Drawing.Size(182, 326);
            this.lvTriggers.SmallImageList = this.ilTriggers;
            this.lvTriggers.TabIndex = 0;
            this.lvTriggers.UseCompatibleStateImageBehavior = false;
            this.lvTriggers.View = System.Windows.Forms.View.Details;
            this.lvTriggers.SelectedIndexChanged += new System.EventHandler(this.lvTriggers_SelectedIndexChanged);
            this.lvTriggers.DoubleClick += new System.EventHandler(this.lvTriggers_DoubleClick);
            this.lvTriggers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvTriggers_KeyPress);
            // 
            // chInfo
            // 
            this.chInfo.Text = "";
            this.chInfo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chInfo.Width = 25;
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 80;
            // 
            // chState
            // 
            this.chState.Text = "Triggered";
            this.chState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ilTriggers
            // 
            this.ilTriggers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTriggers.ImageStream")));
            this.ilTriggers.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTriggers.Images.SetKeyName(0, "Trigger.png");
            this.ilTriggers.Images.SetKeyName(1, "AutoResetTrigger.png");
            // 
            // ccTriggerManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvTriggers);
            this.Controls.Add(this.pnlEdit);
            this.MinimumSize = new System.Drawing.Size(180, 0);
            this.Name = "ccTriggerManager";
            this.Size = new System.Drawing.Size(182, 356);
            this.pnlEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlEdit;
        private System.Windows.Forms.Button bttnEditTrigger;
        private System.Windows.Forms.Button bttnAddTrigger;
        private System.Windows.Forms.Button bttnRemoveTrigger;
        private System.Windows.Forms.ListView lvTriggers;
        private System.Windows.Forms.ColumnHeader chInfo;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chState;
        private System.Windows.Forms.ImageList ilTriggers;
        private System.Windows.Forms.Button bttnClearTrigger;
        private System.Windows.Forms.Button bttnSetTrigger;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
