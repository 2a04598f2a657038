using ZENVAREL.Persistence;
using ZENVAREL.Project;

namespace ZENVAREL.Persistence
{
    public static class FilePathExtensions
    {
        /// <summary>
        /// Get the absolute path for this file path
        /// </summary>
        public static string GetFullPath(this FilePath fp, IProjectFile ProjectData)
        {
            // A missing project is passed on as a null folder rather than being rejected here.
            return fp.GetAbsolutePath(ProjectData == null ? null : ProjectData.ProjectFolder);
        }
    }
}
