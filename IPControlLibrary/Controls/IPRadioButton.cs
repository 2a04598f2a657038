/*
 * A RadioButton that sends its configured message whenever its checked state changes, and exposes
 * its state through an IPRadioButtonValue wrapper. Checking one radio button in a group unchecks
 * the one that was checked before, so both buttons raise the change and each sends its own message
 * if it has one. CommandManager is set from outside and passed to SendHelper with the site.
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
    [DisplayName("RadioButton")]
    [ToolboxBitmap(typeof(RadioButton))]
    [Designer(typeof(CommandUserDesigner))]
    public class IPRadioButton : RadioButton, IComponentWithValue, ICommandUser
    {
        /// <summary>
        /// Null until CommandManager is assigned.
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
        /// Runs both when the button becomes checked and when it becomes unchecked. The base call
        /// comes first, and a null or empty message skips sending.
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

        /// <summary>
        /// Each read builds a new wrapper around this same control.
        /// </summary>
        INamedValues IComponentWithValue.Value
        {
            get { return new IPRadioButtonValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion


        /// <summary>
        /// The message to send when the radio button is changed
        /// </summary>
        [CommandName("On check changed send")]
        [Description("The message to send when the radio button is changed")]
        [Category("Communications")]
        [DefaultValue(""), Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnCheckChangedSend { get; set; } = string.Empty;
    }
}
