/*
 * Shared start-page colours, plus a static switch, true by default, read by TemplateListManager.
 */
using System.Drawing;

namespace ZENVAREL.Visualizers
{
	class StartupPanelStyles
	{
		public static bool ShowUserTemplates { get; set; } = true;

		public Color FileItemForeColour { get; } = Color.FromArgb(102,153,255);
		public Color FileItemHighlightColour { get; } = Color.FromArgb(145,182,255);
	}
}
