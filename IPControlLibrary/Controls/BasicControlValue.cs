/*
 * Wraps a Windows Forms control so that its colours, visibility and enabled state can be read and
 * written as named values. It exposes itself through IComponentWithValue as both the identity and
 * the value set. Colours travel as strings. Reads give six hex digits of red, green and blue.
 * Writes accept either a known colour name or a hex number, and keep the current colour when the
 * text is empty or can't be parsed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Forms;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Controls
{
    public class BasicControlValue : IComponentWithValue, INamedValues
    {
        /// <summary>
        /// The wrapped control. Every property reads or writes it directly, and the constructor
        /// rejects null.
        /// </summary>
        protected readonly Control m_Subject;
        /// <summary>
        /// Type reported by GetValueType; it is BasicControlValue itself when the one-argument
        /// constructor is used.
        /// </summary>
        protected readonly Type m_ControlValueType;

        public BasicControlValue(Control c) : this(c, typeof(BasicControlValue))
        {
        }

        public BasicControlValue(Control c, Type tControlValue)
        {
            m_Subject = c ?? throw new ArgumentNullException("c");
            m_ControlValueType = tControlValue ?? throw new ArgumentNullException("tControlValue");
        }

        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public string ForeColor
        {
            get { return ToColourString(m_Subject.ForeColor); }
            set { m_Subject.ForeColor = GetColour(value, m_Subject.ForeColor); }
        }

        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public string BackColor
        {
            get { return ToColourString(m_Subject.BackColor); }
            set { m_Subject.BackColor = GetColour(value, m_Subject.BackColor); }
        }

        [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
        public bool Visible
        {
            set { m_Subject.Visible = value; }
            get { return m_Subject.Visible; }
        }

        public bool Enabled
        {
            get { return m_Subject.Enabled; }
            set { m_Subject.Enabled = value; }
        }

        /// <summary>
        /// Taken from the control's Site, so it needs the control to be sited;
        /// IComponentWithValue.Identity returns this too.
        /// </summary>
        public virtual string Name { get { return m_Subject.Site.Name; } }

        string IComponentWithValue.Identity { get { return Name; } }

        INamedValues IComponentWithValue.Value { get { return this; } }

        /// <summary>
        /// Tries the text as a known colour name first, then as hex. For example, "Red" returns the
        /// named colour, and "FF8000" parses to 0xFF8000, giving R=255, G=128, B=0. Empty or
        /// unmatched text returns clrDefault.
        /// </summary>
        protected Color GetColour(string value, Color clrDefault)
        {
            if (!string.IsNullOrEmpty(value))
            {
                Color clrResult = Color.FromName(value);
                if (clrResult.IsKnownColor)
                    return clrResult;

                int nResult;
                // Surrounding whitespace is trimmed before parsing; any alpha byte in the parsed
                // number is replaced with 255 by the FromArgb overload below.
                if (int.TryParse(value.Trim(), NumberStyles.HexNumber, null, out nResult))
                    return Color.FromArgb(255, Color.FromArgb(nResult));
            }
            return clrDefault;
        }

        protected string ToColourString(Color clr)
        {
            // Alpha is dropped, so the string reads back through GetColour as an opaque colour,
            // and named colours come back as hex rather than by name.
            return string.Format("{0:X2}{1:X2}{2:X2}", clr.R, clr.G, clr.B);
        }

        public virtual Type GetValueType()
        {
            return m_ControlValueType;
        }

        public virtual Type GetComponentType()
        {
            return m_Subject.GetType();
        }

        /// <summary>
        /// The base implementation yields no examples; overrides can supply some.
        /// </summary>
        public virtual IEnumerable<ValueExample> GetExamples()
        {
            yield break;
        }
    }
}
