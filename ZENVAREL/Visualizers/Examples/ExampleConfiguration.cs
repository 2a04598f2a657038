/*
 * Reads an optional project file filter from Configuration.xml in a given folder. The filter stays
 * null when the file is missing or has no filter text.
 */
using System.IO;
using System.Xml;

namespace ZENVAREL.Visualizers.Examples
{
	class ExampleConfiguration
	{
		public string ProjectFileFilter
		{ get; private set; }

		public ExampleConfiguration(string strConfigurationFolderPath)
		{
			try
			{
				var doc = new XmlDocument();
				doc.Load(Path.Combine(strConfigurationFolderPath, "Configuration.xml"));
				var ndFilter = doc.SelectSingleNode("/mlp-examples/project-file-filter/text()");
				ProjectFileFilter = ndFilter == null ? null : ndFilter.Value;
			}
			catch (FileNotFoundException)
			{
				ProjectFileFilter = null;
			}
		}
	}
}
