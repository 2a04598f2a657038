/*
 * Declares a window component hosting one settable visualizer, tied to its window manager, with
 * form closing events, activation and closing.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
	public interface IVisualizerHostWindow : IComponent
	{
		IVisualizerHostWindowManager WindowManager { get; }

		IVisualizerInstance Visualizer { get; set; }

		event FormClosingEventHandler FormClosing;

		event FormClosedEventHandler FormClosed;

		void Activate();

		void Close();
	}
}
