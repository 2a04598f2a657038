/*
 * Wraps a properties file, refreshing it at construction, and exposes its sketchbook.path value.
 */
namespace ArduinoIntegration
{
    public class ArduinoPreferences : PropertiesFile
    {
        public ArduinoPreferences(string strPath)
            : base(strPath)
        {
            Refresh();
        }


        public string SketchbookPath { get { return GetValue("sketchbook.path"); } }


    }
}
