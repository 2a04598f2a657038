namespace ZENVAREL.Protocols.Properties
	{
	/// <summary>
	/// Images of the protocol library.
	/// </summary>
	internal class Resources
		{
		private static global::System.Resources.ResourceManager s_ResourceManager;

		internal static global::System.Resources.ResourceManager ResourceManager
			{
			get
				{
				if (s_ResourceManager == null)
					s_ResourceManager = new global::System.Resources.ResourceManager("ZENVAREL.Protocols.Properties.Resources", typeof(Resources).Assembly);
				return s_ResourceManager;
				}
			}

		internal static global::System.Drawing.Bitmap Channels => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Channels");
		}
	}
