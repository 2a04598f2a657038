using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZENVAREL.Persistence
{
	#pragma warning disable CA1001 // Types that own disposable fields should be disposable
	public class ProjectPackage : IDisposable
	#pragma warning restore CA1001
	{
		#region Constants
		private const string DataStoresGroup = "DataStores";

		private const string ComponentGroup = "Components";

		private const string WindowContent = "Content";

		private const string SettingsGroup = "Settings";
		#endregion

		#region Private / Protected Members
		private readonly string m_strFilePath;

		private readonly ProjectPackagePair m_Packages;

		private readonly PackageDigitalSignatureManager m_SignatureManager;

		private static Uri CreateWindowLayoutPartUri()
		{
			Uri Part = new Uri("/WindowLayout/Default.xml", UriKind.Relative);
			return PackUriHelper.CreatePartUri(Part);
		}

		private static Uri CreateWindowLayoutRelationshipTypeUri() => new Uri("http://schema.vendor.example/relationships/WindowLayout", UriKind.Absolute);
		#endregion

		#region Static Creators
		public static ProjectPackage Open(string strFilename, FileMode FileMode,
			FileAccess Access,
			bool bIgnoreGhostPackage = false,
			bool bShadowWrites = true)
		{
			// FileMode.Create or CreateNew, or OpenOrCreate on a missing file, means a fresh package; there are
			// no stored settings to read, so the ghost lookup is skipped.
			bool bCreating = FileMode == FileMode.Create || FileMode == FileMode.CreateNew;
			bCreating |= FileMode == FileMode.OpenOrCreate && !File.Exists(strFilename);

			bIgnoreGhostPackage |= bCreating;
			if (bIgnoreGhostPackage)
			{
				try
				{
					var pkgOnly = OpenPackageFile(strFilename, FileMode, Access, bShadowWrites);
					return new ProjectPackage(pkgOnly, null, strFilename);
				}
				catch (FileFormatException ffe)
				{
					var strPackageName = Path.GetFileName(strFilename);
					var strMessage = "The file '" + strPackageName + "' was invalid and could not be opened";
					throw new InvalidFileException(strMessage, ffe);
				}
			}

			// Open a read-only look at the settings to determine wether we need to use a ghost or not. The 
			// tricky part is we don't know how to open the document with the required write access, as we
			// don't know if we need a ghost or not. So open with with read first, determine if we need a ghost,
			// then loop round to open technically the same document again, but without the same locking.
			// This first retrieval of settings is open assuming default settings - which don't need a ghost.
			string strGhostPath = null;
			// This recursive call passes bIgnoreGhostPackage as true, so it takes the direct
			// branch and never recurses again; the read-only handle is disposed before the real
			// open below.
			using (ProjectPackage pkgTemp = ProjectPackage.Open(strFilename, FileMode.Open, FileAccess.Read, true, bShadowWrites))
			{
				PackageSettings Settings = pkgTemp.GetSettings();
				strGhostPath = Settings.UseSettingsGhost ? ResolveGhostPath(Settings.GhostPath) : null;
			}

			bool bHasGhost = !string.IsNullOrEmpty(strGhostPath) && File.Exists(strGhostPath);
			bool bCreateGhost = !string.IsNullOrEmpty(strGhostPath);

			// When a ghost path is configured the master is opened read-only and only with
			// FileMode.Open, so writes can only go to the ghost.
			var pkgAccess = bCreateGhost ? FileAccess.Read : Access;
			var pkgFileMode = bCreateGhost ? FileMode.Open : FileMode;

			// Create the non-ghosted primary file shadow URI..
			var pkgMaster = OpenPackageFile(strFilename, pkgFileMode, pkgAccess, bShadowWrites);

			// .. if asked (or if there is an existing one), open the ghosted 'version' of the file.
			if (bCreateGhost && Access.HasFlag(FileAccess.Write) || bHasGhost)
			{
				try
				{
					return CreatePackageWithGhost(strFilename, Access, strGhostPath, pkgMaster, bShadowWrites);
				}
				#pragma warning disable CA1031 // Methods should not catch generic exception types
				catch (FileFormatException)
				#pragma warning restore CA1031
				{
					// If the ghost was not valid, kill it and just open the original URI..
					File.Delete(strGhostPath);
					// For a read-only open a bad ghost is dropped and execution falls through to
					// return the master alone.
					if (Access.HasFlag(FileAccess.Write))
					{
						// ..unless we are opening this for editing - in which case we want to
						// create a new ghost, up-to-date with the original.
						return CreatePackageWithGhost(strFilename, Access, strGhostPath, pkgMaster, bShadowWrites);
					}
				}
			}

			return new ProjectPackage(pkgMaster, null, strFilename);
		}

		private static ProjectPackage CreatePackageWithGhost(string strFilename, FileAccess Access, string strGhostPath, ShadowPackage pkgMaster, bool bShadowWrites)
		{
			// A writable open may create a missing ghost file; a read-only open requires the ghost
			// to exist already.
			var Mode = Access.HasFlag(FileAccess.Write) ? FileMode.OpenOrCreate : FileMode.Open;
			var pkgGhost = OpenPackageFile(strGhostPath, Mode, Access, bShadowWrites);
			return new ProjectPackage(pkgMaster, pkgGhost, strFilename);
		}

		private static ShadowPackage OpenPackageFile(string strPath, FileMode fm, FileAccess fa, bool bShadowWrites)
		{
			// FileShare.None means no other handle, including another ProjectPackage, can open the
			// same file until this one is discarded.
			return ShadowPackage.OpenPackage(strPath, fm, fa, FileShare.None, bShadowWrites);
		}

		/// <summary>
		/// This returns null when the relative path is empty or resolves outside the per-user
		/// company\product folder under LocalApplicationData, so a path like "..\x" yields no
		/// ghost.
		/// </summary>
		private static string ResolveGhostPath(string strRelativeGhostPath)
		{
			var strAppRoot = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			var strProduct = Application.ProductName;
			var strCompany = Application.CompanyName;

			if (string.IsNullOrEmpty(strRelativeGhostPath))
				return null;

			var strBaseDir = Path.GetFullPath(string.Format(
				CultureInfo.CurrentCulture,
				strAppRoot + "\\" + strCompany + "\\" + strProduct));
			// A trailing separator is added so that a sibling folder such as "ProductX" does not
			// pass the prefix test for "Product".
			var strBasePrefix = strBaseDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;

			var strFullPath = Path.GetFullPath(Path.Combine(strBaseDir, strRelativeGhostPath));
			if (!strFullPath.StartsWith(strBasePrefix, StringComparison.OrdinalIgnoreCase))
				return null;

			var strDirPart = Path.GetDirectoryName(strFullPath);
			// The ghost's parent folder is created here as a side effect, even for read-only
			// opens.
			if (!Directory.Exists(strDirPart))
				Directory.CreateDirectory(strDirPart);

			return strFullPath;
		}

		#endregion

		#region Instance Constructor
		readonly List<Catalog> m_Catalogs = new List<Catalog>();

		Uri m_WindowLayoutPart = CreateWindowLayoutPartUri();
		Uri m_uWindowLayoutRelationshipType = CreateWindowLayoutRelationshipTypeUri();

		/// <summary>
		/// A null pkgGhost means no user package; the signature manager always works on the master
		/// package.
		/// </summary>
		protected ProjectPackage(ShadowPackage pkgMaster, ShadowPackage pkgGhost, string strFilePath)
		{
			m_strFilePath = strFilePath;
			if (pkgMaster == null)
			{
				throw new ArgumentNullException(nameof(pkgMaster));
			}

			try
			{
				m_Packages = new ProjectPackagePair(pkgMaster, pkgGhost);
				m_SignatureManager = new PackageDigitalSignatureManager(pkgMaster.Package);
			}
			catch (FileFormatException ffe)
			{
				var strMessage = "The file could not be opened";
				throw new InvalidFileException(strMessage, ffe);
			}
			catch (NotImplementedException)
			{
				// Mono has no package signatures: the package counts as unsigned.
				m_SignatureManager = null;
			}
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Catalogs are cleared without being saved, so any changes not yet committed are discarded
		/// along with the packages.
		/// </summary>
		public void Dispose()
		{
			m_Catalogs.Clear();
			m_Packages.Discard();
		}
		#endregion

		#region Public / Protected / Internal Members

		#region Catalogs
		/// <summary>
		/// After Commit the catalog list is empty; a later GetCatalog call builds a fresh Catalog
		/// over the same container.
		/// </summary>
		public void Commit()
		{
			// Each of these catalogs has an open part stream, we have to flush and close those before
			// we dispose of the package pair, which is going to seal up the file. Yet, dispsoing the 
			// catalog would actually remove them from the actual package, so we simply save them.
			m_Catalogs.ForEach(x => x.Save());
			m_Catalogs.Clear();

			// That should clear things out - we should be good to commit the package.
			m_Packages.Commit();
		}

		public string Filename => Path.GetFileNameWithoutExtension(m_strFilePath);

		public string FilePath => m_strFilePath;

		public string Folder => Path.GetDirectoryName(m_strFilePath);

		/// <summary>
		/// Catalogs are cached per container path, so repeated calls return the same instance until
		/// Commit or Dispose.
		/// </summary>
		public Catalog GetCatalog(ContainerPath Path)
		{
			var Catalog = m_Catalogs.Find(x => x.Container.Equals(Path));
			if (Catalog == null)
			{
				Catalog = new Catalog(m_Packages, Path, Path.GetLastSegment());
				m_Catalogs.Add(Catalog);
			}

			return Catalog;
		}

		public Catalog GetDataStoreCatalog()
		{
			var Path = GetDataStorePath();
			return GetCatalog(Path);
		}

		public Catalog GetVisualizersCatalog()
		{
			var Path = GetVisualizerStorePath();
			return GetCatalog(Path);
		}

		public Catalog GetWindowLayoutCatalog()
		{
			var Path = GetWindowLayoutStorePath();
			return GetCatalog(Path);
		}

		internal Catalog GetComponentCatalog()
		{
			return GetCatalog(GetComponentStorePath());
		}

		private static ContainerPath GetDataStorePath()
		{
			return new ContainerPath("data-store");
		}

		private static ContainerPath GetVisualizerStorePath()
		{
			return new ContainerPath("visualizers");
		}

		private static ContainerPath GetWindowLayoutStorePath()
		{
			return new ContainerPath("window-layout");
		}

		private static ContainerPath GetComponentStorePath()
		{
			return new ContainerPath("components");
		}
		#endregion

		#region Signing
		public bool IsSigned => m_SignatureManager?.IsSigned == true;

		public bool SignatureIsValid => IsSigned && (m_SignatureManager.VerifySignatures(true) == System.IO.Packaging.VerifyResult.Success);

		public X509Certificate GetSignatory(string strId)
		{
			var dsSignature = m_SignatureManager?.Signatures.FirstOrDefault(x => x.Signature.Id == strId);
			if (dsSignature != null)
				return dsSignature.Signer;

			return null;
		}

		/// <summary>
		/// Existing signatures are always removed first. The signature covers every
		/// non-relationship part of the master and all package-level relationships, but never the
		/// ghost.
		/// </summary>
		public void Sign(X509Certificate2 Signatory, string strSignatureId)
		{
			m_SignatureManager.RemoveAllSignatures();

			// This doesn't make for a great store at the moment - because new URIs going in there will
			// not be signed - and new single string columns will not be signed. So we have to find some
			// way of implementing our own sub-signing framework on top of the overall package, or having
			// the user component complicate their own signing process.

			// Mind you we are already storing settings in the package in a read-non-locked fashion, so.
			m_SignatureManager.CertificateOption = CertificateEmbeddingOption.InSignaturePart;

			var Parts = new List<Uri>();

			foreach (var Part in m_Packages.MasterPackage.GetParts())
			{
				// Relationship parts are skipped here because the relationships are signed through
				// the selectors built below.
				if (!PackUriHelper.IsRelationshipPartUri(Part.Uri))
					Parts.Add(Part.Uri);
			}

			var SelectedRelationships = m_Packages.MasterPackage.GetRelationships()
				.Select(pr => new PackageRelationshipSelector(pr.SourceUri, PackageRelationshipSelectorType.Id, pr.Id))
				.ToList();

			m_SignatureManager.Sign(Parts, Signatory, SelectedRelationships, strSignatureId);
		}
		#endregion

		#region Application Settings
		public PackageSettings GetSettings() => Get<PackageSettings>(GetAppSettingsUri());

		/// <summary>
		/// The settings are written to the master package only, never to the ghost.
		/// </summary>
		public void Set(PackageSettings NewSettings)
		{
			var pkgMaster = m_Packages.MasterPackage;

			var uriPart = GetAppSettingsUri();
			var uriPackageType = m_Packages.CreateRelationshipTypeUri("application-settings");
			Set(uriPart, uriPackageType, NewSettings);
		}

		public bool HasUserPackage => m_Packages.HasUserPackage;

		#endregion

		#region Application Properties
		public void Set(ApplicationProperties Properties)
		{
			var pkgMaster = m_Packages.MasterPackage;

			var uriPart = GetAppPropertiesUri();
			var uriRelationship = m_Packages.CreateRelationshipTypeUri("application-version");

			Set(uriPart, uriRelationship, Properties);
		}

		private void Set<T>(Uri uriPart, Uri uriRelationship, T Value)
		{
			var pkgMaster = m_Packages.MasterPackage;

			PackagePart xps;
			if (pkgMaster.PartExists(uriPart))
				xps = pkgMaster.GetPart(uriPart);
			else
			{
				xps = pkgMaster.CreatePart(uriPart, "text/xml", CompressionOption.Normal);
				// The relationship type is the part URI string, so the uriRelationship argument is
				// never used.
				pkgMaster.CreateRelationship(xps.Uri, TargetMode.Internal, uriPart.ToString());
			}

			// FileMode.Create truncates the part, so an earlier, longer XML body leaves no
			// trailing bytes.
			using (var o = xps.GetStream(FileMode.Create, FileAccess.Write))
			{
				var xs = new XmlSerializer(typeof(T));
				xs.Serialize(o, Value);
			}
		}

		public ApplicationProperties GetApplicationProperties() => Get<ApplicationProperties>(GetAppPropertiesUri());

		/// <summary>
		/// A missing part or a null deserialization result yields a default-constructed T.
		/// Malformed XML is not caught and throws from Deserialize.
		/// </summary>
		private T Get<T>(Uri uriPart) where T : class, new()
		{
			T result = null;

			#pragma warning disable CA1062 // Validate arguments of public methods
			var pkgMaster = m_Packages.MasterPackage;
			#pragma warning restore CA1062
			if (pkgMaster.PartExists(uriPart))
			{
				using (var o = pkgMaster.GetPart(uriPart).GetStream(FileMode.Open, FileAccess.Read))
				{
					var xs = new XmlSerializer(typeof(T));
					result = xs.Deserialize(o) as T;
				}
			}

			// Nothing found... Go without.
			if (result == null)
				result = new T();

			return result;
		}

		private Uri GetAppPropertiesUri() => PackUriHelper.CreatePartUri(new Uri("docProps/version.xml", UriKind.Relative));

		private Uri GetAppSettingsUri() => PackUriHelper.CreatePartUri(new Uri("docProps/settings.xml", UriKind.Relative));
		#endregion
		#endregion
	}
}
