/*
 * A WinForms checkbox that sends its configured message through SendHelper every time its checked
 * state changes, and lets the rest of the program read and set its state through an
 * IPCheckBoxValue wrapper. CommandManager is assigned from outside and passed to SendHelper
 * together with the component's site. OnCheckChangedSend holds the message text chosen in the
 * property grid. Identity is the site's name, so the control has to be sited before Identity is
 * read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Design;
using IPControlLibrary.Protocols;
using IPControlLibrary.Controls.Design;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Displays a checkbox that sends a message on the com link when the check state changes
    /// </summary>
    [DisplayName("Checkbox")]
    [ToolboxBitmap(typeof(CheckBox))]
    [Designer(typeof(CommandUserDesigner))]
    public class IPCheckBox : CheckBox, IComponentWithValue, ICommandUser
    {
        /// <summary>
        /// Stays null until something assigns CommandManager; it is handed to SendHelper.Send
        /// unchanged.
        /// </summary>
        private ICommandManager m_CommandManager;

        /// <summary>
        /// The manager of commands we can send
        /// </summary>
        [Description("The manager of commands we can send")]
        [Category("Communications"), DefaultValue(null), Browsable(false)]
        public ICommandManager CommandManager
        {
            get { return m_CommandManager; }
            set { m_CommandManager = value; }
        }

        /// <summary>
        /// The base call comes first, so CheckedChanged subscribers see the new state before the
        /// message goes out. A null or empty message sends nothing.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (!string.IsNullOrEmpty(OnCheckChangedSend))
            {
                SendHelper.Send(OnCheckChangedSend, m_CommandManager, Site);
            }
        }

        #region IComponentWithValue members

        string IComponentWithValue.Identity
        {
            get { return Site.Name; }
        }
        INamedValues IComponentWithValue.Value
        {
            // Each read builds a new wrapper around this same control, so reads through it always
            // reflect the live check state.
            get { return new IPCheckBoxValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion


        /// <summary>
        /// The message to send when the check box is changed
        /// </summary>
        [CommandName("On check changed send")]
        [Description("The message to send when the check box is changed")]
        [Category("Communications")]
        [DefaultValue(""), Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnCheckChangedSend { get; set; } = string.Empty;
    }
}
