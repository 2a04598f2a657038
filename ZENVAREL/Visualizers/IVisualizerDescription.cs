/*
 * Declares the metadata of a visualizer type: creation id, name, icon, description, category, menu
 * and deprecation flags, documentation link and singleton flag. It also draws an image at a given
 * size and tests whether a creation id can be shown.
 */
using System;
using System.Drawing;
using ZENVAREL.Factory;

namespace ZENVAREL.Visualizers
{
	public interface IVisualizerDescription
	{
		CreationId CreationId { get; }

		String Name { get; }

		Boolean ShowOnMenus { get; }

		Icon Icon { get; }

		String Description { get; }

		String Category { get; }

		Boolean Deprecated { get; }

		Uri Documentation { get; }

		Image CreateImage(Size szImage);

		Boolean CanVisualize(CreationId Id);

		Boolean Singleton { get; }

		Type VisualizerType { get; }

		TAttribute[] GetCustomAttributes<TAttribute>() where TAttribute : Attribute;
	}
}
