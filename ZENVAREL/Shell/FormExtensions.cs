using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Shell
{
    public static class FormExtensions
    {
        private static Icon m_DefaultIcon;

        /// <summary>
        /// Sets the icon that ApplyDefaultIcon gives forms.
        /// </summary>
        public static void SetDefaultIcon(Icon DefaultIcon)
        {
            m_DefaultIcon = DefaultIcon;
        }

        /// <summary>
        /// Sets the default icon and gives it to this form.
        /// </summary>
        public static void SetDefaultIcon(this Form Target, Icon DefaultIcon)
        {
            SetDefaultIcon(DefaultIcon);
            Target.ApplyDefaultIcon();
        }

        /// <summary>
        /// Gives the form the default icon; a form keeps its own icon while no default is set.
        /// </summary>
        public static void ApplyDefaultIcon(this Form Target)
        {
            if (m_DefaultIcon != null)
                Target.Icon = m_DefaultIcon;
        }
    }
}
