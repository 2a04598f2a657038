/*
 * A gauge built on AGauge whose state the rest of the program reads and sets through a GaugeValue
 * wrapper. Minimum and Maximum only forward to MinValue and MaxValue, and they are hidden from
 * both the property grid and designer serialization. When DisplayValueOnLabel is true, every value
 * change writes the value's text into the first gauge label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Controls.Design;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Gauge control we can update with a value from the remote device
    /// </summary>
    [DisplayName("Gauge")]
    [ToolboxBitmap(typeof(IPGauge), "Gauge.png")]
    [Designer(typeof(InterfacePanelControlDesigner))]
    public class IPGauge : AGauge, IComponentWithValue
    {
        public IPGauge()
            : base()
        {
            // Subscribing in the constructor means the label follows every value change, whether
            // it comes from the designer or at run time.
            ValueChanged += new EventHandler(IPGauge_ValueChanged);
        }

        private void IPGauge_ValueChanged(object sender, EventArgs e)
        {
            // Does nothing when there are no labels. Only label 0 is updated, using
            // Value.ToString() with no format given.
            if (DisplayValueOnLabel && GaugeLabels.Count > 0)
                GaugeLabels[0].Text = Value.ToString();
        }

        /// <summary>
        /// Minimum value the gauge can show
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public float Minimum
        {
            get { return MinValue; }
            set { MinValue = value; }
        }

        /// <summary>
        /// Maximum value the gauge can show
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public float Maximum
        {
            get { return MaxValue; }
            set { MaxValue = value; }
        }

        /// <summary>
        /// Displays the current gauge value on label 0
        /// </summary>
        [Description("Displays the current gauge value on label 0")]
        [Category("Behavior"), DefaultValue(false)]
        public bool DisplayValueOnLabel { get; set; }

        #region IComponentWithValue members

        /// <summary>
        /// Unlike the other members of this interface, Identity is public. Browsable(false) keeps
        /// it out of the property grid. Reading it requires a site.
        /// </summary>
        [Browsable(false)]
        public string Identity
        {
            get { return Site.Name; }
        }

        [Browsable(false)]
        INamedValues IComponentWithValue.Value
        {
            get { return new GaugeValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion


    }
}
