/*
 * Exception for an x-axis that is not a valid time range, optionally wrapping an inner exception.
 */
namespace ZENVAREL.Visualizers.Exceptions
{
    internal class InvalidAxisRangeException : System.ApplicationException
    {
        public InvalidAxisRangeException() : this(null)
        {            
        }

        public InvalidAxisRangeException(System.Exception exInner) : base("The x-axis is not a valid time range.", exInner)
        {
        }
    }
}
