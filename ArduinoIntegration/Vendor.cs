/*
 * Keeps a vendor's architectures, which are created on demand and looked up by id, plus the tool
 * paths added for it. Lookups go from an architecture id to its latest version, and from there to
 * a board. The host environment is read through the required contributions object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ArduinoIntegration
{
    /// <summary>
    /// Vendor of a collection of architectures and tools
    /// </summary>
    public class Vendor
    {
        [Description("Unique Id for this vendor")]
        public string Id { get { return m_strVendorId; } }

        readonly String m_strVendorId;
        ArduinoContributions m_ContributionsLibrary;

        [Description("Architectures supported by the vendor")]
        public IReadOnlyList<Architecture> Architectures { get { return m_Architectures; } }
        readonly List<Architecture> m_Architectures = new List<Architecture>();

        readonly List<InstalledToolPath> m_InstalledTools = new List<InstalledToolPath>();
        public IReadOnlyList<InstalledToolPath> InstalledTools { get { return m_InstalledTools; } }

        public Vendor(ArduinoContributions Contributions, String strVendorId)
        {
            m_strVendorId = strVendorId;
            // A null contributions object throws here, which lets HostEnvironment read it without
            // a null check later.
            m_ContributionsLibrary = Contributions ?? throw new ArgumentNullException("Contributions");
        }

        /// <summary>
        /// Get-or-create: a new architecture is appended only when no id matches exactly, so
        /// repeated calls with one id return the same instance.
        /// </summary>
        public Architecture GetArchitecture(String strId)
        {
            Architecture foundArchitecture = m_Architectures.FirstOrDefault(x => x.Id == strId);
            if (foundArchitecture == null)
            {
                foundArchitecture = new Architecture(this, strId);
                m_Architectures.Add(foundArchitecture);
            }
            return foundArchitecture;
        }
        public ArchitectureVersion FindLatestArchitecture(String strId)
        {
            // Unlike GetArchitecture, this never creates an entry, so an unknown id yields null.
            Architecture foundArchitecture = m_Architectures.FirstOrDefault(x => x.Id == strId);
            return foundArchitecture?.LatestVersion;
        }

        public Board FindLatestBoard(String strArchitectureId, String strBoardId)
        {
            ArchitectureVersion latestArch = FindLatestArchitecture(strArchitectureId);
            return latestArch?.FindBoard(strBoardId);
        }

        public IReadOnlyCollection<Board> GetBoards()
        {
            // Only each architecture's latest version contributes boards, and the result is a new
            // list copied at call time.
            return m_Architectures.SelectMany(a => a.LatestVersion.Boards).ToList();
        }

        internal void Add(InstalledToolPath tp)
        {
            // Duplicates are not checked, so adding the same path twice lists it twice.
            m_InstalledTools.Add(tp);
        }

        readonly ParameterStore m_LocalParameters = new ParameterStore(null);
        public ParameterStore Parameters { get { return m_LocalParameters; } }

        public ArduinoContributions Contributions { get { return m_ContributionsLibrary; } }
        public HostEnvironment HostEnvironment { get { return m_ContributionsLibrary.HostEnvironment;  } }

    }
}
