using System;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;

namespace ZENVAREL.Visualizers {
    /// <summary>A serializable color. This will be saved in an HTML format rather that .NET's 
    /// <see cref="T:System.Drawing.Color"/> default. This is useful for configuration files that will 
    /// be manually edited.</summary>
    public class XmlColor {
        #region Attributes
        private Color m_Color = Color.Black;
        #endregion

        #region (De)Serialization
        /// <summary>Serialization constructor.</summary>
        public XmlColor() { }
        /// <summary>Initializing constructor.</summary>
        public XmlColor(Color c) {
            m_Color = c;
        }
        /// <summary>Cast to a full color.</summary>
        public static implicit operator Color(XmlColor x) { return x.m_Color; }
        /// <summary>Cast from a full color.</summary>
        public static implicit operator XmlColor(Color c) { return new XmlColor(c); }
        /// <summary>Converts a color to text.</summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>The text representing the color.</returns>
        public static string FromColor(Color color) {
            // Named colours are written by name, such as "Red", so settings files stay readable.
            if (color.IsNamedColor) {
                return color.Name;
            }
            else {
                int nColor = color.ToArgb();
                // An opaque colour is written as six digits, for example "#FF8000". Otherwise all
                // eight ARGB digits are kept so the alpha survives.
                if ((uint)nColor >> 24 == 0xff) {
                    return string.Format("#{0:X6}", nColor & 0xffffff);
                }
                else
                    return string.Format("#{0:X8}", nColor);
            }
        }
        /// <summary>
        /// Converts a color represented as a string into a <see cref="T:System.Drawing.Color"/>
        /// </summary>
        /// <param name="value">Color represented in string format.</param>
        /// <returns>The color as a value</returns>
        public static Color ToColor(string value) {
            try {
                if (value[0] == '#') {
                    // Text of up to six digits gets full alpha added. Longer text is taken to
                    // carry its own alpha, so "#80FF0000" stays half transparent.
                    int color = (value.Length > 7 ? 0x00 : unchecked((int)0xFF000000)) + int.Parse(value.Substring(1), NumberStyles.HexNumber);
                    return Color.FromArgb(color);
                } else {
                    return Color.FromName(value);
                }
            } catch (Exception) { }
            return Color.Black;
        }
        /// <summary>The color represant.</summary>
        /// <seealso cref="O:ZENVAREL.Visualizers.XmlColor.FromColor"/>
        /// <seealso cref="O:ZENVAREL.Visualizers.XmlColor.ToColor"/>
        [XmlText]
        public string Default {
            get { return FromColor(m_Color); }
            set { m_Color = ToColor(value); }
        }
        #endregion
    }
}
