using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Provides a specialised FlowLayoutPanel with transparent background support.
    /// </summary>
    public class TransparentFlowLayoutPanel : FlowLayoutPanel
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="TransparentFlowLayoutPanel" />
        /// control with sensible values.
        /// </summary>
        public TransparentFlowLayoutPanel()
        {
            // With UserPaint and AllPaintingInWmPaint the control paints itself in WM_PAINT only,
            // and together with double buffering this keeps the background from flickering.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// <para>Performs the event of the control being scrolled.</para>
        /// <para>We override this so that transparent child controls do not
        /// draw their background in a oddly clipped fashioned as being scrolling.</para>
        /// </summary>
        /// <param name="se">The event arguments associated with the scroll operation.</param>
        protected override void OnScroll(ScrollEventArgs se)
        {
            // The whole panel is invalidated before scrolling, so transparent children are redrawn
            // against a fresh background instead of a shifted copy.
            this.Invalidate();
            base.OnScroll(se);
        }

        /// <summary>
        /// <para>Performs the event of the mouse wheel being scrolled while the
        /// control has focus.</para>
        /// <para>We override this so that transparent child controls do not draw
        /// their background in a oddly clipped fashion as the control is being scrolled.</para>
        /// </summary>
        /// <param name="e">The event arguments associated with the scroll operation.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            this.Invalidate();
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Gets the required creation parameters.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cpSettings = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint all descendants bottom-to-top into one
                // double buffer, which transparent children need.
                cpSettings.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cpSettings;
            }
        }
    }
}
