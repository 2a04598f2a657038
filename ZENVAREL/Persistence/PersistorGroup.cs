/*
 * Orders persistors into four groups; the later names are aliases sharing those values.
 */
namespace ZENVAREL.Persistence
{
	public enum PersistorGroup
	{
		Services = 0,
		Components = 1,
		Visualizers = 2,
		WindowLayout = 3,
		AppState = Services,
		Content = Components,
		Storage = Components,
		Layout = WindowLayout,
	}
}
