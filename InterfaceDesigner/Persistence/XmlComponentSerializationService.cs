/*
 * Captures designer components as XML in an XmlSerializationStore and recreates them from it. Each
 * method that takes a store rejects a null store and any store of another type. Writing goes
 * through a ComponentWriter and reading through a ComponentReader, both built per call from the
 * services given at construction. The plain and Absolute variants differ only in the
 * SerializeDefaultValues flag. The IDesignerSerializationService members wrap these: Serialize
 * fills and closes a new store, and Deserialize reads such a store back.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;

namespace InterfaceDesigner.Persistence
{
	public class XmlComponentSerializationService : ComponentSerializationService, IDesignerSerializationService
	{
		/// <summary>
		/// Two host references are kept: the IUIDesignHost goes to each ComponentReader and the
		/// IDesignerHost to each ComponentWriter.
		/// </summary>
		IUIDesignHost m_DesignHost;
		IDesignerHost m_DesignerHost;
		IReferenceService m_ReferenceService;
		IComponentChangeService m_ChangeService;
		IEventBindingService m_EventBindingService;

		/// <summary>
		/// Only the event binding service may be null; it is passed unchanged to every
		/// ComponentWriter.
		/// </summary>
		public XmlComponentSerializationService(IUIDesignHost DesignHost, IDesignerHost DesignerHost, IReferenceService ReferenceService, IComponentChangeService ChangeService, IEventBindingService EventBindingService = null)
		{
			m_DesignHost = DesignHost ?? throw new ArgumentNullException(nameof(DesignHost));
			m_DesignerHost = DesignerHost ?? throw new ArgumentNullException(nameof(DesignerHost));
			m_ReferenceService = ReferenceService ?? throw new ArgumentNullException(nameof(ReferenceService));
            m_ChangeService = ChangeService ?? throw new ArgumentNullException(nameof(ChangeService));
            m_EventBindingService = EventBindingService;
		}

		#region ComponentSerializationService Members

		/// <summary>
		/// A new store holds only its root element and stays open for writing.
		/// </summary>
		public override SerializationStore CreateStore()
		{
			return new XmlSerializationStore();
		}

        public override ICollection Deserialize(SerializationStore store)
		{
			if (store == null)
				throw new ArgumentNullException(nameof(store));
				
			XmlSerializationStore xmlStore = store as XmlSerializationStore;
			if (xmlStore == null)
				throw new InvalidOperationException("Wrong type of store");

			// Unlike DeserializeContent, this reader is given the component change service.
			ComponentReader reader = new ComponentReader(xmlStore, m_DesignHost, m_ReferenceService, m_ChangeService);

			return reader.Deserialize();
		}
		public override ICollection Deserialize(SerializationStore store, System.ComponentModel.IContainer container)
		{
			if (store == null)
				throw new ArgumentNullException(nameof(store));
				
			XmlSerializationStore xmlStore = store as XmlSerializationStore;
			if (xmlStore == null)
				throw new InvalidOperationException("Wrong type of store");

			return new object[] { };
		}

		/// <summary>
		/// Applies the store to an existing container through DeserializeContent, which passes the
		/// recycled-type check and the defaults flag on to the reader.
		/// </summary>
		public override void DeserializeTo(SerializationStore store, System.ComponentModel.IContainer container, bool validateRecycledTypes, bool applyDefaults)
		{
			if (store == null)
				throw new ArgumentNullException(nameof(store));
				
			XmlSerializationStore xmlStore = store as XmlSerializationStore;
			if (xmlStore == null)
				throw new InvalidOperationException("Wrong type of store");
				
			DeserializeContent(xmlStore, container, validateRecycledTypes, applyDefaults);
		}

		public override SerializationStore LoadStore(Stream stream)
		{
			// The store constructor checks the root element and marks the store closed; load
			// failures arrive as InvalidOperationException.
			return new XmlSerializationStore(stream);
		}

		public override void Serialize(SerializationStore store, object value)
		{
			if (store == null)
				throw new ArgumentNullException(nameof(store));
				
			XmlSerializationStore xmlStore = store as XmlSerializationStore;
			// This type test repeats the cast, so xmlStore is non-null from here on.
			if (!(store is XmlSerializationStore))
				throw new InvalidOperationException("Wrong type of store");

            System.ComponentModel.IComponent Component = value as System.ComponentModel.IComponent;
            if (Component == null)
				throw new InvalidOperationException("Object isn't a component");
				
			ComponentWriter writer = new ComponentWriter(xmlStore, m_DesignerHost, m_ReferenceService, m_EventBindingService);
			// This flag is false here and true in SerializeAbsolute, which is otherwise identical.
			writer.SerializeDefaultValues = false;
			writer.Serialize(Component);
		}
		public override void SerializeAbsolute(SerializationStore store, object value)
		{
			if (store == null)
				throw new ArgumentNullException(nameof(store));
				
			XmlSerializationStore xmlStore = store as XmlSerializationStore;
			if (!(store is XmlSerializationStore))
				throw new InvalidOperationException("Wrong type of store");

            System.ComponentModel.IComponent Component = value as System.ComponentModel.IComponent;
            if (Component == null)
				throw new InvalidOperationException("Object isn't a component");
				
			ComponentWriter writer = new ComponentWriter(xmlStore, m_DesignerHost, m_ReferenceService, m_EventBindingService);
			writer.SerializeDefaultValues = true;
			writer.Serialize(Component);
		}

		/// <summary>
		/// Writes a single member of the owning component rather than the whole component; the
		/// owner must be an IComponent.
		/// </summary>
		public override void SerializeMember(SerializationStore store, object owningObject, System.ComponentModel.MemberDescriptor member)
		{
			if (store == null)
				throw new ArgumentNullException(nameof(store));
				
			XmlSerializationStore xmlStore = store as XmlSerializationStore;
			if (!(store is XmlSerializationStore))
				throw new InvalidOperationException("Wrong type of store");

            System.ComponentModel.IComponent Component = owningObject as System.ComponentModel.IComponent;
            if (Component == null)
				throw new InvalidOperationException("Owner isn't a component");
				
			ComponentWriter writer = new ComponentWriter(xmlStore, m_DesignerHost, m_ReferenceService, m_EventBindingService);
			writer.SerializeDefaultValues = false;
			writer.SerializeMember(Component, member);
		}
		public override void SerializeMemberAbsolute(SerializationStore store, object owningObject, System.ComponentModel.MemberDescriptor member)
		{
			if (store == null)
				throw new ArgumentNullException(nameof(store));
				
			XmlSerializationStore xmlStore = store as XmlSerializationStore;
			if (!(store is XmlSerializationStore))
				throw new InvalidOperationException("Wrong type of store");

            System.ComponentModel.IComponent Component = owningObject as System.ComponentModel.IComponent;
            if (Component == null)
				throw new InvalidOperationException("Owner isn't a component");
				
			ComponentWriter writer = new ComponentWriter(xmlStore, m_DesignerHost, m_ReferenceService, m_EventBindingService);
			writer.SerializeDefaultValues = true;
			writer.SerializeMember(Component, member);
		}

		#endregion // ComponentSerializationService Members

		#region System.ComponentModel.Design.Serialization.IDesignerSerializationService Members

		/// <summary>
		/// Data that is not a SerializationStore yields an empty collection instead of an
		/// exception; a store of another type still throws in Deserialize.
		/// </summary>
		ICollection System.ComponentModel.Design.Serialization.IDesignerSerializationService.Deserialize(Object oSerializationData)
		{
			SerializationStore store = oSerializationData as SerializationStore;
			if (store == null)
				return new object[] { };
				
			return Deserialize(store);
		}

		Object System.ComponentModel.Design.Serialization.IDesignerSerializationService.Serialize(ICollection ObjectsToSerialize)
		{
			SerializationStore store = CreateStore();
			// Objects that are not components are skipped without error, so the collection may
			// contain mixed types.
			foreach (object Component in ObjectsToSerialize)
			{
				if (Component is System.ComponentModel.IComponent)
				    Serialize(store, Component);
			}
			// The store is closed before it is returned as the serialized data object.
			store.Close();
			return store;
		}

		#endregion // System.ComponentModel.Design.Serialization.IDesignerSerializationService Members

		/// <summary>
		/// The reader here gets null instead of the change service that Deserialize passes, and
		/// both flags are set on it before DeserializeTo runs.
		/// </summary>
		public void DeserializeContent(XmlSerializationStore Store, System.ComponentModel.IContainer Container, bool bValidateRecycledTypes, bool bApplyDefaults)
		{
			ComponentReader reader = new ComponentReader(Store, m_DesignHost, m_ReferenceService, null);
			reader.ValidateRecycledTypes = bValidateRecycledTypes;
			reader.ApplyDefaults = bApplyDefaults;
			reader.DeserializeTo(Container);
		}

	}
}
