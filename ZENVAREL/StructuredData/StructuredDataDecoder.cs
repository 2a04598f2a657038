/*
 * Maps type tags to types found by reflection. Each payload becomes a new instance of the tagged
 * type, filled by position from the split values, or is parsed as an enumeration. Process looks up
 * the tag, decodes the payload and sends the value wrapped in StructuredValue to every
 * ITypedDataStream destination. Unknown tags and conversion failures become error notifications
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ZENVAREL.Protocols;

namespace ZENVAREL.StructuredData
{
    /// <summary>
    /// Decodes the payload of a struct command ("typeid|payload") into an instance of the type
    /// tagged [DataType(typeid)] and passes it on to the ITypedDataStream destinations. The payload
    /// holds the values separated by '|' or ',', in declaration order of the type's public fields
    /// (or public properties); for an enumeration it holds the value's name or number.
    /// </summary>
    public class StructuredDataDecoder : ITypedDataHandler
    {
        private static readonly char[] m_achSeparators = new[] { '|', ',' };
        /// <summary>
        /// Keyed by the attribute's tag, or by the type name when the tag is null.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<Type, DataTypeAttribute>> m_Types = new Dictionary<string, KeyValuePair<Type, DataTypeAttribute>>();

        /// <summary>
        /// Adds every type tagged with [DataType] in the assembly at strAssemblyPath.
        /// </summary>
        public void Add(string strAssemblyPath)
        {
            foreach (Type DataType in Assembly.LoadFrom(strAssemblyPath).GetTypes())
            {
                DataTypeAttribute Attribute = DataType.GetCustomAttribute<DataTypeAttribute>();
                if (Attribute != null)
                {
                    // A tag seen again, from this assembly or a later one, replaces the earlier
                    // type.
                    m_Types[Attribute.Tag ?? DataType.Name] = new KeyValuePair<Type, DataTypeAttribute>(DataType, Attribute);
                }
            }
        }

        public void Process(IDataContext Context, string strTypeId, string strData)
        {
            if (!m_Types.TryGetValue(strTypeId, out var Entry))
            {
                Context.DataDestinations.NotifyError(Context, $"Unknown data type '{strTypeId}'");
                return;
            }

            object Value;
            try
            {
                Value = Decode(Entry.Key, Entry.Value.Extract, strData);
            }
            catch (Exception Error) when (Error is FormatException || Error is InvalidCastException || Error is OverflowException || Error is ArgumentException)
            {
                Context.DataDestinations.NotifyError(Context, $"Can't decode data type '{strTypeId}': {Error.Message}");
                return;
            }
            Context.DataDestinations.Invoke<ITypedDataStream>(x => x.Process(Context, new StructuredValue(Value)));
        }

        private static object Decode(Type DataType, DataTypeAttribute.EExtractionType Extract, string strData)
        {
            if (Extract == DataTypeAttribute.EExtractionType.Enumeration)
            {
                // The whole payload is one value, trimmed and matched ignoring case, so "red", "
                // Red " and a number such as "2" all parse.
                return Enum.Parse(DataType, strData.Trim(), true);
            }

            object Value = Activator.CreateInstance(DataType);
            // Either separator splits, so "1.5|2,on" gives three values.
            string[] astrValues = strData.Split(m_achSeparators);
            if (Extract == DataTypeAttribute.EExtractionType.PublicProperties)
            {
                // Read-only properties are left out, so they take no position in the payload.
                PropertyInfo[] aProperties = DataType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite).ToArray();
                // Extra values are ignored, and members without a value keep their defaults.
                for (int i = 0; i < aProperties.Length && i < astrValues.Length; ++i)
                {
                    aProperties[i].SetValue(Value, ConvertValue(astrValues[i], aProperties[i].PropertyType));
                }
            }
            else
            {
                // Fields are matched by position in the order GetFields returns them.
                FieldInfo[] aFields = DataType.GetFields(BindingFlags.Public | BindingFlags.Instance);
                for (int i = 0; i < aFields.Length && i < astrValues.Length; ++i)
                {
                    // For a value type, Value is the boxed instance, so SetValue changes the same
                    // box that is returned.
                    aFields[i].SetValue(Value, ConvertValue(astrValues[i], aFields[i].FieldType));
                }
            }
            return Value;
        }

        private static object ConvertValue(string strValue, Type ValueType)
        {
            strValue = strValue.Trim();
            // Invariant culture makes "1.5" read with a dot as the decimal separator on any system
            // locale.
            return ValueType.IsEnum ? Enum.Parse(ValueType, strValue, true) : Convert.ChangeType(strValue, ValueType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One decoded value.
        /// </summary>
        private class StructuredValue : IStructuredData
        {
            private readonly object m_Value;

            public StructuredValue(object Value)
            {
                m_Value = Value;
            }

            public bool TryGetData<T>(out T Data)
            {
                // Returns false for any T the value is not, so readers can probe several types in
                // turn.
                bool bFound = m_Value is T;
                Data = bFound ? (T)m_Value : default(T);
                return bFound;
            }
        }
    }
}
