namespace ZENVAREL.Visualizers.Designer
{
    partial class frmEditCursors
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditCursors));
            this.bttnCancel = new System.Windows.Forms.Button();
            this.ilCursors = new System.Windows.Forms.ImageList(this.components);
            this.lvCursors = new System.Windows.Forms.ListView();
            this.chInfo = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chPosition = new System.Windows.Forms.ColumnHeader();
            this.bttnAddCursor = new System.Windows.Forms.Button();
            this.bttnEditCursor = new System.Windows.Forms.Button();
            this.bttnRemoveCursor = new System.Windows.Forms.Button();
            this.bttnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(333, 238);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 5;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // ilCursors
            // 
            // The designer's serialized ImageStream is replaced by the same images from the resources (Mono cannot write an ImageListStreamer).
            this.ilCursors.Images.AddRange(new System.Drawing.Image[] { global::ZENVAREL.Visualizers.Properties.Resources.Cur_Horizontal_LeftScale, global::ZENVAREL.Visualizers.Properties.Resources.Cur_Horizontal_RightScale, global::ZENVAREL.Visualizers.Properties.Resources.Cur_Horizontal_View, global::ZENVAREL.Visualizers.Properties.Resources.Cur_Vertical_Scale, global::ZENVAREL.Visualizers.Properties.Resources.Cur_Vertical_View });
            this.ilCursors.TransparentColor = System.Drawing.Color.Transparent;
            this.ilCursors.Images.SetKeyName(0, "Cur_Horizontal_LeftScale");
            this.ilCursors.Images.SetKeyName(1, "Cur_Horizontal_RightScale");
            this.ilCursors.Images.SetKeyName(2, "Cur_Horizontal_View");
            this.ilCursors.Images.SetKeyName(3, "Cur_Vertical_Scale");
            this.ilCursors.Images.SetKeyName(4, "Cur_Vertical_View");
            // 
            // lvCursors
            // 
            this.lvCursors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvCursors.CheckBoxes = true;
            this.lvCursors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chInfo,
            this.chName,
            this.chPosition});
            this.lvCursors.FullRowSelect = true;
            this.lvCursors.GridLines = true;
            this.lvCursors.HideSelection = false;
            this.lvCursors.Location = new System.Drawing.Point(12, 12);
            this.lvCursors.Name = "lvCursors";
            this.lvCursors.Size = new System.Drawing.Size(315, 249);
            this.lvCursors.SmallImageList = this.ilCursors;
            this.lvCursors.TabIndex = 0;
            this.lvCursors.UseCompatibleStateImageBehavior = false;
            this.lvCursors.View = System.Windows.Forms.View.Details;
            this.lvCursors.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvCursors_ItemChecked);
            this.lvCursors.SelectedIndexChanged += new System.EventHandler(this.lvCursors_SelectedIndexChanged);
            // 
            // chInfo
            // 
            this.chInfo.Text = "";
            this.chInfo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chInfo.Width = 61;
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 80;
            // 
            // chPosition
            // 
            this.chPosition.Text = "Position";
            this.chPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chPosition.Width = 111;
            // 
            // bttnAddCursor
            // 
            this.bttnAddCursor.Location = new System.Drawing.Point(333, 12);
            this.bttnAddCursor.Name = "bttnAddCursor";
            this.bttnAddCursor.Size = new System.Drawing.Size(75, 23);
            this.bttnAddCursor.TabIndex = 1;
            this.bttnAddCursor.Text = "Add";
            this.bttnAddCursor.UseVisualStyleBackColor = true;
            this.bttnAddCursor.Click += new System.EventHandler(this.bttnAdd_Click);
            // 
            // bttnEditCursor
            // 
            this.bttnEditCursor.Location = new System.Drawing.Point(333, 41);
            this.bttnEditCursor.Name = "bttnEditCursor";
            this.bttnEditCursor.Size = new System.Drawing.Size(75, 23);
            this.bttnEditCursor.TabIndex = 2;
            this.bttnEditCursor.Text = "Edit";
            this.bttnEditCursor.UseVisualStyleBackColor = true;
            this.bttnEditCursor.Click += new System.EventHandler(this.bttnEdit_Click);
            // 
            // bttnRemoveCursor
            // 
            this.bttnRemoveCursor.Location = new System.Drawing.Point(333, 99);
            this.bttnRemoveCursor.Name = "bttnRemoveCursor";
            this.bttnRemoveCursor.Size = new System.Drawing.Size(75, 23);
            this.bttnRemoveCursor.TabIndex = 3;
            this.bttnRemoveCursor.Text = "Delete";
            this.bttnRemoveCursor.UseVisualStyleBackColor = true;
            this.bttnRemoveCursor.Click += new System.EventHandler(this.bttnDelete_Click);
            // 
            // bttnOK
            // 
            this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOK.Location = new System.Drawing.Point(333, 209);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 4;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
            // 
            // frmEditCursors
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(420, 273);
            this.Controls.Add(this.bttnRemoveCursor);
            this.Controls.Add(this.bttnEditCursor);
            this.Controls.Add(this.bttnAddCursor);
            this.Controls.Add(this.lvCursors);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.bttnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditCursors";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Cursors";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bttnCancel;
        private System.Windows.Forms.ImageList ilCursors;
        private System.Windows.Forms.ListView lvCursors;
        private System.Windows.Forms.ColumnHeader chInfo;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chPosition;
        private System.Windows.Forms.Button bttnAddCursor;
        private System.Windows.Forms.Button bttnEditCursor;
        private System.Windows.Forms.Button bttnRemoveCursor;
        private System.Windows.Forms.Button bttnOK;
    }
}
