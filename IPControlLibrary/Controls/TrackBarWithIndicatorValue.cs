/*
 * Exposes a TrackBarWithIndicator's value and range through INamedValues. Value writes go through
 * the control's SetValue, which decides whether the control's change handler may send its
 * value-changed command. Minimum and Maximum writes first compute a consistent minimum, value and
 * maximum, then write only what changed.
 */
using System;
using System.ComponentModel;

using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Encapsulates a track bar with an integrated indicator
    /// </summary>
    [DefaultProperty("Value")]
    class TrackBarWithIndicatorValue : BasicControlValue, INamedValues
    {
        /// <summary>
        /// The track bar control
        /// </summary>
        TrackBarWithIndicator m_Control;

        /// <summary>
        /// Creates an object that encapsulates and manages a track bar with an indicator
        /// </summary>
        public TrackBarWithIndicatorValue(TrackBarWithIndicator Control) : base(Control, typeof(TrackBarWithIndicatorValue))
        {
            if ( Control == null)
            {
                throw new ArgumentNullException(nameof(Control));
            }
            m_Control = Control;
        }

        /// <summary>
        /// The name comes from the control's Site, so the control must be sited when it is read.
        /// </summary>
        public override string Name => m_Control.Site.Name;

        /// <summary>
        /// Updates or returns the value of the control - which is the track bar
        /// </summary>
        [UserValue]
        public int Value
        {
            get => m_Control.Value;
            set
            {
                // Out-of-range requests are clamped and passed with false, which leaves change
                // notifications enabled. In-range values pass true and are applied with sending
                // suppressed. Example with a range of 0 to 100: 150 calls SetValue(100, false),
                // while 50 calls SetValue(50, true).
                if (value < Minimum)
                {
                    m_Control.SetValue(Minimum, false);
                }
                else if (value > Maximum)
                {
                    m_Control.SetValue(Maximum, false);
                }
                else
                {
                    m_Control.SetValue(value, true);
                }
            }
        }

        /// <summary>
        /// The minimum value
        /// </summary>
        public int Minimum
        {
            get => m_Control.Minimum;
            set
            {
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

                if (m_Control.Maximum != rbMax)
                {
                    m_Control.Maximum = rbMax;
                }
                if (m_Control.Value != rbVal)
                {
                    // This write goes through the control's Value setter rather than SetValue, so
                    // any send follows the control's current suppression flag. Example: minimum 0,
                    // value 30, maximum 100 and a new minimum of 40 write Value 40, then Minimum
                    // 40.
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
            set
            {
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

                // Lowering the maximum below the minimum moves Minimum first, then Value, then
                // Maximum. Example: minimum 0, value 80, maximum 100 and a new maximum of 50 skip
                // Minimum, then write Value 50 and Maximum 50.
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
