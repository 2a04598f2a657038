/*
 * Sends a local file to a device in fixed-size blocks, each tagged with its start offset, and
 * moves on only when the device confirms that offset. TransferData runs the send loop on the
 * caller's thread. ReceivedDataConfirmation advances the shared next-address under a lock and
 * signals an event that wakes the loop. An unconfirmed block is resent after a 2 second wait, and
 * a block sent five times without progress ends the operation as Failed_Timeout.
 * OperationDescription keeps state, progress and timing behind its own lock and raises
 * StateChanged after releasing it.
 */
using System;
using System.IO;
using System.Threading;

using ZENVAREL.Controls;
using ZENVAREL.Protocols;

namespace ZENVAREL.Communications
{
    /// <summary>
    /// This class performs file send operations from PC to device
    /// </summary>
    class FileSender : IFileOperation
    {
        readonly string m_strLocalFilePath;
        readonly IDataContext m_Device;

        // Remote target
        readonly string m_strRemoteFilePath;
        /// <summary>
        /// Reported through TargetExists; the sender does not otherwise read it.
        /// </summary>
        readonly bool m_bReplacesExistingTarget;

        readonly OperationDescription m_Description;
        /// <summary>
        /// Number of sends allowed from the same start address before the transfer ends as
        /// Failed_Timeout.
        /// </summary>
        readonly int m_nMaxRetry = 5;

        /// <summary>
        /// Length of the file as opened by TransferData, not the uSize passed to the constructor;
        /// progress percentages are computed against this value.
        /// </summary>
        long m_lActualFileSize;
        /// <summary>
        /// Guards m_lNextAddressToSend, m_bMoreToTransfer and m_lActualFileSize, which the send
        /// loop and ReceivedDataConfirmation both read and write.
        /// </summary>
        readonly object m_oLock = new object();

        /// <summary>
        /// Offset of the first byte the device has not yet confirmed; only a matching confirmation
        /// advances it, by the confirmed byte count.
        /// </summary>
        long m_lNextAddressToSend;
        bool m_bMoreToTransfer;
        /// <summary>
        /// The constructor always replaces this default with its nBlockSize argument.
        /// </summary>
        readonly int m_nBlockSize = 15; // [bytes]
        /// <summary>
        /// Set by each accepted confirmation and by CancelOperation, so the send loop wakes before
        /// its 2 second timeout.
        /// </summary>
        readonly AutoResetEvent m_evtConfirmedReceipt = new AutoResetEvent(false);

        IErrorReporter m_ErrorReporter;

        public FileSender(string strLocalFilePath, uint uFileSize, IDataContext dc, string strRemoteFilePath, bool bReplacesExistingTarget, int nBlockSize, 
            IErrorReporter ErrorReporter)
        {
            if(string.IsNullOrEmpty(strLocalFilePath))
                throw new ArgumentException("'strLocalFilePath' cannot be null or empty.", "strLocalFilePath");
            if (string.IsNullOrEmpty(strRemoteFilePath))
                throw new ArgumentException("'strRemoteFilePath' cannot be null or empty.", "strRemoteFilePath");
            if(nBlockSize <= 0)
                throw new ArgumentException($"{nBlockSize} is too small for block size", "nBlockSize");
            
            m_strLocalFilePath = strLocalFilePath;
            m_strRemoteFilePath = strRemoteFilePath;

            m_Device = dc ?? throw new ArgumentNullException("dc");

            m_bReplacesExistingTarget = bReplacesExistingTarget;
            m_nBlockSize = nBlockSize;
            m_ErrorReporter = ErrorReporter ?? throw new ArgumentNullException("ErrorReporter");
            // The description's Size comes from uFileSize, while progress is later computed from
            // the real file length.
            m_Description = new OperationDescription(FileOperations.SendToDevice, strRemoteFilePath, uFileSize);
        }

