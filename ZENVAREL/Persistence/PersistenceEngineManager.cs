/*
 * Maps file extensions to persistence engines, allowing one engine per extension and matching
 * extensions without regard to case.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace ZENVAREL.Persistence
{
    public class PersistenceEngineManager
    {
        private readonly List<EngineRecord> m_Engines = new List<EngineRecord>();

        public PersistenceEngineManager()
        {
        }

        public void Register(string strExtension, string strDescription, IPersistenceEngine Engine)
        {
            // Duplicates are found case-insensitively, so after "xml" is registered, registering
            // "XML" throws.
            if (FindRecord(strExtension) != null)
            {
                throw new ArgumentException("An engine is already registered for " + strExtension + " files", "strExtension");
            }

            m_Engines.Add(new EngineRecord(strExtension, strDescription, Engine));
        }

        public IPersistenceEngine Find(string strExtension)
        {
            // Returns null when no engine is registered for the extension.
            return FindRecord(strExtension)?.Engine;
        }

        private EngineRecord FindRecord(string strExtension)
        {
            return m_Engines.FirstOrDefault(x => string.Equals(x.Extension, strExtension, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// Immutable record of one registration, built only after its extension, description and engine
    /// are checked.
    /// </summary>
    internal class EngineRecord
    {
        public string Extension { get; }
        public string Description { get; }

        public IPersistenceEngine Engine { get; }

        /// <summary>
        /// A null extension passes the duplicate check in Register, because no stored extension
        /// compares equal to null, and is rejected here instead.
        /// </summary>
        public EngineRecord(string strExtension, string strDescription, IPersistenceEngine pe)
        {
            if (string.IsNullOrEmpty(strExtension))
            {
                throw new ArgumentNullException("strExtension");
            }

            Extension = strExtension;

            if (string.IsNullOrEmpty(strDescription))
            {
                throw new ArgumentNullException("strDescription");
            }

            Description = strDescription;

            if (pe == null)
            {
                throw new ArgumentNullException("pe");
            }

            Engine = pe;
        }
    }
}
