/*
 * Exception for a file reported as lacking a valid signature, with the path in both the message
 * and FilePath.
 */
using System;

namespace ZENVAREL.Project
{
    public class InvalidSignatureException : ApplicationException
    {
        public string FilePath { get; private set; }

        public InvalidSignatureException(string strFilePath) : base("The file " + strFilePath + " does not have a valid signature")
        {
            FilePath = strFilePath;
        }
    }
}
