using System;
using System.IO;
using System.IO.Packaging;
using System.Xml;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// The parts stored for one catalog entry, under the path catalog/instance-id.
	/// </summary>
	public class StoreContainer
	{
		private readonly ProjectPackagePair m_Packages;
		private readonly Catalog m_Catalog;

		public StoreContainer(ProjectPackagePair Packages, Catalog Catalog, string strInstanceId)
		{
			m_Packages = Packages ?? throw new ArgumentNullException(nameof(Packages));
			m_Catalog = Catalog ?? throw new ArgumentNullException(nameof(Catalog));
			InstanceId = strInstanceId;
			Path = new ContainerPath(Catalog.Container, strInstanceId);
		}

		public string InstanceId { get; }

		public ContainerPath Path { get; }

		public XmlDocument FindXmlDocument(string strName, PersistentScopeSelection Scope)
		{
			var Part = FindPart(Path.CreateXmlPartUri(strName), Scope);
			if (Part == null)
				return null;

			var Document = new XmlDocument();
			using (var s = Part.GetStream(FileMode.Open, FileAccess.Read))
				Document.Load(s);
			return Document;
		}

		/// <summary>
		/// Any looks in the user package first, then in the project file.
		/// </summary>
		internal PackagePart FindPart(Uri uriPart, PersistentScopeSelection Scope)
		{
			var pkg = m_Packages.Select(Scope, FileAccess.Read);
			if (pkg.PartExists(uriPart))
				return pkg.GetPart(uriPart);
			if (Scope == PersistentScopeSelection.Any && m_Packages.MasterPackage.PartExists(uriPart))
				return m_Packages.MasterPackage.GetPart(uriPart);
			return null;
		}

		/// <summary>
		/// A new part is linked from the catalog, so removing the entry removes it too.
		/// </summary>
		internal Stream CreatePartStream(Uri uriPart, string strContentType, PersistentScopeSelection Scope)
		{
			var pkg = m_Packages.Select(Scope, FileAccess.Write);
			PackagePart Part;
			if (pkg.PartExists(uriPart))
				Part = pkg.GetPart(uriPart);
			else
			{
				Part = pkg.CreatePart(uriPart, strContentType, CompressionOption.Normal);
				m_Catalog.CreateRelationship(Path, uriPart, Scope);
			}
			return Part.GetStream(FileMode.Create, FileAccess.ReadWrite);
		}

		internal void DeletePart(Uri uriPart, PersistentScopeSelection Scope)
		{
			var pkg = m_Packages.Select(Scope, FileAccess.Write);
			if (pkg.PartExists(uriPart))
				pkg.DeletePart(uriPart);
		}
	}
}
