/*
 * Event data for a newly created visualizer host window; the constructor rejects null, so Window
 * is never null.
 */
using System;

namespace ZENVAREL.Visualizers
{
    public class NewVisualizerHostEventArgs : EventArgs
    {
        public IVisualizerHostWindow Window { get; }

        public NewVisualizerHostEventArgs(IVisualizerHostWindow w)
        {
            if (w == null)
                throw new ArgumentNullException("w");
            Window = w;
        }
    }
}
