using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace InterfaceDesigner.Persistence
{
    /// <summary>
    /// Writes a standard cursor as its name in the Cursors class and reads it back. Mono's cursor
    /// converter has no string form, and its binary form fails for the standard cursors, so designs
    /// use this one there.
    /// </summary>
    class StandardCursorConverter : CursorConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string strName)
            {
                PropertyInfo pi = typeof(Cursors).GetProperty(strName.Trim(), BindingFlags.Public | BindingFlags.Static);
                return pi?.GetValue(null) ?? throw new FormatException($"'{strName}' is not a standard cursor");
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Cursor)
            {
                PropertyInfo pi = typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(p => p.GetValue(null) == value);
                if (pi != null)
                {
                    return pi.Name;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
