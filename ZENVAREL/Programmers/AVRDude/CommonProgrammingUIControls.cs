/*
 * Groups the shared Windows Forms controls of a programmer panel into one object of settable
 * properties with no logic, which CommonProgrammingUIManager takes in its constructor; none of
 * these properties is checked for null here.
 */
using System.ComponentModel;
using System.Windows.Forms;
using UploadManager;

namespace ZENVAREL.Programmers.AVRDude
{
    /// <summary>
    /// Common UI controls used among the programmers.
    /// </summary>
    public class CommonProgrammingUIControls
    #pragma warning disable 1591
    {
        public TextBox LogContent { get; set; }
        public Controls.ProgressBarEx ProgressBar { get; set; }
        public ccProgrammerSelector ProgrammerSelection { get; set; }
        public TextBox Description { get; set; }
        public Button DeleteButton { get; set; }
        public CheckBox Lock { get; set; }
        public CheckBox Verify { get; set; }
        public Button ShowLogOutput { get; set; }
        public Button ProgramButton { get; set; }
        /// <summary>
        /// Holds plain text rather than a control, kept beside the program button.
        /// </summary>
        public string DefaultProgramButtonText { get; set; }
    #pragma warning restore 1591
    }
}
