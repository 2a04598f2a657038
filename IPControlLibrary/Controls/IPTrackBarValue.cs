/*
 * Exposes an IPTrackBar's position and range through INamedValues, with Value marked as the user
 * value. Writes to Value are clamped into the control's current range. Writes to Minimum or
 * Maximum first work out a matching minimum, value and maximum, then push only the parts that
 * changed to the control, in an order where each write lands inside the range already set.
 */
using System;
using System.ComponentModel;

using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Encapsulates a track bar control
    /// </summary>
    [DefaultProperty("Value")]
    class IPTrackBarValue : BasicControlValue, INamedValues
    {
        /// <summary>
        /// The track bar control
        /// </summary>
        readonly IPTrackBar m_Control;

        /// <summary>
        /// Creates an object that encapsulates and manages a track bar control
        /// </summary>
        public IPTrackBarValue(IPTrackBar tb) : base(tb, typeof(IPTrackBarValue))
        {
            m_Control = tb ?? throw new ArgumentNullException(nameof(tb));
        }

        /// <summary>
        /// Updates or returns the value of the control
        /// </summary>
        [UserValue]
        public int Value
        {
            get => m_Control.Value;
            set
            {
                // Out-of-range values are clamped, not rejected: with a range of 0 to 10, writing
                // 15 stores 10 and writing -3 stores 0.
                if (value < Minimum)
                {
                    m_Control.Value = Minimum;
                }
                else if (value > Maximum)
                {
                    m_Control.Value = Maximum;
                }
                else
                {
                    m_Control.Value = value;
                }
            }
        }

        /// <summary>
        /// The minimum value
        /// </summary>
        public int Minimum
        {
            get => m_Control.Minimum;
            set {
                // The new triple is worked out before the control is touched, since raising the
                // minimum can drag both the maximum and the value up with it.
                var rbMin = value;
                var rbVal = m_Control.Value;
                var rbMax = m_Control.Maximum;

                if (m_Control.Maximum < rbMin)
                {
                    rbMax = rbMin;
                }
                if (rbMin > m_Control.Value)
                {
                    rbVal = rbMin;
                }

                // Maximum is written first so the raised value already fits when Value is written.
                // Example: minimum 0, value 5, maximum 10 and a new minimum of 20 write Maximum
                // 20, then Value 20, then Minimum 20.
                if (m_Control.Maximum != rbMax)
                {
                    m_Control.Maximum = rbMax;
                }
                if (m_Control.Value != rbVal)
                {
                    m_Control.Value = rbVal;
                }
                if (m_Control.Minimum != rbMin)
                {
                    m_Control.Minimum = rbMin;
                }
            }
        }

        /// <summary>
        /// The maximum value
        /// </summary>
        public int Maximum
        {
            get => m_Control.Maximum;
            set {
                var rbMin = m_Control.Minimum;
                var rbVal = m_Control.Value;
                var rbMax = value;

                if (rbMax < m_Control.Minimum)
                {
                    rbMin = rbMax;
                }
                if (m_Control.Value > rbMax)
                {
                    rbVal = rbMax;
                }

                // This mirrors the Minimum setter: lowering the range moves Minimum down before
                // Value. Example: minimum 10, value 15, maximum 20 and a new maximum of 5 write
                // Minimum 5, then Value 5, then Maximum 5.
                if (m_Control.Minimum != rbMin)
                {
                    m_Control.Minimum = rbMin;
                }
                if (m_Control.Value != rbVal)
                {
                    m_Control.Value = rbVal;
                }
                if (m_Control.Maximum != rbMax)
                {
                    m_Control.Maximum = rbMax;
                }
            }
        }

    }
}
