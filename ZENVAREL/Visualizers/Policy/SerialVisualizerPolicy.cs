using System.ComponentModel;
using ZENVAREL.Policy;

namespace ZENVAREL.Visualizers.Policy
{
	/// <summary>
	/// Policies about Visualizers, used to control the user interface of visualizers
	///
	/// </summary>
	/// <seealso cref="ZENVAREL.Policy.PolicyData" />
	[PolicyData( "SerialVisualizer" )]
	[Description( "Common Policies for all Visualizers" )]
	public class SerialVisualizerPolicy
	{
		/// <summary>
		/// Gets or sets a value indicating whether [hide source selector].
		/// </summary>
		/// <value><c>true</c> if [hide source selector]; otherwise, <c>false</c>.</value>
		[Description( "Controls visilibility of the source selector on visualizer toolbars" )]
		[DefaultValue( true )]
		public bool HideSourceSelector
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Gets or sets a value indicating whether [hide channel selector].
		/// </summary>
		/// <value><c>true</c> if [hide channel selector]; otherwise, <c>false</c>.</value>
		[Description( "Controls visilibility of the channel selector on visualizer toolbars" )]
		[DefaultValue( true )]
		public bool HideChannelSelector
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Gets or sets a value indicating whether [hide help button].
		/// </summary>
		/// <value><c>true</c> if [hide help button]; otherwise, <c>false</c>.</value>
		[Description( "Controls visilibility of the help button on visualizer toolbars" )]
		[DefaultValue( true )]
		public bool HideHelpButton
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Gets or sets a value indicating whether [hide tab context menu].
		/// </summary>
		/// <value><c>true</c> if [hide tab context menu]; otherwise, <c>false</c>.</value>
		[Description( "Controls visibility of visualizer tab context menu" )]
		[DefaultValue( true )]
		public bool HideTabContextMenu
		{
			get;
			set;
		} = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="SerialVisualizerPolicy" /> class.
		/// </summary>
		/// <param name="bDefault">if set to <c>true</c> [b default].</param>
		public SerialVisualizerPolicy( bool bDefault )
		{
			this.HideSourceSelector = bDefault;
			this.HideChannelSelector = bDefault;
			this.HideHelpButton = bDefault;
			this.HideTabContextMenu = bDefault;
		}
	}
}
