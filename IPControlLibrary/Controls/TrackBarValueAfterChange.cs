namespace IPControlLibrary.Controls
{
    /// <summary>
    /// What a track bar shows when the user lets go of it.
    /// </summary>
    public enum TrackBarValueAfterChange
    {
        FinalValue,
        RestValue
    }
}
