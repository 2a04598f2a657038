/*
 * Pairs an ImageFormat with display text, so a list control can hold formats while showing that
 * text through ToString.
 */
#region USING
using System.Drawing.Imaging;
#endregion


namespace ZENVAREL.Visualizers
{
  internal class ImageFormatDescription
  {
    public ImageFormatDescription(string strDescription, ImageFormat fmt)
    {
      Format=fmt;
      Description=strDescription;
    }

    public ImageFormat Format { get; private set; }
    public string Description { get; private set; }

    public override string ToString()
    {
      return Description;
    }
  }
}
