using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Positions the panel and both scroll bars itself, so the Dock settings from the designer do
    /// not apply.
    /// </summary>
    internal class StreamViewerLayoutEngine : LayoutEngine
    {
        // This is a singleton, of course
        private static readonly StreamViewerLayoutEngine m_Singleton =
            new StreamViewerLayoutEngine();

        public static StreamViewerLayoutEngine Engine
        {
            get { return m_Singleton; }
        }

        private StreamViewerLayoutEngine()
        {
        }

        public override void InitLayout(object child, BoundsSpecified specified)
        {
            // For now we just delegate to default LayoutEngine
            base.InitLayout(child, specified);
        }


        /// <summary>
        /// Perform custom layout of our control's children, including
        /// hiding/showing scroll bars depending on whether there is
        /// room for them in the display area.
        /// </summary>
        /// <param name="container">Our StreamViewer control.</param>
        /// <param name="layoutEventArgs"> Relevant information regarding the
        /// layout request that occured causing this layout event to occur.</param>
        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            StreamViewer oAttachedControl = container as StreamViewer;
            if (oAttachedControl != null)
            {
                // Example: a 400x300 display with 17-pixel bars gives a 383x283 text panel, a
                // 17x283 vertical bar and a 383x17 horizontal bar.
                Rectangle displayRect = oAttachedControl.DisplayRectangle;

                // Windows tells us how big the scroll bars are
                Size verticalScrollBarSize = new Size(
                     SystemInformation.VerticalScrollBarWidth,
                     displayRect.Height - SystemInformation.HorizontalScrollBarHeight);

                Size horizontalScrollBarSize = new Size(
                     displayRect.Width - SystemInformation.VerticalScrollBarWidth,
                     SystemInformation.HorizontalScrollBarHeight);

                // Whether a bar is shown depends only on whether the control has room for it, not
                // on how much text there is.
                bool bRequireHorzizontalScrollBar = horizontalScrollBarSize.Width > 0;
                bool bRequireVerticalScrollBar = verticalScrollBarSize.Height > 0;

                Rectangle newTextRect = displayRect;

                if (bRequireHorzizontalScrollBar)
                    newTextRect.Height -= SystemInformation.HorizontalScrollBarHeight;
                if (bRequireVerticalScrollBar)
                    newTextRect.Width -= SystemInformation.VerticalScrollBarWidth;

                // Visibility is set before the panel is sized, which gives the panel the space
                // left by both bars.
                oAttachedControl.HorizontalScrollBar.Visible = bRequireHorzizontalScrollBar;
                oAttachedControl.VerticalScrollBar.Visible = bRequireVerticalScrollBar;

                oAttachedControl.pnlText.Location = newTextRect.Location;
                oAttachedControl.pnlText.Size = newTextRect.Size;

                if (bRequireHorzizontalScrollBar)
                {
                    oAttachedControl.HorizontalScrollBar.Location = new Point(
                        newTextRect.X, newTextRect.Bottom);

                    oAttachedControl.HorizontalScrollBar.Size = horizontalScrollBarSize;
                }
                if (bRequireVerticalScrollBar)
                {
                    oAttachedControl.VerticalScrollBar.Location = new Point(
                        newTextRect.Right, newTextRect.Y);
                    oAttachedControl.VerticalScrollBar.Size = verticalScrollBarSize;
                }
            }

            // Returning false tells the parent that this layout does not need to run again.
            return false;
        }
    }
}
