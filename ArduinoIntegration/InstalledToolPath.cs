/*
 * Records a tool's full path, name and version as read-only values. The constructor rejects a null
 * or empty path or name, and a null version, with ArgumentNullException, so every property is set
 * afterwards.
 */
using Semver;
using System;

namespace ArduinoIntegration
{
    public class InstalledToolPath
    {
        public InstalledToolPath(string strFullPath, string strName, SemVersion svTool)
        {
            if(string.IsNullOrEmpty(strFullPath))
            {
                throw new ArgumentNullException("strFullPath");
            }
            FullPath = strFullPath;
            if(string.IsNullOrEmpty(strName))
            {
                throw new ArgumentNullException("strName");
            }
            Name = strName;
            Version = svTool ?? throw new ArgumentNullException("svTool");
        }

        public string Name { get; }
        public SemVersion Version { get; }
        public string FullPath { get; }
    }
}
