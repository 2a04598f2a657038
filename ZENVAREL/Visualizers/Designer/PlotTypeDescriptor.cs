/*
 * Hides the axis Type property from designers by wrapping the default type descriptor for XAxis.
 * On each request the provider builds a FixedAxisTypeDescriptor around the default descriptor.
 * That descriptor copies every property except one named "Type" into a read-only collection once,
 * at construction, and serves it for unfiltered requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZedGraph;

namespace ZENVAREL.Visualizers.Designer
{
    class PlotterXAxisTypeDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Captured when the class is first used and reused as the base for every descriptor this
        /// provider returns.
        /// </summary>
        static readonly TypeDescriptionProvider s_DefaultProvider = TypeDescriptor.GetProvider(typeof(XAxis));

        public PlotterXAxisTypeDescriptionProvider() : base(s_DefaultProvider)
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new FixedAxisTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
        }
    }

    class FixedAxisTypeDescriptor : CustomTypeDescriptor
    {
        private readonly PropertyDescriptorCollection m_CustomProperties;

        public FixedAxisTypeDescriptor(ICustomTypeDescriptor BaseDescriptor) : base(BaseDescriptor)
        {
            var properties = BaseDescriptor.GetProperties();
            var custom_properties = new List<PropertyDescriptor>(properties.Count);

            foreach (PropertyDescriptor property in properties)
            {
                // Ordinal, case-sensitive comparison, so only a property named exactly Type is
                // dropped.
                if (!string.Equals(property.Name, "Type"))
                {
                    custom_properties.Add(property);
                }
            }

            m_CustomProperties = new PropertyDescriptorCollection(custom_properties.ToArray(), true);
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return m_CustomProperties;
        }

        /// <summary>
        /// Keeps a property if it carries any one of the given attributes; the break stops it being
        /// added twice. An empty attribute array therefore yields an empty collection.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var custom_properties = new List<PropertyDescriptor>(m_CustomProperties.Count);

            foreach (PropertyDescriptor property in m_CustomProperties)
            {
                foreach (var attribute in attributes)
                {
                    if (property.Attributes.Contains(attribute))
                    {
                        custom_properties.Add(property);
                        break;
                    }
                }
            }

            return new PropertyDescriptorCollection(custom_properties.ToArray());
        }
    }
}
