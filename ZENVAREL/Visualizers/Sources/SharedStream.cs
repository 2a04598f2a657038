/*
 * Replays a file on a background thread as if its bytes were arriving over a serial link. The
 * worker reads one block at a time, hands each block to the processor, then waits long enough that
 * output runs at roughly the configured bits-per-second rate. Callers construct it, call Start to
 * launch the worker, and call Stop or Dispose to end it. One lock guards the file stream and the
 * settings, so UI code can read Length or move Position while the worker is between reads. At end
 * of file the worker rewinds when Loop is set; otherwise it polls every 100 ms until Position
 * moves or it is stopped.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

using ZENVAREL.Persistence;
using ZENVAREL.Protocols;

namespace ZENVAREL.Visualizers.Sources
{
	class SharedStream: IDisposable
	{
        private readonly Stream m_Stream;
        /// <summary>
        /// Stop sets this event. The worker's wait on it also serves as its per-block sleep, so
        /// signalling it ends the loop without waiting out the current delay.
        /// </summary>
        private readonly ManualResetEvent m_evtAbort = new ManualResetEvent(false);
        private readonly IRawDataProcessor m_Processor;
        private readonly Thread m_Worker;
		/// <summary>
		/// Every stream access and locked setting change takes this lock, so a read, seek or length
		/// query from one thread never interleaves with another.
		/// </summary>
		private readonly object m_oLock = new Object();
        private int m_nBlockSize;
        private bool m_bLoop;
        private bool m_bLineMode;
        private int m_nDataRate = 9600;

        public SharedStream(String strPath, int nBlockSize, int nDataRate, IRawDataProcessor Processor)
        {
            m_Processor = Processor ?? throw new ArgumentNullException(nameof(Processor));
            m_Stream = new FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.Read);
			// A block size of zero or less falls back to 20 bytes. The file is opened with shared
			// read access, so other readers can open it at the same time. The worker thread is
			// created here but only runs once Start is called.
			m_nBlockSize = nBlockSize > 0 ? nBlockSize : 20;
			m_nDataRate = nDataRate;
			m_Worker = new Thread(SendFileContent);
		}

		public void Start()
		{
			m_Worker.Start();
		}

		public void Dispose()
		{
			Stop();
			m_Stream.Close();
			m_evtAbort.Dispose();
			m_Stream.Dispose();
		}

		public void Stop()
		{
			m_evtAbort.Set();
			// Waits at most 500 ms for the worker to leave its loop before returning.
			m_Worker.Join(500);
		}

		public long Position
		{
			get
			{
                lock (m_oLock)
                {
                    return m_Stream.Position;
                }
			}

			set
			{
				lock (m_oLock)
                {
                    // Seeks only when the requested position differs from the current one.
                    if (m_Stream.Position != value)
                    {
                        m_Stream.Seek(value, SeekOrigin.Begin);
                    }
                }
			}
		}

		public long Length
		{
			get
			{
				lock (m_oLock)
				{
					return m_Stream.Length;
				}
			}
		}

		public int BlockSize
		{
			get { return m_nBlockSize; }
			set { m_nBlockSize = value; }
		}

		public bool Loop
		{
			get
			{
				lock (m_oLock)
				{
					return m_bLoop;
				}
			}
			set
			{
				lock (m_oLock)
				{
					m_bLoop = value;
				}
			}
		}

        public bool LineMode
        {
            get
            {
                lock (m_oLock)
                {
                    return m_bLineMode;
                }
            }
            set
            {
                lock (m_oLock)
                {
                    m_bLineMode = value;
                }
            }
        }

        public int ApproximateBaudRate
        {
            get { return m_nDataRate; }

            set
            {
                if (m_nDataRate != value)
                {
                    lock (m_oLock)
                    {
                        m_nDataRate = value;
                    }
                }
            }
        }

        void SendFileContent(Object oData)
        {
            int nDelay;
            do
            {
                int nRead;
                byte[] objBuffer;
                lock (m_oLock)
                {
                    objBuffer = new byte[m_nBlockSize];
                    nRead = m_Stream.Read(objBuffer, 0, objBuffer.Length);
                    // This is the delay in milliseconds for one block at m_nDataRate bits per
                    // second, computed from the configured block size rather than the bytes read.
                    // For example, 20 bytes at 9600 gives 160000 / 9600 = 16 ms after integer
                    // division.
                    nDelay = 1000 * m_nBlockSize * 8 / m_nDataRate;
                }

                if (nRead > 0)
                {
                    // A short read is trimmed so the processor receives only the bytes actually
                    // read; 7 bytes left under a 20-byte block yields a 7-byte array.
                    if (objBuffer.Length != nRead)
                    {
                        objBuffer = objBuffer.Take(nRead).ToArray();
                    }
                    m_Processor.Process(objBuffer);
                }
                else
                {
                    if (m_bLoop)
                    {
                        m_Stream.Seek(0, SeekOrigin.Begin);　// seek to beginning.
                    }
                    else
                    {
                        // Past the end without looping, the worker polls every 100 ms so that a
                        // later seek or a change to Loop resumes output promptly.
                        nDelay = 100;
                    }
                }
            } while (! m_evtAbort.WaitOne(nDelay)); // Sleep 
        }

	}
}
