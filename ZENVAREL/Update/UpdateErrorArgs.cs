/*
 * Event data carrying one error string, set at construction.
 */
using System;


namespace ZENVAREL.Update
{
  public class UpdateErrorArgs : EventArgs
  {
    public string Error { get; private set; }

    public UpdateErrorArgs(string strError) => this.Error = strError;
  }
}
