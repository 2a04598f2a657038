// Stand-in for the ZedGraphControl additions of the ZedGraph fork the plots were written for: moving cursors with the
// mouse (IsEnableHCursorMove/IsEnableVCursorMove, CursorEdited) and a settable SelectAppendModifierKeys.
using System.Reflection;
using System.Windows.Forms;

namespace ZedGraph
{
	public delegate void CursorEditedHandler(ZedGraphControl sender, GraphPane pane, CursorObj cursor);

	public class CursorGraphControl : ZedGraphControl
	{
		private const float GrabDistance = 4f;
		private CursorObj m_DragCursor;

		/// <summary>Raised after a cursor has been moved with the mouse.</summary>
		public event CursorEditedHandler CursorEdited;

		/// <summary>Horizontal cursors can be dragged up and down with the left button.</summary>
		public bool IsEnableHCursorMove { get; set; }

		/// <summary>Vertical cursors can be dragged left and right with the left button.</summary>
		public bool IsEnableVCursorMove { get; set; }

		public new Keys SelectAppendModifierKeys
		{
			get { return base.SelectAppendModifierKeys; }
			set { typeof(ZedGraphControl).GetField("_selectAppendModifierKeys", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, value); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_DragCursor = e.Button == MouseButtons.Left ? FindCursorAt(e.X, e.Y) : null;
			if (m_DragCursor == null)
				base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (m_DragCursor != null)
			{
				m_DragCursor.MoveToPixel(GraphPane, m_DragCursor.Orientation == CursorOrientation.Vertical ? e.X : e.Y);
				Invalidate();
				CursorEdited?.Invoke(this, GraphPane, m_DragCursor);
			}
			else
				base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_DragCursor != null)
				m_DragCursor = null;
			else
				base.OnMouseUp(e);
		}

		private CursorObj FindCursorAt(int x, int y)
		{
			if (GraphPane == null || !GraphPane.Chart.Rect.Contains(x, y))
				return null;
			foreach (CursorObj c in GraphPane.Cursors())
			{
				if (c.Line == null || !c.Line.IsVisible)
					continue;
				bool bVertical = c.Orientation == CursorOrientation.Vertical;
				if ((bVertical ? IsEnableVCursorMove : IsEnableHCursorMove) && System.Math.Abs(c.ToPixel(GraphPane) - (bVertical ? x : y)) <= GrabDistance)
					return c;
			}
			return null;
		}
	}
}
