using System;

namespace ZENVAREL.Visualizers
{

	// Used to support visulaizer discovery and registration and 
	// provide information about the visualizer to the shell

	[AttributeUsage( AttributeTargets.Class, AllowMultiple = false )]
	public class SerialVisualizerAttribute : Attribute
	{
		/// <summary>
		/// Only Name, CreationId, IconResource and ResourceBaseName are set by the constructor. The
		/// others stay null until set through named arguments.
		/// </summary>
		private string m_strName;
		private string m_strCreationId;
		private string m_strIconResource;
		private string m_strResourceBaseName;
		private string m_strLargeIconResource;
		string m_strDescription;

		public SerialVisualizerAttribute( string strName, string strCreationId, string strIconResource, string strResourceBaseName )
		{
			m_strName = strName;
			m_strCreationId = strCreationId;
			m_strIconResource = strIconResource;
			m_strResourceBaseName = strResourceBaseName;
		}

		// This name appears on menus and toolbars
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		//The Id used to create a visualizer instance.It is also persisted into the chart template
		public string CreationId
		{
			get { return m_strCreationId; }
			set { m_strCreationId = value; }
		}

		// Policy support to prevent old visuals from being displayed in the add visuals menus
		public bool Deprecate
		{
			get;
			set;
		}

		// This can be a file path, resource id or assembly qualifies string
		public string IconResource
		{
			get { return m_strIconResource; }
			set { m_strIconResource = value; }
		}

		// This can be a file path, resource id or assembly qualifies string
		public string ResourceBaseName
		{
			get { return m_strResourceBaseName; }
			set { m_strResourceBaseName = value; }
		}

		// This can be a file path, resource id or assembly qualifies string
		public string LargeIconResource
		{
			get
			{
				if( !string.IsNullOrEmpty( m_strLargeIconResource ) )
					return m_strLargeIconResource;
				return m_strIconResource;
			}
			set { m_strLargeIconResource = value; }
		}

		public string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}
	}
}
