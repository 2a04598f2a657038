/*
 * Reads, writes, saves and loads the values of components held in a container, which callers
 * address by dotted names such as "obj.Prop.Sub". Each component is wrapped as a named value by
 * GetNamedValue. Get and set split the name with CrackName, then GetProperty walks TypeDescriptor
 * properties down the path. Save writes one "value" element per named value that has
 * UserValue-marked properties. Load reads those elements back by name, using a TypeConverter,
 * base64 bytes or a BinaryFormatter whose binder limits which types may be rebuilt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using ZENVAREL.Protocols.Expressions;
using NLog;

namespace IPControlLibrary.Controls;

public class ControlValueService : IControlValueService
{
    /// <summary>
    /// Every lookup by name and every enumeration reads this container's Components collection; the
    /// constructor rejects null, so it is never null.
    /// </summary>
    private readonly IContainer m_Components;

    public ControlValueService(IContainer Container) => m_Components = Container ?? throw new ArgumentNullException(nameof(Container));

    /// <summary>
    /// Deferred: each enumeration walks ComponentsWithValues again and yields each wrapper's Value,
    /// in the container's component order.
    /// </summary>
    public IEnumerable<INamedValues> NamedValues
    {
        get
        {
            var values = ComponentsWithValues;
            foreach(var component in values)
                yield return component.Value;
        }
    }

    /// <summary>
    /// Each iteration tests every component through GetNamedValue, so TabControls and plain
    /// controls get new wrapper objects each time. Components that match no case are skipped.
    /// </summary>
    public IEnumerable<IComponentWithValue> ComponentsWithValues
    {
        get
        {
            foreach(IComponent component in m_Components.Components)
            {
                var namedValue = GetNamedValue(component);
                if(namedValue != null)
                    yield return namedValue;
            }
        }
    }

    /// <summary>
    /// A bare name such as "obj" yields the named value object itself, while "obj.Prop" reads Prop;
    /// either result is then formatted as text.
    /// </summary>
    internal string GetValue(string strName, string strFormat)
    {
        var oValue = GetPropertyValue(strName);

        return FormatValue(oValue, strFormat, strName);
    }

    /// <summary>
    /// The text is parsed by the property's TypeConverter in invariant culture, so "1.5" reads as
    /// one and a half in any locale. Only conversion and setter failures are recast to name the
    /// required type; ValueExceptions raised while resolving the name pass through unchanged.
    /// </summary>
    internal void SetValue(string strName, string strNewValue)
    {
        try
        {
            SetPropertyValue(strName, tc => tc.ConvertFromInvariantString(strNewValue));
        }
        catch(InvalidAssignmentException e)
        {
            throw new ValueException($"Unable to set '{strName}' to '{strNewValue}'. A {e.PropertyType} value is required.");
        }
    }

    /// <summary>
    /// Like the string overload, but the object goes to ConvertFrom, so the converter must accept
    /// the object's runtime type or the call fails as a ValueException.
    /// </summary>
    internal void SetValue(string strName, object oValue)
    {
        try
        {
            SetPropertyValue(strName, tc => tc.ConvertFrom(oValue)!);
        }
        catch(InvalidAssignmentException e)
        {
            throw new ValueException($"Unable to set '{strName}' to '{oValue}'. A {e.PropertyType} value is required.");
        }
    }

    /// <summary>
    /// Index 0 of the split names the component and later entries form the property path; for
    /// example, "grid.Font.Size" gives ["grid","Font","Size"]. An unknown component throws
    /// ValueException here.
    /// </summary>
    private void CrackName(string strName, out INamedValues NamedValue, out string[] astrNameParts)
    {
        astrNameParts = strName.Split('.');
        var strObjName = astrNameParts[0];
        NamedValue = GetNamedValue(strObjName);
    }

    /// <summary>
    /// With only a component name, the type's default property is used and the parent is the named
    /// value itself. Otherwise the walk starts at index 1 and looks each segment up on the current
    /// object. For "a.B.C", Property ends as C's descriptor and oParent holds B's value.
    /// </summary>
    private void GetProperty(INamedValues NamedValue, string[] astrPropertyNames, out PropertyDescriptor Property, out object? oParent)
    {
        if(astrPropertyNames.Length == 1)
        {
            oParent = NamedValue;
            Property = TypeDescriptor.GetDefaultProperty(NamedValue) ?? throw new ValueException($"No default property specified for {NamedValue.Name}");
        }
        else
        {
            object oCurrent = NamedValue;
            Property = null;
            oParent = null;
            for(var iPart = 1; iPart < astrPropertyNames.Length; iPart++)
            {
                oParent = oCurrent;
                var pdcProperties = TypeDescriptor.GetProperties(oParent);
                Property = pdcProperties[astrPropertyNames[iPart]] ?? throw new ValueException($"{astrPropertyNames[iPart]} doesn't exist in {astrPropertyNames[0]}");
                // Only intermediate segments are read to descend; the last one is left unread
                // because callers only need its descriptor and parent.
                if(iPart < astrPropertyNames.Length - 1)
                    oCurrent = Property.GetValue(oCurrent);
            }
        }
    }

    private object GetPropertyValue(string strName)
    {
        CrackName(strName, out var namedValue, out var strPropertyNames);
        // A bare component name returns the object itself here, while SetPropertyValue targets the
        // default property for the same name.
        if(strPropertyNames.Length == 1) return namedValue!;
        GetProperty(namedValue!, strPropertyNames, out var Property, out var oParent);

        return Property!.GetValue(oParent);
    }

    private void SetPropertyValue(string strName, Func<TypeConverter, object> fnNewValue)
    {
        CrackName(strName, out var namedValue, out var strPropertyNames);
        GetProperty(namedValue!, strPropertyNames, out var Property, out var oParent);
        // Only value types and types that accept a string, such as string or object, can be set;
        // other reference types are rejected before any conversion is tried.
        if(!Property!.PropertyType.IsValueType && !Property.PropertyType.IsAssignableFrom(typeof(string))) throw new ValueException($"Can't set value for {Property.Name}");
        if(Property.IsReadOnly) throw new ValueException($"{Property.Name} is read only");
        // Any exception from the converter or the setter is wrapped so the public SetValue methods
        // can report the property's type.
        try
        {
            Property.SetValue(oParent, fnNewValue(Property.Converter));
        }
        catch(Exception e)
        {
            throw new InvalidAssignmentException(Property.PropertyType, e);
        }
    }

    private INamedValues GetNamedValue(string strComponentName)
    {
        // The indexer matches the components' site names; both an unknown name and a component
        // with no value wrapper throw ValueException.
        var Component = m_Components.Components[strComponentName];
        if(Component == null) throw new ValueException("Unknown object " + strComponentName);
        var ncv = GetNamedValue(Component);
        if(ncv == null) throw new ValueException($"Component {strComponentName} has no values");
        return ncv.Value;
    }

    /// <summary>
    /// Order matters: a component that implements IComponentWithValue is used directly even if it
    /// is a control, and TabControl is tested before the general Control case that would also match
    /// it. TabPages and non-control components give null.
    /// </summary>
    private IComponentWithValue? GetNamedValue(IComponent Component)
    {
        if(Component is IComponentWithValue refValueComponent) return refValueComponent;
        if(Component is TabControl tabControl) return new TabControlRuntime(tabControl);
        if(Component is Control control and not TabPage)
            return new BasicControlValue(control);

        return null;
    }

    /// <summary>
    /// A null value becomes the text "Null" and an empty format uses plain ToString. Otherwise a
    /// public ToString(string) is found on the runtime type, so an int 255 with "X4" gives "00FF";
    /// types without such a method throw ValueException.
    /// </summary>
    private string FormatValue(object? oPropertyValue, string strFormat, string strPropertyName)
    {
        if(oPropertyValue == null) return "Null";
        if(string.IsNullOrEmpty(strFormat)) return oPropertyValue.ToString()!;
        var oType = oPropertyValue.GetType();
        var arrParams = new[] {typeof(string)};
        var oFormatMethod = oType.GetMethod("ToString", arrParams);
        if(oFormatMethod == null)
            throw new ValueException($"{strPropertyName} doesn't support custom formatting");
        return (string)oFormatMethod.Invoke(oPropertyValue, [strFormat]);
    }

    public void Save(XmlWriter xDoc)
    {
        foreach(var nv in NamedValues)
            Save(xDoc, nv);
    }

    /// <summary>
    /// The "value" element is opened only on the first UserValue-marked property, so named values
    /// with none write nothing; fSaved also ensures the end element matches a start.
    /// </summary>
    private void Save(XmlWriter xDoc, INamedValues Value)
    {
        var fSaved = false;
        var pdcProperties = TypeDescriptor.GetProperties(Value);
        foreach(PropertyDescriptor pd in pdcProperties)
            if(pd.Attributes[typeof(UserValueAttribute)] is UserValueAttribute userPersist)
            {
                if(!fSaved)
                {
                    fSaved = true;
                    xDoc.WriteStartElement("value");
                    xDoc.WriteAttributeString("name", Value.Name);
                }

                Save(xDoc, Value, pd);
            }

        if(fSaved) xDoc.WriteEndElement();
    }

    /// <summary>
    /// A missing PersistValueAttribute acts like Value visibility. Read-only properties are skipped
    /// in Value mode since they can't be set on load, while Content mode writes them because
    /// loading adds into the existing collection.
    /// </summary>
    private void Save(XmlWriter xDoc, INamedValues Value, PropertyDescriptor pd)
    {
        var peristValue = (PersistValueAttribute?)pd.Attributes[typeof(PersistValueAttribute)];
        if(peristValue == null)
        {
            if(!pd.IsReadOnly)
                SaveValue(xDoc, pd.GetValue(Value)!, pd);
        }
        else
        {
            switch(peristValue.Visibility)
            {
                case PersistValueAttribute.PersistenceVisibility.Content:
                    SaveContent(xDoc, Value, pd);
                    break;
                case PersistValueAttribute.PersistenceVisibility.Value:
                    if(!pd.IsReadOnly)
                        SaveValue(xDoc, pd.GetValue(Value)!, pd);
                    break;
                case PersistValueAttribute.PersistenceVisibility.Hidden:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(peristValue.Visibility));
            }
        }
    }

    /// <summary>
    /// A property whose type is not enumerable still gets a "property" element, but an empty one.
    /// </summary>
    private void SaveContent(XmlWriter xDoc, INamedValues Value, PropertyDescriptor pd)
    {
        xDoc.WriteStartElement("property");
        xDoc.WriteAttributeString("name", pd.Name);
        var oPropertyValue = pd.GetValue(Value);
        if(typeof(IEnumerable).IsAssignableFrom(pd.PropertyType))
            SaveCollection(xDoc, (IEnumerable)oPropertyValue!, pd.Name);
        xDoc.WriteEndElement();
    }

    /// <summary>
    /// Each item stores its assembly-qualified type name so loading can find a converter for it,
    /// and its text comes from that item's own converter.
    /// </summary>
    private void SaveCollection(XmlWriter xDoc, IEnumerable Collection, string strName)
    {
        foreach(var oItem in Collection)
        {
            xDoc.WriteStartElement("item");
            xDoc.WriteAttributeString("type", oItem.GetType().AssemblyQualifiedName);
            SaveValue(xDoc, oItem, TypeDescriptor.GetConverter(oItem), strName);
            xDoc.WriteEndElement();
        }
    }

    private void SaveValue(XmlWriter xDoc, object oValue, PropertyDescriptor pd)
    {
        xDoc.WriteStartElement("property");
        xDoc.WriteAttributeString("name", pd.Name);
        SaveValue(xDoc, oValue, pd.Converter, pd.Name);
        xDoc.WriteEndElement();
    }

    /// <summary>
    /// The order of preference is string (as CDATA), then byte array (as base64), then binary
    /// serialization (as base64) for serializable types. A null value, or a type with none of
    /// these, writes nothing, which leaves the enclosing element empty.
    /// </summary>
    private void SaveValue(XmlWriter xDoc, object? oValue, TypeConverter Converter, string strName)
    {
        if(oValue != null)
        {
            if(IsConversionSupported(Converter, typeof(string)))
            {
                xDoc.WriteCData((string)Converter.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, oValue, typeof(string))!);
            }
            else if(IsConversionSupported(Converter, typeof(byte[])))
            {
                var arr = (byte[])Converter.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, oValue, typeof(byte[]))!;
                xDoc.WriteBase64(arr, 0, arr.Length);
            }
            else
            {
                if(oValue.GetType().IsSerializable)
                {
                    var bf = new BinaryFormatter();
                    using var ms = new MemoryStream();
                    bf.Serialize(ms, oValue);
                    var arr = ms.ToArray();
                    xDoc.WriteBase64(arr, 0, arr.Length);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Only direct "value" children of the given node are read, which matches the elements Save
    /// writes.
    /// </summary>
    public void Load(XmlNode xnValues)
    {
        foreach(XmlNode xnValue in xnValues.SelectNodes("value")!)
            LoadValue(xnValue);
    }

    /// <summary>
    /// A ValueException, such as an unknown component name, is logged at Info and skips only this
    /// value element. Property names not found on the object are ignored, and other exceptions
    /// propagate.
    /// </summary>
    private void LoadValue(XmlNode xnValue)
    {
        try
        {
            var Value = GetNamedValue(xnValue.Attributes!["name"]!.Value!)!;
            var pdcProperties = TypeDescriptor.GetProperties(Value);
            foreach(XmlNode xnProperty in xnValue.SelectNodes("property")!)
            {
                var strPropertyName = xnProperty.Attributes!["name"]!.Value!;
                var pd = pdcProperties.Find(strPropertyName, false);
                if(pd != null) LoadPropertyValue(xnProperty, Value, pd);
            }
        }
        catch(ValueException e)
        {
            LogManager.GetCurrentClassLogger().Info(e, "LoadValue");
        }
    }

    /// <summary>
    /// Uses the same visibility dispatch as Save, so each property is read back the way it was
    /// written.
    /// </summary>
    private void LoadPropertyValue(XmlNode xnPropertyValue, INamedValues Value, PropertyDescriptor pd)
    {
        var peristValue = (PersistValueAttribute?)pd.Attributes[typeof(PersistValueAttribute)];
        if(peristValue == null)
        {
            if(!pd.IsReadOnly)
                LoadPropertyValue(xnPropertyValue.InnerText, Value, pd);
        }
        else
        {
            switch(peristValue.Visibility)
            {
                case PersistValueAttribute.PersistenceVisibility.Content:
                    LoadContent(xnPropertyValue, Value, pd);
                    break;
                case PersistValueAttribute.PersistenceVisibility.Value:
                    if(!pd.IsReadOnly)
                        LoadPropertyValue(xnPropertyValue.InnerText, Value, pd);
                    break;
                case PersistValueAttribute.PersistenceVisibility.Hidden:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(peristValue.Visibility));
            }
        }
    }

    /// <summary>
    /// Items are appended into the collection object the property already holds, so entries already
    /// in it stay. Any other property type throws NotSupportedException, which LoadValue does not
    /// catch.
    /// </summary>
    private void LoadContent(XmlNode xnPropertyValue, INamedValues Value, PropertyDescriptor pd)
    {
        var oPropertyValue = pd.GetValue(Value);
        if(oPropertyValue is IList lstPropertyValue)
            LoadContent(xnPropertyValue, lstPropertyValue);
        else if(oPropertyValue is IAppendableCollection appendable)
            LoadContent(xnPropertyValue, appendable);
        else
            throw new NotSupportedException();
    }

    /// <summary>
    /// Each item's converter comes from the type named in its "type" attribute and parses the
    /// item's text.
    /// </summary>
    private void LoadContent(XmlNode xnPropertyValue, IAppendableCollection Collection)
    {
        foreach(XmlNode xnItem in xnPropertyValue.SelectNodes("item")!)
        {
            var tc = TypeDescriptor.GetConverter(Type.GetType(xnItem.Attributes!["type"]!.Value!));
            Collection.Add(tc.ConvertFrom(xnItem.InnerText)!);
        }
    }

    /// <summary>
    /// Same as the appendable overload, but adds through IList.
    /// </summary>
    private void LoadContent(XmlNode xnPropertyValue, IList PropertyList)
    {
        foreach(XmlNode xnItem in xnPropertyValue.SelectNodes("item")!)
        {
            var tc = TypeDescriptor.GetConverter(Type.GetType(xnItem.Attributes!["type"]!.Value!));
            PropertyList.Add(tc.ConvertFrom(xnItem.InnerText)!);
        }
    }

    /// <summary>
    /// Tries formats in the same order as SaveValue. Base64 text is decoded to bytes before the
    /// converter, or the formatter, sees it.
    /// </summary>
    private void LoadPropertyValue(string strPropertyValue, INamedValues Value, PropertyDescriptor pd)
    {
        var conv = pd.Converter;
        if(IsConversionSupported(conv, typeof(string)))
            pd.SetValue(Value, conv.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, strPropertyValue));
        else if(IsConversionSupported(conv, typeof(byte[])))
        {
            var arrData = Convert.FromBase64String(strPropertyValue);
            pd.SetValue(Value, conv.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, arrData));
        }
        else
        {
            if(pd.PropertyType.IsSerializable)
            {
                // The binder limits the stream to types reachable from the property's declared
                // type.
                var bf = new BinaryFormatter { Binder = new PropertyTypeBinder(pd.PropertyType) };
                using var ms = new MemoryStream(Convert.FromBase64String(strPropertyValue));
                var oValue = bf.Deserialize(ms);
                pd.SetValue(Value, oValue);
            }
        }
    }

    /// <summary>
    /// Both directions are required, so a value written through a converter can be read back with
    /// the same one.
    /// </summary>
    private bool IsConversionSupported(TypeConverter Converter, Type ConversionType) => Converter.CanConvertFrom(ConversionType) && Converter.CanConvertTo(ConversionType);

    /// <summary>
    /// Builds the set of types reachable from a root type: the type itself, element types, generic
    /// arguments, nested types and the types of serialized instance fields. BindToType rejects any
    /// type in the stream outside that set.
    /// </summary>
    internal sealed class PropertyTypeBinder : SerializationBinder
    {
        private readonly HashSet<Type> m_AllowedTypes = new();

        public PropertyTypeBinder(Type RootType) => CollectTypes(RootType);

        public override Type? BindToType(string assemblyName, string typeName)
        {
            var type = Type.GetType($"{typeName}, {assemblyName}");
            // A name that can't be resolved, where Type.GetType gives null, is rejected just like
            // a type outside the set.
            if(type == null || !m_AllowedTypes.Contains(type)) throw new SerializationException($"Type {typeName} is not permitted for this value");
            return type;
        }

        private void CollectTypes(Type type)
        {
            // Add returns false for a type already seen, which ends the recursion on cycles such
            // as a type with a field of its own type.
            if(!m_AllowedTypes.Add(type)) return;
            if(type.HasElementType) CollectTypes(type.GetElementType()!);
            foreach(var arg in type.GetGenericArguments()) CollectTypes(arg);
            // A type's serialized form may hold its own nested types (a ListViewItem its sub-items).
            foreach(var nested in type.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic)) CollectTypes(nested);
            // Walks the base chain because DeclaredOnly skips inherited fields; fields marked
            // NonSerialized are left out since the formatter does not write them.
            for(var t = type; t != null; t = t.BaseType)
                foreach(var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if(!fi.IsNotSerialized) CollectTypes(fi.FieldType);
        }
    }
}
