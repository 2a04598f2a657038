/*
 * Writes design-time components, or single members of them, as XML into an XmlSerializationStore.
 * For a whole component it writes a parent reference, the list of sited children, extended
 * properties from an extender provider, the properties, the events and any custom data state, in
 * that order. Every property and event goes through SaveProperty, which applies the default-value,
 * visibility and read-only rules. SaveProperty then either hands the value to a ValueWriter or
 * recurses into content. Names come from the reference service first and from the component's site
 * second. Every public entry point refuses a closed store.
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
    class ComponentWriter
    {
        XmlSerializationStore m_Store;
        IDesignerHost m_DesignerHost;
        IReferenceService m_ReferenceService;
        /// <summary>
        /// This service is optional. Without it, SaveEvents and SaveEvent write no events.
        /// </summary>
        IEventBindingService m_EventBindingService;
        /// <summary>
        /// Turns single values into XML under a given node and resolves references through the same
        /// reference service. Callers here append a node only when it returns true.
        /// </summary>
        readonly ValueWriter m_ValueWriter;

        public ComponentWriter(XmlSerializationStore Store, IDesignerHost DesignerHost, IReferenceService ReferenceService, IEventBindingService EventBindingService = null)
        {
            m_Store = Store ?? throw new ArgumentNullException("Store");
            m_DesignerHost = DesignerHost ?? throw new ArgumentNullException("DesignerHost");
            m_ReferenceService = ReferenceService ?? throw new ArgumentNullException("ReferenceService");
            m_EventBindingService = EventBindingService;
            m_ValueWriter = new ValueWriter(m_ReferenceService);
        }
        /// <summary>
        /// When true, a property whose ShouldSerializeValue returns false still gets an element.
        /// That element is flagged as default and holds no value. When false, such properties
        /// produce nothing.
        /// </summary>
        public bool SerializeDefaultValues { get; set; }

        public void Serialize(IComponent c)
        {
            if(m_Store.IsClosed) { throw new InvalidOperationException("Store is closed"); }
            if(c == null) { throw new ArgumentNullException("c"); }
            SaveComponent(c);
        }

        public void SerializeMember(IComponent cOwner, MemberDescriptor member)
        {
            if (m_Store.IsClosed) { throw new InvalidOperationException("Store is closed"); }
            if (cOwner == null) { throw new ArgumentNullException("cOwner"); }
            if (member == null) { throw new ArgumentNullException("member"); }

            // The name can be null when the component is neither known to the reference service
            // nor sited.
            string strComponentName = GetComponentName(cOwner);

            if(member is PropertyDescriptor property)
            {
                var xn = m_Store.CreateComponentElement(cOwner, strComponentName);

                // Controls is never written as a property element. It becomes the children list
                // and extended properties, and the method returns before any properties element is
                // created.
                if (String.Equals(property.Name, "Controls", StringComparison.Ordinal) && cOwner is Control ctrl)
                {
                    SaveChildren(ctrl, xn);
                    return;
                }

                // The Parent property is hidden from serialization, so it is written as the parent
                // element a whole control gets.
                if (String.Equals(property.Name, "Parent", StringComparison.Ordinal) && cOwner is Control child && child.Parent != null)
                {
                    m_Store.CreateParentElement(xn, m_ReferenceService.GetName(child.Parent));
                }

                var xnProperties = m_Store.CreatePropertiesElement(xn);
                SaveProperty(property, xnProperties, cOwner, PropertyType.Property);
            }
            else if( member is EventDescriptor ed)
            {
                var xn = m_Store.CreateComponentElement(cOwner, strComponentName);
                var xnEvents = m_Store.CreateEventsElement(xn);
                SaveEvent(ed, xnEvents, cOwner);
            }
            else
            {
                // Any member that is neither a property nor an event descriptor fails here.
                throw new InvalidOperationException(string.Format("Can't serialize {0}",member));
            }
        }

        void SaveComponent(IComponent component)
        {
            // A SplitterPanel writes nothing at all; the whole body is skipped for it.
            if (!(component is SplitterPanel))
            {
                string strComponentName = GetComponentName(component);

                var xnComponent = m_Store.CreateComponentElement(component, strComponentName);

                if (component is Control control)
                {
                    Control parent = control.Parent;
                    //Don't save parent for root control
                    if (parent != null)
                    {
                        string strParentName = m_ReferenceService.GetName(parent);
                        if (strParentName != null)
                        {
                            m_Store.CreateParentElement(xnComponent, strParentName);
                        }
                        else
                        {
                            // A parent without a name only records an error. The component's
                            // children, properties, events and data state are still written.
                            m_Store.AddError("Component '" + component.GetType().Name + "' is missing a name");
                        }
                    }

                    // Types that carry InterfaceControlAttribute write no children, and so no
                    // extended properties either, because both come from SaveChildren.
                    if (component.GetType().FindFirstAttribute<InterfaceControlAttribute>(true) == null)
                    {
                        //Don't save children for controls with children (i.e. user controls)
                        SaveChildren(control, xnComponent);
                    }
                }

                // Properties come before events, which come before data state. This sets the order
                // of the component element's contents.
                SaveProperties(component, m_Store.CreatePropertiesElement(xnComponent));
                SaveEvents(component, xnComponent);

                if (component is IXmlDataSerializer SerializeAccess)
                {
                    SaveDataSerializer(SerializeAccess, xnComponent);
                }
            }
        }

        /// <summary>
        /// Tries the reference service, then the site name. It returns null when neither gives a
        /// name.
        /// </summary>
        string GetComponentName(IComponent component)
        {
            string strComponentName = m_ReferenceService.GetName(component);
            if (strComponentName == null) // Could be because object is not yet parented
            {
                ISite Site = component.Site;
                if (Site == null) { return null; }
                strComponentName = Site.Name;
            }
            return strComponentName;
        }

        void SaveChildren(Control component, XmlNode xnParent)
        {
            // A control with no children writes neither a children list nor extended properties,
            // even when it is an extender provider.
            if(component.Controls.Count > 0)
            {
                SaveChildReferences(component, xnParent);

                if (component is IExtenderProvider ep)
                {
                    SaveExtendedProperties(ep, xnParent, component.Controls);
                }
            }
        }

        void SaveChildReferences(Control component, XmlNode xnParent)
        {
            PropertyDescriptor ChildrenProperty = TypeDescriptor.GetProperties(component)
                                                                .Find("Controls",false);
            // Only a Hidden Controls property suppresses the list. Visible and Content both write
            // it.
            if (ChildrenProperty.SerializationVisibility != DesignerSerializationVisibility.Hidden)
            {
                XmlDocument xdDesign = xnParent.OwnerDocument;
                XmlNode xnChildren = xdDesign.CreateElement("children");
                XmlAttribute xaCollection = xdDesign.CreateAttribute("child-list");
                xaCollection.Value = ChildrenProperty.Name;
                xnChildren.Attributes.Append(xaCollection);
                foreach (Control child in component.Controls)
                {
                    // Only children sited in the host's own container are listed. Unsited children
                    // and children from other containers are left out, and an empty children
                    // element is not appended.
                    if(child.Site != null && child.Site.Container == m_DesignerHost.Container)
                    {
                        SaveCollectionItem(xdDesign, xnChildren, child);
                    }
                }

                if (xnChildren.ChildNodes.Count > 0) { xnParent.AppendChild(xnChildren); }                
            }            
        }

        void SaveCollectionItem(XmlDocument xdDesign, XmlNode xnChildren,Control child)
        {
            
            XmlNode xnChild = xdDesign.CreateElement("item");
            XmlAttribute xaChildType = xdDesign.CreateAttribute("type");
            // The runtime type of the child is recorded, not the declared type of the collection.
            xaChildType.Value = child.GetType().AssemblyQualifiedName;
            xnChild.Attributes.Append(xaChildType);
            
            m_ValueWriter.SaveValue(child, TypeDescriptor.GetConverter(child), xnChild);
        
            xnChildren.AppendChild(xnChild);

        }

        void SaveProperties(IComponent component, XmlNode xnProperties)
        {
            PropertyDescriptorCollection ComponentProperties = TypeDescriptor.GetProperties(component);

            // A name lookup returns null when the component has no such property. In that case
            // nothing extra is excluded.
            PropertyDescriptor ChildrenProperty = ComponentProperties["Controls"];
            PropertyDescriptor NameProperty = ComponentProperties["Name"];
            foreach (PropertyDescriptor property in ComponentProperties)
            {
                //Save child references separately, and no need to save name
                if (property != ChildrenProperty && property != NameProperty)
                {
                    SaveProperty(property, xnProperties, component, PropertyType.Property);
                }
            }
        }

        /// <summary>
        /// Steps: decide whether the value is default, force DoubleBuffered to Hidden, and skip
        /// Hidden. For the rest, create the element through the store. A default value gets an
        /// empty element. A Visible value is written by the value writer. A Content value is
        /// expanded as collection items or nested properties.
        /// </summary>
        void SaveProperty(PropertyDescriptor property, XmlNode xnParent, object oComponent, PropertyType PropertyType = PropertyType.Property)
        {
            var name = property.Name;
            var serializationVisibility = property.SerializationVisibility;
            // A value counts as default when ShouldSerializeValue is false. With
            // SerializeDefaultValues off, such a property stops here.
            var ValueIsDefault = property.ShouldSerializeValue(oComponent) == false;

            if(SerializeDefaultValues || !ValueIsDefault)
            {
                // DoubleBuffered is treated as Hidden whatever its attributes say, so it is never
                // written.
                if (String.Equals("DoubleBuffered", name, StringComparison.Ordinal))
                {
                    serializationVisibility = DesignerSerializationVisibility.Hidden;
                }

                if (serializationVisibility != DesignerSerializationVisibility.Hidden)
                {
                    DesignOnlyAttribute designOnly = property.Attributes[typeof(DesignOnlyAttribute)] as DesignOnlyAttribute;
                    bool bDesignOnly = designOnly != null && designOnly.IsDesignOnly;
                    XmlNode xnProp = m_Store.CreatePropertyElement(PropertyType, name, bDesignOnly, ValueIsDefault);

                    if(ValueIsDefault)
                    {
                        xnParent.AppendChild(xnProp);
                        return;
                    }

                    var Value = property.GetValue(oComponent);

                    switch (serializationVisibility)
                    {
                        case DesignerSerializationVisibility.Visible:
                            // A read-only Visible property, or a value the writer declines, leaves
                            // the created element unappended, so nothing is written for it.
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
                            // An enumerable property writes one item per element. Any other
                            // Content value has each of its own properties written into this
                            // element, recursively, under the same PropertyType and default rules.
                            // The element is appended even when nothing was written into it.
                            if (typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
                            {
                                SaveCollection((IEnumerable)Value, xnProp);
                            }
                            else
                            {
                                var PropertyDescriptors = TypeDescriptor.GetProperties(Value);
                                foreach (PropertyDescriptor p in PropertyDescriptors)
                                {
                                    SaveProperty(p, xnProp, Value, PropertyType);
                                }
                            }
                            xnParent.AppendChild(xnProp);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each ProvidePropertyAttribute names a property the provider exposes through a public
        /// Get&lt;Name&gt;(Control) method. A list of getters is built in the same order as the
        /// attributes, with null where no usable getter exists. For example, attributes [A, B] with
        /// only GetA present give [GetA, null], and index 1 then skips B for every control.
        /// </summary>
        void SaveExtendedProperties(IExtenderProvider ep, XmlNode xnParent, Control.ControlCollection Controls)
        {
            XmlDocument xdDesign = xnParent.OwnerDocument;
            XmlNode xnExtProperties = xdDesign.CreateElement("extended-properties");

            IEnumerable<ProvidePropertyAttribute> ProvidedPropertyAttributes = ep.GetType().GetAttributes<ProvidePropertyAttribute>(true);

            var PropertyAccess = new List<Tuple<MethodInfo,Type,TypeConverter>>();
            var epType = ep.GetType();

            foreach (ProvidePropertyAttribute ProvidedPropertyAttribute in ProvidedPropertyAttributes)
            {
                
                string methodName = "Get" + ProvidedPropertyAttribute.PropertyName;
                var parameterTypes = new Type[] { typeof(Control) };
                // Only an exact public signature taking a single Control parameter matches.
                var getMethod = epType.GetMethod(methodName, parameterTypes);                
                var returnType = getMethod?.ReturnType;
                // Getters returning void are treated like missing ones.
                if (getMethod != null && returnType != null && returnType != typeof(void))
                {
                    PropertyAccess.Add(new Tuple<MethodInfo, Type, TypeConverter>(getMethod, returnType, TypeDescriptor.GetConverter(returnType)));
                }
                else
                {
                    //Placeholder to maintain collection integrity
                    PropertyAccess.Add(null);
                }
            }

            foreach(Control control in Controls)
            {
                // Only controls the provider can extend and that have a non-empty name are
                // written.
                if(ep.CanExtend(control))
                {
                    string strControlName = m_ReferenceService.GetName(control) ?? control.Site?.Name;
                    if(!String.IsNullOrEmpty(strControlName))
                    {
                        XmlNode xnControl = xdDesign.CreateElement("component");
                        //Create Component name atribute
                        XmlAttribute xaControlName = xdDesign.CreateAttribute("name");
                        xaControlName.Value = strControlName;
                        xnControl.Attributes.Append(xaControlName);
                        // The control element is appended before its properties, so a control with
                        // none saved still leaves an empty component element.
                        xnExtProperties.AppendChild(xnControl);

                        
                        // Index i advances for every attribute, saved or not, which keeps it
                        // aligned with PropertyAccess.
                        int i = 0;
                        foreach (ProvidePropertyAttribute ProvidedPropertyAttribute in ProvidedPropertyAttributes)
                        {
                            //Double check - method exists for this property
                            if (PropertyAccess[i] != null)
                            {

                                var getMethod = PropertyAccess[i].Item1;
                                var PropertyType = PropertyAccess[i].Item2;
                                var PropertyTypeConverter = PropertyAccess[i].Item3;

                                XmlNode xnProperty = xdDesign.CreateElement("property");
                                //Create property name
                                XmlAttribute xaPropertyName = xdDesign.CreateAttribute("name");
                                xaPropertyName.Value = ProvidedPropertyAttribute.PropertyName;
                                xnProperty.Attributes.Append(xaPropertyName);

                                XmlAttribute xaPropertyType = xdDesign.CreateAttribute("type");
                                xaPropertyType.Value = PropertyType.AssemblyQualifiedName;
                                xnProperty.Attributes.Append(xaPropertyType);

                                // The getter is invoked by reflection on the provider with the
                                // control as its argument.
                                object value = getMethod.Invoke(ep, new object[] { control });
                                if (m_ValueWriter.SaveValue(value, PropertyTypeConverter, xnProperty))
                                {
                                    xnControl.AppendChild(xnProperty);
                                }
                            }
                            i++;
                        }
                    }
                }
            }

            if (xnExtProperties.ChildNodes.Count > 0) { xnParent.AppendChild(xnExtProperties); }

        }

        /// <summary>
        /// Events are written as the binding service's event properties, so SaveProperty's default
        /// and visibility rules apply to them as well.
        /// </summary>
        void SaveEvents(IComponent component, XmlNode xnComponent)
        {
            EventDescriptorCollection events = TypeDescriptor.GetEvents(component);
            if (m_EventBindingService != null)
            {
                XmlNode eventsNode = m_Store.CreateEventsElement(xnComponent);
                foreach (PropertyDescriptor property in m_EventBindingService.GetEventProperties(events))
                {
                    SaveProperty(property, eventsNode, component, PropertyType.Event);
                }
            }
        }

        /// <summary>
        /// Writes one event through its event property. Nothing is written when no binding service
        /// was given.
        /// </summary>
        void SaveEvent(EventDescriptor ed, XmlNode xnParent, object oComponent)
        {
            if (m_EventBindingService != null)
            {
                PropertyDescriptor eventProperty = m_EventBindingService.GetEventProperty(ed);
                SaveProperty(eventProperty, xnParent, oComponent, PropertyType.Event);
            }
        }

        /// <summary>
        /// The component writes its own state through an XmlWriter. The result is read back and
        /// copied into this document.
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
                // Flushing before rewinding puts every written byte in the stream, so the load
                // below reads the complete data-state element.
                xw.Flush();

                ms.Seek(0, SeekOrigin.Begin);

                XmlDocument xdState = new XmlDocument();
                xdState.Load(ms);

                // Nodes from another XmlDocument cannot be appended directly. A deep import copies
                // the data-state element and everything below it into the target document.
                var node = xnParent.OwnerDocument.ImportNode(xdState.DocumentElement, true);
                xnParent.AppendChild(node);
            }
        }

        /// <summary>
        /// Each item gets a node typed by its runtime type and is written through its own type
        /// converter.
        /// </summary>
        void SaveCollection(IEnumerable Collection, XmlNode xnParent)
        {
            foreach(object c in Collection)
            {
                XmlNode CollectionItem = m_Store.CreateItemNode(xnParent, c.GetType());
                //Save items like Properties, so they can use their type converter
                m_ValueWriter.SaveValue(c, TypeDescriptor.GetConverter(c), CollectionItem);
            }
        }
    }
}
