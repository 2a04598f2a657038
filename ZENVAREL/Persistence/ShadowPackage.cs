using System;
using System.IO;
using System.IO.Packaging;

namespace ZENVAREL.Persistence
{
	/// <summary>
	/// An OPC package over a locked file. With shadow writes, changes go to a temporary copy and
	/// reach the file only on Commit; Discard drops them.
	/// </summary>
	public class ShadowPackage
	{
		private readonly FileStream m_File;
		private readonly string m_strShadowPath;
		private bool m_bClosed;

		public Package Package { get; }

		private ShadowPackage(FileStream File, string strShadowPath, Package pkg)
		{
			m_File = File;
			m_strShadowPath = strShadowPath;
			Package = pkg;
		}

		public static ShadowPackage OpenPackage(string strPath, FileMode Mode, FileAccess Access, FileShare Share, bool bShadowWrites)
		{
			var File = new FileStream(strPath, Mode, Access, Share);
			try
			{
				if (!Access.HasFlag(FileAccess.Write))
					return new ShadowPackage(File, null, Package.Open(File, FileMode.Open, FileAccess.Read));

				// An empty file (new or truncated) starts a new package.
				var PackageMode = File.Length == 0 ? FileMode.Create : FileMode.Open;
				if (!bShadowWrites)
					return new ShadowPackage(File, null, Package.Open(File, PackageMode, FileAccess.ReadWrite));

				var strShadowPath = Path.GetTempFileName();
				using (var Shadow = new FileStream(strShadowPath, FileMode.Create, FileAccess.Write))
					File.CopyTo(Shadow);
				return new ShadowPackage(File, strShadowPath, Package.Open(strShadowPath, PackageMode, FileAccess.ReadWrite));
			}
			catch
			{
				File.Dispose();
				throw;
			}
		}

		public void Commit()
		{
			if (m_bClosed)
				return;

			Package.Close();
			m_bClosed = true;
			if (m_strShadowPath != null)
			{
				m_File.SetLength(0);
				using (var Shadow = File.OpenRead(m_strShadowPath))
					Shadow.CopyTo(m_File);
			}
			m_File.Flush();
		}

		public void Discard()
		{
			if (!m_bClosed)
			{
				m_bClosed = true;
				Package.Close();
			}
			m_File.Dispose();
			if (m_strShadowPath != null)
				File.Delete(m_strShadowPath);
		}
	}

	/// <summary>
	/// The project file (master) and an optional per-user ghost package that takes user changes.
	/// </summary>
	public class ProjectPackagePair
	{
		private const string RelationshipBase = "http://schema.vendor.example/relationships/";

		private readonly ShadowPackage m_Master;
		private readonly ShadowPackage m_Ghost;

		public ProjectPackagePair(ShadowPackage Master, ShadowPackage Ghost)
		{
			m_Master = Master ?? throw new ArgumentNullException(nameof(Master));
			m_Ghost = Ghost;
		}

		public Package MasterPackage => m_Master.Package;

		public bool HasUserPackage => m_Ghost != null;

		/// <summary>
		/// Project and Master name the project file; User and Any the ghost when there is one.
		/// </summary>
		public Package Select(PersistentScopeSelection Scope, FileAccess Access)
		{
			if (m_Ghost != null && (Scope == PersistentScopeSelection.User || Scope == PersistentScopeSelection.Any))
				return m_Ghost.Package;
			return m_Master.Package;
		}

		public Uri CreateRelationshipUri(ContainerPath Container) => CreateRelationshipTypeUri(Container.Path);

		public Uri CreateRelationshipTypeUri(string strName) => new Uri(RelationshipBase + strName, UriKind.Absolute);

		public void Commit()
		{
			m_Master.Commit();
			m_Ghost?.Commit();
		}

		public void Discard()
		{
			m_Master.Discard();
			m_Ghost?.Discard();
		}
	}

	/// <summary>
	/// Stored in docProps/settings.xml of the master package.
	/// </summary>
	public class PackageSettings
	{
		public bool UseSettingsGhost { get; set; }

		public string GhostPath { get; set; }
	}

	public class PersistenceException : ApplicationException
	{
		public PersistenceException(string strMessage, Exception exInner) : base(strMessage, exInner)
		{
		}
	}

	public class InvalidFileException : ApplicationException
	{
		public InvalidFileException(string strMessage, Exception exInner = null) : base(strMessage, exInner)
		{
		}
	}

	public class IncompatibleFileException : ApplicationException
	{
		public IncompatibleFileException(string strMessage) : base(strMessage)
		{
		}
	}
}
