namespace IPControlLibrary
{
    public static class AttributeExtensions
    {
        /// <summary>
        /// The component's display name, from its DisplayName attribute or else its type name.
        /// </summary>
        public static string GetDisplayName(this object c, bool bDefaultToTypeName) => global::AttributeExtensions.GetDisplayName(c, bDefaultToTypeName);
    }
}
