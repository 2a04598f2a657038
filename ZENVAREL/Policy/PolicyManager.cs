/*
 * Keeps a list of policy objects for the open project, each tagged with the catalog entry id and
 * content name it came from. Policy types are registered with a factory keyed by their PolicyData
 * attribute id. Load builds a policy for each catalog entry whose creation id has a factory and
 * sets its writable properties from stored text through their type converters. Save writes them
 * back the same way. TryGetPolicy looks for a policy of the type with the exact content name and
 * falls back to one with no name. The close, new and load-started hooks empty the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using ZENVAREL.Persistence;

namespace ZENVAREL.Policy
{
	/// <summary>
	/// Holds the policies of the open project. They are kept in the project package, in the
	/// container "policies": one catalog entry for each policy, whose creation id is the policy
	/// data id and whose name is the visualizer it applies to (empty for all), holding the
	/// policy's properties as invariant strings. A new or closed project has no policies. Only
	/// registered policy data types are loaded.
	/// </summary>
	public class PolicyManager : IPolicyManager, IApplicationComponentPersistor, IApplicationComponentPackagePersistor
	{
		private const string c_strContainerName = "policies";

		private class PolicyItem
		{
			public string InstanceId;
			public string ContentName;
			public object Policy;
		}

		/// <summary>
		/// Keyed by PolicyData id; registering a second type with the same id replaces the first
		/// factory.
		/// </summary>
		private readonly Dictionary<string, Func<object>> m_Definitions = new Dictionary<string, Func<object>>();
		private readonly List<PolicyItem> m_Policies = new List<PolicyItem>();

		public void RegisterPolicyDefinition<T>() where T : class, new()
		{
			RegisterPolicyDefinition(() => new T());
		}

		public void RegisterPolicyDefinition<T>(Func<T> fnCreate) where T : class
		{
			// GetId throws when T lacks the attribute, so a bad type fails at registration rather
			// than at load.
			m_Definitions[GetId(typeof(T))] = fnCreate;
		}

		public bool TryGetPolicy<T>(out T Policy, string strContentName) where T : class
		{
			// Example: A (name "Chart") and B (no name), both of type T; asking for "Chart"
			// returns A, asking for "Table" returns B, and without B it returns false with Policy
			// null. The first match in list order wins.
			PolicyItem Found = m_Policies.FirstOrDefault(p => p.Policy is T && string.Equals(p.ContentName, strContentName))
				?? m_Policies.FirstOrDefault(p => p.Policy is T && string.IsNullOrEmpty(p.ContentName));
			Policy = Found?.Policy as T;
			return Policy != null;
		}

		private static string GetId(Type PolicyType)
		{
			PolicyDataAttribute Attribute = PolicyType.GetCustomAttribute<PolicyDataAttribute>();
			if (Attribute == null)
				throw new ArgumentException(PolicyType.FullName + " has no PolicyData attribute");
			return Attribute.Id;
		}

		#region IApplicationComponentPackagePersistor
		void IApplicationComponentPackagePersistor.Load(ProjectPackage pkg)
		{
			m_Policies.Clear();
			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			foreach (CatalogEntry Entry in Catalog.Entries)
			{
				// Entries with no creation id or an unregistered one are skipped and never enter
				// the list.
				if (!m_Definitions.TryGetValue(Entry.CreationId ?? string.Empty, out Func<object> fnCreate))
					continue;

				object Policy = fnCreate();
				XmlDocument Document = new StoreReader(Catalog.GetStoreContainer(Entry)).DefaultAsXmlDocument;
				PropertyDescriptorCollection Properties = TypeDescriptor.GetProperties(Policy);
				// A missing store document yields no properties, so the policy keeps its factory
				// defaults; property elements whose name matches no writable property are ignored.
				foreach (XmlElement Property in Document?.SelectNodes("/*/policy/property").OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>())
				{
					PropertyDescriptor pd = Properties[Property.GetAttribute("name")];
					if (pd != null && !pd.IsReadOnly)
						pd.SetValue(Policy, pd.Converter.ConvertFromInvariantString(Property.InnerText));
				}
				m_Policies.Add(new PolicyItem { InstanceId = Entry.InstanceId, ContentName = Entry.Name, Policy = Policy });
			}
		}

		void IApplicationComponentPackagePersistor.Save(ProjectPackage pkg, PersistentScope Scope)
		{
			// Only project-scope saves write policies; other scopes leave the catalog untouched.
			if (!Scope.HasFlag(PersistentScope.Project))
				return;

			Catalog Catalog = pkg.GetCatalog(new ContainerPath(c_strContainerName));
			foreach (PolicyItem Item in m_Policies)
			{
				// Items only enter the list in Load, so the instance id here is always the one
				// read from the catalog entry.
				CatalogEntry Entry = new CatalogEntry(Item.InstanceId, GetId(Item.Policy.GetType()), Item.ContentName);
				Catalog.AddOrUpdate(Entry, PersistentScope.Project, sw =>
				{
					XmlWriter xw = sw.Default;
					xw.WriteStartElement("policy");
					foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(Item.Policy).Cast<PropertyDescriptor>().Where(p => !p.IsReadOnly))
					{
						xw.WriteStartElement("property");
						xw.WriteAttributeString("name", pd.Name);
						// A null conversion result is written as empty text.
						xw.WriteString(pd.Converter.ConvertToInvariantString(pd.GetValue(Item.Policy)) ?? string.Empty);
						xw.WriteEndElement();
					}
					xw.WriteEndElement();
				});
			}
			Catalog.RemoveIfNotPresent(m_Policies.Select(p => p.InstanceId).ToList());
		}
		#endregion

		#region IApplicationComponentPersistor
		bool IApplicationComponentPersistor.QueryClose()
		{
			return true;
		}

		void IApplicationComponentPersistor.DoClose()
		{
			m_Policies.Clear();
		}

		void IApplicationComponentPersistor.DoNew()
		{
			m_Policies.Clear();
		}

		void IApplicationComponentPersistor.DoLoadStarted()
		{
			m_Policies.Clear();
		}

		void IApplicationComponentPersistor.DoLoadComplete()
		{
		}
		#endregion
	}
}
