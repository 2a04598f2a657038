using System.Configuration;
using ZENVAREL.Properties;

namespace ZENVAREL.Properties {
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
  internal sealed partial class UpdateManager : global::System.Configuration.ApplicationSettingsBase {
    
    private static UpdateManager defaultInstance = ((UpdateManager)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new UpdateManager())));
    
    public static UpdateManager Default {
      get {
        return defaultInstance;
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("Test")]
    public string ApplicationTag {
      get {
        return ((string)(this["ApplicationTag"]));
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("")]
    public string DownloadPage {
      get {
        return ((string)(this["DownloadPage"]));
      }
    }
    
    [global::System.Configuration.ApplicationScopedSettingAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Configuration.DefaultSettingValueAttribute("http://update-service.example")]
    public string UpdateServer {
      get {
        return ((string)(this["UpdateServer"]));
      }
    }
  }
}
