using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace InterfaceDesigner {
    partial class frmDesigner {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ToolStrip tsMain;
        private DockPanel dpMainWindow;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbAlignLeft;
        private ToolStripButton tsbAlignCenter;
        private ToolStripButton tsbAlignRight;
        private ToolStripButton tsbAlignTop;
        private ToolStripButton tsbAlignMiddle;
        private ToolStripButton tsbAlignBottom;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbBringForward;
        private ToolStripButton tsbBringToFront;
        private ToolStripButton tsbSendBackward;
        private ToolStripButton tsbSendToBack;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbCut;
        private ToolStripButton tsbCopy;
        private ToolStripButton tsbPaste;
        private ToolStripSeparator toolStripSeparator4;
        private MenuStrip MainMenu;
        private ToolStripMenuItem mnuDesign;
        private ToolStripMenuItem mnuApplyDesignAndDefaultValues;
        private ToolStripMenuItem mnuCloseDesign;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuExportDesign;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuExitDesigner;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuUndo;
        private ToolStripMenuItem mnuRedo;
        private ToolStripMenuItem mnuCut;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuPaste;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuShowMLP;
        private ToolStripMenuItem mnuViewToolboxWindow;
        private ToolStripMenuItem mnuViewPropertiesWindow;
        private ToolStripMenuItem mnuViewOutlineWindow;
        private ToolStripMenuItem mnuFormat;
        private ToolStripMenuItem mnuFormatAlign;
        private ToolStripMenuItem mnuFormatAlignLeft;
        private ToolStripMenuItem mnuFormatAlignCenter;
        private ToolStripMenuItem mnuFormatAlignRight;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mnuFormatAlignTop;
        private ToolStripMenuItem mnuFormatAlignMiddle;
        private ToolStripMenuItem mnuFormatAlignBottom;
        private ToolStripMenuItem mnuFormatOrder;
        private ToolStripMenuItem mnuFormatOrderMoveForward;
        private ToolStripMenuItem mnuFormatOrderMoveBackward;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuFormatOrderMoveToFront;
        private ToolStripMenuItem mnuFormatOrderMoveToBack;
        private ImageList imageList1;
        private ZENVAREL.Persistence.RestoreFormLocation RestoreFormLocation;
        private ToolStripMenuItem mnuCodeSampleMenu;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelpDesigner;
        private ToolStripMenuItem mnuHelpControls;
        private ToolStripMenuItem mnuHelpDynamicLayout;
        private ToolStripMenuItem mnuHelpSerialCmds;
        private ToolStripMenuItem mnuHelpArduinoUpdates;
        private ToolStripMenuItem mnuHelpArduinoLibrary;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem mnuViewSmartTagsAutomatically;
        private ToolStripSplitButton tsbApplyDesign;
        private ToolStripMenuItem tsbApplyDesignOnly;
        private ToolStripMenuItem tsbApplyDesignDefaultValues;
        private ToolStripMenuItem mnuApplyDesignOnly;
        private ToolStripMenuItem mnuViewTabOrder;
        private ToolStripMenuItem mnuMakeSameSize;
        private ToolStripMenuItem mnuSameWidth;
        private ToolStripMenuItem mnuSameHeight;
        private ToolStripMenuItem mnuSameBoth;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem mnuHorizontalSpacing;
        private ToolStripMenuItem mnuHorizontalSpaceEqual;
        private ToolStripMenuItem mnuHorizontalSpaceIncrease;
        private ToolStripMenuItem mnuHorizontalSpaceDecrease;
        private ToolStripMenuItem mnuHorizontalSpaceRemove;
        private ToolStripMenuItem mnuVerticalSpace;
        private ToolStripMenuItem mnuVerticalSpaceEqual;
        private ToolStripMenuItem mnuVerticalSpaceIncrease;
        private ToolStripMenuItem mnuVerticalSpaceDecrease;
        private ToolStripMenuItem mnuVerticalSpaceRemove;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem mnuLockControls;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesigner));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbApplyDesign = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbApplyDesignOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbApplyDesignDefaultValues = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCut = new System.Windows.Forms.ToolStripButton();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.tsbAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.tsbAlignRight = new System.Windows.Forms.ToolStripButton();
            this.tsbAlignTop = new System.Windows.Forms.ToolStripButton();
            this.tsbAlignMiddle = new System.Windows.Forms.ToolStripButton();
            this.tsbAlignBottom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbBringForward = new System.Windows.Forms.ToolStripButton();
            this.tsbSendBackward = new System.Windows.Forms.ToolStripButton();
            this.tsbBringToFront = new System.Windows.Forms.ToolStripButton();
            this.tsbSendToBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.dpMainWindow = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.mnuDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuApplyDesignOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuApplyDesignAndDefaultValues = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExportDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExitDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowMLP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewToolboxWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewPropertiesWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewOutlineWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCodeSampleMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewSmartTagsAutomatically = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewTabOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatAlignLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatAlignCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatAlignRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFormatAlignTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatAlignMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatAlignBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatOrderMoveForward = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatOrderMoveBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFormatOrderMoveToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormatOrderMoveToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMakeSameSize = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSameWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSameHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSameBoth = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHorizontalSpacing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorizontalSpaceEqual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorizontalSpaceIncrease = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorizontalSpaceDecrease = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHorizontalSpaceRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerticalSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerticalSpaceEqual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerticalSpaceIncrease = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerticalSpaceDecrease = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerticalSpaceRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLockControls = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpControls = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpDynamicLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSerialCmds = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpArduinoUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpArduinoLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.RestoreFormLocation = new global::ZENVAREL.Persistence.RestoreFormLocation(this.components);
            System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMain.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(221, 6);
            // 
            // tsMain
            // 
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbApplyDesign,
            this.toolStripSeparator4,
            this.tsbUndo,
            this.tsbRedo,
            this.toolStripSeparator5,
            this.tsbCut,
            this.tsbCopy,
            this.tsbPaste,
            this.toolStripSeparator1,
            this.tsbAlignLeft,
            this.tsbAlignCenter,
            this.tsbAlignRight,
            this.tsbAlignTop,
            this.tsbAlignMiddle,
            this.tsbAlignBottom,
            this.toolStripSeparator2,
            this.tsbBringForward,
            this.tsbSendBackward,
            this.tsbBringToFront,
            this.tsbSendToBack,
            this.toolStripSeparator3});
            this.tsMain.Location = new System.Drawing.Point(0, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(830, 25);
            this.tsMain.TabIndex = 3;
            this.tsMain.Text = "Toolbar";
            // 
            // tsbApplyDesign
            // 
            this.tsbApplyDesign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbApplyDesignOnly,
            this.tsbApplyDesignDefaultValues});
            this.tsbApplyDesign.Image = global::InterfaceDesigner.Properties.Resources.ApplyDesign;
            this.tsbApplyDesign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbApplyDesign.Name = "tsbApplyDesign";
            this.tsbApplyDesign.Size = new System.Drawing.Size(70, 22);
            this.tsbApplyDesign.Text = "Apply";
            this.tsbApplyDesign.ToolTipText = "Apply design, control values are preserved where possible";
            this.tsbApplyDesign.ButtonClick += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbApplyDesignOnly
            // 
            this.tsbApplyDesignOnly.Image = global::InterfaceDesigner.Properties.Resources.ApplyDesign;
            this.tsbApplyDesignOnly.Name = "tsbApplyDesignOnly";
            this.tsbApplyDesignOnly.Size = new System.Drawing.Size(234, 22);
            this.tsbApplyDesignOnly.Text = "Apply Design";
            this.tsbApplyDesignOnly.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbApplyDesignDefaultValues
            // 
            this.tsbApplyDesignDefaultValues.Name = "tsbApplyDesignDefaultValues";
            this.tsbApplyDesignDefaultValues.Size = new System.Drawing.Size(234, 22);
            this.tsbApplyDesignDefaultValues.Text = "Apply Design && Default Values";
            this.tsbApplyDesignDefaultValues.ToolTipText = "Apply design and reset control values to designer defaults";
            this.tsbApplyDesignDefaultValues.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = global::InterfaceDesigner.Properties.Resources.Undo;
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Name = "tsbUndo";
            this.tsbUndo.Size = new System.Drawing.Size(23, 22);
            this.tsbUndo.Text = "Undo";
            this.tsbUndo.ToolTipText = "Undo (experimental)";
            this.tsbUndo.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbRedo
            // 
            this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRedo.Image = global::InterfaceDesigner.Properties.Resources.Redo;
            this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRedo.Name = "tsbRedo";
            this.tsbRedo.Size = new System.Drawing.Size(23, 22);
            this.tsbRedo.Text = "Redo";
            this.tsbRedo.ToolTipText = "Redo (experimental)";
            this.tsbRedo.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCut
            // 
            this.tsbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCut.Image = global::InterfaceDesigner.Properties.Resources.CutHS;
            this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCut.Name = "tsbCut";
            this.tsbCut.Size = new System.Drawing.Size(23, 22);
            this.tsbCut.Text = "Cut selection";
            this.tsbCut.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Image = global::InterfaceDesigner.Properties.Resources.CopyHS;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbCopy.Text = "Copy selection";
            this.tsbCopy.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Image = global::InterfaceDesigner.Properties.Resources.PasteHS;
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPaste.Name = "tsbPaste";
            this.tsbPaste.Size = new System.Drawing.Size(23, 22);
            this.tsbPaste.Text = "Paste selection";
            this.tsbPaste.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAlignLeft
            // 
            this.tsbAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignLeft.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsLeftHS;
            this.tsbAlignLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAlignLeft.Name = "tsbAlignLeft";
            this.tsbAlignLeft.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignLeft.Text = "Align left";
            this.tsbAlignLeft.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbAlignCenter
            // 
            this.tsbAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignCenter.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsCenteredHorizontalHS;
            this.tsbAlignCenter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAlignCenter.Name = "tsbAlignCenter";
            this.tsbAlignCenter.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignCenter.Text = "Align center";
            this.tsbAlignCenter.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbAlignRight
            // 
            this.tsbAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignRight.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsRightHS;
            this.tsbAlignRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAlignRight.Name = "tsbAlignRight";
            this.tsbAlignRight.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignRight.Text = "Align right";
            this.tsbAlignRight.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbAlignTop
            // 
            this.tsbAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignTop.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsTopHS;
            this.tsbAlignTop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAlignTop.Name = "tsbAlignTop";
            this.tsbAlignTop.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignTop.Text = "Align top";
            this.tsbAlignTop.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbAlignMiddle
            // 
            this.tsbAlignMiddle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignMiddle.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsCenteredVerticalHS;
            this.tsbAlignMiddle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAlignMiddle.Name = "tsbAlignMiddle";
            this.tsbAlignMiddle.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignMiddle.Text = "Align middle";
            this.tsbAlignMiddle.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbAlignBottom
            // 
            this.tsbAlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAlignBottom.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsBottomHS;
            this.tsbAlignBottom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAlignBottom.Name = "tsbAlignBottom";
            this.tsbAlignBottom.Size = new System.Drawing.Size(23, 22);
            this.tsbAlignBottom.Text = "Align bottom";
            this.tsbAlignBottom.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbBringForward
            // 
            this.tsbBringForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBringForward.Image = global::InterfaceDesigner.Properties.Resources.BringForwardHS;
            this.tsbBringForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBringForward.Name = "tsbBringForward";
            this.tsbBringForward.Size = new System.Drawing.Size(23, 22);
            this.tsbBringForward.Text = "Bring forward";
            this.tsbBringForward.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbSendBackward
            // 
            this.tsbSendBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSendBackward.Image = global::InterfaceDesigner.Properties.Resources.SendBackwardHS;
            this.tsbSendBackward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSendBackward.Name = "tsbSendBackward";
            this.tsbSendBackward.Size = new System.Drawing.Size(23, 22);
            this.tsbSendBackward.Text = "Send backward";
            this.tsbSendBackward.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbBringToFront
            // 
            this.tsbBringToFront.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBringToFront.Image = global::InterfaceDesigner.Properties.Resources.BringToFrontHS;
            this.tsbBringToFront.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBringToFront.Name = "tsbBringToFront";
            this.tsbBringToFront.Size = new System.Drawing.Size(23, 22);
            this.tsbBringToFront.Text = "Bring to front";
            this.tsbBringToFront.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // tsbSendToBack
            // 
            this.tsbSendToBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSendToBack.Image = global::InterfaceDesigner.Properties.Resources.SendToBackHS;
            this.tsbSendToBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSendToBack.Name = "tsbSendToBack";
            this.tsbSendToBack.Size = new System.Drawing.Size(23, 22);
            this.tsbSendToBack.Text = "Send to back";
            this.tsbSendToBack.Click += new System.EventHandler(this.ExecuteToolbarCommand);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // dpMainWindow
            // 
            this.dpMainWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dpMainWindow.Location = new System.Drawing.Point(0, 49);
            this.dpMainWindow.Name = "dpMainWindow";
            this.dpMainWindow.Size = new System.Drawing.Size(830, 482);
            this.dpMainWindow.TabIndex = 4;
            this.dpMainWindow.ActiveDocumentChanged += new System.EventHandler(this.dpMainWindow_ActiveDocumentChanged);
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDesign,
            this.mnuEdit,
            this.mnuView,
            this.mnuFormat,
            this.mnuHelp});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(830, 24);
            this.MainMenu.TabIndex = 7;
            this.MainMenu.Text = "menuStrip1";
            // 
            // mnuDesign
            // 
            this.mnuDesign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuApplyDesignOnly,
            this.mnuApplyDesignAndDefaultValues,
            this.mnuCloseDesign,
            this.toolStripMenuItem2,
            this.mnuExportDesign,
            this.toolStripMenuItem1,
            this.mnuExitDesigner});
            this.mnuDesign.Name = "mnuDesign";
            this.mnuDesign.Size = new System.Drawing.Size(55, 20);
            this.mnuDesign.Text = "Design";
            // 
            // mnuApplyDesignOnly
            // 
            this.mnuApplyDesignOnly.Image = global::InterfaceDesigner.Properties.Resources.ApplyDesign;
            this.mnuApplyDesignOnly.Name = "mnuApplyDesignOnly";
            this.mnuApplyDesignOnly.Size = new System.Drawing.Size(244, 22);
            this.mnuApplyDesignOnly.Text = "Apply Design";
            this.mnuApplyDesignOnly.ToolTipText = "Apply design, preserving control values in the interface panel";
            this.mnuApplyDesignOnly.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuApplyDesignAndDefaultValues
            // 
            this.mnuApplyDesignAndDefaultValues.Name = "mnuApplyDesignAndDefaultValues";
            this.mnuApplyDesignAndDefaultValues.Size = new System.Drawing.Size(244, 22);
            this.mnuApplyDesignAndDefaultValues.Text = "Apply Design and Default Values";
            this.mnuApplyDesignAndDefaultValues.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuCloseDesign
            // 
            this.mnuCloseDesign.Name = "mnuCloseDesign";
            this.mnuCloseDesign.Size = new System.Drawing.Size(244, 22);
            this.mnuCloseDesign.Text = "Close";
            this.mnuCloseDesign.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuExportDesign
            // 
            this.mnuExportDesign.Name = "mnuExportDesign";
            this.mnuExportDesign.Size = new System.Drawing.Size(244, 22);
            this.mnuExportDesign.Text = "Export";
            this.mnuExportDesign.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuExitDesigner
            // 
            this.mnuExitDesigner.Name = "mnuExitDesigner";
            this.mnuExitDesigner.Size = new System.Drawing.Size(244, 22);
            this.mnuExitDesigner.Text = "Exit designer";
            this.mnuExitDesigner.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUndo,
            this.mnuRedo,
            toolStripMenuItem3,
            this.mnuCut,
            this.mnuCopy,
            this.mnuPaste});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(39, 20);
            this.mnuEdit.Text = "Edit";
            // 
            // mnuUndo
            // 
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnuUndo.Size = new System.Drawing.Size(224, 22);
            this.mnuUndo.Text = "Undo (experimental)";
            this.mnuUndo.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuRedo.Size = new System.Drawing.Size(224, 22);
            this.mnuRedo.Text = "Redo (experimental)";
            this.mnuRedo.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuCut
            // 
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.mnuCut.Size = new System.Drawing.Size(224, 22);
            this.mnuCut.Text = "Cut";
            this.mnuCut.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuCopy.Size = new System.Drawing.Size(224, 22);
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.mnuPaste.Size = new System.Drawing.Size(224, 22);
            this.mnuPaste.Text = "Paste";
            this.mnuPaste.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowMLP,
            this.mnuViewToolboxWindow,
            this.mnuViewPropertiesWindow,
            this.mnuViewOutlineWindow,
            this.mnuCodeSampleMenu,
            this.toolStripMenuItem6,
            this.mnuViewSmartTagsAutomatically,
            this.mnuViewTabOrder});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(44, 20);
            this.mnuView.Text = "View";
            // 
            // mnuShowMLP
            // 
            this.mnuShowMLP.Name = "mnuShowMLP";
            this.mnuShowMLP.Size = new System.Drawing.Size(236, 22);
            this.mnuShowMLP.Text = "MegunoLink Pro";
            this.mnuShowMLP.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuViewToolboxWindow
            // 
            this.mnuViewToolboxWindow.Name = "mnuViewToolboxWindow";
            this.mnuViewToolboxWindow.Size = new System.Drawing.Size(236, 22);
            this.mnuViewToolboxWindow.Text = "Toolbox Window";
            this.mnuViewToolboxWindow.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuViewPropertiesWindow
            // 
            this.mnuViewPropertiesWindow.Name = "mnuViewPropertiesWindow";
            this.mnuViewPropertiesWindow.Size = new System.Drawing.Size(236, 22);
            this.mnuViewPropertiesWindow.Text = "Properties Window";
            this.mnuViewPropertiesWindow.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuViewOutlineWindow
            // 
            this.mnuViewOutlineWindow.Name = "mnuViewOutlineWindow";
            this.mnuViewOutlineWindow.Size = new System.Drawing.Size(236, 22);
            this.mnuViewOutlineWindow.Text = "Outline Window";
            this.mnuViewOutlineWindow.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuCodeSampleMenu
            // 
            this.mnuCodeSampleMenu.Name = "mnuCodeSampleMenu";
            this.mnuCodeSampleMenu.Size = new System.Drawing.Size(236, 22);
            this.mnuCodeSampleMenu.Text = "Code Sample Window";
            this.mnuCodeSampleMenu.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(233, 6);
            // 
            // mnuViewSmartTagsAutomatically
            // 
            this.mnuViewSmartTagsAutomatically.Name = "mnuViewSmartTagsAutomatically";
            this.mnuViewSmartTagsAutomatically.Size = new System.Drawing.Size(236, 22);
            this.mnuViewSmartTagsAutomatically.Text = "Show smart tags automatically";
            this.mnuViewSmartTagsAutomatically.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuViewTabOrder
            // 
            this.mnuViewTabOrder.Name = "mnuViewTabOrder";
            this.mnuViewTabOrder.Size = new System.Drawing.Size(236, 22);
            this.mnuViewTabOrder.Text = "Tab order";
            this.mnuViewTabOrder.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormat
            // 
            this.mnuFormat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFormatAlign,
            this.mnuFormatOrder,
            this.mnuMakeSameSize,
            this.toolStripMenuItem7,
            this.mnuHorizontalSpacing,
            this.mnuVerticalSpace,
            this.toolStripMenuItem8,
            this.mnuLockControls});
            this.mnuFormat.Name = "mnuFormat";
            this.mnuFormat.Size = new System.Drawing.Size(57, 20);
            this.mnuFormat.Text = "Format";
            // 
            // mnuFormatAlign
            // 
            this.mnuFormatAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFormatAlignLeft,
            this.mnuFormatAlignCenter,
            this.mnuFormatAlignRight,
            this.toolStripMenuItem4,
            this.mnuFormatAlignTop,
            this.mnuFormatAlignMiddle,
            this.mnuFormatAlignBottom});
            this.mnuFormatAlign.Name = "mnuFormatAlign";
            this.mnuFormatAlign.Size = new System.Drawing.Size(174, 22);
            this.mnuFormatAlign.Text = "Align";
            // 
            // mnuFormatAlignLeft
            // 
            this.mnuFormatAlignLeft.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsLeftHS;
            this.mnuFormatAlignLeft.Name = "mnuFormatAlignLeft";
            this.mnuFormatAlignLeft.Size = new System.Drawing.Size(114, 22);
            this.mnuFormatAlignLeft.Text = "Left";
            this.mnuFormatAlignLeft.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormatAlignCenter
            // 
            this.mnuFormatAlignCenter.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsCenteredHorizontalHS;
            this.mnuFormatAlignCenter.Name = "mnuFormatAlignCenter";
            this.mnuFormatAlignCenter.Size = new System.Drawing.Size(114, 22);
            this.mnuFormatAlignCenter.Text = "Center";
            this.mnuFormatAlignCenter.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormatAlignRight
            // 
            this.mnuFormatAlignRight.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsRightHS;
            this.mnuFormatAlignRight.Name = "mnuFormatAlignRight";
            this.mnuFormatAlignRight.Size = new System.Drawing.Size(114, 22);
            this.mnuFormatAlignRight.Text = "Right";
            this.mnuFormatAlignRight.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(111, 6);
            // 
            // mnuFormatAlignTop
            // 
            this.mnuFormatAlignTop.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsTopHS;
            this.mnuFormatAlignTop.Name = "mnuFormatAlignTop";
            this.mnuFormatAlignTop.Size = new System.Drawing.Size(114, 22);
            this.mnuFormatAlignTop.Text = "Top";
            this.mnuFormatAlignTop.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormatAlignMiddle
            // 
            this.mnuFormatAlignMiddle.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsCenteredVerticalHS;
            this.mnuFormatAlignMiddle.Name = "mnuFormatAlignMiddle";
            this.mnuFormatAlignMiddle.Size = new System.Drawing.Size(114, 22);
            this.mnuFormatAlignMiddle.Text = "Middle";
            this.mnuFormatAlignMiddle.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormatAlignBottom
            // 
            this.mnuFormatAlignBottom.Image = global::InterfaceDesigner.Properties.Resources.AlignObjectsBottomHS;
            this.mnuFormatAlignBottom.Name = "mnuFormatAlignBottom";
            this.mnuFormatAlignBottom.Size = new System.Drawing.Size(114, 22);
            this.mnuFormatAlignBottom.Text = "Bottom";
            this.mnuFormatAlignBottom.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormatOrder
            // 
            this.mnuFormatOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFormatOrderMoveForward,
            this.mnuFormatOrderMoveBackward,
            this.toolStripMenuItem5,
            this.mnuFormatOrderMoveToFront,
            this.mnuFormatOrderMoveToBack});
            this.mnuFormatOrder.Name = "mnuFormatOrder";
            this.mnuFormatOrder.Size = new System.Drawing.Size(174, 22);
            this.mnuFormatOrder.Text = "Order";
            // 
            // mnuFormatOrderMoveForward
            // 
            this.mnuFormatOrderMoveForward.Image = global::InterfaceDesigner.Properties.Resources.BringForwardHS;
            this.mnuFormatOrderMoveForward.Name = "mnuFormatOrderMoveForward";
            this.mnuFormatOrderMoveForward.Size = new System.Drawing.Size(158, 22);
            this.mnuFormatOrderMoveForward.Text = "Move Forward";
            this.mnuFormatOrderMoveForward.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormatOrderMoveBackward
            // 
            this.mnuFormatOrderMoveBackward.Image = global::InterfaceDesigner.Properties.Resources.SendBackwardHS;
            this.mnuFormatOrderMoveBackward.Name = "mnuFormatOrderMoveBackward";
            this.mnuFormatOrderMoveBackward.Size = new System.Drawing.Size(158, 22);
            this.mnuFormatOrderMoveBackward.Text = "Move Backward";
            this.mnuFormatOrderMoveBackward.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(155, 6);
            // 
            // mnuFormatOrderMoveToFront
            // 
            this.mnuFormatOrderMoveToFront.Image = global::InterfaceDesigner.Properties.Resources.BringToFrontHS;
            this.mnuFormatOrderMoveToFront.Name = "mnuFormatOrderMoveToFront";
            this.mnuFormatOrderMoveToFront.Size = new System.Drawing.Size(158, 22);
            this.mnuFormatOrderMoveToFront.Text = "Move to Front";
            this.mnuFormatOrderMoveToFront.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuFormatOrderMoveToBack
            // 
            this.mnuFormatOrderMoveToBack.Image = global::InterfaceDesigner.Properties.Resources.SendToBackHS;
            this.mnuFormatOrderMoveToBack.Name = "mnuFormatOrderMoveToBack";
            this.mnuFormatOrderMoveToBack.Size = new System.Drawing.Size(158, 22);
            this.mnuFormatOrderMoveToBack.Text = "Move to Back";
            this.mnuFormatOrderMoveToBack.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuMakeSameSize
            // 
            this.mnuMakeSameSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSameWidth,
            this.mnuSameHeight,
            this.mnuSameBoth});
            this.mnuMakeSameSize.Name = "mnuMakeSameSize";
            this.mnuMakeSameSize.Size = new System.Drawing.Size(174, 22);
            this.mnuMakeSameSize.Text = "Make Same Size";
            // 
            // mnuSameWidth
            // 
            this.mnuSameWidth.Name = "mnuSameWidth";
            this.mnuSameWidth.Size = new System.Drawing.Size(110, 22);
            this.mnuSameWidth.Text = "Width";
            this.mnuSameWidth.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuSameHeight
            // 
            this.mnuSameHeight.Name = "mnuSameHeight";
            this.mnuSameHeight.Size = new System.Drawing.Size(110, 22);
            this.mnuSameHeight.Text = "Height";
            this.mnuSameHeight.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuSameBoth
            // 
            this.mnuSameBoth.Name = "mnuSameBoth";
            this.mnuSameBoth.Size = new System.Drawing.Size(110, 22);
            this.mnuSameBoth.Text = "Both";
            this.mnuSameBoth.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuHorizontalSpacing
            // 
            this.mnuHorizontalSpacing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHorizontalSpaceEqual,
            this.mnuHorizontalSpaceIncrease,
            this.mnuHorizontalSpaceDecrease,
            this.mnuHorizontalSpaceRemove});
            this.mnuHorizontalSpacing.Name = "mnuHorizontalSpacing";
            this.mnuHorizontalSpacing.Size = new System.Drawing.Size(174, 22);
            this.mnuHorizontalSpacing.Text = "Horizontal Spacing";
            // 
            // mnuHorizontalSpaceEqual
            // 
            this.mnuHorizontalSpaceEqual.Name = "mnuHorizontalSpaceEqual";
            this.mnuHorizontalSpaceEqual.Size = new System.Drawing.Size(135, 22);
            this.mnuHorizontalSpaceEqual.Text = "Make Equal";
            this.mnuHorizontalSpaceEqual.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHorizontalSpaceIncrease
            // 
            this.mnuHorizontalSpaceIncrease.Name = "mnuHorizontalSpaceIncrease";
            this.mnuHorizontalSpaceIncrease.Size = new System.Drawing.Size(135, 22);
            this.mnuHorizontalSpaceIncrease.Text = "Increase";
            this.mnuHorizontalSpaceIncrease.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHorizontalSpaceDecrease
            // 
            this.mnuHorizontalSpaceDecrease.Name = "mnuHorizontalSpaceDecrease";
            this.mnuHorizontalSpaceDecrease.Size = new System.Drawing.Size(135, 22);
            this.mnuHorizontalSpaceDecrease.Text = "Decrease";
            this.mnuHorizontalSpaceDecrease.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHorizontalSpaceRemove
            // 
            this.mnuHorizontalSpaceRemove.Name = "mnuHorizontalSpaceRemove";
            this.mnuHorizontalSpaceRemove.Size = new System.Drawing.Size(135, 22);
            this.mnuHorizontalSpaceRemove.Text = "Remove";
            this.mnuHorizontalSpaceRemove.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuVerticalSpace
            // 
            this.mnuVerticalSpace.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVerticalSpaceEqual,
            this.mnuVerticalSpaceIncrease,
            this.mnuVerticalSpaceDecrease,
            this.mnuVerticalSpaceRemove});
            this.mnuVerticalSpace.Name = "mnuVerticalSpace";
            this.mnuVerticalSpace.Size = new System.Drawing.Size(174, 22);
            this.mnuVerticalSpace.Text = "Vertical Spacing";
            // 
            // mnuVerticalSpaceEqual
            // 
            this.mnuVerticalSpaceEqual.Name = "mnuVerticalSpaceEqual";
            this.mnuVerticalSpaceEqual.Size = new System.Drawing.Size(135, 22);
            this.mnuVerticalSpaceEqual.Text = "Make Equal";
            this.mnuVerticalSpaceEqual.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuVerticalSpaceIncrease
            // 
            this.mnuVerticalSpaceIncrease.Name = "mnuVerticalSpaceIncrease";
            this.mnuVerticalSpaceIncrease.Size = new System.Drawing.Size(135, 22);
            this.mnuVerticalSpaceIncrease.Text = "Increase";
            this.mnuVerticalSpaceIncrease.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuVerticalSpaceDecrease
            // 
            this.mnuVerticalSpaceDecrease.Name = "mnuVerticalSpaceDecrease";
            this.mnuVerticalSpaceDecrease.Size = new System.Drawing.Size(135, 22);
            this.mnuVerticalSpaceDecrease.Text = "Decrease";
            this.mnuVerticalSpaceDecrease.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuVerticalSpaceRemove
            // 
            this.mnuVerticalSpaceRemove.Name = "mnuVerticalSpaceRemove";
            this.mnuVerticalSpaceRemove.Size = new System.Drawing.Size(135, 22);
            this.mnuVerticalSpaceRemove.Text = "Remove";
            this.mnuVerticalSpaceRemove.Click += new System.EventHandler(this.Menu_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(171, 6);
            // 
            // mnuLockControls
            // 
            this.mnuLockControls.Name = "mnuLockControls";
            this.mnuLockControls.Size = new System.Drawing.Size(174, 22);
            this.mnuLockControls.Text = "Lock Controls";
            this.mnuLockControls.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpDesigner,
            this.mnuHelpControls,
            this.mnuHelpDynamicLayout,
            this.mnuHelpSerialCmds,
            this.mnuHelpArduinoUpdates,
            this.mnuHelpArduinoLibrary});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "Help";
            // 
            // mnuHelpDesigner
            // 
            this.mnuHelpDesigner.Name = "mnuHelpDesigner";
            this.mnuHelpDesigner.Size = new System.Drawing.Size(271, 22);
            this.mnuHelpDesigner.Text = "Designer";
            this.mnuHelpDesigner.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHelpControls
            // 
            this.mnuHelpControls.Name = "mnuHelpControls";
            this.mnuHelpControls.Size = new System.Drawing.Size(271, 22);
            this.mnuHelpControls.Text = "Control reference";
            this.mnuHelpControls.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHelpDynamicLayout
            // 
            this.mnuHelpDynamicLayout.Name = "mnuHelpDynamicLayout";
            this.mnuHelpDynamicLayout.Size = new System.Drawing.Size(271, 22);
            this.mnuHelpDynamicLayout.Text = "Dynamic control layout";
            this.mnuHelpDynamicLayout.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHelpSerialCmds
            // 
            this.mnuHelpSerialCmds.Name = "mnuHelpSerialCmds";
            this.mnuHelpSerialCmds.Size = new System.Drawing.Size(271, 22);
            this.mnuHelpSerialCmds.Text = "Creating serial commands";
            this.mnuHelpSerialCmds.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHelpArduinoUpdates
            // 
            this.mnuHelpArduinoUpdates.Name = "mnuHelpArduinoUpdates";
            this.mnuHelpArduinoUpdates.Size = new System.Drawing.Size(271, 22);
            this.mnuHelpArduinoUpdates.Text = "Updating controls from your Arduino";
            this.mnuHelpArduinoUpdates.Click += new System.EventHandler(this.Menu_Click);
            // 
            // mnuHelpArduinoLibrary
            // 
            this.mnuHelpArduinoLibrary.Name = "mnuHelpArduinoLibrary";
            this.mnuHelpArduinoLibrary.Size = new System.Drawing.Size(271, 22);
            this.mnuHelpArduinoLibrary.Text = "Arduino interface panel reference";
            this.mnuHelpArduinoLibrary.Click += new System.EventHandler(this.Menu_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // RestoreFormLocation
            // 
            this.RestoreFormLocation.Name = "InterfaceDesigner";
            this.RestoreFormLocation.Parent = null;
            // 
            // frmDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(830, 531);
            this.Controls.Add(this.dpMainWindow);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "frmDesigner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MegunoLink Interface Designer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDesigner_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDesigner_FormClosed);
            this.Load += new System.EventHandler(this.frmDesigner_Load);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
