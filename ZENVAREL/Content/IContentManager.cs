/*
 * Declares a generic manager of visualizers over content: it lists live visualizers and the ids of
 * deleted ones, deletes, finds or creates by creation id, and resets.
 */
using System;
using System.Collections.Generic;

namespace ZENVAREL.Content
{
	public interface IContentManager<TVisualizerType, TContentType>
		where TVisualizerType : class
		where TContentType : class
	{
		IEnumerable<TVisualizerType> Visualizers { get; }

		IEnumerable<String> DeletedVisualizers { get; }

		void DeleteVisualizer(TVisualizerType Visualizer);

		TVisualizerType GetOrCreateVisualizer(String strCreationId);

		TVisualizerType GetOrCreateVisualizer(String strCreationId, TContentType Content);

		TVisualizerType CreateDefaultVisualizer(TContentType Content);

		void Reset();
	}
}
