namespace ZENVAREL.Visualizers
{
  using System;
  using ZENVAREL.Factory;

  /// <summary>
  /// Interface for visualizer dockable window objects.
  /// </summary>
  public interface IVisualizerItem
  {
    /// <summary>
    /// Get a <see cref="CreationId"/> that describes what this object visualizes.
    /// </summary>
    CreationId CreationId { get; }

    /// <summary>
    /// Signalled when user has requested a new visualizer of the type of this visualizer.
    /// </summary>
    event EventHandler<VisualizerItemEventArgs> New;

    /// <summary>
    /// Signalled when user has requested opening help for the type of this visualizer.
    /// </summary>
    event EventHandler<VisualizerItemEventArgs> ShowHelp;
  }
}
