using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace InterfaceDesigner.Persistence
{
    /// <summary>
    /// Reads a design written by DesignWriter into a design host: its components are created
    /// (root first), parented and given their properties. The components use the same element
    /// schema as a copy-and-paste store, so ComponentReader does the reading.
    /// </summary>
    class DesignReader
    {
        private readonly IUIDesignHost m_Host;
        private ICollection m_Errors = new object[] { };

        static DesignReader()
        {
            // Designs name standard cursors; Mono's cursor converter cannot (see StandardCursorConverter).
            if (!TypeDescriptor.GetConverter(typeof(Cursor)).CanConvertFrom(typeof(string)))
            {
                TypeDescriptor.AddAttributes(typeof(Cursor), new TypeConverterAttribute(typeof(StandardCursorConverter)));
            }
        }

        private DesignReader(IUIDesignHost Host)
        {
            m_Host = Host ?? throw new ArgumentNullException(nameof(Host));
        }

        public static DesignReader CreateReader(IUIDesignHost Host, XmlNode xnDesign)
        {
            return new DesignReader(Host);
        }

        /// <summary>
        /// The design's root component (the panel), once loaded.
        /// </summary>
        public Control RootComponent { get; private set; }

        public ICollection Errors => m_Errors;

        /// <summary>
        /// True when the design's root component was created; problems with single components or
        /// properties are left in Errors.
        /// </summary>
        public bool LoadFrom(XmlNode xnDesign)
        {
            var xdStore = new XmlDocument();
            xdStore.AppendChild(xdStore.CreateElement("design-store"));
            XmlNode xnRoot = null;
            foreach (XmlNode xnComponent in xnDesign.SelectNodes("components/component"))
            {
                xdStore.DocumentElement.AppendChild(xdStore.ImportNode(xnComponent, true));
                if (xnComponent.Attributes["is-root"] != null && XmlConvert.ToBoolean(xnComponent.Attributes["is-root"].Value))
                {
                    xnRoot = xnComponent;
                }
            }

            XmlSerializationStore Store;
            using (var ms = new MemoryStream())
            {
                xdStore.Save(ms);
                ms.Position = 0;
                Store = new XmlSerializationStore(ms);
            }

            var References = m_Host.GetService<IReferenceService>();
            var Reader = new ComponentReader(Store, m_Host, References);
            Reader.DeserializeTo(m_Host.GetService<IContainer>());
            m_Errors = Store.Errors;

            string strRootName = xnRoot?.Attributes["name"]?.Value;
            RootComponent = strRootName == null ? null : References.GetReference(strRootName) as Control;
            return RootComponent != null;
        }
    }
}
