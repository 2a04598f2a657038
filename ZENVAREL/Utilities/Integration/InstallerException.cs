/*
 * Defines the exception the integration installers use for install failures:
 * UploadMonitorInstaller catches it from each monitor during Update and Remove and then throws one
 * combined instance. Each constructor passes its arguments straight to ApplicationException,
 * including the serialization constructor that the Serializable attribute relies on.
 */
using System;
using System.Runtime.Serialization;

namespace ZENVAREL.Utilities.Integration
{
    [Serializable()]
    internal class InstallerException : System.ApplicationException
    {
        /// <summary>
        /// INITIALIZATION
        /// </summary>
        protected InstallerException()
            : base()
        {
        }

        /// <summary>
        /// INITIALIZATION
        /// </summary>
        public InstallerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// INITIALIZATION
        /// </summary>
        public InstallerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// INITIALIZATION
        /// </summary>
        protected InstallerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
