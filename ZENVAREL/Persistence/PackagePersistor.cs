/*
 * Reads and writes a project package file by handing it to each registered package persistor in
 * turn. Before any persistor runs, Load checks the stored application properties against the
 * current ones and refuses foreign, newer or pre-1 formats. Save picks the persistent scope from
 * the package, writes application properties when that scope includes Documentation, lets each
 * persistor save, and then commits.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ZENVAREL.Persistence
{
    public class PackagePersistor : PersistenceEngine<IApplicationComponentPackagePersistor>
    {
        private readonly bool m_bIgnoreGhost;

        public PackagePersistor(bool bIgnoreGhost)
        {
            m_bIgnoreGhost = bIgnoreGhost;
        }

        public override void Load(string strFilePath, bool bTemplate)
        {
            using (ProjectPackage pkg = ProjectPackage.Open(strFilePath, FileMode.Open, FileAccess.Read, m_bIgnoreGhost, true))
            {
                ApplicationProperties AppProperties = pkg.GetApplicationProperties();
                ApplicationProperties CurrentProperties = ApplicationProperties.CurrentVersion();

                // The checks run in this order, so with the current FormatVersion 1 a file of
                // version 2 is reported as newer and a file of version 0 as incompatible.
                if (!string.Equals(AppProperties.Application, CurrentProperties.Application))
                {
                    throw new InvalidFileException(Path.GetFileName(strFilePath) + " was not created by this application and can not be opened");
                }

                if (AppProperties.FormatVersion > CurrentProperties.FormatVersion)
                {
                    throw new InvalidFileException(Path.GetFileName(strFilePath) + " was created with a newer version of the application. Please upgrade to open this file");
                }

                if (AppProperties.FormatVersion < 1)
                {
                    throw new IncompatibleFileException(Path.GetFileName(strFilePath) + " was created with an incompatible version of the application.");
                }

                // Persistors are visited in ascending PersistorGroup order, because AddPersistor
                // re-sorts the list after every addition.
                foreach (var Persistor in Persistors)
                {
                    Persistor.Load(pkg);
                }
            }
        }

        public override void Save(string strFilePath, bool bReplace, bool bTemplate)
        {
            // When bReplace is set, FileMode.Create replaces any existing file; otherwise an
            // existing file is opened and updated.
            using (ProjectPackage pkg = ProjectPackage.Open(strFilePath, bReplace ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.ReadWrite, m_bIgnoreGhost, true))
            {
                // Uses User scope when the package has a user package and Documentation otherwise,
                // so application properties are written only for packages without a user package.
                PersistentScope Scope = pkg.HasUserPackage ? PersistentScope.User : PersistentScope.Documentation;

                if (bTemplate)
                {
                    Scope |= PersistentScope.Template;
                }

                if (Scope.HasFlag(PersistentScope.Documentation))
                {
                    ApplicationProperties AppProperties = ApplicationProperties.CurrentVersion();
                    pkg.Set(AppProperties);
                }

                foreach (var Persistor in Persistors)
                {
                    Persistor.Save(pkg, Scope);
                }

                // Runs only after every persistor has saved; an exception from any of them skips
                // the commit.
                pkg.Commit();
            }
        }
    }
}
