using System.IO;
using System.Windows.Forms;
using ZENVAREL.Project;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Storage
{
	/// <summary>
	/// Implements application specific project functionality. This includes things that are done when 
	/// projects are examined, opened, closed, created, etc.
	/// </summary>
	/// <example>
	/// Specific plug-ins may need to do additional actions when a new project is created.
	/// <code>
	/// protected override void DoProjectNew()
	/// {
	///		// Create a new project
	///		base.DoProjectNew();
	/// }
	/// </code>
	/// </example>
	class MLPProjectManager : ProjectManager
	{
		#region	- Constructors -

		/// <summary>
		/// Initializes a new instance of the <see cref="MLPProjectManager"/> class.
		/// </summary>
		public MLPProjectManager()
		{
		}
		#endregion

		#region	- Properties -

		/// <summary>
		/// The template lives under the user's application data folder, in Templates\Default.mlpz.
		/// </summary>
		public static string DefaultProjectPath
		{
			get { return Path.Combine(ZENVAREL.Persistence.Storage.UserAppDataPath(), "Templates", "Default.mlpz"); }
		}
		#endregion

		#region	- Implementation -

		#region	ProjectManager Overrides

		/// <summary>
		/// Creates a new blank project.
		/// </summary>
		protected override void DoProjectNew()
		{
			if (File.Exists(DefaultProjectPath))
			{
				base.Load(DefaultProjectPath, true);
				return;
			}

			NewBlankDocument();
		}

		#endregion

		/// <summary>
		/// Used only when no template file exists; it opens the three standard hosted visualizers.
		/// </summary>
		private void NewBlankDocument()
		{
			this.Site.Require<IVisualizerHostWindowManager>(hwm =>
			{
				hwm.NewHostedVisualizer("Startup");
				hwm.NewHostedVisualizer("VisualizerToolbox");
				hwm.NewHostedVisualizer("DocumentationPanel");
			});
		}

		#endregion
	}
}
