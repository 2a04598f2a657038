namespace ZENVAREL.Visualizers
{
    partial class ccCursorsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ccCursorsPanel));
            this.lvCursors = new System.Windows.Forms.ListView();
            this.chInfo = new System.Windows.Forms.ColumnHeader();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chPosition = new System.Windows.Forms.ColumnHeader();
            this.ilCursors = new System.Windows.Forms.ImageList(this.components);
            this.bttnAddCursor = new System.Windows.Forms.Button();
            this.bttnRemoveCursor = new System.Windows.Forms.Button();
            this.bttnMoveUp = new System.Windows.Forms.Button();
            this.bttnMoveDown = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bttnEditCursor = new System.Windows.Forms.Button();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.pnlEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvCursors
            // 
            this.lvCursors.CheckBoxes = true;
            this.lvCursors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chInfo,
            this.chName,
            this.chPosition});
            this.lvCursors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCursors.FullRowSelect = true;
            this.lvCursors.GridLines = true;
            this.lvCursors.HideSelection = false;
            this.lvCursors.Location = new System.Drawing.Point(3, 33);
            this.lvCursors.Name = "lvCursors";
            this.lvCursors.ShowItemToolTips = true;
            this.lvCursors.Size = new System.Drawing.Size(194, 346);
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
            this.chInfo.Width = 50;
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
            // bttnAddCursor
            // 
            this.bttnAddCursor.Image = global::ZENVAREL.Visualizers.Properties.Resources.Add_cursor;
            this.bttnAddCursor.Location = new System.Drawing.Point(0, 1);
            this.bttnAddCursor.Name = "bttnAddCursor";
            this.bttnAddCursor.Size = new System.Drawing.Size(30, 23);
            this.bttnAddCursor.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnAddCursor, "Add a new cursor");
            this.bttnAddCursor.UseVisualStyleBackColor = true;
            this.bttnAddCursor.Click += new System.EventHandler(this.bttnAddCursor_Click);
            // 
            // bttnRemoveCursor
            // 
            this.bttnRemoveCursor.Image = global::ZENVAREL.Visualizers.Properties.Resources.Remove_cursor;
            this.bttnRemoveCursor.Location = new System.Drawing.Point(164, 1);
            this.bttnRemoveCursor.Name = "bttnRemoveCursor";
            this.bttnRemoveCursor.Size = new System.Drawing.Size(30, 23);
            this.bttnRemoveCursor.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnRemoveCursor, "Remove selected cursors");
            this.bttnRemoveCursor.UseVisualStyleBackColor = true;
            this.bttnRemoveCursor.Click += new System.EventHandler(this.bttnRemoveCursor_Click);
            // 
            // bttnMoveUp
            // 
            this.bttnMoveUp.Image = global::ZENVAREL.Visualizers.Properties.Resources.MoveUp;
            this.bttnMoveUp.Location = new System.Drawing.Point(72, 0);
            this.bttnMoveUp.Name = "bttnMoveUp";
            this.bttnMoveUp.Size = new System.Drawing.Size(30, 23);
            this.bttnMoveUp.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnMoveUp, "Change cursor order in list");
            this.bttnMoveUp.UseVisualStyleBackColor = true;
            this.bttnMoveUp.Click += new System.EventHandler(this.bttnMoveUp_Click);
            // 
            // bttnMoveDown
            // 
            this.bttnMoveDown.Image = global::ZENVAREL.Visualizers.Properties.Resources.MoveDown;
            this.bttnMoveDown.Location = new System.Drawing.Point(108, 0);
            this.bttnMoveDown.Name = "bttnMoveDown";
            this.bttnMoveDown.Size = new System.Drawing.Size(30, 23);
            this.bttnMoveDown.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnMoveDown, "Change cursor order in list");
            this.bttnMoveDown.UseVisualStyleBackColor = true;
            this.bttnMoveDown.Click += new System.EventHandler(this.bttnMoveDown_Click);
            // 
            // bttnEditCursor
            // 
            this.bttnEditCursor.Image = global::ZENVAREL.Visualizers.Properties.Resources.EditCursor;
            this.bttnEditCursor.Location = new System.Drawing.Point(36, 0);
            this.bttnEditCursor.Name = "bttnEditCursor";
            this.bttnEditCursor.Size = new System.Drawing.Size(30, 23);
            this.bttnEditCursor.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnEditCursor, "Edit selected cursor properties");
            this.bttnEditCursor.UseVisualStyleBackColor = true;
            this.bttnEditCursor.Click += new System.EventHandler(this.bttnEditCursor_Click);
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.bttnEditCursor);
            this.pnlEdit.Controls.Add(this.bttnMoveDown);
            this.pnlEdit.Controls.Add(this.bttnAddCursor);
            this.pnlEdit.Controls.Add(this.bttnMoveUp);
            this.pnlEdit.Controls.Add(this.bttnRemoveCursor);
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEdit.Location = new System.Drawing.Point(3, 3);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(194, 30);
            this.pnlEdit.TabIndex = 2;
            // 
            // ccCursorsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvCursors);
            this.Controls.Add(this.pnlEdit);
            this.Name = "ccCursorsPanel";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(200, 382);
            this.pnlEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvCursors;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chPosition;
        private System.Windows.Forms.Button bttnAddCursor;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button bttnRemoveCursor;
        private System.Windows.Forms.Button bttnMoveUp;
        private System.Windows.Forms.Button bttnMoveDown;
        private System.Windows.Forms.Button bttnEditCursor;
        private System.Windows.Forms.ImageList ilCursors;
        private System.Windows.Forms.ColumnHeader chInfo;
        private System.Windows.Forms.Panel pnlEdit;
    }
}
