using System.Net.Mail;
using System.Windows.Forms;

namespace ZENVAREL.Shell
{
    /// <summary>
    /// Checks the text of an entry box and shows or clears the reason on an error provider.
    /// </summary>
    public static class ValidationHelpers
    {
        public static bool IsValidName(TextBox txtName, ErrorProvider epError = null)
        {
            string strError = string.IsNullOrWhiteSpace(txtName.Text) ? "Please enter a name" : string.Empty;
            epError?.SetError(txtName, strError);
            return strError.Length == 0;
        }

        public static bool IsValidEmail(TextBox txtEmail, ErrorProvider epError = null)
        {
            string strError = string.Empty;
            string strEmail = txtEmail.Text.Trim();
            if (strEmail.Length == 0)
                strError = "Please enter an e-mail address";
            else
            {
                try
                {
                    // Only a bare address counts, not one with a display name.
                    if (new MailAddress(strEmail).Address != strEmail)
                        strError = "Please enter a valid e-mail address";
                }
                catch (System.FormatException)
                {
                    strError = "Please enter a valid e-mail address";
                }
            }
            epError?.SetError(txtEmail, strError);
            return strError.Length == 0;
        }
    }
}
