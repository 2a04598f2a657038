/*
 * Wraps a file descriptor from libc open as a blocking Stream, using read, write, poll and close.
 * The constructor opens the path. Read first polls for input for at most ReadTimeout milliseconds
 * and then reads once. Write loops until every byte has gone, and Dispose closes the descriptor
 * only once. Length, Position, Seek and SetLength throw NotSupportedException.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ZENVAREL.SerialEngine.Xbee
{
    /// <summary>
    /// A pseudo-terminal (such as one socat makes for a device stand-in) opened as a serial port
    /// on Linux/Mono, whose SerialPort can't open one: it sets the DTR line, which a pseudo-terminal
    /// lacks (ENOTTY, mono/mono#21203). The terminal's line settings are left as they are; reads
    /// wait up to ReadTimeout and then throw TimeoutException, as a SerialPort's do.
    /// </summary>
    internal class PseudoTerminalStream : Stream
    {
        /// <summary>
        /// O_NOCTTY keeps the opened terminal from becoming the process's controlling terminal.
        /// </summary>
        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        /// <summary>
        /// Laid out like the C pollfd struct, in this order: descriptor, requested events, returned
        /// events.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int open(string strPath, int nFlags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] abyBuffer, IntPtr nCount);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] abyBuffer, IntPtr nCount);
        /// <summary>
        /// nTimeout is in milliseconds, and a negative value waits without limit.
        /// </summary>
        [DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] PollFd[] Fds, uint nFds, int nTimeout);

        /// <summary>
        /// Set to -1 once closed, so a second Dispose doesn't close the descriptor again.
        /// </summary>
        private int m_fd;

        public PseudoTerminalStream(string strPath)
        {
            m_fd = open(strPath, O_RDWR | O_NOCTTY);
            if (m_fd < 0)
                throw new IOException(string.Format("Can't open {0} (error {1})", strPath, Marshal.GetLastWin32Error()));
        }

        public override int ReadTimeout { get; set; } = 100;

        public override bool CanTimeout => true;
        public override bool CanRead => true;
        public override bool CanWrite => true;
        public override bool CanSeek => false;

        public override int Read(byte[] abyBuffer, int nOffset, int nCount)
        {
            var Fds = new[] { new PollFd { fd = m_fd, events = POLLIN } };
            // Zero means the wait ran out and a negative value means poll failed; both come out as
            // TimeoutException.
            if (poll(Fds, 1, ReadTimeout) <= 0)
                throw new TimeoutException();
            // Reads into a scratch buffer because the native read takes no offset, then copies the
            // bytes to abyBuffer at nOffset.
            var abyRead = new byte[nCount];
            int nRead = (int)read(m_fd, abyRead, (IntPtr)nCount);
            // Ready but nothing to read: the other end has closed.
            if (nRead <= 0)
                throw new IOException(string.Format("Read failed (error {0})", Marshal.GetLastWin32Error()));
            Array.Copy(abyRead, 0, abyBuffer, nOffset, nRead);
            return nRead;
        }

        public override void Write(byte[] abyBuffer, int nOffset, int nCount)
        {
            // A write may accept fewer bytes than asked, so the loop copies the unwritten rest and
            // writes again. For example, with nCount 10 and a first write of 6, the next pass
            // writes the last 4.
            for (int nWritten = 0; nWritten < nCount;)
            {
                var abyWrite = new byte[nCount - nWritten];
                Array.Copy(abyBuffer, nOffset + nWritten, abyWrite, 0, abyWrite.Length);
                int n = (int)write(m_fd, abyWrite, (IntPtr)abyWrite.Length);
                if (n < 0)
                    throw new IOException(string.Format("Write failed (error {0})", Marshal.GetLastWin32Error()));
                nWritten += n;
            }
        }

        protected override void Dispose(bool bDisposing)
        {
            if (m_fd >= 0)
            {
                close(m_fd);
                m_fd = -1;
            }
            base.Dispose(bDisposing);
        }

        public override void Flush() { }
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override long Seek(long lOffset, SeekOrigin Origin) => throw new NotSupportedException();
        public override void SetLength(long lLength) => throw new NotSupportedException();
    }
}
