using System;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// Raised when a device template has no configuration for the chosen programmer.
   /// </summary>
   public class UnsupportedProgrammerException: ApplicationException
   {
      public UnsupportedProgrammerException(string strProgrammerId)
         : base(string.Format("The device does not support the programmer '{0}'", strProgrammerId))
      {
      }
   }
}
