using System;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Indicates a problem with the value
    /// </summary>
    public class ValueException : ApplicationException
    {
        /// <summary>
        /// Creates a new exception to represent an error in data
        /// </summary>
        /// <param name="strMessage">A message describing the error</param>
        public ValueException(string strMessage) : base(strMessage)
        {
        }

        /// <summary>
        /// Creates a new exception to represent an error in data
        /// </summary>
        /// <param name="strMessage">A message describing the error</param>
        /// <param name="Inner">The inner exception</param>
        public ValueException(string strMessage, Exception Inner) : base(strMessage, Inner)
        {
        }
    }

    /// <summary>
    /// Carries the type of the property whose assignment failed. The message is fixed and the cause
    /// is in Inner.
    /// </summary>
    public class InvalidAssignmentException : Exception
    {
        public Type PropertyType { get; }

        public InvalidAssignmentException( Type pt, Exception Inner):base("Invalid assignment", Inner)
        {
            PropertyType = pt;
        }
    }

}
