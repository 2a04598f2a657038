/*
 * Groups the controls of a programming panel so they can be passed as one object: the log and
 * progress outputs, the programmer selector, the description, the lock and verify options, and the
 * action buttons.
 */
using System.Windows.Forms;
using ZENVAREL.Controls;

namespace ZENVAREL.Programmers
{
	public class CommonProgrammingUIControls
	{
		public TextBox LogContent { get; set; }
		public ProgressBarEx ProgressBar { get; set; }
		public ccProgrammerSelector ProgrammerSelection { get; set; }

		public TextBox Description { get; set; }
		public Button DeleteButton { get; set; }

		public CheckBox Lock { get; set; }
		public CheckBox Verify { get; set; }
		public Button ShowLogOutput { get; set; }

		public Button ProgramButton { get; set; }
		public string DefaultProgramButtonText { get; set; }
	}
}
