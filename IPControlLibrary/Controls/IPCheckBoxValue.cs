/*
 * Wraps a CheckBox as named values, extending TextValue with the check state in three forms:
 * Checked as a bool, CheckedAsByte as 0 or 1, and CheckState as a byte code. Each getter and
 * setter reads or writes the wrapped control directly, so a write shows on screen at once and goes
 * through the control's own change handling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    [DefaultProperty("Checked")]
    internal class IPCheckBoxValue : TextValue, INamedValues
    {
        private CheckBox m_Control;

        public IPCheckBoxValue(CheckBox Control) :
            base(Control, typeof(IPCheckBoxValue))
        {
            // Rejects a null control, because every property below dereferences m_Control.
            if (Control == null)
                throw new ArgumentNullException("Control");
            m_Control = Control;
        }

        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public bool Checked
        {
            get { return m_Control.Checked; }
            set { m_Control.Checked = value; }
        }

        /// <summary>
        /// Byte form of Checked: a checked box reads as 1. On write, any nonzero byte checks the
        /// box, so 5 checks it the same as 1.
        /// </summary>
        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public byte CheckedAsByte
        {
            get { return (byte)(this.Checked ? 1 : 0); }
            set { this.Checked = (value != 0); }
        }

        /// <summary>
        /// Codes are 0 for unchecked, 1 for checked and 2 for indeterminate. On write, any value
        /// other than 0 or 2, for example 7, falls through to Checked. This is the only form marked
        /// as a user value; the other two are hidden from persistence.
        /// </summary>
        [UserValue]
        public byte CheckState
        {
            get
            {
                switch (m_Control.CheckState)
                {
                    case System.Windows.Forms.CheckState.Unchecked: return 0;
                    case System.Windows.Forms.CheckState.Indeterminate: return 2;
                    default: return 1;
                }
            }
            set
            {
                if (value == 0)
                    m_Control.CheckState = System.Windows.Forms.CheckState.Unchecked;
                else if (value == 2)
                    m_Control.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                else
                    m_Control.CheckState = System.Windows.Forms.CheckState.Checked;
            }
        }
    }
}
