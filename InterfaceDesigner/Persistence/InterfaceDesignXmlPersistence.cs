/*
 * Loads a design from an XML node and writes it back. Loading builds a DesignReader over the
 * loader host, then ends the load with the root component's name, the success flag and the
 * reader's errors. Flushing rebuilds the XML with a DesignWriter and replaces the held root node,
 * so Save flushes before passing that node to its destination. Export writes a freshly built
 * document, with a UTF-8 declaration, to a file.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml;

namespace InterfaceDesigner.Persistence
{
	/// <summary>
	/// Supports loading/saving a designer file
	/// </summary>
	class InterfaceDesignXmlPersistence : BasicDesignerLoader
	{
		XmlNode m_xnRoot;
		IReferenceService m_ReferenceService;
		IEventBindingService m_EventBindingService;

		public InterfaceDesignXmlPersistence(XmlNode xnDesign, IReferenceService ReferenceService, IEventBindingService EventBindingService = null)
		{
			m_xnRoot = xnDesign;
			m_ReferenceService = ReferenceService ?? throw new System.ArgumentNullException(nameof(ReferenceService));
            m_EventBindingService = EventBindingService;
		}

		protected override void PerformLoad(IDesignerSerializationManager serializationManager)
		{
			var reader = DesignReader.CreateReader(new DesignerHostWrapper(LoaderHost), m_xnRoot);
			bool bResult = reader.LoadFrom(m_xnRoot);

			var strRootName = reader.RootComponent.Name;
            LoaderHost.EndLoad(strRootName, 
				bResult, reader.Errors);
		}

		protected override void PerformFlush(IDesignerSerializationManager serializationManager)
		{
			XmlDocument xdDoc = SaveDesignToXml();

			// Save and later loads use this new root; the node passed to the constructor is no
			// longer referenced.
			m_xnRoot = xdDoc.DocumentElement;
		}

        public void Save(IDesignUser Destination, System.Boolean bPreserveContent)
        {
			Flush();
            Destination.Apply(m_xnRoot, bPreserveContent);
        }

		public void Export(string strPath)
		{
			var xmlDoc = SaveDesignToXml();
			var declaration = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			xmlDoc.InsertBefore(declaration, xmlDoc.DocumentElement);
			xmlDoc.Save(strPath);
		}

		XmlDocument SaveDesignToXml()
		{
			var writer = new DesignWriter(m_ReferenceService, m_EventBindingService);
			return writer.Write(LoaderHost);
		}

	}
}
