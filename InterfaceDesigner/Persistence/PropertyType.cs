namespace InterfaceDesigner.Persistence
{
    /// <summary>
    /// Tells property entries from event entries; Property is the default value, zero.
    /// </summary>
    public enum PropertyType
    {
        Property,
        Event
    }
}
