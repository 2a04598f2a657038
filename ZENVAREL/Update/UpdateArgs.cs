/*
 * Event data holding two versions, Current and New, set once in the constructor.
 */
using System;


namespace ZENVAREL.Update
{
  public class UpdateArgs : EventArgs
  {
    public Version Current { get; private set; }

    public Version New { get; private set; }

    public UpdateArgs(Version Current, Version New)
    {
      this.Current = Current;
      this.New = New;
    }
  }
}
