/*
 * Runs file transfers with a serial-connected device: it keeps a cache of files the device reports
 * and a queue of file operations that a background worker thread runs one at a time. Queuing
 * operations signals the worker, which takes the first pending operation, records it as the
 * current operation and runs it until it finishes or quit is signalled. Replies from the device
 * arrive through the IDeviceFileTransfer callbacks, which find the current operation by its type
 * and hand the reply to it. One lock guards the stream, the file cache, the operation list and the
 * current operation, and events are raised only after that lock is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ZENVAREL.Communications
{
	using Protocols;
	using ZENVAREL.Controls;
	using ZENVAREL.SerialEngine;

	internal class DeviceFileTransferManager : IDeviceFileTransfer, IDisposable
	{
		public const string DiagnosticsChannel = "DFT";

		private bool m_bDisposed;
		private readonly object m_oLock = new object();
		private readonly Thread m_thBackground;
		private readonly List<RemoteFile> m_RemoteFiles = new List<RemoteFile>();
		private readonly List<IFileOperation> m_RemoteFileOperations = new List<IFileOperation>();
		/// <summary>
		/// The operation the worker is running, or null when idle; set only by GetNextOperation and
		/// read by the device callbacks to route replies.
		/// </summary>
		private IFileOperation m_CurrentOperation;

		/// <summary>
		/// Auto-reset, so one Set wakes the worker once, and that single wakeup drains every
		/// pending operation.
		/// </summary>
		private readonly AutoResetEvent m_evtProcessQueue = new AutoResetEvent(false);
		/// <summary>
		/// Set by Dispose; also passed to each running operation so it can stop a transfer
		/// part-way.
		/// </summary>
		private readonly ManualResetEvent m_evtQuit = new ManualResetEvent(false);
		private SerialSource m_DeviceStream;
		private readonly IErrorReporter m_ErrorReporter;

		public DeviceFileTransferManager(IErrorReporter ErrorReporter)
		{
			m_ErrorReporter = ErrorReporter ?? throw new ArgumentNullException(nameof(ErrorReporter));
			// The worker starts at construction, and being a background thread it does not keep
			// the process alive.
			m_thBackground = new Thread(WorkerThread) { IsBackground = true, Name = "DeviceFileTransferWorker" };
			m_thBackground.Start();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_bDisposed)
			{
				if (disposing)
				{
					// Quit must be signalled and the worker joined before the events are disposed,
					// because the worker waits on both of them.
					m_evtQuit.Set();
					m_thBackground.Join();
					m_evtQuit.Dispose();
					m_evtProcessQueue.Dispose();
				}

				m_bDisposed = true;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public SerialSource DeviceStream
		{
			get
			{
				lock (m_oLock)
					return m_DeviceStream;
			}
			set
			{
				bool bUpdate = false;

				lock (m_oLock)
				{
					// Assigning the same stream does nothing and raises no event.
					if (m_DeviceStream != value)
					{
						if (m_DeviceStream != null)
						{
							m_DeviceStream.DataDestinations.RemoveAllInterfaces(this);
							m_DeviceStream = null;
						}

						bUpdate = true;

						m_DeviceStream = value;
						// The cached listing belonged to the previous device, so it is dropped
						// whenever the stream changes, including when it is set to null.
						m_RemoteFiles.Clear();

						if (m_DeviceStream != null)
							m_DeviceStream.DataDestinations.Register<IDeviceFileTransfer>(this, null);
					}
				}

				if (bUpdate)
					EventHelper.Dispatch(RemoteFilesUpdated, this);
			}
		}

		public event EventHandler RemoteFilesUpdated;
		public event EventHandler<RemoteFileEventArgs> RemoteFileDiscovered;
		public event EventHandler<RemoteFileEventArgs> RemoteFileRemoved;

		public event EventHandler<RemoteOperationEventArgs> NewRemoteOperation;
		public event EventHandler<RemoteOperationsEventArgs> RemovedRemoteOperations;
		public event EventHandler<RemoteOperationEventArgs> FileOperationCompleted;

		public IReadOnlyCollection<RemoteFile> Files
		{
			get
			{
				lock (m_oLock)
					return new List<RemoteFile>(m_RemoteFiles);
			}
		}

		public void RequestRemoteFilesList()
		{
			// The cache is emptied first so the listing is rebuilt from the ReceivedFileInfo
			// replies; if no writeable device is attached, the request is silently skipped.
			ClearRemoteFileList();
			Send((x, dc) => x.RequestFileList(dc));
		}

		public bool RemoteFileExists(string strRemotePath)
		{
			lock (m_oLock)
				return m_RemoteFiles.FirstOrDefault(x => string.Equals(x.Name, strRemotePath, StringComparison.Ordinal)) != null;
		}

		public void QueueFileOperations(IEnumerable<IFileOperation> NewOperations)
		{
			bool bQueued = false;

			foreach (IFileOperation fo in NewOperations)
			{
				lock (m_oLock)
					m_RemoteFileOperations.Add(fo);

				EventHelper.Dispatch(NewRemoteOperation, this, () => new RemoteOperationEventArgs(fo.Description));
				bQueued = true;
			}

			// The worker is signalled once after the whole batch, and not at all when the sequence
			// is empty.
			if (bQueued)
				m_evtProcessQueue.Set();
		}

		internal void Remove(IEnumerable<OperationDescription> ToRemove)
		{
			// The query is deferred, so it is evaluated inside the lock in ClearOperations.
			ClearOperations(m_RemoteFileOperations.Where(x => ToRemove.Contains(x.Description)));
		}

		public void ClearCompletedOperations()
		{
			ClearOperations(m_RemoteFileOperations.Where(fo => fo.Description.IsFinished));
		}

		public void ClearAllOperations()
		{
			ClearOperations(m_RemoteFileOperations);
		}

		public void CancelCurrentOperation()
		{
			IFileOperation op;

			lock (m_oLock)
				op = m_CurrentOperation;

			op?.CancelOperation();
		}

		private void ClearOperations(IEnumerable<IFileOperation> Operations)
		{
			List<IFileOperation> RemovedOperations = new List<IFileOperation>();
			bool bCurrentOperationClear = false;

			lock (m_oLock)
			{
				// The query is copied before anything is removed. ClearAllOperations passes the
				// list itself, and removing items while enumerating it would throw.
				RemovedOperations = new List<IFileOperation>(Operations);

				foreach (IFileOperation fo in RemovedOperations)
					m_RemoteFileOperations.Remove(fo);

				bCurrentOperationClear = bCurrentOperationClear || RemovedOperations.FirstOrDefault(x => x == m_CurrentOperation) != null;
			}

			// Cancellation happens after the lock is released. The RemovedRemoteOperations event
			// is raised even when nothing matched.
			if (bCurrentOperationClear)
				CancelCurrentOperation();

			EventHelper.Dispatch(RemovedRemoteOperations, this, () => new RemoteOperationsEventArgs(RemovedOperations.Select(x => x.Description).ToList()));
		}

		private void ClearRemoteFileList()
		{
			lock (m_oLock)
				m_RemoteFiles.Clear();

			EventHelper.Dispatch(RemoteFilesUpdated, this);
		}

		private void Send(Action<IDeviceFileTransferDestination, IDataContext> fnDestination)
		{
			IDataContext Device = DeviceStream?.DefaultDataContext;

			// The device context is passed along with the call so the destination writes its
			// request to that context.
			if (Device != null && Device.Writeable)
				Device.DataDestinations.Invoke<IDeviceFileTransferDestination>(x => fnDestination(x, Device));
		}

		#region DFTDestination

		void IDeviceFileTransfer.ReceivedFileInfo(string strPath, uint uFileSize, DateTime dtLastModified)
		{
			RemoteFile rf = new RemoteFile(strPath, uFileSize, dtLastModified);
			bool bRaiseEvent = false;

			lock (m_oLock)
			{
				// Repeated reports for the same path are ignored, so RemoteFileDiscovered fires
				// once per new file.
				if (!RemoteFileExists(rf.Path))
				{
					m_RemoteFiles.Add(rf);
					bRaiseEvent = true;
				}
			}

			if (bRaiseEvent)
				EventHelper.Dispatch(RemoteFileDiscovered, this, () => new RemoteFileEventArgs(rf));
		}

		void IDeviceFileTransfer.ReceivedFileData(string strPath, uint uFirstByte, byte[] abyData, bool bMoreToCome)
		{
			FileReceiver Recv;

			lock (m_oLock)
				Recv = m_CurrentOperation as FileReceiver;

			// Data is dropped unless a receive is running and it is for the same device path.
			if (Recv != null && string.Equals(Recv.DevicePath, strPath, StringComparison.Ordinal))
				Recv.ReceivedData(uFirstByte, abyData, bMoreToCome);
		}

		void IDeviceFileTransfer.ReceivedFileDataError(string strPath, uint uFirstByte, DFTResultCode result)
		{
			FileReceiver Receiver;

			lock (m_oLock)
				Receiver = m_CurrentOperation as FileReceiver;

			// Errors are forwarded without a path check; the receiver is given the path to decide.
			Receiver?.ReceivedDataError(strPath, uFirstByte, result);
		}

		void IDeviceFileTransfer.ReceivedDeleteFileResult(string strPath, bool bSuccess)
		{
			FileDeleter DeleteOperation;

			lock (m_oLock)
				DeleteOperation = m_CurrentOperation as FileDeleter;

			if (DeleteOperation != null)
			{
				// The delete operation is told the result either way, but the cached file is
				// removed only on success.
				DeleteOperation.ReceivedResult(strPath, bSuccess);

				if (bSuccess)
				{
					lock (m_oLock)
						m_RemoteFiles.Remove(DeleteOperation.RemoteFile);

					EventHelper.Dispatch(RemoteFileRemoved, this, () => new RemoteFileEventArgs(DeleteOperation.RemoteFile));
				}
			}
		}

		void IDeviceFileTransfer.ReceivedDeleteAllFilesResult(int nRequestId, bool bSuccess)
		{
			DeleteAllDeviceFiles DeleteAll;

			lock (m_oLock)
				DeleteAll = m_CurrentOperation as DeleteAllDeviceFiles;

			if (DeleteAll != null)
			{
				DeleteAll.ReceivedResult(nRequestId);
				// After a delete-all, the whole listing is requested again rather than cached
				// entries being removed one by one.
				RequestRemoteFilesList();
			}
		}

		void IDeviceFileTransfer.ReceivedDataConfirmation(string strPath, long lStartAddress, int nBytesReceived, DFTResultCode Result)
		{
			RemoteFile rfNew = null;
			FileSender Sender;

			lock (m_oLock)
			{
				Sender = m_CurrentOperation as FileSender;

				// In some cases the remote FileInfo packet is lost. Assume if we received data the file must exist
				if (!RemoteFileExists(strPath))
				{
					// The placeholder has size 0 and the local current time, because no real file
					// info was received.
					rfNew = new RemoteFile(strPath, 0, DateTime.Now);
					m_RemoteFiles.Add(rfNew);
				}
			}


			// The confirmation goes to the running send operation whether or not the file was just
			// added to the cache.
			if (Sender != null)
				Sender.ReceivedDataConfirmation(strPath, lStartAddress, nBytesReceived, Result);

			if (rfNew != null)
				EventHelper.Dispatch(RemoteFileDiscovered, this, () => new RemoteFileEventArgs(rfNew));
		}

		void IDeviceFileTransfer.ReceivedErrorResult(DFTResultCode Result)
		{
			m_ErrorReporter.ShowError(GetDescription(Result));
		}

		#endregion

		private void WorkerThread()
		{
			WaitHandle[] Wait = new WaitHandle[]
			{
				m_evtQuit,
				m_evtProcessQueue
			};

			// WaitAny returns 0 for quit, which ends the loop; a return of 1 means operations were
			// queued. For example, queuing three operations gives one wakeup, and the inner loop
			// runs all three.
			while (WaitHandle.WaitAny(Wait) != 0)
			{
				// Process operations
				IFileOperation op = GetNextOperation();

				// Quit is checked between operations, so a quit stops the queue after the current
				// transfer returns.
				while (op != null && !m_evtQuit.WaitOne(0))
				{
					op.TransferData(m_evtQuit);
					EventHelper.Dispatch(FileOperationCompleted, this, () => new RemoteOperationEventArgs(op.Description));

					if (op.Description.Operation == FileOperations.ReceiveFromDevice)
						RequestRemoteFilesList();

					op = GetNextOperation();
				}
			}
		}

		private IFileOperation GetNextOperation()
		{
			lock (m_oLock)
			{
				// Finished operations stay in the list until they are cleared, so only pending
				// ones are chosen. When none are left, the current operation becomes null, and
				// callbacks then have nothing to route to.
				IFileOperation o = m_RemoteFileOperations.FirstOrDefault(x => x.Description.State == OperationState.Pending);
				m_CurrentOperation = o;
				return o;
			}
		}

		public static string GetDescription(DFTResultCode rc)
		{
			switch (rc)
			{
				case DFTResultCode.BadChecksum: return "Checksums don't match";
				case DFTResultCode.BadData: return "Invalid base-64 data";
				case DFTResultCode.Ok: return "Ok";
				case DFTResultCode.UnknownCommand: return "Unknown command";
				case DFTResultCode.BadRoot: return "Invalid or missing root directory";
				case DFTResultCode.SeekFailed: return "Unable to move the file position. File may be too small";
				case DFTResultCode.FileOpenFailed: return "Unable to open file. Does it exist?";
				case DFTResultCode.BadDataBlockAddress: return "Invalid data block address";
				case DFTResultCode.PathTooLong: return "Combining root and file paths produced a path that was too long";
				case DFTResultCode.FileDeleteDisabled: return "Deleting files is disabled on the device";
				case DFTResultCode.DeleteAllDisabled: return "Deleting all files is disabled on the device";
				case DFTResultCode.DeleteFileFailed: return "Unable to delete the file";
				case DFTResultCode.SDMountFailed: return "Could not mount the SD card. Check the SD card is properly installed.";
				case DFTResultCode.SDCardMissing: return "SD card not detected. Check the card is properly installed and formatted.";
				case DFTResultCode.ProtocolError: return "Invalid message format.";
			}

			// Any code not listed above gets this generic message.
			return "An unknown error occured. Check for a new version";
		}
	}
}
