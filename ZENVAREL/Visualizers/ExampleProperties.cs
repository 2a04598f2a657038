/*
 * Holds one example menu entry's data: the constructor sets all three values, which other classes
 * can only read; mnuExample_Click uses them.
 */
namespace ZENVAREL.Visualizers
{
    internal class ExampleProperties
    {
        public ExampleProperties(string strPlatform, string strFolderPath, string strProjectFilename)
        {
            Platform = strPlatform;
            FolderPath = strFolderPath;
            ProjectFilename = strProjectFilename;
        }

        public string Platform { get; private set; }

        public string FolderPath { get; private set; }
	
        public string ProjectFilename { get; private set; }
    }
}
