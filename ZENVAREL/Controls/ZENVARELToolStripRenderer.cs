/*
 * Extends the professional tool strip renderer with three visual changes: an optional logo bitmap
 * drawn in the bottom right corner of one target tool strip, a custom fill and border for checked
 * ToolStripButtons, and images for hosted controls drawn in the image margin. Each override lets
 * the base renderer paint first or falls back to it, and only adds its own drawing in the cases it
 * checks for.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    public class ZENVARELToolStripRenderer : ToolStripProfessionalRenderer
    {
        readonly ToolStrip m_TargetToolstrip;
        readonly Bitmap m_bmLogo;

        /// <summary>
        /// Installs a renderer with no logo, so only the checked-button and image-margin drawing
        /// apply.
        /// </summary>
        public static void Attach(ToolStrip tsTarget)
        {
            tsTarget.Renderer = new ZENVARELToolStripRenderer(tsTarget);
        }

        public ZENVARELToolStripRenderer(ToolStrip tsTarget)
        {
            m_TargetToolstrip = tsTarget ?? throw new ArgumentNullException("tsTarget");
        }

        public ZENVARELToolStripRenderer(ToolStrip tsTarget, Bitmap bmLogo)
        {
            m_TargetToolstrip = tsTarget ?? throw new ArgumentNullException("tsTarget");
            m_bmLogo = bmLogo ?? throw new ArgumentNullException("bmLogo");
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBackground(e);

            // The logo is drawn only on the strip given to the constructor, not on any other strip
            // this renderer paints.
            if (e.ToolStrip == m_TargetToolstrip && m_bmLogo != null)
            {
                var bmImage = m_bmLogo;
                // The logo sits 5 pixels in from the right edge and 3 pixels up from the bottom of
                // the strip.
                var rcBounds = new Rectangle(
                    e.ToolStrip.Width - bmImage.Width - 5,
                    e.ToolStrip.Height - bmImage.Height - 3,
                    bmImage.Width, bmImage.Height);

                e.Graphics.DrawImage(bmImage, rcBounds);
            }
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripButton oTSButton = e.Item as ToolStripButton;

            if (oTSButton != null && oTSButton.Checked)
            {
                Rectangle rcButton = new Rectangle(Point.Empty, e.Item.Size);
                // Shrinking by 2 pixels on each side leaves a margin between the checked highlight
                // and the item edge.
                rcButton.Inflate(-2, -2);
                using (Brush br = new SolidBrush(ProfessionalColors.ButtonCheckedHighlight))
                using (Pen p = new Pen(ProfessionalColors.ButtonCheckedHighlightBorder))
                {
                    e.Graphics.FillRectangle(br, rcButton);
                    e.Graphics.DrawRectangle(p, rcButton);
                }
            }
            else
            {
                // Buttons that are not checked, and items that are not ToolStripButtons, get the
                // base drawing.
                base.OnRenderButtonBackground(e);
            }
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            base.OnRenderImageMargin(e);

            foreach (var tsHost in e.ToolStrip.Items.OfType<ToolStripControlHost>())
            {
                if (tsHost.Image != null)
                {
                    Size szImage = tsHost.GetCurrentParent().ImageScalingSize;
                    Rectangle rcOwnerBounds = tsHost.Bounds;
                    // The image is 5 pixels from the left and centred vertically: bounds at Y 30
                    // with height 24 and a 16-pixel image give Y = 30 + (24 - 16) / 2 = 34.
                    Point ptImageLoc = new Point(5, rcOwnerBounds.Y + (rcOwnerBounds.Height - szImage.Height) / 2);
                    Rectangle rcBounds = new Rectangle(ptImageLoc, szImage);
                    Rectangle rcImage = new Rectangle(Point.Empty, szImage);

                    // The whole image is scaled into the strip's ImageScalingSize.
                    e.Graphics.DrawImage(tsHost.Image, rcBounds, rcImage, GraphicsUnit.Pixel);
                }
            }
        }
    }
}
