/*
 * Builds one complete design document from a designer host. The root element records the root
 * component's short type name, its site name and the format version. A components element below it
 * holds one component element per component in the host container. Each component element then
 * receives children, extended properties, properties, events and data state, in that order. Write
 * resets the document, container, name table and value writer on every call, and all helpers
 * depend on that state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using ZENVAREL.Persistence;

namespace InterfaceDesigner.Persistence
{
    class DesignWriter
    {
        /// <summary>
        /// Element name for both ordinary and extended properties. Events use "event" instead.
        /// </summary>
        const string PropertyElementName = "property";

        /// <summary>
        /// Written to the version attribute as "2.0".
        /// </summary>
        readonly Version m_vDesignFormat = new Version(2, 0);

        /// <summary>
        /// These fields are set by Write and read by the helpers. They hold nothing before the
        /// first Write.
        /// </summary>
        IContainer m_DesignContainer;
        XmlDocument m_xdDesign;
        Hashtable m_KnownControls;
        ValueWriter m_ValueWriter;
        IReferenceService m_ReferenceService;
        IEventBindingService m_BindingService;

        /// <summary>
        /// The binding service may be null, and then no events element is written for any
        /// component.
        /// </summary>
        public DesignWriter(IReferenceService rs, IEventBindingService BindingService)
        {
            m_ReferenceService = rs ?? throw new ArgumentNullException("rs");
            m_BindingService = BindingService;
        }        

        public XmlDocument Write(IDesignerHost HostDesigner)
        {
            m_DesignContainer = HostDesigner.Container;
            m_xdDesign = CreateEmptyDocument(HostDesigner.RootComponent);
            m_KnownControls = new Hashtable(HostDesigner.Container.Components.Count);
            m_ValueWriter = new ValueWriter(m_ReferenceService);

            XmlNode xnComponents = m_xdDesign.CreateElement("components");
            m_xdDesign.DocumentElement.AppendChild(xnComponents);

            foreach(IComponent component in HostDesigner.Container.Components)
            {
                //RootComponent is always the first thing in the list, but not necessarily the only component with null parent
                XmlNode xnComponent = CreateComponentElement(component, component == HostDesigner.RootComponent);
                SaveComponent(component, xnComponent);
                xnComponents.AppendChild(xnComponent);                
            }

            return m_xdDesign;
        }

        XmlDocument CreateEmptyDocument(IComponent Component)
        {
            XmlDocument xdDesign = new XmlDocument();
            XmlElement xnDesign = xdDesign.CreateElement("mlp-interface-panel-design");

            // The root records only the short type name, while component elements record the
            // assembly-qualified name.
            xnDesign.SetAttribute("type", Component.GetType().Name);

            // An unsited root gets an empty name attribute rather than none.
            xnDesign.SetAttribute("name", Component.Site?.Name ?? String.Empty);

            xnDesign.SetAttribute("version", m_vDesignFormat.ToString());

            xdDesign.AppendChild(xnDesign);
            return xdDesign;
        }

        XmlNode CreateComponentElement(IComponent component, bool bIsRoot=false)
        {
            XmlNode xnComponent = m_xdDesign.CreateElement("component");

            // A component with no site, or with an empty site name, gets no name attribute and no
            // entry in the name table.
            if(component.Site != null && !String.IsNullOrEmpty(component.Site.Name))
            {
                XmlAttribute xaComponentName = m_xdDesign.CreateAttribute("name");
                xaComponentName.Value = component.Site.Name;
                xnComponent.Attributes.Append(xaComponentName);
                m_KnownControls[component] = component.Site.Name;
            }

            if (bIsRoot)
            {
                XmlAttribute xaRootAttribute = m_xdDesign.CreateAttribute("is-root");
                // XmlConvert writes true as "true". The attribute is only added for the root, so
                // "false" never appears.
                xaRootAttribute.Value = XmlConvert.ToString(bIsRoot);
                xnComponent.Attributes.Append(xaRootAttribute);
            }

            XmlAttribute xaPropertyName = m_xdDesign.CreateAttribute("type");
            xaPropertyName.Value = component.GetType().AssemblyQualifiedName;
            xnComponent.Attributes.Append(xaPropertyName);

            return xnComponent;
        }

        void SaveComponent(IComponent component, XmlNode xnParent)
        {
            PropertyDescriptorCollection ComponentProperties = TypeDescriptor.GetProperties(component);

            if(component is Control ctrl)
            {

                // Controls carrying InterfaceControlAttribute skip their children but still write
                // extended properties below.
                InterfaceControlAttribute MLPIC = component.GetType().FindFirstAttribute<InterfaceControlAttribute>(true);
                if (MLPIC == null)
                {
                    //Dont save children of user controls, cause they are aut-generated
                    if (ctrl.Controls.Count > 0)
                    {
                        SaveChildReferences(xnParent, ComponentProperties, ctrl);
                    }
                }                           
                // Extended properties are tried for any extender provider, even one with no
                // children. In that case the loop finds nothing and the empty element is not
                // appended.
                if(ctrl is IExtenderProvider ep)
                {
                    SaveExtendedProperties(ep, xnParent, ctrl.Controls);
                }
            }

            SaveProperties(component, ComponentProperties, xnParent);
            SaveEvents(component, xnParent);

            if(component is IXmlDataSerializer SerializeAccess)
            {
                SaveDataSerializer(SerializeAccess, xnParent);
            }
        }

        void SaveChildReferences(XmlNode xnParent, PropertyDescriptorCollection ComponentProperties, Control ctrl)
        {
            PropertyDescriptor ChildrenProperty = ComponentProperties["Controls"];

            // Only a Content Controls property writes a children list. Visible or Hidden writes
            // none.
            if (ChildrenProperty.SerializationVisibility == DesignerSerializationVisibility.Content)
            {
                XmlNode xnChildren = m_xdDesign.CreateElement("children");
                XmlAttribute xaCollection = m_xdDesign.CreateAttribute("child-list");
                xaCollection.Value = ChildrenProperty.Name;
                xnChildren.Attributes.Append(xaCollection);
                bool AddedControls = false;
                foreach (Control child in ctrl.Controls)
                {
                    // Unsited children give a null container, so they never match the design
                    // container and are left out.
                    if (child.Site?.Container == m_DesignContainer)
                    {
                        SaveCollectionItem(xnChildren, child);
                        AddedControls = true;
                    }
                }
                if(AddedControls)
                {
                    xnParent.AppendChild(xnChildren);
                }
            }
        }

        /// <summary>
        /// Builds accessors in the same order as the ProvidePropertyAttributes and keeps only those
        /// that can both get and set. Any other accessor is stored as null so index i stays
        /// aligned. A control's element is added only when at least one of its properties was
        /// written. The extended-properties element is added only when it holds at least one
        /// control.
        /// </summary>
        void SaveExtendedProperties(IExtenderProvider ep, XmlNode xnParent, Control.ControlCollection Controls)
        {
            XmlDocument xdDesign = xnParent.OwnerDocument;
            XmlNode xnExtProperties = xdDesign.CreateElement("extended-properties");

            IEnumerable<ProvidePropertyAttribute> ProvidedPropertyAttributes = ep.GetType().GetAttributes<ProvidePropertyAttribute>(true);
            var PropertyAccess = new List<ExtendedPropertyAccessor>();

            foreach (ProvidePropertyAttribute ProvidedPropertyAttribute in ProvidedPropertyAttributes)
            {
                var accessor = new ExtendedPropertyAccessor(ep, ProvidedPropertyAttribute);
                if (accessor.SupportsGetValue && accessor.SupportsSetValue)
                {
                    PropertyAccess.Add(accessor);
                }
                else
                {
                    //Placeholder to maintain collection integrity
                    PropertyAccess.Add(null);
                }
            }

            foreach (Control control in Controls)
            {
                if (ep.CanExtend(control))
                {
                    string strControlName = m_ReferenceService.GetName(control) ?? control.Site?.Name;
                    if (!String.IsNullOrEmpty(strControlName))
                    {
                        XmlNode xnControl = xdDesign.CreateElement("component");
                        //Create Component name atribute
                        XmlAttribute xaControlName = xdDesign.CreateAttribute("name");
                        xaControlName.Value = strControlName;
                        xnControl.Attributes.Append(xaControlName);

                        //Don't save unnecessary xmldoc if there are no providedproperties
                        bool ControlPropertiesSaved = false;

                        int i = 0;
                        foreach (ProvidePropertyAttribute ProvidedPropertyAttribute in ProvidedPropertyAttributes)
                        {
                            //Double check - method exists for this property
                            if (PropertyAccess[i] != null)
                            {

                                ExtendedPropertyAccessor PropertyAccessor = PropertyAccess[i];

                                XmlNode xnProperty = xdDesign.CreateElement(PropertyElementName);
                                //Create property name
                                XmlAttribute xaPropertyName = xdDesign.CreateAttribute("name");
                                xaPropertyName.Value = ProvidedPropertyAttribute.PropertyName;
                                xnProperty.Attributes.Append(xaPropertyName);

                                XmlAttribute xaPropertyType = xdDesign.CreateAttribute("type");
                                xaPropertyType.Value = PropertyAccessor.PropertyType.AssemblyQualifiedName;
                                xnProperty.Attributes.Append(xaPropertyType);

                                // The accessor reads the provided property's value for this
                                // control.
                                object value = PropertyAccessor.GetValue(control);
                                if (m_ValueWriter.SaveValue(value, PropertyAccessor.TypeConverter, xnProperty))
                                {
                                    xnControl.AppendChild(xnProperty);
                                    ControlPropertiesSaved = true;
                                }
                            }
                            i++;
                        }

                        if(ControlPropertiesSaved)
                        {
                            xnExtProperties.AppendChild(xnControl);
                        }
                    }
                }
            }

            if (xnExtProperties.ChildNodes.Count > 0) { xnParent.AppendChild(xnExtProperties); }

        }

        /// <summary>
        /// Only the Controls property is excluded, so Name is written like any other property when
        /// it should be serialized. The properties element is appended even when empty.
        /// </summary>
        void SaveProperties(IComponent component, PropertyDescriptorCollection ComponentProperties, XmlNode xnParent)
        {

            PropertyDescriptor ChildrenProperty = ComponentProperties["Controls"];

            
            XmlNode xnProperties = xnParent.OwnerDocument.CreateElement("properties");

            //Save each property in the property container
            foreach (PropertyDescriptor property in ComponentProperties)
            {
                //Already saved as controls
                if (property != ChildrenProperty)
                {
                    SaveProperty(property, xnParent.OwnerDocument, xnProperties, component, PropertyElementName);
                }
            }
            xnParent.AppendChild(xnProperties);
        }

        /// <summary>
        /// Events are written through the binding service's event properties, using the "event"
        /// element name and the same rules as properties.
        /// </summary>
        void SaveEvents(IComponent component, XmlNode xnParent)
        {
            EventDescriptorCollection eventCollection = TypeDescriptor.GetEvents(component);
            if (m_BindingService != null)
            {
                XmlNode xnEvents = xnParent.OwnerDocument.CreateElement("events");
                foreach (PropertyDescriptor property in m_BindingService.GetEventProperties(eventCollection))
                {
                    SaveProperty(property, xnParent.OwnerDocument, xnEvents, component, "event");
                }
                xnParent.AppendChild(xnEvents);
            }
        }

        /// <summary>
        /// The component writes its own state into a memory stream wrapped in a data-state element.
        /// The flushed and rewound stream is loaded and deep-imported, because nodes cannot move
        /// between XmlDocuments directly.
        /// </summary>
        void SaveDataSerializer(IXmlDataSerializer xds, XmlNode xnParent)
        {
            //Save the state of the serializer into a separate document, then copy everyting under the root element
            using (var ms = new MemoryStream()) //Both will be disposed in reverse order
            using (var xw = XmlWriter.Create(ms))
            {
                xw.WriteStartElement("data-state");
                xds.SaveState(xw, false);
                xw.WriteEndElement();
                xw.Flush();

                ms.Seek(0, SeekOrigin.Begin);

                XmlDocument xdState = new XmlDocument();
                xdState.Load(ms);

                var node = xnParent.OwnerDocument.ImportNode(xdState.DocumentElement, true);
                xnParent.AppendChild(node);
            }
        }

        /// <summary>
        /// Writes only values for which ShouldSerializeValue is true; there is no option to write
        /// defaults. DoubleBuffered and Hidden properties are skipped. A Visible value is appended
        /// only when it is writable and the value writer accepts it. A Content value is appended
        /// only when it produced child nodes, so an empty collection writes nothing.
        /// </summary>
        void SaveProperty(PropertyDescriptor property, XmlDocument xdDesign, XmlNode xnParent, object oComponent, string strElementName)
        {
            if (property.ShouldSerializeValue(oComponent))
            {

                string name = property.Name;
                DesignerSerializationVisibility visibility = property.SerializationVisibility;

                if (String.Equals("DoubleBuffered", name, StringComparison.Ordinal))
                {
                    visibility = DesignerSerializationVisibility.Hidden;
                }

                if (visibility != DesignerSerializationVisibility.Hidden)
                {

                    XmlNode xnProp = xdDesign.CreateElement(strElementName);
                    XmlAttribute xaName = xdDesign.CreateAttribute("name");
                    xaName.Value = name;
                    xnProp.Attributes.Append(xaName);

                    DesignOnlyAttribute designOnly = property.Attributes[typeof(DesignOnlyAttribute)] as DesignOnlyAttribute;

                    // The design-only attribute has no value. It is attached only when
                    // IsDesignOnly is true, and in every other case it is created and then
                    // dropped.
                    if (designOnly != null)
                    {
                        XmlAttribute xaDesign = xdDesign.CreateAttribute("design-only");

                        if (designOnly.IsDesignOnly)
                        {
                            xnProp.Attributes.Append(xaDesign);
                        }
                    }

                    switch (visibility)
                    {
                        case DesignerSerializationVisibility.Visible:
                            var Value = property.GetValue(oComponent);
                            if (property.IsReadOnly || !m_ValueWriter.SaveValue(Value, property.Converter, xnProp))
                            {
                                break;
                            }
                            else
                            {
                                xnParent.AppendChild(xnProp);
                                return;
                            }
                        case DesignerSerializationVisibility.Content:
                            Value = property.GetValue(oComponent);
                            if (typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
                            {
                                SaveCollection((IEnumerable)Value, xnProp);                                
                            }
                            else
                            {
                                // A non-enumerable Content value has each of its own properties
                                // written inside this element, recursively, with the same element
                                // name.
                                var PropertyDescriptors = TypeDescriptor.GetProperties(Value);
                                foreach (PropertyDescriptor p in PropertyDescriptors)
                                {
                                    SaveProperty(p, xdDesign,  xnProp, Value, strElementName);
                                }
                            }
                            if (xnProp.ChildNodes.Count > 0) { xnParent.AppendChild(xnProp); }
                            break;
                    }
                }
            }
        }

        void SaveCollection(IEnumerable Collection, XmlNode xnParent)
        {
            foreach (object c in Collection)
            {
                SaveCollectionItem(xnParent, c);
            }   
        }

        /// <summary>
        /// Each item records its runtime type and is written through the converter for that object.
        /// </summary>
        void SaveCollectionItem(XmlNode xnParent, object obj)
        {
            XmlNode CollectionItem = m_xdDesign.CreateElement("item");
            XmlAttribute xaType = m_xdDesign.CreateAttribute("type");
            xaType.Value = obj.GetType().AssemblyQualifiedName;
            CollectionItem.Attributes.Append(xaType);
            //Save items like Properties, so they can use thier type converter
            m_ValueWriter.SaveValue(obj, TypeDescriptor.GetConverter(obj), CollectionItem);
            xnParent.AppendChild(CollectionItem);
        }
    }
}
