/*
 * Exposes a radio button's checked state as a named value in two forms. The bool Checked is the
 * user-facing value, and CheckedAsByte is a hidden persisted byte that maps true to 1 and false to
 * 0.
 */
namespace IPControlLibrary.Controls
{
  using ZENVAREL.Protocols.Expressions;
  using System.ComponentModel;
  using System.Windows.Forms;

  [DefaultProperty("Checked")]
  internal class IPRadioButtonValue : TextValue, INamedValues
  {
    private readonly RadioButton m_Control;

    public IPRadioButtonValue(RadioButton Control) : base(Control, typeof(IPRadioButtonValue))
    {
      // Save the control we are grabbing our values from
      if (Control == null)
      {
        throw new System.ArgumentNullException("Control");
      }
      m_Control = Control;
    }

    [UserValue()]
    public bool Checked
    {
      get
      {
        return m_Control.Checked;
      }
      set
      {
        m_Control.Checked = value;
      }
    }

    [PersistValue(PersistValueAttribute.PersistenceVisibility.Hidden)]
    public byte CheckedAsByte
    {
      get
      {
        return Checked ? (byte)(1) : (byte)(0);
      }
      set
      {
        // Any nonzero byte, such as 2 or 255, checks the button; only 0 clears it.
        Checked = (value != 0);
      }
    }
  }
}
