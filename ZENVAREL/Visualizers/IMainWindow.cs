/*
 * Interfaces for the main window and for visualizer metadata. The window exposes the active
 * visualizer host and events for application activation, deactivation and visualizer changes.
 */
using System.Drawing;
using System;

namespace ZENVAREL.Visualizers
{
    public interface IMainWindow
    {
        IVisualizerHostWindow ActiveVisualizer { get; }
        event EventHandler ActivatedApplication;
        event EventHandler DeactivateApplication;
        event EventHandler ActiveVisualizerChanged;
    }

    public interface IVisualizerInfo
    {
        string Name { get; }
        string Description { get; }
        Image Icon { get; }
        Image Icon48 { get; }
        string CreationId { get; }
        bool HasPolicyData { get; }
        bool Deprecated { get; }
    }
}