        public bool TargetExists => m_bReplacesExistingTarget;
        public OperationDescription Description => m_Description;

        /// <summary>
        /// Sends the local file to the device block by block, waiting for each block to be confirmed
        /// </summary>
        /// <param name="whAbort"></param>
        public void TransferData(WaitHandle whAbort)
        {
            // Any exception, for example a failure to open the local file, ends the operation as
            // Failed_General through SetFailed.
            try
            {
                using (FileStream fsAudioFileToSend = new FileStream(m_strLocalFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    lock (m_oLock)
                    {
                        m_lNextAddressToSend = 0;
                        m_bMoreToTransfer = true;
                        // Resetting here makes each call to TransferData start from offset 0.
                        m_lActualFileSize = fsAudioFileToSend.Length;
                    }
                    m_Description.State = OperationState.Transferring;
                    // The abort handle sits at index 0, so WaitAny returning 0 means abort, 1
                    // means a confirmation arrived, and WaitTimeout means 2 seconds passed with
                    // neither.
                    WaitHandle[] events = new WaitHandle[] { whAbort, m_evtConfirmedReceipt };
                    bool bTransferSuccess = true;
                    int nRetryCounter = 0; //Used to check for repeating ConfirmData
                    byte[] abyReadBuffer = new byte[m_nBlockSize];
                    long lLastAddressAttempt = -1; // Used to ensure ConfirmData checked against correct SendData AddressStart
                    do
                    {
                        lock (m_oLock)
                        {
                            // Retries are counted per start address: once a confirmation moves the
                            // address, the count restarts at 0.
                            if (lLastAddressAttempt != m_lNextAddressToSend)
                            {
                                // We've moved on, reset retry counter
                                nRetryCounter = 0;
                            }
                            lLastAddressAttempt = m_lNextAddressToSend;

                            // Update states, we may need to exit here
                            if (m_bMoreToTransfer)
                            {
                                // Completion is detected on the pass after the last confirmation.
                                // For example, a 40 byte file with 15 byte blocks is sent at 0, 15
                                // and 30; confirming 10 bytes at 30 moves the address to 40, 40 <
                                // 40 is false, and the loop ends with success. An empty file
                                // succeeds on the first pass without sending any block.
                                m_bMoreToTransfer = m_lNextAddressToSend < fsAudioFileToSend.Length;
                                bTransferSuccess = !m_bMoreToTransfer;
                            }
                        }

                        // Terminate due to retry limit exceeded?
                        if (nRetryCounter >= m_nMaxRetry)
                        {
                            m_Description.State = OperationState.Failed_Timeout;
                            break;
                        }
                        else
                        {
                            // Send next block
                            if (m_bMoreToTransfer)
                            {
                                // Read from file, perhaps advance address
                                fsAudioFileToSend.Seek(lLastAddressAttempt, SeekOrigin.Begin);
                                int nBytesRead = fsAudioFileToSend.Read(abyReadBuffer, 0, abyReadBuffer.Length);
                                if (nBytesRead > 0)
                                {
                                    // A block that could not be sent because the device is not
                                    // writeable does not count toward the retry limit.
                                    if (SendBlock(lLastAddressAttempt, abyReadBuffer, nBytesRead))
                                    {
                                        nRetryCounter++;
                                    }
                                }
                            }
                        }
                    }
                    while(m_bMoreToTransfer && (WaitHandle.WaitAny(events, 2000) != 0));
                    // while more, wait for abort, event OR timeout

                    if (m_Description.State == OperationState.Transferring)
                    {
                        // we did not terminate for a reason
                        if (bTransferSuccess)
                        {
                            m_Description.State = OperationState.Succeeded;
                            // The device is told the file is complete only after the state has
                            // become Succeeded.
                            SendTransferComplete();
                        }
                        else
                        {
                            m_Description.State = OperationState.Failed_Timeout;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_Description.SetFailed(ex);
            }
        }

        /// <summary>
        /// Clearing m_bMoreToTransfer and setting the event lets the send loop exit at its current
        /// wait rather than after the 2 second timeout. The Failed_Cancelled state stops
        /// TransferData from writing a final result afterwards.
        /// </summary>
        public void CancelOperation()
        {
            lock (m_oLock)
            {
                m_bMoreToTransfer = false;
            }
            m_Description.State = OperationState.Failed_Cancelled;
            m_evtConfirmedReceipt.Set();
        }

        /// <summary>
        /// Accepts a confirmation only for this sender's remote path and the currently expected
        /// start address, so late or duplicate replies for earlier blocks are ignored. On Ok it
        /// advances the address by nBytesReceived and wakes the send loop. Any other result shows
        /// the error text without advancing, and the loop resends the block after its timeout.
        /// </summary>
        internal void ReceivedDataConfirmation(string strPath, long lStartAddress, int nBytesReceived, DFTResultCode Result)
        {
            // Raise events after the lock is released
            long lBytesToConfirm = 0;
            long lTotalBytesToTransfer = 0;
            bool bDisplayError = false;

            lock (m_oLock)
            {
                if (string.Equals(m_strRemoteFilePath, strPath) && (m_lNextAddressToSend == lStartAddress))
                {
                    bool isSuccess = (Result == DFTResultCode.Ok);
                    if (isSuccess)
                    {
                        m_lNextAddressToSend += nBytesReceived;
                        lBytesToConfirm = m_lNextAddressToSend;
                        m_evtConfirmedReceipt.Set();
                        lTotalBytesToTransfer = m_lActualFileSize;
                    }
                    else
                    {
                        bDisplayError = true;
                    }
                }
            }
            // Zero means nothing was accepted; a zero-length Ok confirmation at offset 0 also
            // skips the update.
            if (lBytesToConfirm != 0)
            {
                m_Description.UpdateBytesTransferred(lBytesToConfirm, lTotalBytesToTransfer);
            }
            if (bDisplayError)
            {
                m_ErrorReporter.ShowError(DeviceFileTransferManager.GetDescription(Result));
            }
        }

        bool SendBlock(long lStartAddress, byte[] abyBuffer, int nBytesToSend)
        {
            // Returns true once the device was writeable and the call was issued, whether or not
            // the device later confirms the block.
            return Send((d, dc) => d.SendFileContent(dc, m_strRemoteFilePath, lStartAddress, abyBuffer, nBytesToSend));
        }

        void SendTransferComplete()
        {
            Send((d, dc) => d.TransferComplete(dc, m_strRemoteFilePath));
        }

        /// <summary>
        /// Returns false without invoking any destination when the device is not writeable.
        /// </summary>
        bool Send(Action<IDeviceFileTransferDestination, IDataContext> fnDestination)
        {
            if (m_Device.Writeable)
            {
                m_Device.DataDestinations.Invoke<IDeviceFileTransferDestination>(x => fnDestination(x, m_Device));
                return true;
            }
            return false;
        }
    }


    /// <summary>
    /// This class describes a pending or active file transfer operation
    /// </summary>
    public class OperationDescription
    {
        /// <summary>
        /// Raised outside the lock on state changes, progress updates and failures.
        /// </summary>
        public event EventHandler StateChanged;

        /// <summary>
        /// Tracking bytes transferred and transfer speed
        /// </summary>
        long m_lBytesTransferred;
        readonly object m_oLock = new object();
        /// <summary>
        /// Percentage of the total bytes confirmed so far, 0 to 100.
        /// </summary>
        double m_dProgress; // [%] // Value reached after last block successfully transferred

        OperationState m_State;
        /// <summary>
        /// Set each time State moves into Transferring from another state; EllapsedTransferTime and
        /// RemainingTime measure from it.
        /// </summary>
        DateTime m_dtStartTransfer;

        /// <summary>
        /// Null until SetFailed stores an exception message.
        /// </summary>
        string m_strFailureMessage;

        public OperationDescription(FileOperations op, string strDisplayName, uint uSize)
        {
            Operation = op;
            Name = strDisplayName;
            Size = uSize;
            m_dProgress = 0;
            m_State = OperationState.Pending;
        }

        public FileOperations Operation { get; }
        public string Name { get; }
        public uint Size { get; }
        public double Progress
        {
            get
            {
                lock (m_oLock)
                {
                    return m_dProgress;
                }
            }
        }
        /// <summary>
        /// Returns TimeSpan.MinValue as a no-estimate marker unless the operation is transferring
        /// with more than 5000 bytes confirmed. Otherwise it extrapolates linearly: 20 seconds
        /// elapsed at 25% gives 20 × (100/25 − 1) = 60 seconds left.
        /// </summary>
        public TimeSpan RemainingTime
        {
            get
            {
                lock (m_oLock)
                {
                    if (m_State != OperationState.Transferring)
                    {
                        return TimeSpan.MinValue;
                    }

                    if (m_lBytesTransferred <= 5000)
                    {
                        return TimeSpan.MinValue;
                    }

                    TimeSpan tsSinceStart = DateTime.UtcNow - m_dtStartTransfer;
                    return TimeSpan.FromSeconds(tsSinceStart.TotalSeconds * ((100/m_dProgress) - 1));
                }
            }
        }
        /// <summary>
        /// Progress is the confirmed byte count as a percentage of the total; for example, 30 of 40
        /// bytes gives 75.
        /// </summary>
        public void UpdateBytesTransferred(long lBytesTransferred, long lTotalBytesToTransfer)
        {
            lock (m_oLock)
            {
                m_lBytesTransferred = lBytesTransferred;
                m_dProgress = lBytesTransferred;
                m_dProgress /= lTotalBytesToTransfer;
                m_dProgress *= 100;
            }
            EventHelper.Dispatch(StateChanged, this);
        }
        public OperationState State
        {
            get
            {
                lock (m_oLock)
                {
                    return m_State;
                }
            }
            // StateChanged is raised only when the value actually changes, and only after the lock
            // has been released.
            set
            {
                bool bInvokeEvent;
                lock (m_oLock)
                {
                    // Only a transition into Transferring restarts the clock; setting Transferring
                    // again keeps the original start time.
                    bool bStartTransfer = (m_State != OperationState.Transferring) && (value == OperationState.Transferring);
                    bInvokeEvent = (m_State != value);
                    m_State = value;
                    if (bStartTransfer)
                    {
                        m_dtStartTransfer = DateTime.UtcNow;
                    }
                }
                if (bInvokeEvent)
                {
                    EventHelper.Dispatch(StateChanged, this);
                }
            }
        }
        /// <summary>
        /// Measured from the last entry into Transferring, and it keeps growing after the transfer
        /// has ended.
        /// </summary>
        public TimeSpan EllapsedTransferTime
        {
            get
            {
                lock (m_oLock)
                {
                    return DateTime.UtcNow - m_dtStartTransfer;
                }
            }
        }
        /// <summary>
        /// Succeeded and every Failed_ state count as finished.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                lock (m_oLock)
                {
                    return (m_State != OperationState.Pending) && (m_State != OperationState.Transferring);
                }
            }
        }

        public string ErrorMessage
        {
            get
            {
                lock (m_oLock)
                {
                    return m_strFailureMessage;
                }
            }
        }

        /// <summary>
        /// Writes the state field directly and raises StateChanged unconditionally, unlike the
        /// State setter.
        /// </summary>
        internal void SetFailed(Exception ex)
        {
            lock (m_oLock)
            {
                m_strFailureMessage = ex.Message;
                m_State = OperationState.Failed_General;
            }
            EventHelper.Dispatch(StateChanged, this);
        }
    }
}
