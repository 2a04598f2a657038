/*
 * Declares the component that owns visualizer host windows: it tracks the active one with a change
 * event, opens new or content-bound visualizers, activates the first by creation id, and closes
 * them all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using ZENVAREL.Persistence;

namespace ZENVAREL.Visualizers
{
	public interface IVisualizerHostWindowManager : IComponent
	{
		IVisualizerHostWindow ActiveVisualizer { get; }

		event EventHandler ActiveVisualizerChanged;

		IVisualizerHostWindow NewHostedVisualizer(String strCreationId);

		IVisualizerHostWindow Visualize(IContent Content);

		IVisualizerHostWindow ActivateFirstVisualizer(String strCreationId);
	
		IEnumerable<IVisualizerHostWindow> VisualizerHosts { get; }
		IEnumerable<IVisualizerInstance> HostedVisualizers { get; }
		
		void Save(XmlWriter xwLayout);
		/// <summary>
		/// Layout is written to XML by Save and read back by Load, which also takes the catalog
		/// named for visualizer data.
		/// </summary>
		void Load(XmlNode xnLayoutData, Catalog VisualizerContainer);

		Boolean UserCanCloseVisualizers { get; }

		void CloseAll();
	}
}
