/*
 * Holds a package's name and maintainer with a list of tool distributions that callers fill after
 * construction.
 */
using Semver;
using System.Collections.Generic;
using System.ComponentModel;

namespace ArduinoIntegration
{
    /// <summary>
    /// Lets property grids expand a Package to show its members.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Package 
    {
        public Package(string strName, string strMaintainer)
        {
            Name = strName;
            Maintainer = strMaintainer;
        }
        public string Name { get; }
        public string Maintainer { get; }
        public List<ToolDistribution> Tools { get; } = new List<ToolDistribution>();
    }
}
