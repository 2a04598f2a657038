namespace XBeeTools.Properties {
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		internal Resources() {
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XBeeTools.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to XBee Manager.
		/// </summary>
		internal static string VIS_XBeeManager {
			get {
				return ResourceManager.GetString("VIS_XBeeManager", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to Discovers XBee Series 2 modules, reads and writes their settings and sends them data.
		/// </summary>
		internal static string VIS_XBeeManager_Description {
			get {
				return ResourceManager.GetString("VIS_XBeeManager_Description", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to The selected connection is not an XBee connection. Create a XBee Series 2 Pro connection..
		/// </summary>
		internal static string Err_SourceNotXBee {
			get {
				return ResourceManager.GetString("Err_SourceNotXBee", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to XBee Series 2 Pro.
		/// </summary>
		internal static string DefaultXBeeSourceName {
			get {
				return ResourceManager.GetString("DefaultXBeeSourceName", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap NewXBeeManager {
			get {
				object obj = ResourceManager.GetObject("NewXBeeManager", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap NewXBeeManager48 {
			get {
				object obj = ResourceManager.GetObject("NewXBeeManager48", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Icon.
		/// </summary>
		internal static System.Drawing.Icon XBeeManager {
			get {
				object obj = ResourceManager.GetObject("XBeeManager", resourceCulture);
				return ((System.Drawing.Icon)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap Connect {
			get {
				object obj = ResourceManager.GetObject("Connect", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap Remove {
			get {
				object obj = ResourceManager.GetObject("Remove", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
