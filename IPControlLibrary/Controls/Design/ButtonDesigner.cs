using System.Windows.Forms.Design;

namespace IPControlLibrary.Controls.Design
{
    /// <summary>
    /// Designer for the panel's buttons. The framework's button designer is internal to
    /// System.Design, so the buttons get the plain control designer's behaviour from this one.
    /// </summary>
    public class ButtonDesigner : ControlDesigner
    {
    }
}
