/*
 * Looks up the provider's getter and setter by name once, at construction, and takes the value
 * type and its converter from the getter's return type.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace InterfaceDesigner.Persistence
{
    /// <summary>
    /// Reads and writes a property that an extender provider gives to controls, through its
    /// Get[Name](control) and Set[Name](control, value) methods.
    /// </summary>
    class ExtendedPropertyAccessor
    {
        private readonly IExtenderProvider m_Provider;
        private readonly MethodInfo m_Getter;
        private readonly MethodInfo m_Setter;

        public ExtendedPropertyAccessor(IExtenderProvider Provider, ProvidePropertyAttribute Property)
        {
            m_Provider = Provider ?? throw new ArgumentNullException(nameof(Provider));
            Type tProvider = Provider.GetType();
            // Only exact signatures match: for a provided property named Color these are
            // GetColor(Control) and SetColor(Control, that type). With no such getter,
            // PropertyType, the setter and the converter all stay null.
            m_Getter = tProvider.GetMethod("Get" + Property.PropertyName, new[] { typeof(Control) });
            PropertyType = m_Getter?.ReturnType;
            if (PropertyType != null && PropertyType != typeof(void))
            {
                m_Setter = tProvider.GetMethod("Set" + Property.PropertyName, new[] { typeof(Control), PropertyType });
                TypeConverter = TypeDescriptor.GetConverter(PropertyType);
            }
        }

        /// <summary>
        /// True only when a non-void getter was found, because the converter is set in that same
        /// branch; check it before calling GetValue.
        /// </summary>
        public bool SupportsGetValue => TypeConverter != null;

        public bool SupportsSetValue => m_Setter != null;

        public Type PropertyType { get; }

        public TypeConverter TypeConverter { get; }

        public object GetValue(Control Target) => m_Getter.Invoke(m_Provider, new object[] { Target });
    }
}
