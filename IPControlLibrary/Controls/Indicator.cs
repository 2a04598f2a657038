/*
 * Paints a filled circle with a dark outline; the fill is IndicatorColor when On and the
 * control-dark colour otherwise. Setting either property invalidates the control so it repaints.
 * For expressions it exposes its site name as identity and builds a new IndicatorValue wrapper on
 * every read of Value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Controls.Design;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// A round lamp that is lit in its indicator colour when On, and grey when off.
    /// </summary>
    [DisplayName("Indicator")]
    [Designer(typeof(InterfacePanelControlDesigner))]
    public class Indicator : Control, IComponentWithValue
    {
        private bool m_bOn;
        private Color m_clrIndicator = Color.Lime;

        public Indicator()
        {
            // Double buffering avoids flicker, ResizeRedraw repaints the whole circle after a
            // resize, and a transparent BackColor is accepted.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(24, 24);
        }

        [Description("Whether the indicator is lit")]
        [Category("Appearance"), DefaultValue(false)]
        public bool On
        {
            get { return m_bOn; }
            set { m_bOn = value; Invalidate(); }
        }

        [Description("The colour of the indicator when it is lit")]
        [Category("Appearance"), DefaultValue(typeof(Color), "Lime")]
        public Color IndicatorColor
        {
            get { return m_clrIndicator; }
            set { m_clrIndicator = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The inset leaves room for the one-pixel outline: a 24 x 24 client gives a 21 x 21
            // circle at (1, 1) that ends at 22. Math.Max keeps at least 1 pixel when the control
            // is under 4 pixels.
            var rcLamp = new Rectangle(1, 1, Math.Max(ClientSize.Width - 3, 1), Math.Max(ClientSize.Height - 3, 1));
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brLamp = new SolidBrush(On ? IndicatorColor : SystemColors.ControlDark))
                e.Graphics.FillEllipse(brLamp, rcLamp);
            e.Graphics.DrawEllipse(SystemPens.ControlDarkDark, rcLamp);
        }

        #region IComponentWithValue members

        string IComponentWithValue.Identity
        {
            // Needs the control to be sited, since Site is read without a check.
            get { return Site.Name; }
        }

        INamedValues IComponentWithValue.Value
        {
            get { return new IndicatorValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion
    }
}
