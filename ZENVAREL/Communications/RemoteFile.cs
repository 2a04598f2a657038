/*
 * Describes a file on the device with fixed path, size and modification time, and wraps one file,
 * one operation description or a read-only collection of descriptions as event arguments.
 */
using System;

namespace ZENVAREL.Communications
{
    public class RemoteFile
    {
        /// <summary>
        /// A null, empty or whitespace-only path throws ArgumentNullException.
        /// </summary>
        public RemoteFile(string strPath, uint uSize, DateTime dtModified)
        {
            if (string.IsNullOrWhiteSpace(strPath))
                throw new ArgumentNullException("strPath");

            this.Path = strPath;
            this.Size = uSize;
            this.LastModified = dtModified;
            // Only one leading slash is removed for Name: "/a.wav" gives "a.wav", while "//a.wav"
            // gives "/a.wav".
            if (strPath.StartsWith("/"))
            {
                this.Name = strPath.Substring(1);
            }
            else
            {
                this.Name = strPath;
            }
        }

        public string Name { get; }
        public string Path { get; }
        public uint Size { get; }
        public DateTime LastModified { get; }
    }
    /// <summary>
    /// Each wrapper rejects a null argument, so handlers can rely on its property being non-null.
    /// </summary>
    public class RemoteFileEventArgs : EventArgs
    {
        public RemoteFile File { get; }

        public RemoteFileEventArgs(RemoteFile rf)
        {
            this.File = rf ?? throw new ArgumentNullException("rf");
        }
    }

    public class RemoteOperationEventArgs : EventArgs
    {
        public OperationDescription Description { get; }
        public RemoteOperationEventArgs(OperationDescription op)
        {
            this.Description = op ?? throw new ArgumentNullException("op");
        }
    }

    public class RemoteOperationsEventArgs : EventArgs
    {
        public System.Collections.Generic.IReadOnlyCollection<OperationDescription> Descriptions { get; }
        public RemoteOperationsEventArgs(System.Collections.Generic.IReadOnlyCollection<OperationDescription> d)
        {
            this.Descriptions = d ?? throw new ArgumentNullException("d");
        }
    }
}
