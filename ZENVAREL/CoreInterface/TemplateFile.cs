/*
 * Wraps a template's path and kind, with value equality that ignores case in paths, so equal
 * instances hash alike in sets or dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ZENVAREL.CoreInterface
{
    public class TemplateFile
    {
        #region Public Properties

        public TemplateFileKind Kind { get; }

        public string FilePath { get; }

        public string Title
        {
            // Strips folder and extension, so "C:\t\Report.docx" gives "Report".
            get { return Path.GetFileNameWithoutExtension(FilePath); }
        }

        #endregion Public Properties

        #region Constructors

        public TemplateFile(string strFilePath, TemplateFileKind k)
        {
            // Empty paths are rejected as well as null.
            if (String.IsNullOrEmpty(strFilePath))
                throw new ArgumentNullException("strFilePath");

            FilePath = strFilePath;
            Kind = k;
        }

        #endregion

        public override bool Equals(object obj)
        {
            // Any non-TemplateFile becomes null here, which the typed overload reports as unequal.
            return Equals(obj as TemplateFile);
        }

        public bool Equals(TemplateFile tf)
        {
            return
                tf != null &&
                Kind == tf.Kind &&
                String.Equals(FilePath, tf.FilePath, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Multiplications are expected to overflow and wrap rather than throw.
            unchecked
            {
                int nHash = 489141695;
                nHash = (nHash * -1521134295) + Kind.GetHashCode();
                // Uses the same case-insensitive comparer as Equals, keeping equal objects' hashes
                // identical.
                nHash = (nHash * -1521134295) + StringComparer.OrdinalIgnoreCase.GetHashCode(FilePath);
                return nHash;
            }
        }
    }
}
