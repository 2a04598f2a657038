/*
 * Exposes the device receive-buffer size and diagnostics flag; Clone returns a
 * DeviceFileTransferConfiguration.
 */
using ZENVAREL.Communications;

namespace ZENVAREL.Visualizers
{
    public interface IDeviceFileTransferConfiguration
    {
        int DeviceReceiveBufferSize { get; }
        bool EnableTransferDiagnostics { get; }
        DeviceFileTransferConfiguration Clone();
    }
}
