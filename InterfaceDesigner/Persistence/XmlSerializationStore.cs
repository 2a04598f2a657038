/*
 * Holds designer components as an XML document whose root element is design-store. Writers build
 * it through the Create methods, which add component, properties, events, parent and item elements
 * with assembly-qualified type names. Readers list top-level component elements and resolve each
 * one's name and type. A store can start empty, be loaded from a stream, or be restored through
 * ISerializable from the document's outer XML; loaded and restored stores start closed. Errors
 * collected along the way are reported through Errors.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Xml;
using System.Linq;
using System.Text;
using System.Reflection;


namespace InterfaceDesigner.Persistence
{
    [Serializable]
    public class XmlSerializationStore : SerializationStore, ISerializable
    {
        /// <summary>
        /// Root element name; both loading constructors compare it ignoring case and reject any
        /// other root.
        /// </summary>
        const string StoreRootName = "design-store";
        readonly XmlDocument m_xdStore;
        /// <summary>
        /// Created only on the first AddError call, so Errors must handle null.
        /// </summary>
        List<string> m_Errors;

        public XmlSerializationStore()
        {
            m_xdStore = new XmlDocument();
            m_xdStore.AppendChild(m_xdStore.CreateElement(StoreRootName));
            IsClosed = false;
        }
        public XmlSerializationStore(Stream source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            // Any failure here, including a malformed document or a wrong root, is rethrown as
            // InvalidOperationException with the cause as its inner exception.
            try
            {
                m_xdStore = new XmlDocument();
                m_xdStore.Load(source);
                if (!string.Equals(m_xdStore.DocumentElement.Name, StoreRootName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException("Incorrect document root");
                }
                IsClosed = true;

            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Unable to load store", ex);
            }
        }
        /// <summary>
        /// Restores a store from the outer XML that GetObjectData saved under the m_xdStore key;
        /// missing content or a wrong root throws, and parse errors are not wrapped as they are in
        /// the stream constructor.
        /// </summary>
        public XmlSerializationStore(SerializationInfo info, StreamingContext context)
        {
            var content = info.GetValue("m_xdStore", typeof(string)) as string;
            if (content != null)
            {
                m_xdStore = new XmlDocument();
                m_xdStore.LoadXml(content);
                if (!string.Equals(m_xdStore.DocumentElement.Name, StoreRootName, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException("Incorrect document root");
                }
                IsClosed = true;
            }
            else
                throw new InvalidOperationException("Missing content");
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("m_xdStore", m_xdStore.OuterXml);
        }

        public override ICollection Errors
        {
            get
            {
                // Returns an empty array when nothing was added; otherwise it returns a copy, so
                // callers cannot change the stored list.
                if (m_Errors == null)
                    return new object[] { };
                else
                    return m_Errors.ToArray();
            }
        }

        public override void Close()
        {
            IsClosed = true;
        }

        public override void Save(Stream stream)
        {
            m_xdStore.Save(stream);
        }

        /// <summary>
        /// Set by Close and by both loading constructors; only the parameterless constructor leaves
        /// it false.
        /// </summary>
        public Boolean IsClosed { get; private set; }

        public void AddError(string strError)
        {
            if (m_Errors == null)
                m_Errors = new List<string>();
            m_Errors.Add(strError);
        }

        public XmlNodeList GetComponents()
        {
            // Returns only component elements that are direct children of the root, not ones
            // nested inside components elements.
            return m_xdStore.DocumentElement.SelectNodes("component");
        }

        /// <summary>
        /// With no parent given, the new components element is appended to the document root.
        /// </summary>
        public XmlNode CreateComponents(XmlNode xnParent = null)
        {
            var xeComponents = m_xdStore.CreateElement("components");
            var xnActualParent = ResolveParent(xnParent);
            xnActualParent.AppendChild(xeComponents);
            return xeComponents;
        }

        public XmlNode CreateComponentElement(IComponent component, string strComponentName, XmlNode xnParent = null)
        {
            XmlNode xeComponent = m_xdStore.CreateElement("component");
            // A missing or empty name throws before the element is appended, so a failed call
            // leaves the document structure unchanged.
            if (!string.IsNullOrEmpty(strComponentName))
            {
                XmlAttribute xaName = m_xdStore.CreateAttribute("name");
                xaName.Value = strComponentName;
                xeComponent.Attributes.Append(xaName);
            }
            else
                throw new InvalidOperationException($"Component {component} missing name");
            XmlAttribute xaType = m_xdStore.CreateAttribute("type");
            // The assembly-qualified name lets GetComponentProperties resolve the type again with
            // Type.GetType.
            xaType.Value = component.GetType().AssemblyQualifiedName;
            xeComponent.Attributes.Append(xaType);
            var xnActualParent = ResolveParent(xnParent);
            xnActualParent.AppendChild(xeComponent);
            return xeComponent;
        }

        public ( string strName, Type tType) GetComponentProperties(XmlNode xnComponent)
        {
            var strName = xnComponent.Attributes["name"]?.Value;
            var strTypeName = xnComponent.Attributes["type"]?.Value;
            // If the type attribute is missing, null is passed here and Type.GetType throws
            // ArgumentNullException.
            var tType = Type.GetType( strTypeName );
            if (tType is null)
            {
                var Log = NLog.LogManager.GetCurrentClassLogger();
                // This fallback matches the requested assembly name against assemblies already
                // loaded in the current domain and logs every candidate when none matches. The
                // type is then looked up with the default type resolver, and tType stays null if
                // it still cannot be found.
                Func<AssemblyName, Assembly> fnAssemblyFinder = (an) =>
                {
                    var lAssemblies = AppDomain.CurrentDomain.GetAssemblies();
                    var aResult = lAssemblies.FirstOrDefault(x => AssemblyName.ReferenceMatchesDefinition(an, x.GetName()));
                    if (aResult is null)
                    {
                        Log.Info($"  still can't find match searching for {an} in:");
                        foreach (var asm in lAssemblies)
                            Log.Info($"  {asm.GetName()}");
                    }
                    return aResult;
                };
                tType = Type.GetType(strTypeName, fnAssemblyFinder, null);
            }
            // Either tuple member may be null: the name when its attribute is absent, the type
            // when resolution fails.
            return (strName, tType);
        }

        public XmlNode CreatePropertiesElement(XmlNode xnComponent)
        {
            var xeProperties = m_xdStore.CreateElement("properties");
            xnComponent.AppendChild(xeProperties);
            return xeProperties;
        }

        public XmlNode CreateEventsElement(XmlNode xnComponent)
        {
            var xeEvents = m_xdStore.CreateElement("events");
            xnComponent.AppendChild(xeEvents);
            return xeEvents;
        }

        public XmlNode CreateParentElement(XmlNode xnComponent, string strParentName)
        {
            var xeParent = m_xdStore.CreateElement("parent");
            XmlAttribute xaName = m_xdStore.CreateAttribute("name");
            xaName.Value = strParentName;
            xeParent.Attributes.Append(xaName);
            xnComponent.AppendChild(xeParent);
            return xeParent;
        }

        /// <summary>
        /// Unlike the other Create methods, this does not append the element, so the caller must
        /// insert it.
        /// </summary>
        public XmlNode CreatePropertyElement(PropertyType Type, string strPropertyName, Boolean bIsDesignOnly, Boolean bIsDefault)
        {
            string strType = GetElementName(Type);
            XmlNode xeProperty = m_xdStore.CreateElement(strType);
            XmlAttribute xaName = m_xdStore.CreateAttribute("name");
            xaName.Value = strPropertyName;
            xeProperty.Attributes.Append(xaName);
            if (bIsDesignOnly)
            {
                // The design-only attribute is added with an empty value; its presence alone is
                // the marker.
                XmlAttribute xaType = m_xdStore.CreateAttribute("design-only");
                xeProperty.Attributes.Append(xaType);
            }
            if (bIsDefault)
            {
                XmlAttribute xaDefault = m_xdStore.CreateAttribute("is-default");
                // Default values are marked with is-default="y".
                xaDefault.Value = "y";
                xeProperty.Attributes.Append(xaDefault);
            }
            return xeProperty;
        }

        public XmlNode CreateItemNode(XmlNode xnParent, Type tItem)
        {
            var xnItem = m_xdStore.CreateElement("item");
            XmlAttribute xaType = m_xdStore.CreateAttribute("type");
            xaType.Value = tItem.AssemblyQualifiedName;
            xnItem.Attributes.Append(xaType);
            xnParent.AppendChild(xnItem);
            return xnItem;
        }

        private XmlNode ResolveParent(XmlNode xnParent)
        {
            return xnParent ?? m_xdStore.DocumentElement;
        }

        private string GetElementName(PropertyType type)
        {
            switch (type)
            {
                case PropertyType.Property:
                    return "property";
                case PropertyType.Event:
                    return "event";
                default:
                    // Any PropertyType value other than Property and Event throws.
                    throw new ArgumentOutOfRangeException(nameof(type), $"Unknown enumeration value: {type}");
            }
        }

        /// <summary>
        /// Indents with two spaces and replaces line breaks with the platform newline.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            var settings = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "  ",
                NewLineChars = Environment.NewLine,
                NewLineHandling = NewLineHandling.Replace
            };

            using (var writer = XmlWriter.Create(sb, settings))
            {
                m_xdStore.Save(writer);
            }

            return sb.ToString();
        }
    }
}
