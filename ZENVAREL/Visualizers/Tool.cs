namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Identifies the mouse tools available in the Plotter.
    /// </summary>
    public enum Tool
    {
        /// <summary>
        /// None is the zero value, so an unset Tool field reads as None.
        /// </summary>
        None,
        Default,
        Select,
        Zoom,
        ZoomHorizontal,
        ZoomVertical,
        Pan,
        PanHorizontal,
        PanVertical,
        MoveCursors,
    }
}
