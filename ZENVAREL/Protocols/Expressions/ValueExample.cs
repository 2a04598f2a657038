using System;

namespace ZENVAREL.Protocols.Expressions
{
    /// <summary>
    /// Simple class to pair a value example with the type it is represents.
    /// </summary>
    public class ValueExample
    {
        /// <summary>
        /// Create a new value example.
        /// </summary>
        /// <param name="tReturnType">Result type.</param>
        /// <param name="strText">Value text.</param>
        public ValueExample(Type tReturnType, string strText)
        {
            // Both values are stored exactly as passed; a null type or null text is accepted
            // without checks.
            this.ResultType = tReturnType;
            this.Text = strText;
        }

        /// <summary>
        /// Type 
        /// </summary>
        public Type ResultType { get; private set; }
        /// <summary>
        /// Text of this example.
        /// </summary>
        public string Text { get; private set; }
    }
}
