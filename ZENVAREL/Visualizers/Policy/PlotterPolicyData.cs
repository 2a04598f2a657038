using System.ComponentModel;
using ZENVAREL.Policy;

namespace ZENVAREL.Visualizers.Policy
{
	/// <summary>
	/// Whether a policy shows, hides or leaves alone a part of a visualizer.
	/// </summary>
	public enum VisibilityPolicy
	{
		Ignore,
		Show,
		Hide,
	}

	/// <summary>
	/// Policies about the time and XY plots: toolbar buttons, summary table columns, the default
	/// tool and which panels are shown. A new instance changes nothing: every part stays visible
	/// and the visibility policies are Ignore.
	/// </summary>
	[PolicyData( "Plotter" )]
	[Description( "Policies for the time and XY plots" )]
	public class PlotterPolicyData
	{
		public bool HideEditSeriesProperties { get; set; }
		public bool HideEditProperties { get; set; }
		public bool HideShowSummaryTableButton { get; set; }
		public bool HideRemoveAllSeriesButton { get; set; }
		public bool HideRemoveSelectedSeriesButton { get; set; }
		public bool HideLengendButton { get; set; }
		public bool HideLimitSummaryToCursorsOption { get; set; }
		public bool HideCursorEditControls { get; set; }
		public bool HideSelectionTool { get; set; }
		public bool HideZoomTool { get; set; }
		public bool HidePanTool { get; set; }
		public bool HideMoveCursorTool { get; set; }
		public bool HideZoomAllButton { get; set; }
		public bool HideZoomBackButton { get; set; }
		public bool HideSaveChartDataButton { get; set; }
		public bool HideCopyChartDataButton { get; set; }
		public bool HideImportChartDataButton { get; set; }

		public bool HidePointsSummaryColumn { get; set; }
		public bool HideMaxPointsSummaryColumn { get; set; }
		public bool HidePointsInRangeSummaryColumn { get; set; }
		public bool HideMinimumSummaryColumn { get; set; }
		public bool HideMaximumSummaryColumn { get; set; }
		public bool HideAverageSummaryColumn { get; set; }
		public bool HideStdSummaryColumn { get; set; }
		public bool HideRMSSummaryColumn { get; set; }
		public bool HideLastSummaryColumn { get; set; }

		[Description( "The tool selected when the policy is applied; Default keeps the current tool" )]
		public Tool DefaultTool { get; set; } = Tool.Default;

		public VisibilityPolicy ShowSummaryTable { get; set; } = VisibilityPolicy.Ignore;
		public VisibilityPolicy ShowPlotLegend { get; set; } = VisibilityPolicy.Ignore;
		public VisibilityPolicy ShowCursorsPanel { get; set; } = VisibilityPolicy.Ignore;
	}
}
