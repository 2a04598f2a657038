/*
 * Keeps a set of enabled feature names that callers query by name; names are lowercased both when
 * added and when looked up, so case does not matter and duplicates collapse.
 */
using System.Collections.Generic;

namespace ZENVAREL.ServicesModel.Plugins
{
    public class FeatureManager : IFeatureManager
    {
        readonly HashSet<string> m_AvailableFeatures = new HashSet<string>();

        public FeatureManager(params string[] astrFeatures)
        {
            EnableFeature(astrFeatures);
        }

        public void EnableFeature(params string[] astrFeatures)
        {
            // ToLower uses the current culture on both sides, so lookups match the way names were
            // stored.
            foreach (var f in astrFeatures)
                m_AvailableFeatures.Add(f.ToLower());
        }

        public bool Available(string strFeature)
        {
            return m_AvailableFeatures.Contains(strFeature.ToLower());
        }
    }

    public class InstallationCategoryAttribute : System.Attribute
    {
        public string InstallCategory { get; private set; }

        public InstallationCategoryAttribute(string strCategory)
        {
            InstallCategory = strCategory;
        }
    }
}
