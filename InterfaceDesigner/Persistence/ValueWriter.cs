/*
 * Writes property values into XML nodes in the shape that ComponentReader reads back. SaveValue
 * tries the representations in a fixed order: invariant text, base64 "binary" from a byte[]
 * converter, an InstanceDescriptor, a name reference for sited components, BinaryFormatter for
 * serializable types, and finally the value's own properties as child elements. SaveProperty
 * decides whether a descriptor is written at all and recurses through Content properties and
 * collections. SaveInstanceDescriptor and SaveCollection call back into SaveValue for arguments
 * and items, so nested values use the same rules.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

using IPControlLibrary;

namespace InterfaceDesigner.Persistence
{
    class ValueWriter
    {
        public ValueWriter(IReferenceService ReferenceService)
        {
            if (ReferenceService == null)
            {
                throw new ArgumentNullException(nameof(ReferenceService));
            }

            m_ReferenceService = ReferenceService;
        }

        /// <summary>
        /// General method to save a property value.
        /// This has to consider most of the things custom serialization does normally, like
        /// collections and other objects.
        /// </summary>
        /// <param name="oPropertyValue"></param>
        /// <param name="Converter"></param>
        /// <param name="xnProperty"></param>
        /// <returns></returns>
        public bool SaveValue(object oPropertyValue, TypeConverter Converter, XmlNode xnProperty)
        {
            // A null value writes nothing and reports success. The empty element this leaves is
            // read back as null.
            if (oPropertyValue == null)
            {
                return true;
            }

            if (Converter == null)
            {
                throw new ArgumentNullException(nameof(Converter));
            }

            if (xnProperty == null)
            {
                throw new ArgumentNullException(nameof(xnProperty));
            }

            XmlDocument xdDesign = xnProperty.OwnerDocument;

            // The order of these checks decides the format: a value whose converter handles string
            // is always stored as text, even if it is also serializable.
            if (IsConversionSupported(Converter, typeof(string)))
            {
                xnProperty.InnerText = (string)Converter.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, oPropertyValue, typeof(string));
                return true;
            }

            if (IsConversionSupported(Converter, typeof(byte[])))
            {
                var abyData = (byte[])Converter.ConvertTo(
                    null,
                    System.Globalization.CultureInfo.InvariantCulture,
                    oPropertyValue,
                    typeof(byte[]));
                xnProperty.AppendChild(SaveBinary(xdDesign, abyData));
                return true;
            }

            if (IsConversionSupported(Converter, typeof(InstanceDescriptor)))
            {
                var id = (InstanceDescriptor)Converter.ConvertTo(
                    null,
                    System.Globalization.CultureInfo.InvariantCulture,
                    oPropertyValue,
                    typeof(InstanceDescriptor));
                xnProperty.AppendChild(SaveInstanceDescriptor(xdDesign, id, oPropertyValue));
                return true;
            }

            // A component without a site has no name to refer to, so false tells the caller to
            // leave the element out.
            if (oPropertyValue is IComponent Component)
            {
                if (Component.Site != null)
                {
                    SaveReference(xnProperty, Component);
                    return true;
                }

                return false;
            }

            // Only reached when no converter path applies, so BinaryFormatter output is the last
            // choice before writing properties one by one.
            if (oPropertyValue.GetType().IsSerializable)
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream())
                {
                    bf.Serialize(ms, oPropertyValue);
                    xnProperty.AppendChild(SaveBinary(xdDesign, ms.ToArray()));
                }

                return true;
            }

            var Properties = TypeDescriptor.GetProperties(oPropertyValue);
            // The empty "object" attribute marks that the element's children are the value's own
            // property elements rather than a single value.
            XmlAttribute aType = xdDesign.CreateAttribute("object");
            xnProperty.Attributes.Append(aType);

            foreach (PropertyDescriptor Prop in Properties)
            {
                SaveProperty(Prop, xdDesign, xnProperty, oPropertyValue, "property");
            }

            return true;
        }

        /// <summary>
        /// Check if two-way conversion is supported for a given type.
        /// </summary>
        /// <param name="Converter"></param>
        /// <param name="ConversionType"></param>
        /// <returns></returns>
        private static bool IsConversionSupported(TypeConverter Converter, Type ConversionType)
        {
            return Converter.CanConvertFrom(ConversionType) && Converter.CanConvertTo(ConversionType);
        }

        /// <summary>
        /// Save a property as binary data.
        /// </summary>
        /// <param name="xdDesign"></param>
        /// <param name="abyData"></param>
        /// <returns></returns>
        private static XmlNode SaveBinary(XmlDocument xdDesign, byte[] abyData)
        {
            XmlElement xmlBinary = xdDesign.CreateElement("binary");
            xmlBinary.InnerText = Convert.ToBase64String(abyData);
            return xmlBinary;
        }

        /// <summary>
        /// Save out the state needed to recreate the descriptor, which might be a
        /// static constructor for an object, or a method to be invoked.
        /// </summary>
        /// <param name="xdDesign"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private XmlNode SaveInstanceDescriptor(XmlDocument xdDesign, InstanceDescriptor id, object oPropertyValue)
        {
            XmlNode xnRet = xdDesign.CreateElement("instance-descriptor");

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            // The MemberInfo is stored as base64 BinaryFormatter data, which
            // ReadInstanceDescriptor decodes in the same way.
            bf.Serialize(ms, id.MemberInfo);

            XmlAttribute aMember = xdDesign.CreateAttribute("member");
            aMember.Value = Convert.ToBase64String(ms.ToArray());
            xnRet.Attributes.Append(aMember);

            foreach (object oArg in id.Arguments)
            {
                XmlNode xnArg = xdDesign.CreateElement("argument");
                // Each argument is written through SaveValue with its runtime converter; an
                // argument SaveValue rejects gets no element, and the reader then sees fewer
                // arguments than parameters.
                if (SaveValue(
                        oArg,
                        oArg == null ? null : TypeDescriptor.GetConverter(oArg),
                        xnArg))
                {
                    xnRet.AppendChild(xnArg);
                }
            }

            //	If the descriptor is complete, then we should not
            //	be saving the properties as well.
            if (!id.IsComplete)
            {
                foreach (PropertyDescriptor Prop in TypeDescriptor.GetProperties(oPropertyValue))
                {
                    SaveProperty(Prop, xdDesign, xnRet, oPropertyValue, "property");
                }
            }

            return xnRet;
        }

        /// <summary>
        /// Save a reference.
        /// </summary>
        /// <param name="xnParent"></param>
        /// <param name="ComponentValue"></param>
        private void SaveReference(XmlNode xnParent, IComponent ComponentValue)
        {
            XmlDocument xdDesign = xnParent.OwnerDocument;

            XmlNode xnCalled = xdDesign.CreateElement("reference");

            XmlAttribute aName = xdDesign.CreateAttribute("name");
            // A component that the reference service cannot name throws InvalidOperationException
            // instead of writing a reference that could not be resolved.
            string strName = m_ReferenceService.GetName(ComponentValue) ?? throw new InvalidOperationException("No name");
            aName.Value = strName;
            xnCalled.Attributes.Append(aName);

            xnParent.AppendChild(xnCalled);
        }

        /// <summary>
        /// Save a property descriptor out to an XML node.
        /// </summary>
        /// <param name="property"></param>
        /// <param name="xdDesign"></param>
        /// <param name="oComponent"></param>
        /// <param name="xnParent"></param>
        private void SaveProperty(PropertyDescriptor property, XmlDocument xdDesign, XmlNode xnParent, object oComponent, string strElementName)
        {
            string strPropertyName = property.Name;
            DesignerSerializationVisibilityAttribute dvAttribute
                                            = (DesignerSerializationVisibilityAttribute)property.Attributes[typeof(DesignerSerializationVisibilityAttribute)];

            // Enough changes go through ShouldSerialize without actually being the cause of a property being
            // saved. (Output states are an example.)
            if (property.ShouldSerializeValue(oComponent)
                && !string.Equals("DoubleBuffered", strPropertyName, StringComparison.Ordinal)
                && dvAttribute.Visibility != DesignerSerializationVisibility.Hidden)
            {
                XmlNode xnProperty = xdDesign.CreateElement(strElementName);

                XmlAttribute aPropertyName = xdDesign.CreateAttribute("name");
                aPropertyName.Value = strPropertyName;
                xnProperty.Attributes.Append(aPropertyName);

                // Mark design-only properties.
                DesignOnlyAttribute Attribute = property.Attributes[typeof(DesignOnlyAttribute)] as DesignOnlyAttribute;
                if (Attribute != null && Attribute.IsDesignOnly)
                {
                    XmlAttribute aIsDesignOnly = xdDesign.CreateAttribute("design-only");
                    xnProperty.Attributes.Append(aIsDesignOnly);
                }

                switch (dvAttribute.Visibility)
                {
                    case DesignerSerializationVisibility.Hidden:
                        break;
                    case DesignerSerializationVisibility.Visible:
                        {
                            object oPropertyValue = property.GetValue(oComponent);
                            // Read-only Visible properties are never written, since the reader
                            // could only set them.
                            if (!property.IsReadOnly && SaveValue(oPropertyValue, property.Converter, xnProperty))
                            {
                                xnParent.AppendChild(xnProperty);
                            }

                            break;
                        }
                    case DesignerSerializationVisibility.Content:
                        {
                            object oPropertyValue = property.GetValue(oComponent);
                            // Collections are written as item elements; other Content objects
                            // recurse with the same element name, which lets the reader apply them
                            // in place.
                            if (typeof(System.Collections.IEnumerable).IsAssignableFrom(property.PropertyType))
                            {
                                SaveCollection((System.Collections.IEnumerable)oPropertyValue, xnProperty);
                            }
                            else
                            {
                                //	Nope. We need to get all of its property descriptors and save them out.
                                foreach (PropertyDescriptor Child in TypeDescriptor.GetProperties(oPropertyValue))
                                {
                                    SaveProperty(Child, xdDesign, xnProperty, oPropertyValue, strElementName);
                                }
                            }
                            //	If we have any entries, then add 'er in.
                            if (xnProperty.ChildNodes.Count > 0)
                            {
                                xnParent.AppendChild(xnProperty);
                            }
                        }
                        break;
                }
            }
        }

        private void SaveCollection(System.Collections.IEnumerable Collection, XmlNode xnParent)
        {
            XmlDocument xdDesign = xnParent.OwnerDocument;
            foreach (object oItem in Collection)
            {
                XmlNode xnItem = xdDesign.CreateElement("item");
                XmlAttribute aType = xdDesign.CreateAttribute("type");
                // The assembly-qualified type name lets the reader find the item type with
                // Type.GetType.
                aType.Value = oItem.GetType().AssemblyQualifiedName;
                xnItem.Attributes.Append(aType);
                // The item element is appended whatever SaveValue returns, so an item that could
                // not be written is read back as null.
                SaveValue(oItem, TypeDescriptor.GetConverter(oItem), xnItem);
                xnParent.AppendChild(xnItem);
            }
        }

        private readonly IReferenceService m_ReferenceService;
    }
}
