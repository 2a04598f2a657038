/*
 * Describes one catalogued object by instance id, creation id and display name, and provides a
 * GUID-based factory for new instance ids. Equality with a string matches the instance id alone,
 * which Catalog uses for lookups. Equality with another entry compares all three fields ordinally
 * and decides whether an update counts as a change.
 */
using System;
using ZENVAREL.Factory;

namespace ZENVAREL.Persistence
{
    public class CatalogEntry : IEquatable<string>
    {
        public string Name { get; set; }
        public string InstanceId { get; set; }
        public string CreationId { get; set; }

        public static string CreateNewInstanceId()
        {
            // Guid.ToString gives the 36-character hyphenated form of 8-4-4-4-12 hex digits.
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Leaves every property null; Catalog.Load fills entries through XmlSerializer instead.
        /// </summary>
        internal CatalogEntry()
        {
        }

        public CatalogEntry(string strInstanceId)
        {
            if (string.IsNullOrEmpty(strInstanceId))
            {
                throw new ArgumentNullException("strInstanceId");
            }

            InstanceId = strInstanceId;
        }

        public CatalogEntry(string strInstanceId, string strCreationId, string strName = null)
        {
            if (string.IsNullOrEmpty(strInstanceId))
            {
                throw new ArgumentNullException("strInstanceId");
            }

            InstanceId = strInstanceId;

            if (string.IsNullOrEmpty(strCreationId))
            {
                throw new ArgumentNullException("strCreationId");
            }

            CreationId = strCreationId;
            Name = strName;
        }

        public CatalogEntry(string strInstanceId, Type t, string strName = null)
        {
            if (string.IsNullOrEmpty(strInstanceId))
            {
                throw new ArgumentNullException("strInstanceId");
            }

            InstanceId = strInstanceId;

            // Reads the creation id from the type's CreationIdAttribute; a type without one is
            // rejected as if t were null.
            CreationId CID = CreationIdAttribute.Find(t);

            if (CID == null)
            {
                throw new ArgumentNullException("t");
            }

            CreationId = CID.Id;
            Name = strName;
        }

        public bool Equals(CatalogEntry TestEntry)
        {
            return TestEntry != null && 
                    string.Equals(InstanceId, TestEntry.InstanceId, StringComparison.Ordinal) && 
                    string.Equals(CreationId, TestEntry.CreationId, StringComparison.Ordinal) && 
                    string.Equals(Name, TestEntry.Name, StringComparison.Ordinal);
        }

        public bool Equals(string strTestInstanceId)
        {
            // string.Equals is ordinal here and returns true when both ids are null.
            return string.Equals(InstanceId, strTestInstanceId);
        }
    }
}
