// A stand-in for DockPanelSuite's VS2005Theme (package ThemeVS2005, not served for net48): DockPanelSuite 3.1.1
// holds only ThemeBase, so this theme supplies the factories a DockPanel needs to create its windows, panes,
// captions, tab strips, auto-hide strips, splitters and drag indicators, drawn plainly with system colours.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            Skin = new DockPanelSkin();
            DockPanelExtender x = Extender;
            x.DockWindowFactory = new Factory();
            x.DockPaneCaptionFactory = new Factory();
            x.DockPaneStripFactory = new Factory();
            x.AutoHideStripFactory = new Factory();
            x.AutoHideWindowFactory = new Factory();
            x.DockPaneSplitterControlFactory = new Factory();
            x.WindowSplitterControlFactory = new Factory();
            x.PaneIndicatorFactory = new Factory();
            x.PanelIndicatorFactory = new Factory();
            x.DockOutlineFactory = new Factory();
            x.DockIndicatorFactory = new Factory();
        }

        private class Factory : DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockIndicatorFactory
        {
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new Window(dockPanel, dockState);
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new Caption(pane);
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new Strip(pane);
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new AutoHideStrip(panel);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new AutoHideWindow(panel);
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new WindowSplitter(host);
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => new PaneIndicator();
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => new PanelIndicator(style);
            public DockOutlineBase CreateDockOutline() => new Outline();
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) => new DockPanel.DockDragHandler.DockIndicator(handler);
        }

        private class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        /// <summary>The splitter between a dock window and the document area: dragging it resizes the dock window.</summary>
        private class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost m_Host;
            public WindowSplitter(ISplitterHost host) { m_Host = host; BackColor = SystemColors.Control; }
            protected override int SplitterSize => 4;
            protected override void StartDrag()
            {
                if (m_Host is ISplitterDragSource source)
                    m_Host.DockPanel.BeginDrag(source, Parent.RectangleToScreen(Bounds));
            }
        }

        /// <summary>Tool window caption: the pane's caption text, an auto-hide pin and a close button.</summary>
        private class Caption : DockPaneCaptionBase
        {
            private const int ButtonSize = 14;
            public Caption(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); }

            protected override int MeasureHeight() => Font.Height + 6;

            private Rectangle CloseRect => new Rectangle(ClientSize.Width - ButtonSize - 3, (Height - ButtonSize) / 2, ButtonSize, ButtonSize);
            private Rectangle PinRect => new Rectangle(ClientSize.Width - 2 * ButtonSize - 5, (Height - ButtonSize) / 2, ButtonSize, ButtonSize);
            private bool CanClose => DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButton && DockPane.ActiveContent.DockHandler.CloseButtonVisible;
            private bool CanPin => DockPane.DockPanel != null && (DockHelper.IsDockStateAutoHide(DockPane.DockState) || DockHelper.IsDockWindowState(DockPane.DockState)) && !DockPane.IsFloat;

            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated;
                Color back = active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
                Color fore = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
                using (Brush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, ClientRectangle);
                int right = CanPin ? PinRect.Left : CanClose ? CloseRect.Left : ClientSize.Width;
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(3, 0, Math.Max(0, right - 3), Height), fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                using (Pen p = new Pen(fore, 1))
                {
                    if (CanClose) DrawCross(e.Graphics, p, CloseRect);
                    if (CanPin)
                    {
                        Rectangle r = PinRect;
                        bool hidden = DockHelper.IsDockStateAutoHide(DockPane.DockState);
                        // A pin: upright when docked, lying when the pane hides itself.
                        if (hidden) { e.Graphics.DrawRectangle(p, r.Left + 5, r.Top + 4, 6, 5); e.Graphics.DrawLine(p, r.Left + 2, r.Top + 6, r.Left + 5, r.Top + 6); }
                        else { e.Graphics.DrawRectangle(p, r.Left + 4, r.Top + 2, 5, 6); e.Graphics.DrawLine(p, r.Left + 6, r.Top + 8, r.Left + 6, r.Bottom - 2); }
                    }
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && ((CanClose && CloseRect.Contains(e.Location)) || (CanPin && PinRect.Contains(e.Location))))
                    return;
                base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && CanClose && CloseRect.Contains(e.Location))
                    DockPane.CloseActiveContent();
                else if (e.Button == MouseButtons.Left && CanPin && PinRect.Contains(e.Location))
                {
                    DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
                    if (DockHelper.IsDockStateAutoHide(DockPane.DockState))
                        DockPane.DockPanel.ActiveAutoHideContent = null;
                }
                else
                    base.OnMouseUp(e);
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        private static void DrawCross(Graphics g, Pen p, Rectangle r)
        {
            g.DrawLine(p, r.Left + 3, r.Top + 3, r.Right - 4, r.Bottom - 4);
            g.DrawLine(p, r.Right - 4, r.Top + 3, r.Left + 3, r.Bottom - 4);
        }

        /// <summary>The tabs of a pane: on top for documents (the active one with a close button), below for tool windows.</summary>
        private class Strip : DockPaneStripBase
        {
            private const int CloseSize = 12;
            public Strip(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); }

            private bool IsDocument => Appearance == DockPane.AppearanceStyle.Document;

            protected override int MeasureHeight()
            {
                // A tool window pane with a single content shows its caption only, as in Visual Studio 2005.
                if (!IsDocument && Tabs.Count <= 1)
                    return 0;
                return Font.Height + 8;
            }

            private Rectangle CloseRect(Rectangle tab) => new Rectangle(tab.Right - CloseSize - 4, tab.Top + (tab.Height - CloseSize) / 2, CloseSize, CloseSize);

            private bool HasClose(Tab tab) => IsDocument && tab.Content == DockPane.ActiveContent && tab.Content.DockHandler.CloseButton && tab.Content.DockHandler.CloseButtonVisible;

            /// <summary>Lays the tabs out side by side, each as wide as its icon and text, shrunk alike when they don't fit.</summary>
            private void LayoutTabs()
            {
                int n = Tabs.Count;
                if (n == 0) return;
                int[] widths = new int[n];
                int total = 0;
                for (int i = 0; i < n; i++)
                {
                    Tab tab = Tabs[i];
                    widths[i] = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 12
                        + (IsDocument && DockPane.DockPanel.ShowDocumentIcon && tab.Content.DockHandler.Icon != null ? 20 : 0)
                        + (IsDocument ? CloseSize + 4 : 0);
                    total += widths[i];
                }
                int avail = Math.Max(1, ClientSize.Width - 4);
                int x = 2;
                for (int i = 0; i < n; i++)
                {
                    int w = total > avail ? Math.Max(8, widths[i] * avail / total) : widths[i];
                    Tabs[i].Rectangle = IsDocument ? new Rectangle(x, 2, w, Height - 2) : new Rectangle(x, 0, w, Height - 2);
                    x += w;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                LayoutTabs();
                Graphics g = e.Graphics;
                g.Clear(SystemColors.Control);
                using (Pen border = new Pen(SystemColors.ControlDark))
                {
                    for (int i = 0; i < Tabs.Count; i++)
                    {
                        Tab tab = Tabs[i];
                        Rectangle r = GetTabBounds(tab);
                        bool selected = tab.Content == DockPane.ActiveContent;
                        Color back = selected ? (IsDocument && DockPane.IsActiveDocumentPane ? SystemColors.Window : SystemColors.ControlLightLight) : SystemColors.Control;
                        using (Brush b = new SolidBrush(back)) g.FillRectangle(b, r);
                        if (selected) g.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);
                        else if (i < Tabs.Count - 1) g.DrawLine(border, r.Right - 1, r.Top + 3, r.Right - 1, r.Bottom - 3);
                        Rectangle text = new Rectangle(r.X + 6, r.Y, r.Width - 12, r.Height);
                        if (IsDocument && DockPane.DockPanel.ShowDocumentIcon && tab.Content.DockHandler.Icon != null && text.Width > 20)
                        {
                            g.DrawIcon(tab.Content.DockHandler.Icon, new Rectangle(text.X, r.Y + (r.Height - 16) / 2, 16, 16));
                            text = new Rectangle(text.X + 20, text.Y, text.Width - 20, text.Height);
                        }
                        if (IsDocument) text.Width -= CloseSize + 4;
                        TextRenderer.DrawText(g, tab.Content.DockHandler.TabText, Font, text, SystemColors.ControlText,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                        if (HasClose(tab))
                            using (Pen p = new Pen(SystemColors.ControlText)) DrawCross(g, p, CloseRect(r));
                    }
                    if (IsDocument) g.DrawLine(border, 0, Height - 1, Width, Height - 1);
                    else g.DrawLine(border, 0, 0, Width, 0);
                }
            }

            protected override void EnsureTabVisible(IDockContent content) { Invalidate(); }

            protected override int HitTest(Point point)
            {
                LayoutTabs();
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point)) return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                // The outline of a drop onto a tab: the pane's content area and the tab itself, in screen coordinates.
                LayoutTabs();
                GraphicsPath path = new GraphicsPath();
                Rectangle pane = DockPane.RectangleToScreen(DockPane.DisplayingRectangle);
                Rectangle tab = index >= 0 && index < Tabs.Count ? RectangleToScreen(GetTabBounds(Tabs[index])) : RectangleToScreen(ClientRectangle);
                path.AddRectangle(pane);
                path.AddRectangle(tab);
                return path;
            }

            protected override Rectangle GetTabBounds(Tab tab) => tab.Rectangle ?? Rectangle.Empty;

            protected override void OnMouseUp(MouseEventArgs e)
            {
                int index = HitTest(e.Location);
                if (e.Button == MouseButtons.Left && index >= 0 && HasClose(Tabs[index]) && CloseRect(GetTabBounds(Tabs[index])).Contains(e.Location))
                    TryCloseTab(index);
                else
                    base.OnMouseUp(e);
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        /// <summary>The tabs of auto-hidden panes along the panel's edges.</summary>
        private class AutoHideStrip : AutoHideStripBase
        {
            private readonly Dictionary<Tab, Rectangle> m_Bounds = new Dictionary<Tab, Rectangle>();
            public AutoHideStrip(DockPanel panel) : base(panel) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); }

            protected override int MeasureHeight() => Font.Height + 8;

            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                // The strip spans the whole panel: only its four edges belong to it, the rest shows the windows beneath.
                Region region = new Region(GetTabStripRectangle(DockState.DockTopAutoHide));
                region.Union(GetTabStripRectangle(DockState.DockBottomAutoHide));
                region.Union(GetTabStripRectangle(DockState.DockLeftAutoHide));
                region.Union(GetTabStripRectangle(DockState.DockRightAutoHide));
                Region = region;
                // Mono clips no child window to its Region: behind the dock windows, which leave the edges free, it shows
                // the same.
                if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                    SendToBack();
            }

            protected override void OnParentChanged(EventArgs e)
            {
                base.OnParentChanged(e);
                // Dock windows that a new theme adds after the strip would lie beneath it: keep the strip the bottom-most.
                if (Parent != null)
                    Parent.ControlAdded += (s, a) => { if (a.Control != this && Parent != null) SendToBack(); };
            }

            private void LayoutTabs()
            {
                m_Bounds.Clear();
                LayoutSide(PanesTop, DockState.DockTopAutoHide, false);
                LayoutSide(PanesBottom, DockState.DockBottomAutoHide, false);
                LayoutSide(PanesLeft, DockState.DockLeftAutoHide, true);
                LayoutSide(PanesRight, DockState.DockRightAutoHide, true);
            }

            private void LayoutSide(PaneCollection panes, DockState state, bool vertical)
            {
                Rectangle strip = GetTabStripRectangle(state);
                int pos = vertical ? strip.Top : strip.Left;
                for (int p = 0; p < panes.Count; p++)
                {
                    for (int t = 0; t < panes[p].AutoHideTabs.Count; t++)
                    {
                        Tab tab = panes[p].AutoHideTabs[t];
                        int len = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? "", Font).Width + 12;
                        m_Bounds[tab] = vertical ? new Rectangle(strip.Left, pos, strip.Width, len) : new Rectangle(pos, strip.Top, len, strip.Height);
                        pos += len + 2;
                    }
                    pos += 6;
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                LayoutTabs();
                Graphics g = e.Graphics;
                g.Clear(SystemColors.Control);
                using (Pen border = new Pen(SystemColors.ControlDark))
                {
                    foreach (KeyValuePair<Tab, Rectangle> kv in m_Bounds)
                    {
                        Rectangle r = kv.Value;
                        g.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);
                        string text = kv.Key.Content.DockHandler.TabText;
                        if (r.Height > r.Width)
                        {
                            // Left and right edges: the text runs downwards.
                            using (StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                                g.DrawString(text, Font, SystemBrushes.ControlText, r, sf);
                        }
                        else
                            TextRenderer.DrawText(g, text, Font, r, SystemColors.ControlText,
                                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine);
                    }
                }
            }

            protected override IDockContent HitTest(Point point)
            {
                LayoutTabs();
                foreach (KeyValuePair<Tab, Rectangle> kv in m_Bounds)
                    if (kv.Value.Contains(point)) return kv.Key.Content;
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                LayoutTabs();
                return m_Bounds.TryGetValue(tab, out Rectangle r) ? r : Rectangle.Empty;
            }

            protected override void OnRefreshChanges() { Invalidate(); }
        }

        /// <summary>
        /// The window an auto-hidden pane slides out in: its splitter on the edge towards the document area, the
        /// active pane filling the rest, any other pane kept out of sight.
        /// </summary>
        private class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel panel) : base(panel) { }

            protected override Rectangle DisplayingRectangle
            {
                get
                {
                    Rectangle r = ClientRectangle;
                    if (m_splitter == null || !m_splitter.Visible) return r;
                    switch (DockState)
                    {
                        case DockState.DockLeftAutoHide: r.Width -= m_splitter.Width; break;
                        case DockState.DockRightAutoHide: r.X += m_splitter.Width; r.Width -= m_splitter.Width; break;
                        case DockState.DockTopAutoHide: r.Height -= m_splitter.Height; break;
                        case DockState.DockBottomAutoHide: r.Y += m_splitter.Height; r.Height -= m_splitter.Height; break;
                    }
                    return r;
                }
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                if (m_splitter != null)
                {
                    switch (DockState)
                    {
                        case DockState.DockLeftAutoHide: m_splitter.Dock = DockStyle.Right; break;
                        case DockState.DockRightAutoHide: m_splitter.Dock = DockStyle.Left; break;
                        case DockState.DockTopAutoHide: m_splitter.Dock = DockStyle.Bottom; break;
                        case DockState.DockBottomAutoHide: m_splitter.Dock = DockStyle.Top; break;
                    }
                }
                Rectangle shown = DisplayingRectangle;
                foreach (Control c in Controls)
                {
                    if (c is DockPane pane)
                        pane.Bounds = pane == ActivePane ? shown : new Rectangle(-shown.Width, shown.Y, shown.Width, shown.Height);
                }
                base.OnLayout(levent);
            }
        }

        /// <summary>The five-way target shown over a pane while dragging: left, top, right, bottom and fill.</summary>
        private class PaneIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IHitTest
        {
            private const int Cell = 24;
            private DockStyle m_Status = DockStyle.None;

            public PaneIndicator()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                Size = new Size(3 * Cell, 3 * Cell);
                BackColor = Color.Transparent;
                Region = new Region(DisplayingGraphicsPath);
            }

            private static Rectangle CellOf(DockStyle dock)
            {
                switch (dock)
                {
                    case DockStyle.Left: return new Rectangle(0, Cell, Cell, Cell);
                    case DockStyle.Top: return new Rectangle(Cell, 0, Cell, Cell);
                    case DockStyle.Right: return new Rectangle(2 * Cell, Cell, Cell, Cell);
                    case DockStyle.Bottom: return new Rectangle(Cell, 2 * Cell, Cell, Cell);
                    default: return new Rectangle(Cell, Cell, Cell, Cell);
                }
            }

            private static readonly DockStyle[] Cells = { DockStyle.Left, DockStyle.Top, DockStyle.Right, DockStyle.Bottom, DockStyle.Fill };

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath path = new GraphicsPath();
                    foreach (DockStyle d in Cells) path.AddRectangle(CellOf(d));
                    return path;
                }
            }

            public DockStyle Status
            {
                get => m_Status;
                set { if (m_Status != value) { m_Status = value; Invalidate(); } }
            }

            public DockStyle HitTest(Point pt)
            {
                if (!Visible) return DockStyle.None;
                Point client = PointToClient(pt);
                foreach (DockStyle d in Cells)
                    if (CellOf(d).Contains(client)) return d;
                return DockStyle.None;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (DockStyle d in Cells) DrawTarget(e.Graphics, CellOf(d), d, d == m_Status);
            }
        }

        /// <summary>An arrow at an edge of the panel (or its centre) while dragging.</summary>
        private class PanelIndicator : Control, DockPanel.IPanelIndicator, DockPanel.IHitTest
        {
            private readonly DockStyle m_Dock;
            private DockStyle m_Status = DockStyle.None;

            public PanelIndicator(DockStyle dock)
            {
                m_Dock = dock;
                Size = new Size(24, 24);
            }

            public DockStyle Status
            {
                get => m_Status;
                set { if (m_Status != value) { m_Status = value; Invalidate(); } }
            }

            public DockStyle HitTest(Point pt) => Visible && ClientRectangle.Contains(PointToClient(pt)) ? m_Dock : DockStyle.None;

            protected override void OnPaint(PaintEventArgs e) { DrawTarget(e.Graphics, ClientRectangle, m_Dock, m_Status == m_Dock); }
        }

        /// <summary>One drop target: a box with an arrow toward its side, or a filled square for the centre.</summary>
        private static void DrawTarget(Graphics g, Rectangle r, DockStyle dock, bool hot)
        {
            using (Brush back = new SolidBrush(hot ? SystemColors.Highlight : SystemColors.Control))
                g.FillRectangle(back, r);
            g.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, a = r.Width / 4;
            Point[] arrow;
            switch (dock)
            {
                case DockStyle.Left: arrow = new[] { new Point(cx - a, cy), new Point(cx + a / 2, cy - a), new Point(cx + a / 2, cy + a) }; break;
                case DockStyle.Right: arrow = new[] { new Point(cx + a, cy), new Point(cx - a / 2, cy - a), new Point(cx - a / 2, cy + a) }; break;
                case DockStyle.Top: arrow = new[] { new Point(cx, cy - a), new Point(cx - a, cy + a / 2), new Point(cx + a, cy + a / 2) }; break;
                case DockStyle.Bottom: arrow = new[] { new Point(cx, cy + a), new Point(cx - a, cy - a / 2), new Point(cx + a, cy - a / 2) }; break;
                default: g.FillRectangle(hot ? SystemBrushes.HighlightText : SystemBrushes.ControlDark, cx - a, cy - a, 2 * a, 2 * a); return;
            }
            g.FillPolygon(hot ? SystemBrushes.HighlightText : SystemBrushes.ControlDark, arrow);
        }

        /// <summary>Shows where a dragged window would land: a translucent form over that area.</summary>
        private class Outline : DockOutlineBase
        {
            private DragForm m_Form;

            protected override void OnShow()
            {
                Rectangle r;
                if (DockTo is DockPane pane)
                    r = Part(pane.RectangleToScreen(pane.DisplayingRectangle), ContentIndex != -1 ? DockStyle.Fill : Dock, 0.5);
                else if (DockTo is DockPanel panel)
                    r = Part(panel.RectangleToScreen(panel.ClientRectangle), Dock, FlagFullEdge ? 0.25 : 0.2);
                else
                    r = FloatWindowBounds;
                if (m_Form == null) m_Form = new DragForm { BackColor = SystemColors.ActiveCaption, Opacity = 0.5 };
                m_Form.Bounds = r;
                if (r.IsEmpty) m_Form.Hide();
                else m_Form.Show(false);
            }

            private static Rectangle Part(Rectangle r, DockStyle dock, double portion)
            {
                int w = (int)(r.Width * portion), h = (int)(r.Height * portion);
                switch (dock)
                {
                    case DockStyle.Left: return new Rectangle(r.X, r.Y, w, r.Height);
                    case DockStyle.Right: return new Rectangle(r.Right - w, r.Y, w, r.Height);
                    case DockStyle.Top: return new Rectangle(r.X, r.Y, r.Width, h);
                    case DockStyle.Bottom: return new Rectangle(r.X, r.Bottom - h, r.Width, h);
                    case DockStyle.Fill: return r;
                    default: return Rectangle.Empty;
                }
            }

            protected override void OnClose()
            {
                m_Form?.Close();
                m_Form = null;
            }
        }
    }
}
