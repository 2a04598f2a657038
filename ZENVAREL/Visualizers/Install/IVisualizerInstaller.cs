/*
 * Declares setting up visualizers from services, with a settable list of categories to include.
 */
using System;
using System.Collections.Generic;

namespace ZENVAREL.Visualizers.Install
{
	public interface IVisualizerInstaller
	{
		IEnumerable<String> CategoriesToInclude { get; set; }

		void SetupVisualizers(IServiceProvider Services);
	}
}
