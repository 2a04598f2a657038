using System;

namespace IPControlLibrary.Controls.Design
{
    /// <summary>
    /// An attribute that helps determines the name of an element that represents a command
    /// </summary>
    public class CommandNameAttribute : Attribute
    {
        /// <summary>
        /// The user-friendly label for the selected command
        /// </summary>
        public string Label { get; private set; }

        /// <summary>
        /// Builds an attribute that provides a friendlier label for the item that
        /// invokes a command
        /// </summary>
        /// <param name="strLabel">A user-friendly label</param>
        public CommandNameAttribute(string strLabel)
        {
            // The friendly label shown for the command-choosing property.
            Label = strLabel;
        }

        /// <summary>
        /// Whether or not this attribute matches an object
        /// </summary>
        /// <returns>true, if this attribute matches an object</returns>
        public override bool Match(object obj)
        {
            // Always true, so any CommandNameAttribute matches another whatever its Label, unlike
            // the base Match, which compares with Equals.
            return true;
        }
    }
}
