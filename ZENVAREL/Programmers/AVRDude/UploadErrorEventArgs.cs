using System;

namespace ZENVAREL.Programmers.AVRDude
{
   /// <summary>
   /// Reports why an upload failed, as one EErrors value.
   /// </summary>
   public class UploadErrorEventArgs: EventArgs
   {
      public enum EErrors
      {
         PortNotFound,
         USBDeviceNotFound,
         OscillatorCalibrationFailed,
         SyncFailure,
         DeviceWontReset,
         VerificationFailed,
         ProgrammerCommsFailure,
         FileNotFound,
         BadDeviceSignature,
         InvalidDeviceSignature
      }

      public UploadErrorEventArgs(EErrors UploadError)
      {
         Error = UploadError;
      }

      public EErrors Error { get; private set; }
   }
}
