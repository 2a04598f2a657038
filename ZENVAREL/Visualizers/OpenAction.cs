namespace ZENVAREL.Visualizers
{
  using System;
  using NLog;
  using ZENVAREL.Factory;
  using ZENVAREL.CoreInterface;

  [Flags]
  public enum OpenAction
  {
    /// <summary>
    /// Zero sets no bits, so HasFlag(Default) is always true; compare with == to detect it.
    /// </summary>
    Default = 0,
    /// <summary>
    /// Open a MegunoLink project
    /// </summary>
    MLP = 1 << 0, /* 0x0001 */
    /// <summary>
    /// Open an Arduino sketch
    /// </summary>
    Arduino = 1 << 1, /* 0x0002 */
    ArduinoAndMLP = Arduino | MLP, /* 0x0003 */
    ExploreProject = 1 << 2,
  }
}
