/*
 * A progress bar built on ProgressBarEx, together with the IPProgressBarValue wrapper through
 * which the program reads and sets its text, value and range. On writes to Value, Minimum and
 * Maximum, the wrapper keeps Minimum ≤ Value ≤ Maximum. Value is clamped into the range. Changing
 * a bound moves the other bound and the value first, in an order that keeps the control's range
 * valid at every step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Controls.Design;
using ZENVAREL.Controls;

namespace IPControlLibrary.Controls
{
    [DisplayName("ProgressBar")]
    [ToolboxBitmap(typeof(ProgressBar))]
    [Designer(typeof(InterfacePanelControlDesigner))]
    public class IPProgressBar : ProgressBarEx, IComponentWithValue
    {
        #region IComponentWithValue members

        string IComponentWithValue.Identity
        {
            get { return Site.Name; }
        }
        INamedValues IComponentWithValue.Value
        {
            get { return new IPProgressBarValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion
    }

    [DefaultProperty("Value")]
    internal class IPProgressBarValue : BasicControlValue, INamedValues
    {
        /// <summary>
        /// The same control the base class was given; every property below reads or writes it
        /// directly.
        /// </summary>
        private ProgressBarEx m_Control;

        public IPProgressBarValue(ProgressBarEx Control) : 
            base(Control, typeof(IPProgressBarValue))
        {
            if (Control == null)
                throw new ArgumentNullException("Control");
            m_Control = Control;
        }

        /// <summary>
        /// Maps to the control's BarText rather than its Text property.
        /// </summary>
        public string Text
        {
            get { return m_Control.BarText; }
            set { m_Control.BarText = value; }
        }
        /// <summary>
        /// Clamped to the current range: with a range of 0 to 100, writing 150 stores 100 and
        /// writing -5 stores 0.
        /// </summary>
        public int Value
        {
            get { return m_Control.Value; }
            set 
            {
                if (value < Minimum)
                    m_Control.Value = Minimum;
                else if (value > Maximum)
                    m_Control.Value = Maximum;
                else
                    m_Control.Value = value; 
            }
        }
        /// <summary>
        /// Range 0–50, value 20, set Minimum to 80: Maximum becomes 80, then Value becomes 80, then
        /// Minimum becomes 80. The maximum and the value are raised before the minimum is written,
        /// so the control never holds a minimum above its maximum or its value. Each write is
        /// skipped when the number is unchanged.
        /// </summary>
        public int Minimum
        {
            get { return m_Control.Minimum; }
            set 
            {
                int nMin = value, nValue = m_Control.Value, nMax = m_Control.Maximum;

                if (m_Control.Maximum < nMin)
                    nMax = nMin;
                if (nMin > m_Control.Value)
                    nValue = nMin;
                if (m_Control.Maximum != nMax)
                    m_Control.Maximum = nMax;
                if (m_Control.Value != nValue)
                    m_Control.Value = nValue;
                if (m_Control.Minimum != nMin)
                    m_Control.Minimum = nMin;
            }
        }
        /// <summary>
        /// Mirror of Minimum. Range 10–100, value 60, set Maximum to 5: Minimum becomes 5, Value
        /// becomes 5, then Maximum becomes 5. The minimum and the value are lowered first, so the
        /// maximum never drops below either.
        /// </summary>
        public int Maximum
        {
            get { return m_Control.Maximum; }
            set 
            {
                int nMin = m_Control.Minimum, nValue = m_Control.Value, nMax = value;

                if (nMax < m_Control.Minimum)
                    nMin = nMax;
                if (m_Control.Value > nMax)
                    nValue = nMax;
                if (m_Control.Minimum != nMin)
                    m_Control.Minimum = nMin;
                if (m_Control.Value != nValue)
                    m_Control.Value = nValue;
                if (m_Control.Maximum != nMax)
                    m_Control.Maximum = nMax;
            }
        }

    }
}
