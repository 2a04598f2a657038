/*
 * Rebuilds designer components from the XML held by a store, either reusing or recreating them in
 * a container (DeserializeTo) or always creating fresh ones tracked by a name map (Deserialize).
 * Both paths run in three passes: create every component, then refill child-list collections, then
 * apply properties, so that names used in later passes resolve to components that already exist.
 * Property values are read from text through type converters, from base64 binary data, from named
 * references, or from instance descriptors that invoke a recorded member. Content properties
 * recurse into nested objects and collections. Problems that can be skipped are recorded as errors
 * in the store instead of thrown.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;

using IPControlLibrary;

using ZENVAREL.Persistence;

using NLog;

namespace InterfaceDesigner.Persistence
{
    class ComponentReader
    {
        /// <summary>
        /// The store, design host and reference service are required. The change service is
        /// optional; when it is null, GatherChildren refills child lists without raising change
        /// notifications.
        /// </summary>
        public ComponentReader(XmlSerializationStore Store, IUIDesignHost DesignHost, IReferenceService ReferenceService, IComponentChangeService ChangeService = null)
        {
            m_Store = Store ?? throw new ArgumentNullException(nameof(Store));
            m_DesignHost = DesignHost ?? throw new ArgumentNullException(nameof(DesignHost));
            m_ReferenceService = ReferenceService ?? throw new InvalidOperationException($"{nameof(ReferenceService)}");
            m_ChangeService = ChangeService;
        }

        /// <summary>
        /// Recycled types cause problems with persisting state.
        /// </summary>
        public bool ValidateRecycledTypes { get; set; }

        /// <summary>
        /// If not a live designer, default properties are not loaded unless explicitly set.
        /// This includes font.
        /// </summary>
        public bool ApplyDefaults { get; set; }

        /// <summary>
        /// Reuses or recreates each stored component and puts controls back on a recorded parent
        /// during the creation pass. Child lists and properties are applied only after every
        /// component exists, so a reference to a component later in the XML still resolves. No new
        /// name map is made here: lookups use any map left by an earlier Deserialize on this
        /// instance, otherwise the reference service.
        /// </summary>
        public void DeserializeTo(IContainer Container)
        {
            var xnlComponents = m_Store.GetComponents();

            // Each XML node is paired with its component, so the later passes do not have to look
            // the name up again.
            var Created = new System.Collections.Generic.List<Tuple<XmlNode, IComponent>>();

            foreach (XmlNode xnComponent in xnlComponents)
            {
                var Component = CreateOrUpdateComponent(xnComponent, Container);

                // A parent element (a whole control's, or its Parent member's, as undo keeps them)
                // puts the control back on that parent.
                if (xnComponent.SelectSingleNode("parent") is XmlNode xnParent && Component is Control cChild && FindReference(xnParent.Attributes["name"].Value) is Control cParent)
                {
                    // The parent is found only if it already exists: it must appear earlier in the
                    // XML or already be in the host. Otherwise the is-Control test fails and the
                    // step is skipped.
                    cChild.Parent = cParent;
                }

                Created.Add(new Tuple<XmlNode, IComponent>(xnComponent, Component));
            }

            // Child collections are filled before any properties are applied, so every control is
            // already in its parent's list when its properties are set.
            CreateParentRelationships(Created);

            ApplyProperties(Created);
        }

        /// <summary>
        /// Creates a new component for every stored entry and records each saved name in a fresh
        /// map. References in the XML then resolve to the new components rather than to same-named
        /// components already in the host.
        /// </summary>
        public System.Collections.ICollection Deserialize()
        {
            var xnlComponents = m_Store.GetComponents();

            var Created = new System.Collections.Generic.List<Tuple<XmlNode, IComponent>>();

            // A new map is made on each call, which replaces the map from any earlier call. It
            // stays on the instance afterwards.
            m_NameMapper = new System.Collections.Generic.Dictionary<string, IComponent>();

            foreach (XmlNode xnComponent in xnlComponents)
            {
                // If the host gives the component a different name, the map is still keyed by the
                // saved name, so references written with that name still reach it.
                var Component = CreateComponentFromTemplate(xnComponent, m_NameMapper);

                Created.Add(new Tuple<XmlNode, IComponent>(xnComponent, Component));
            }

            CreateParentRelationships(Created);

            ApplyProperties(Created);

            // The returned array keeps the order of the store's component list.
            return Created.Select(x => x.Item2).ToArray();
        }

        /// <summary>
        /// Properties are applied in creation order. Each component gets its own BeginInit/EndInit
        /// bracket in ApplyPropertiesToComponent.
        /// </summary>
        private void ApplyProperties(System.Collections.Generic.List<Tuple<XmlNode, IComponent>> Created)
        {
            foreach (var Item in Created)
            {
                var xnComponent = Item.Item1;
                var Component = Item.Item2;

                ApplyPropertiesToComponent(xnComponent, Component);
            }
        }

        /// <summary>
        /// Only components whose XML has a children element are touched. Others keep whatever child
        /// collection they already had.
        /// </summary>
        private void CreateParentRelationships(System.Collections.Generic.List<Tuple<XmlNode, IComponent>> Created)
        {
            foreach (var Child in Created)
            {
                var xnComponent = Child.Item1;
                var Component = Child.Item2;

                XmlNode xnChildren = xnComponent.SelectSingleNode("children");
                if (xnChildren != null)
                {
                    GatherChildren(xnChildren, Component);
                }
            }
        }

        /// <summary>
        /// Create a new component, or update an existing component.
        /// </summary>
        /// <param name="xnComponent"></param>
        /// <returns></returns>
        private IComponent CreateOrUpdateComponent(XmlNode xnComponent, IContainer container)
        {
            // The store supplies the saved name and the type to create for this node.
            var (strName, tComponent) = m_Store.GetComponentProperties(xnComponent);

            try
            {
                IComponent Component = FindReference(strName) as IComponent;
                // An existing component is reused unless type checking is on and the types differ.
                // For example, if the XML records a Button named button1 and the host holds a
                // Label named button1, the Label is removed and a Button created when
                // ValidateRecycledTypes is true. When it is false, the Label is reused.
                if (Component != null
                            && !(ValidateRecycledTypes && !tComponent.Equals(Component?.GetType())))
                {
                    // Use what we have.
                }
                else
                {
                    if (Component != null)
                        container.Remove(Component);
                    Component = m_DesignHost.CreateComponent(tComponent, strName);
                }

                return Component;
            }
            catch (ArgumentException ex)
            {
                // An ArgumentException from creation is logged with the node, name, type and every
                // component in the container before it is rethrown, so the caller still sees the
                // failure.
                Logger l = LogManager.GetCurrentClassLogger();
                l.Error(ex.Message, ex);
                l.Info(xnComponent.OuterXml);
                l.Info(strName);
                l.Info(tComponent.FullName);
                l.Info(container.Components.Count);
                foreach (var v in container.Components)
                    l.Info(v.ToString());
                throw;
            }
            catch (NullReferenceException ex)
            {
                // This is the same logging, but each value is checked for null first, since any of
                // them may be the cause of the exception.
                Logger l = LogManager.GetCurrentClassLogger();
                l.Error(ex.Message, ex);
                l.Info(xnComponent?.OuterXml ?? "xnComponent is null");
                l.Info(strName);
                l.Info(tComponent?.FullName ?? "tComponent is null");
                if (container == null)
                    l.Info("container is null");
                else
                {
                    l.Info(container.Components.Count);
                    foreach (var v in container.Components)
                        l.Info(v.ToString());
                }
                throw;
            }
        }

        /// <summary>
        /// Recycled types cause problems with designers.
        /// </summary>
        private void DeserializeComponentTo(XmlNode xnComponent, IContainer container)
        {
            // Handles a single component on its own. It asks the reference service directly,
            // without the name map, attaches a parent only when the component is newly created,
            // and applies properties at once. Every component that its properties refer to must
            // therefore already exist.
            var (strName, tComponent) = m_Store.GetComponentProperties(xnComponent);

            IComponent Component = m_ReferenceService.GetReference(strName) as IComponent;
            if (Component != null
                        && !(ValidateRecycledTypes && !tComponent.Equals(Component?.GetType())))
            {
                // Use what we have.
            }
            else
            {
                if (Component != null)
                    container.Remove(Component);
                Component = m_DesignHost.CreateComponent(tComponent, strName);

                // If Parent is specified, then see if we should add to controls.
                XmlNode xnParent = xnComponent.SelectSingleNode("parent");
                if (xnParent != null)
                {
                    if (Component is Control cChild)
                    {
                        // The parent is named by the name attribute of the parent element and is
                        // looked up through FindReference.
                        string strParentName = xnParent.Attributes["name"].Value;

                        if (FindReference(strParentName) is Control cParent)
                        {
                            // Don't know a way to simple test for Controls.Contains( cChild )
                            cParent.Controls.Add(cChild);
                        }
                    }
                }
            }

            // Properties are applied right after creation, unlike the batch paths, which wait
            // until all components exist.
            ApplyPropertiesToComponent(xnComponent, Component);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the ordinary and extended properties, so an
        /// ISupportInitialize component receives them as one batch. The data-state element is
        /// loaded only after EndInit, so LoadState runs on a component whose properties are all in
        /// place.
        /// </summary>
        public void ApplyPropertiesToComponent(XmlNode xnComponentState, IComponent Component)
        {
            ISupportInitialize iSupport = Component as ISupportInitialize;
            if (iSupport != null)
                iSupport.BeginInit();

            XmlNode xnProperties = xnComponentState.SelectSingleNode("properties");
            if (xnProperties != null)
            {
                ApplyProperties(xnProperties.ChildNodes, Component);
            }

            XmlNode xnExtendedProperties = xnComponentState.SelectSingleNode("extended-properties");
            if (xnExtendedProperties != null)
            {
                // Extended properties are stored on the provider's own node and applied to the
                // target controls it names. On a component that is not an extender provider, the
                // element is ignored.
                if (Component is IExtenderProvider ep)
                {
                    ApplyExtendedProperties(xnExtendedProperties.ChildNodes, ep);
                }
            }

            if (iSupport != null)
                iSupport.EndInit();

            XmlNode xnState = xnComponentState.SelectSingleNode("data-state");
            if (xnState != null)
            {
                // The data-state node is passed whole to the component. What it contains is up to
                // the component's LoadState.
                if (Component is IXmlDataSerializer xds)
                {
                    xds.LoadState(xnState);
                }
            }
        }

        private IComponent CreateComponentFromTemplate(XmlNode xnComponent, System.Collections.Generic.Dictionary<string, IComponent> NameMapper)
        {
            var (strName, tComponent) = m_Store.GetComponentProperties(xnComponent);

            IComponent Component;

            try
            {
                // The saved name is tried first. If the host rejects it with an ArgumentException,
                // the component is created with a name the host chooses.
                Component = m_DesignHost.CreateComponent(tComponent, strName);
            }
            catch (ArgumentException)
            {
                Component = m_DesignHost.CreateComponent(tComponent);
            }

            // Components saved without a name cannot be referenced, so they get no map entry.
            if (!string.IsNullOrEmpty(strName))
            {
                NameMapper[strName] = Component;
            }

            return Component;
        }

        /// <summary>
        /// Resets every property the type descriptor reports on the component to its default value
        /// through its descriptor.
        /// </summary>
        private void ResetProperties(IComponent Component)
        {
            foreach (PropertyDescriptor Prop in TypeDescriptor.GetProperties(Component))
            {
                Prop.ResetValue(Component);
            }
        }

        /// <summary>
        /// The child-list attribute names the property on the parent that holds its children. That
        /// list is cleared and refilled from the reference names, in XML order, so the restored
        /// order matches the saved order. A missing or unusable property is recorded as an error
        /// and leaves the list untouched.
        /// </summary>
        private void GatherChildren(XmlNode xnChildren, IComponent Component)
        {
            string strChildList = xnChildren.Attributes["child-list"]?.Value;
            if (string.IsNullOrEmpty(strChildList))
            {
                AddError("Can't determine name of child collection property for " + Component.GetType().FullName);
                return;
            }

            PropertyDescriptor pdChildren = TypeDescriptor.GetProperties(Component)[strChildList];
            if (pdChildren == null)
            {
                AddError("No child-list property named '" + strChildList + "' on '" + Component.GetType().FullName + "'");
                return;
            }

            // The property's current value must implement IList. Any other kind of value ends the
            // method with an error.
            if (!(pdChildren.GetValue(Component) is System.Collections.IList ilControls))
            {
                AddError("The child-list property named '" + strChildList + "' was found, but is not a property of '" + Component.GetType().FullName + "'");
                return;
            }

            // When the list is empty and the XML lists no children, nothing changes, so no change
            // notifications are raised.
            if (ilControls.Count <= 0 && xnChildren.ChildNodes.Count <= 0)
            {
                return;
            }

            if (m_ChangeService != null)
            {
                // Changing is raised before the list is cleared, so listeners see the list as it
                // was before the refill.
                m_ChangeService.OnComponentChanging(Component, pdChildren);
            }

            // Clearing first means the list holds exactly the saved children. Controls that are
            // not named in the XML drop out of it.
            ilControls.Clear();
            foreach (XmlNode xmRef in xnChildren.ChildNodes)
            {
                // A child entry with no type attribute, or with no name on its reference element,
                // throws. An empty name is only recorded as an error: for example, a reference
                // element with name set to "" gives "Missing name for component" and the entry is
                // skipped.
                string strType = xmRef.Attributes["type"]?.Value ?? throw new InvalidOperationException("Missing type");
                string strName = xmRef["reference"]?.Attributes["name"]?.Value ?? throw new InvalidOperationException("Missing name");
                if (!string.IsNullOrEmpty(strName))
                {
                    object oReference = FindReference(strName);

                    // Only controls are added. A name that resolves to another kind of object, or
                    // to nothing, is recorded as an error and skipped.
                    if (oReference is Control cCtl)
                    {
                        ilControls.Add(cCtl);
                    }
                    else if (oReference != null)
                    {
                        AddError("Found child, but it is a '" + oReference.GetType().FullName + "', not a control");
                    }
                    else
                    {
                        AddError("Unable to find child named '" + strName + "' for '" + Component.GetType().FullName + "' named '" + Component.Site?.Name + "'");
                    }
                }
                else
                {
                    AddError("Missing name for component '" + strType + "'");
                }
            }

            if (m_ChangeService != null)
            {
                // Changed is raised with null old and new values after the whole list has been
                // rebuilt.
                m_ChangeService.OnComponentChanged(Component, pdChildren, null, null);
            }
        }

        /// <summary>
        /// Works on any object, whether a component, a nested content value or a collection item.
        /// Only property elements are applied; any other element is recorded as an error.
        /// </summary>
        private void ApplyProperties(XmlNodeList xnProperties, object oInstance)
        {
            foreach (XmlNode xnProperty in xnProperties)
            {
                if (string.Equals(xnProperty.Name, "property", StringComparison.Ordinal))
                {
                    ApplyProperty(xnProperty, oInstance);
                }
                else
                {
                    AddError("Unexpected node in property list named '" + xnProperty.Name + "'");
                }
            }
        }

        /// <summary>
        /// Apply a single property to an object.
        /// </summary>
        /// <param name="xnProperty"></param>
        /// <param name="oInstance"></param>
        private void ApplyProperty(XmlNode xnProperty, object oInstance)
        {
            // There are three outcomes: a property marked is-default is reset, a Content property
            // is filled in place, and anything else is read and set.
            XmlAttribute aName = xnProperty.Attributes["name"];
            if (aName == null)
            {
                AddError("Property has no name");
                return;
            }

            XmlAttribute aDesignOnly = xnProperty.Attributes["design-only"];
            // Only the presence of design-only matters, not its value. Outside design mode such
            // properties are skipped without an error.
            if (aDesignOnly != null && !m_DesignHost.IsDesignMode)
            {
                // When not in design mode, don't apply design only properties.
                return;
            }

            // Only the presence of is-default matters. Any value sends the property to ResetValue.
            XmlAttribute aIsDefault = xnProperty.Attributes["is-default"];

            PropertyDescriptor pdProperty = TypeDescriptor.GetProperties(oInstance)[aName.Value];
            if (pdProperty == null)
            {
                AddError("Property " + aName.Value + " does not exist on " + oInstance.GetType().FullName);
                return;
            }

            if (aIsDefault == null)
            {
                // A Content property is filled into the object it already returns and is never
                // assigned, so it works even when the property has no setter.
                if (pdProperty.Attributes.Contains(DesignerSerializationVisibilityAttribute.Content))
                {
                    ReadPropertyContent(pdProperty.GetValue(oInstance), xnProperty.ChildNodes, oInstance);
                }
                else
                {
                    // When ReadValue reports failure, for example an unresolved reference, the
                    // property keeps its current value. Errors thrown by the setter are recorded
                    // and loading continues.
                    if (ReadValue(xnProperty, pdProperty.Converter, pdProperty.PropertyType, out object oPropertyValue))
                    {
                        try
                        {
                            pdProperty.SetValue(oInstance, oPropertyValue);
                        }
                        catch (Exception ex)
                        {
                            AddError(ex.Message);
                        }
                    }
                }
            }
            else
            {
                pdProperty.ResetValue(oInstance);
            }
        }

        /// <summary>
        /// Laod extended properties.
        /// Not an exact inverse to how we save: 
        ///	- On save, we save it by control. 
        ///	- On load, it's one node and a list of values.
        /// </summary>
        /// <param name="xnlExtendedControlProperties"></param>
        /// <param name="ep"></param>
        private void ApplyExtendedProperties(XmlNodeList xnlExtendedControlProperties, IExtenderProvider ep)
        {
            // Each child node names one target control and holds the extended values for that
            // control. Nameless or unresolved targets are recorded as errors and skipped.
            foreach (XmlNode xnControlProperties in xnlExtendedControlProperties)
            {
                string strControlName = xnControlProperties.Attributes["name"]?.Value;
                if (!string.IsNullOrEmpty(strControlName))
                {
                    if (FindReference(strControlName) is Control cTarget)
                    {
                        ApplyExtendedProperties(xnControlProperties, cTarget, ep);
                    }
                    else
                    {
                        AddError("Couldn't find control " + strControlName + " to apply extended properties");
                    }
                }
                else
                {
                    AddError("Missing control name for extended property");
                }
            }
        }

        /// <summary>
        /// Apply a list of extended properties to a control.
        /// Each value has to support a setter of the form (Control cTarget, value).
        /// Also, for the value of this method to be used, the setter must have a type of
        /// form "Set" + the name.
        /// </summary>
        /// <param name="xnControlProperties"></param>
        /// <param name="cTarget"></param>
        private void ApplyExtendedProperties(XmlNode xnControlProperties, Control cTarget, IExtenderProvider ep)
        {
            // For each valid value, a setter named "Set" plus the property name is looked up on
            // the provider, taking the target control's runtime type and the stored type. For
            // example, name ToolTip with type System.String calls SetToolTip(control, string) if
            // such a method exists. A missing setter is skipped without an error.
            Type tExtender = ep.GetType();
            Type tControl = cTarget.GetType();

            foreach (XmlNode xnProperty in xnControlProperties.ChildNodes)
            {
                string strName = xnProperty.Attributes["name"]?.Value;
                string strTypeName = xnProperty.Attributes["type"]?.Value;
                if (!string.IsNullOrEmpty(strName) && !string.IsNullOrEmpty(strTypeName))
                {
                    // Passing false makes an unknown type name return null instead of throwing.
                    // Such a value is then skipped without an error, as are values that lack a
                    // name or type.
                    Type tProperty = Type.GetType(strTypeName, false);
                    if (tProperty != null)
                    {
                        TypeConverter tcProperty = TypeDescriptor.GetConverter(tProperty);
                        if (ReadValue(xnProperty, tcProperty, tProperty, out object oPropertyValue))
                        {
                            string strSetter = "Set" + strName;
                            MethodInfo miSetter = tExtender.GetMethod(strSetter, new Type[] { tControl, tProperty });
                            miSetter?.Invoke(ep, new object[] { cTarget, oPropertyValue });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read the content of a property, which might be recursive.
        /// If the property is a collection, we fill it in from the content.
        /// If it's an object, we apply the content to that object.
        /// </summary>
        /// <param name="oPropertyValue"></param>
        /// <param name="xnlNodeList"></param>
        private void ReadPropertyContent(object oPropertyValue, XmlNodeList xnlNodeList, object oInstance)
        {
            // IList is checked before IAppendableCollection, so a value that implements both is
            // handled as an IList and is cleared first. A value that is neither has the nested
            // property elements applied to it directly.
            if (oPropertyValue is System.Collections.IList il)
            {
                ReadPropertyContentCollection(il, xnlNodeList);
            }
            else if (oPropertyValue is IAppendableCollection iac)
            {
                ReadPropertyContentCollection(iac, xnlNodeList);
            }
            else
            {
                foreach (XmlNode xnProperty in xnlNodeList)
                {
                    if (xnProperty.Name.Equals("property"))
                    {
                        ApplyProperty(
                                xnProperty,
                                oPropertyValue);
                    }
                    else
                    {
                        AddError("Only 'property' elements are allowed in content properties. Found '" + xnProperty.Name + "' element");
                    }
                }
            }
        }

        /// <summary>
        /// Read a value for the property.
        /// Might be as simple as a single string, or as complex a lists of references and objects.
        /// </summary>
        /// <param name="xnPropertyValue"></param>
        /// <param name="tcProperty"></param>
        /// <param name="tValue">The type the value must have: binary data may hold only it and the types its serialized form needs.</param>
        /// <param name="oPropertyValue"></param>
        /// <returns></returns>
        private bool ReadValue(XmlNode xnPropertyValue, TypeConverter tcProperty, Type tValue, out object oPropertyValue)
        {
            // The first child that is text, binary, reference or instance-descriptor decides the
            // result. Object elements and any other elements are passed over. For example, a Text
            // property whose text is Hello is converted from the invariant string "Hello".
            foreach (XmlNode xnContent in xnPropertyValue.ChildNodes)
            {
                if (xnContent.NodeType == XmlNodeType.Text)
                {
                    oPropertyValue = tcProperty.ConvertFromInvariantString(xnContent.InnerText);
                    return true;
                }
                else if (xnContent.Name.Equals("binary"))
                {
                    // The binary content is base64 decoded. A converter that can convert byte
                    // arrays both ways gets the raw bytes. Otherwise the bytes go to a
                    // BinaryFormatter whose binder is built from the expected type.
                    byte[] abyData = Convert.FromBase64String(xnPropertyValue.InnerText);
                    if (IsConversionSupported(tcProperty, typeof(byte[])))
                    {
                        oPropertyValue = tcProperty.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, abyData);
                        return true;
                    }

                    BinaryFormatter bf = new BinaryFormatter { Binder = new IPControlLibrary.Controls.ControlValueService.PropertyTypeBinder(tValue) };

                    using (MemoryStream ms = new MemoryStream(abyData))
                    {
                        oPropertyValue = bf.Deserialize(ms);
                    }

                    return true;
                }
                else if (xnContent.Name.Equals("reference"))
                {
                    // An unresolved reference returns false, so the caller leaves its current
                    // value alone rather than setting null.
                    oPropertyValue = ReadReference(xnContent);
                    return oPropertyValue != null;
                }
                else if (xnContent.Name.Equals("instance-descriptor"))
                {
                    // An instance descriptor that could not be rebuilt likewise returns false.
                    oPropertyValue = ReadInstanceDescriptor(xnContent, tValue);
                    return oPropertyValue != null;
                }
                else if (xnContent.Name.Equals("object"))
                {
                    //	If the node exists but has no children, then we got back an empty string.
                    //	If no other options gave us an answer in the environment , then we just use it.
                }
            }

            // With no usable child, for example an empty property element, null is returned as a
            // success, so ApplyProperty sets the property to null.
            oPropertyValue = null;
            return true;
        }

        /// <summary>
        /// Add property content information to a System.Collections.IList.
        /// </summary>
        /// <param name="oPropertyValue"></param>
        /// <param name="xnlItems"></param>
        private void ReadPropertyContentCollection(System.Collections.IList PropertyList, XmlNodeList xnlItems)
        {
            // The list is cleared first, so it ends up holding only the saved items. Each bad item
            // is recorded as an error and skipped, and the items after it still load.
            PropertyList.Clear();

            foreach (XmlNode xnItem in xnlItems)
            {
                if (!xnItem.Name.Equals("item"))
                {
                    AddError("Found " + xnItem.Name + " element, but only 'item' elements are allowed in collections");
                    continue;
                }

                XmlAttribute aType = xnItem.Attributes["type"];
                if (aType == null || string.IsNullOrEmpty(aType.Value))
                {
                    AddError("Item has no type attribute. Ignoring");
                    continue;
                }

                // A type name that cannot be found yields null rather than an exception. That case
                // is recorded and the item is skipped.
                Type tType = Type.GetType(aType.Value);
                if (tType == null)
                {
                    AddError("Item type " + aType.Value + " could not be found.");
                    continue;
                }

                try
                {
                    // An item with an object attribute is created through its parameterless
                    // constructor and has its nested property elements applied. All other items
                    // are read as single values.
                    if (xnItem.Attributes["object"] != null)
                    {
                        //	This is an object. Go with it.
                        object oInstance = Activator.CreateInstance(tType);
                        ApplyProperties(xnItem.ChildNodes, oInstance);
                        PropertyList.Add(oInstance);
                    }
                    else
                    {
                        if (ReadValue(xnItem, TypeDescriptor.GetConverter(tType), tType, out object oPropertyValue))
                        {
                            PropertyList.Add(oPropertyValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AddError(ex.Message);
                }
            }
        }

        private void ReadPropertyContentCollection(IAppendableCollection PropertyList, XmlNodeList xnlItems)
        {
            // Unlike the IList version, this does not clear the collection: items are appended to
            // whatever it already holds. There is also no object-item form here.
            foreach (XmlNode xnItem in xnlItems)
            {
                if (!xnItem.Name.Equals("item"))
                {
                    AddError($"Found {xnItem.Name} element, but only 'item' elements are allowed in collections");
                    continue;
                }

                XmlAttribute aType = xnItem.Attributes["type"];
                if (aType == null || string.IsNullOrEmpty(aType.Value))
                {
                    AddError("Item has no type attribute. Ignoring");
                    continue;
                }

                Type tType = Type.GetType(aType.Value);
                if (tType == null)
                {
                    AddError($"Item type {aType.Value} could not be found.");
                    continue;
                }

                try
                {
                    if (ReadValue(xnItem, TypeDescriptor.GetConverter(tType), tType, out object oPropertyValue))
                    {
                        PropertyList.Add(oPropertyValue);
                    }
                }
                catch (Exception ex)
                {
                    AddError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Read a reference.
        /// </summary>
        /// <param name="xnReference"></param>
        /// <returns></returns>
        private object ReadReference(XmlNode xnReference)
        {
            // An unresolved name is recorded as an error and returned as null, which makes
            // ReadValue report failure.
            string strChildName = xnReference.Attributes["name"].Value;
            object o = FindReference(strChildName);
            if (o == null)
            {
                AddError("Unable to resolve reference to " + strChildName);
            }

            return o;
        }

        /// <summary>
        /// Read back the state needed to recreate the descriptor, which might be a
        /// static constructor for an object, or a method to be invoked.
        /// </summary>
        /// <param name="xnInstanceDescriptor"></param>
        /// <param name="tValue">The type the member must create.</param>
        /// <returns></returns>
        private object ReadInstanceDescriptor(XmlNode xnInstanceDescriptor, Type tValue)
        {
            //	Look for the member that matches the property.
            XmlAttribute aMember = xnInstanceDescriptor.Attributes["member"];
            // The member attribute holds a base64 BinaryFormatter stream that describes the member
            // to invoke. Without it, nothing can be built.
            if (aMember == null)
            {
                AddError("No member attribute on instance descriptor");
                return null;
            }

            byte[] bytes = Convert.FromBase64String(aMember.Value);

            // The data may name only a member, which BinaryFormatter keeps in a MemberInfoSerializationHolder.
            BinaryFormatter bf = new BinaryFormatter { Binder = new IPControlLibrary.Controls.ControlValueService.PropertyTypeBinder(Type.GetType("System.Reflection.MemberInfoSerializationHolder")) };
            MemberInfo mi;
            object[] arguments = null;
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                mi = (MemberInfo)bf.Deserialize(ms);
            }

            // This works out the type the member yields. A constructor yields its declaring type,
            // a method its return type, a property its property type, and a field its field type.
            // For example, a Point constructor yields Point; if the property expects a Color, an
            // error is recorded and null is returned.
            Type tCreated = mi is ConstructorInfo ? mi.DeclaringType : (mi as MethodInfo)?.ReturnType ?? (mi as PropertyInfo)?.PropertyType ?? (mi as FieldInfo)?.FieldType;
            if (tCreated == null || !tValue.IsAssignableFrom(tCreated))
            {
                AddError($"Member {mi.Name} does not create a {tValue.FullName}.");
                return null;
            }

            // Argument elements are read in order, each with the converter and type of the
            // matching parameter. For example, a constructor taking (int, int) with argument texts
            // "3" and "4" gets {3, 4}.
            if (mi is MethodBase mb)
            {
                ParameterInfo[] ParameterInfoC = mb.GetParameters();
                arguments = new object[ParameterInfoC.Length];
                int iArgument = 0;

                foreach (XmlNode xnChild in xnInstanceDescriptor.ChildNodes)
                {
                    if (xnChild.Name.Equals("argument"))
                    {
                        if (!ReadValue(xnChild, TypeDescriptor.GetConverter(ParameterInfoC[iArgument].ParameterType), ParameterInfoC[iArgument].ParameterType, out object oValue))
                        {
                            // A failed argument abandons the descriptor without recording an error
                            // of its own.
                            return null;
                        }

                        arguments[iArgument++] = oValue;
                    }
                }

                // Too few argument elements are recorded as an error and give null, so no call is
                // made.
                if (iArgument != ParameterInfoC.Length)
                {
                    AddError($"Member {mi.Name} requires {arguments.Length} arguments, not {iArgument}.");
                    return null;
                }
            }

            // For properties and fields, arguments stays null and InstanceDescriptor reads the
            // member directly. For methods and constructors, the collected arguments are passed.
            InstanceDescriptor id = new InstanceDescriptor(mi, arguments);
            object oInstance = id.Invoke();

            // After the instance is created, property children are applied to it. Argument
            // children were already used above, and any other element is recorded as an error.
            foreach (XmlNode xnChild in xnInstanceDescriptor.ChildNodes)
            {
                if (xnChild.Name.Equals("property"))
                {
                    ApplyProperty(xnChild, oInstance);
                }
                else if (!xnChild.Name.Equals("argument"))
                {
                    AddError("Unexpected node: '" + xnChild.Name + "'");
                }
            }

            return oInstance;
        }

        /// <summary>
        /// Check if two-way conversion is supported for a given type.
        /// </summary>
        /// <param name="Converter"></param>
        /// <param name="ConversionType"></param>
        /// <returns></returns>
        private bool IsConversionSupported(TypeConverter Converter, Type ConversionType)
        {
            // The converter must convert the type in both directions; one direction alone does not
            // count.
            return Converter.CanConvertFrom(ConversionType) && Converter.CanConvertTo(ConversionType);
        }

        /// <summary>
        /// Get reference. If the name mapper is supplied, it always has better resolution.
        /// </summary>
        /// <param name="strChildName"></param>
        /// <returns></returns>
        private object FindReference(string strChildName)
        {
            // The name map is searched first. During Deserialize, a saved name therefore resolves
            // to the newly created component, even when the host holds another component with that
            // name.
            if (m_NameMapper != null && m_NameMapper.TryGetValue(strChildName, out IComponent Component))
            {
                return Component;
            }

            return m_ReferenceService.GetReference(strChildName);
        }

        /// <summary>
        /// Add an error to the store.
        /// </summary>
        /// <param name="strError"></param>
        private void AddError(string strError)
        {
            // Errors go to the store, where they are collected rather than stopping the load.
            m_Store.AddError(strError);
        }

        /// <summary>
        /// Creates components by type and name, and reports whether design mode is on, which
        /// decides whether design-only properties are applied.
        /// </summary>
        private IUIDesignHost m_DesignHost;
        private readonly IReferenceService m_ReferenceService;
        private readonly IComponentChangeService m_ChangeService;
        /// <summary>
        /// Null until Deserialize runs. After that it holds the last call's saved names mapped to
        /// the components created for them.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, IComponent> m_NameMapper;
        /// <summary>
        /// Supplies the component nodes and the name and type of each, and collects every recorded
        /// error.
        /// </summary>
        private readonly XmlSerializationStore m_Store;
    }
}
