using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Encapsulates a standard text box
    /// </summary>
    [DefaultProperty("Text")]
    class TextBoxValue : TextValue
    {
        /// <summary>
        /// The text box control whose value we're managing
        /// </summary>
        readonly TextBox m_Control;

        /// <summary>
        /// Creates an object that encapsulates and manages a text box control
        /// </summary>
        public TextBoxValue(TextBox Control)
            : base(Control, typeof(TextBoxValue))
        {
            // This is stored as a TextBox to reach ReadOnly, which the base Control type does not
            // have.
            m_Control = Control ?? throw new ArgumentNullException(nameof(Control));
        }

        /// <summary>
        /// Whether the control text is read-only
        /// </summary>
        public bool ReadOnly
        {
            get => m_Control.ReadOnly;
            set => m_Control.ReadOnly = value;
        }

        /// <summary>
        /// The text value
        /// </summary>
        [UserValue]
        public override string Text
        {
            // The override adds [UserValue] and otherwise reads and writes the same m_Subject.Text
            // as the base.
            get => m_Subject.Text;
            set => m_Subject.Text = value;
        }


    }
}
