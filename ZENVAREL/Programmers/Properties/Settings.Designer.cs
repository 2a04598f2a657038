namespace ZENVAREL.Programmers.Properties {
    
    
    /// <summary>
    /// Where avrdude and its configuration file are. A relative path is taken from the folder the
    /// program starts from; the exe's .config file (applicationSettings) can point elsewhere.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AVRDude\\avrdude.exe")]
        public string AVRDudePath {
            get {
                return ((string)(this["AVRDudePath"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AVRDude\\avrdude.conf")]
        public string AVRDudeConfigPath {
            get {
                return ((string)(this["AVRDudeConfigPath"]));
            }
        }
    }
}
