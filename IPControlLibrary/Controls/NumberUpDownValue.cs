using System.ComponentModel;
using System.Windows.Forms;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Encapsulates a numeric up/down control so it can be scripted
    /// </summary>
    [DefaultProperty("Value")]
    class NumberUpDownValue : BasicControlValue, ZENVAREL.Protocols.Expressions.INamedValues
    {
        /// <summary>
        /// The actual control 
        /// </summary>
        readonly NumericUpDown m_numControl;

        /// <summary>
        /// Creates an object that encapsulates and manages a numeric up down control
        /// </summary>
        public NumberUpDownValue(NumericUpDown oControl) : base(oControl, typeof(NumberUpDownValue))
        {
            m_numControl = oControl;
        }
        /// <summary>
        /// Updates or returns the numeric value of the control (as a double)
        /// </summary>
        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public double Value { get => DoubleValue; set => DoubleValue = value; }

        /// <summary>
        /// Updates or returns the numeric value of the control (as a decimal)
        /// </summary>
        [UserValue]
        public decimal DecimalValue { get => m_numControl.Value; set {
                // Out-of-range values are clamped to the control's current limits rather than
                // passed on, because NumericUpDown throws ArgumentOutOfRangeException for a value
                // outside Minimum..Maximum.
                if ( value < Minimum )
                {
                    m_numControl.Value = Minimum;
                }else if ( value > Maximum )
                {
                    m_numControl.Value = Maximum;
                }
                else
                {
                    m_numControl.Value = value;
                }
            }  }

        /// <summary>
        /// Updates or returns the numeric value of the control (as a double)
        /// </summary>
        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public double DoubleValue
        {
            get => (double)m_numControl.Value;
            set
            {
                // The comparisons are made on doubles before any cast, so a double far beyond the
                // decimal range is clamped and never reaches the decimal conversion.
                if (value < (double)Minimum)
                {
                    m_numControl.Value = Minimum;
                }
                else if (value > (double)Maximum)
                {
                    m_numControl.Value = Maximum;
                }
                else
                {
                    m_numControl.Value = (decimal)value;
                }
            }
        }

        /// <summary>
        /// Updates or returns the numeric value of the control (as an integer)
        /// </summary>
        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public int IntegerValue
        {
            // The decimal to int cast truncates toward zero, so 2.7 reads as 2 and -2.7 as -2.
            get => (int)m_numControl.Value;
            set
            {
                if (value < Minimum)
                {
                    m_numControl.Value = Minimum;
                }
                else if (value > Maximum)
                {
                    m_numControl.Value = Maximum;
                }
                else
                {
                    m_numControl.Value = (decimal)value;
                }
            }
        }
        /// <summary>
        /// The minimum value
        /// </summary>
        public decimal Minimum
        {
            get => m_numControl.Minimum;
            // The target limits and value are worked out first, then applied as Maximum, Value,
            // Minimum, so every intermediate state keeps Minimum <= Value <= Maximum. For example,
            // with a range of 0..10, a value of 5 and a new Minimum of 20, the steps are Maximum
            // 20, then Value 20, then Minimum 20.
            set {
                var rbMin = value;
                var rbVal = m_numControl.Value;
                var rbMax = m_numControl.Maximum;

                if (m_numControl.Maximum < rbMin)
                {
                    rbMax = rbMin;
                }
                if( rbMin > m_numControl.Value)
                {
                    rbVal = rbMin;
                }

                // Each assignment is skipped when the control already holds the target.
                if( m_numControl.Maximum != rbMax)
                {
                    m_numControl.Maximum = rbMax;
                }
                if (m_numControl.Value != rbVal)
                {
                    m_numControl.Value = rbVal;
                }
                if (m_numControl.Minimum != rbMin)
                {
                    m_numControl.Minimum = rbMin;
                }
            }
        }

        /// <summary>
        /// The maximum value
        /// </summary>
        public decimal Maximum
        {
            get => m_numControl.Maximum;
            // This mirrors the Minimum setter, applying the steps as Minimum, Value, Maximum. For
            // example, with a range of 0..10, a value of 5 and a new Maximum of -3, the steps are
            // Minimum -3, then Value -3, then Maximum -3.
            set
            {
                var rbMin = m_numControl.Minimum;
                var rbVal = m_numControl.Value;
                var rbMax = value;

                if (rbMax < m_numControl.Minimum)
                {
                    rbMin = rbMax;
                }
                if (m_numControl.Value > rbMax)
                {
                    rbVal = rbMax;
                }

                if (m_numControl.Minimum != rbMin)
                {
                    m_numControl.Minimum = rbMin;
                }
                if (m_numControl.Value != rbVal)
                {
                    m_numControl.Value = rbVal;
                }
                if (m_numControl.Maximum != rbMax)
                {
                    m_numControl.Maximum = rbMax;
                }
            }
        }

    }
}
