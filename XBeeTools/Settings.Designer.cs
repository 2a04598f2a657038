namespace XBeeTools {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The module's baud rates in the order of its BD values (BD 0 is 1200 baud).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>1200</string>\r\n  <string>2400</string>\r\n  <string>4800</string>\r\n  <string>9600</string>\r\n  <string>19200</string>\r\n  <string>38400</string>\r\n  <string>57600</string>\r\n  <string>115200</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection XBeeS2BaudRates {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["XBeeS2BaudRates"]));
            }
        }
    }
}
