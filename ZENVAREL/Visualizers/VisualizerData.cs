using System.ComponentModel;
using System.Xml;
using ZENVAREL.Persistence;
using ZENVAREL.Project;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Base class for a visualizer's saved state. Subclasses supply XML state, or implement
	/// IPackagePersistence to take over both save and load.
	/// </summary>
	public abstract class VisualizerData : Component, IProjectItemData, IXmlDataSerializer
	{
		#region IProjectItemData

		public abstract string DataId { get; }

		public abstract void SaveState( XmlWriter xmlContainer, bool bTemplate );

		public abstract void LoadState( XmlNode xnContainer );
		#endregion

		protected VisualizerData()
		{
		}

		#region IXmlDataSerializer

		public virtual void Save( IStoreWriter Destination )
		{
			// Nothing is written when the destination is not saving the project configuration.
			if( Destination.SaveProjectConfiguration )
			{
				// Allow the visualizer Data to control how it saves its data if it wants
				if( this is IPackagePersistence p )
					p.SaveState( Destination );
				else
					SaveState( Destination.Default, Destination.SavingTemplate );
			}
		}

		public virtual void Load( IStoreReader Source )
		{
			// Allow the visualizer Data to control how it saves its data if it wants
			if( this is IPackagePersistence p )
				p.LoadState( Source );
			else
			{
				// The whole default store is parsed, and only its root element is passed on.
				XmlDocument D = Source.DefaultAsXmlDocument;
				LoadState( D.DocumentElement );
			}
		}
		#endregion
	}
}
