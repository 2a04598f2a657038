namespace ZENVAREL.Programmers
{
   /// <summary>
   /// The programmer, device template and port picked for a job.
   /// </summary>
   public class ProgrammerSelection
   {
      public ProgrammerSelection()
      { }

      public ProgrammerSelection(string strProgrammerId, string strDeviceTemplateId, string strPort)
      {
         ProgrammerId = strProgrammerId;
         DeviceTemplateId = strDeviceTemplateId;
         Port = strPort;
      }

      public string ProgrammerId { get; set; }
      public string DeviceTemplateId { get; set; }
      public string Port { get; set; }

      /// <summary>
      /// True when a programmer, a device and a port are all chosen.
      /// </summary>
      public bool AllNotEmpty()
      {
         return !string.IsNullOrEmpty(ProgrammerId) && !string.IsNullOrEmpty(DeviceTemplateId) && !string.IsNullOrEmpty(Port);
      }
   }
}
