/*
 * Defines the operations a device file transfer can perform, the states an operation moves
 * through, and the members each operation exposes: target existence, a progress description, an
 * abortable transfer and cancellation.
 */
using ZENVAREL.Controls;

namespace ZENVAREL.Communications
{
    public enum FileOperations
    {
        SendToDevice,
        ReceiveFromDevice,
        DeleteOnDevice,
        DeleteAllDeviceFiles,
    }


    public enum OperationState
    {
        Pending,
        Transferring,
        Succeeded,
        Failed_Device,
        Failed_Timeout,
        Failed_General,
        Failed_Cancelled
    }

    public interface IFileOperation
    {
        bool TargetExists { get; }
        OperationDescription Description { get; }

        void TransferData(System.Threading.WaitHandle whAbort);
        void CancelOperation();
    }
}
