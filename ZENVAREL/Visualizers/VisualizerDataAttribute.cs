/*
 * Tags a visualizer data class with its data id, which is stored through the CreationIdAttribute
 * base.
 */
using System;
using ZENVAREL.Factory;

namespace ZENVAREL.Visualizers
{
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = false )]
	public class VisualizerDataAttribute : CreationIdAttribute
	{
		public VisualizerDataAttribute( string strDataId )
			: base( strDataId )
		{
		}
	}
}
