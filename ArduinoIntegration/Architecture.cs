using System;

using System.Collections.Generic;

using Semver;

namespace ArduinoIntegration {
  public class Architecture {

    [System.ComponentModel.Description("Identifier for this architecture")]
    public string Id => m_strId;     // e.g., avr

    /// <summary>
    /// Listed in the sorted list's order, which puts the newest version first.
    /// </summary>
    [System.ComponentModel.Description("Installed versions for this architecture")]
    public IReadOnlyList<ArchitectureVersion> Versions => new System.Collections.ObjectModel.ReadOnlyCollection<ArchitectureVersion>(m_Architectures.Values);

    [System.ComponentModel.Description("Latest version installed for this architecture; null if none available.")]
    public ArchitectureVersion LatestVersion {
      get {
        // The list is sorted with a reversing comparer, so index 0 is the highest installed
        // version.
        if (m_Architectures.Values.Count > 0) {
          return m_Architectures.Values[0];
        } else {
          return null;
        }
      }
    }

    public ParameterStore Parameters => m_LocalParameters;

    public Vendor Vendor => m_Vendor; // Vendor that defines this architecture

    public HostEnvironment HostEnvironment => m_Vendor.HostEnvironment;

    public Architecture(Vendor v, string strId) {
      m_Vendor = v ?? throw new ArgumentNullException(nameof(v));
      m_strId = strId;
      // Parameters not set on this architecture are looked up from the vendor's store.
      m_LocalParameters = new ParameterStore(v.Parameters);
    }

    /// <summary>
    /// Add an available version to this architecture
    /// </summary>
    /// <param name="av">Architecture version to add</param>
    public void Add(ArchitectureVersion av) {
      // Adding a version that is already present replaces the earlier entry rather than throwing.
      m_Architectures[av.Version] = av;
    }

    /// <summary>
    /// Locate a particular version of this architecture
    /// </summary>
    /// <param name="strVersion">Version string</param>
    /// <returns><see cref="ArchitectureVersion"/> if found, otherwise <see langword="null"/></returns>
    public ArchitectureVersion FindArchitecture(string strVersion) {
      // The string is converted to a SemVersion before lookup, so it must be a parseable version
      // string.
      return m_Architectures.TryGetValue(SemVersion.Parse(strVersion, SemVersionStyles.OptionalMinorPatch | SemVersionStyles.AllowLeadingZeros), out ArchitectureVersion av) ? av : null;
    }

    readonly Vendor m_Vendor; // Vendor that owns this architecture
    readonly string m_strId;
    readonly ParameterStore m_LocalParameters;
    /// <summary>
    /// The reverse comparer keeps the newest version at index 0, which LatestVersion relies on.
    /// </summary>
    readonly SortedList<SemVersion, ArchitectureVersion> m_Architectures = new SortedList<SemVersion, ArchitectureVersion>(new ReverseVersionComparer());
  }
}
