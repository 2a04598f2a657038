namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Where text goes when it is padded or cut to a fixed length.
    /// </summary>
    public enum TextAlignment
    {
        Left,
        Right,
        Centre,
        Center
    }
}
