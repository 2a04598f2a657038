/*
 * Carries download progress as bytes received, the expected total, and a whole-number percentage
 * derived from them.
 */
using System;


namespace ZENVAREL.Update
{
  public class DownloadArgs : EventArgs
  {
    public long BytesReceived { get; private set; }

    public long TotalBytes { get; private set; }

    public int Progress
    {
      get
      {
        // A total of zero or less is replaced, and stored, as 2000000, so 500000 bytes received
        // then gives 25.
        if (this.TotalBytes <= 0L)
          this.TotalBytes = 2000000L;
        return (int) (this.BytesReceived * 100L / this.TotalBytes);
      }
    }

    public DownloadArgs(long lBytesReceived, long lTotalBytes)
    {
      this.BytesReceived = lBytesReceived;
      this.TotalBytes = lTotalBytes;
    }
  }
}
