using System;

namespace ZENVAREL.ServicesModel.Plugins
{
    /// <summary>
    /// A plugin attribute indicates that the class is to be registered by the
    /// plugin manager, which pulls both plugin- and interface-specific constructor
    /// information from this attribute. Plugins can implement more than one interface
    /// and multiple plugin attributes can be provided in such a case - one with the
    /// name of the interface as the type for the above attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public class PluginAttribute : Attribute
    {
        /// <summary>
        /// Identify an action during startup to activate the plugin. If this is null, it is
        /// assumed that the plugin will be flagged for startup using a IPlugIn
        /// defined property.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Allows a plugin to be deactivated programmatically. Defaults to "true", noting that it
        /// is active and ready for use.
        /// </summary>
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Suggested values for Id that name the startup phase at which a plugin is activated.
        /// </summary>
        public const string AtStartup = nameof(AtStartup);
        public const string AfterApplicationServices = nameof(AfterApplicationServices);
        public const string AfterUIInitialized = nameof(AfterUIInitialized);

        /// <summary>
        /// With no Id given, the attribute names no startup phase.
        /// </summary>
        public PluginAttribute(string Id = default)
        {
            this.Id = Id;
        }
    }
}
