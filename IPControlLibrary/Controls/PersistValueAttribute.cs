using System;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Indicates whether a component value property is persisted
    /// </summary>
    public class PersistValueAttribute : Attribute
    {
        /// <summary>
        /// Controls what gets written out in the project file for a single valued component
        /// </summary>
        public enum PersistenceVisibility
        {
            /// <summary>
            /// The value won't be persisted in the project file
            /// </summary>
            Hidden,
            /// <summary>
            /// Allow the content separate from the value
            /// </summary>
            Content,
            /// <summary>
            /// The value and content should be persisted in the project file
            /// </summary>
            Value
        }

        /// <summary>
        /// The visibility of the content
        /// </summary>
        public PersistenceVisibility Visibility { get; private set; }

        /// <summary>
        /// Creates a persist value attribute saying that this property needs to be re-instated from the project file
        /// </summary>
        public PersistValueAttribute()
        {
            // The parameterless form marks the property for full persistence, both value and
            // content.
            Visibility = PersistenceVisibility.Value;
        }

        /// <summary>
        /// Provides the default value for this attribute as defined in its class declaration
        /// </summary>
        /// <returns>The default value for this attribute</returns>
        static PersistValueAttribute Default()
        {
            return new PersistValueAttribute();
        }


        /// <summary>
        /// Creates a persist value attribute that has a custom persist visibility (Content/Value/Hidden)
        /// </summary>
        public PersistValueAttribute(PersistenceVisibility Visibility)
        {
            // NumberUpDownValue uses Hidden on its double and integer views, which read the same
            // control value as DecimalValue.
            this.Visibility = Visibility;
        }
    }
}
