using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Design;
using IPControlLibrary.Protocols;
using IPControlLibrary.Controls.Design;
using ZENVAREL.Project;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// Button that sends configured messages on click, double-click, mouse down and mouse up; click
    /// can require a confirmation prompt first.
    /// </summary>
    [DisplayName("Button")]
    [ToolboxBitmap(typeof(Button))]
    [Designer(typeof(CommandUserDesigner))]
    public class IPButton : Button, ICommandUser, IComponentWithValue
    {
        /// <summary>
        /// Held as ICommandProtocol; the public property hands it out only when it also implements
        /// ICommandManager, and returns null otherwise.
        /// </summary>
        private ICommandProtocol m_CommandManager;

        public IPButton()
        {
            // Makes sure Click and MouseDoubleClick are raised so the click and double-click
            // messages can both fire.
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);
        }

        #region Public properties

        /// <summary>
        /// The manager of commands we can send
        /// </summary>
        [Description("The manager of commands we can send")]
        [Category("Communications"), DefaultValue(null), Browsable(false)]
        public ICommandManager CommandManager
        {
            get { return m_CommandManager as ICommandManager; }
            set { m_CommandManager = value; }
        }

        /// <summary>
        /// The message to send when the button is clicked
        /// </summary>
		[CommandName("On click send")]
        [Description("The message to send when the button is clicked")]
        [Category("Communications")]
        [DefaultValue(""), Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnClickSend { get; set; } = string.Empty;

        /// <summary>
        /// The message to send when the mouse button is pressed
        /// </summary>
		[CommandName("On mouse down send")]
        [Description("The message to send when the mouse button is pressed")]
        [Category("Communications")]
        [DefaultValue(""), Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnMouseDownSend { get; set; } = string.Empty;

        /// <summary>
        /// The message to send when the mouse button is released
        /// </summary>
		[CommandName("On mouse up send")]
        [Description("The message to send when the mouse button is released")]
        [Category("Communications")]
        [DefaultValue(""), Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnMouseUpSend { get; set; } = string.Empty;

        /// <summary>
        /// The message to send when the mouse button is double-clicked
        /// </summary>
        [CommandName("On double-click send")]
        [Description("The message to send when the mouse button is double-clicked")]
        [Category("Communications")]
        [DefaultValue(""), Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnDoubleClickSend { get; set; } = string.Empty;

        /// <summary>
        /// Prompt the user for confirmation before sending the on-click message
        /// </summary>
        [Description("Prompt the user for confirmation before sending the on-click message")]
        [Category("Confirmation")]
        [DefaultValue(false)]
        public bool ConfirmBeforeSending { get; set; }

        /// <summary>
        /// Confirmation prompt
        /// </summary>
        [Description("Confirmation prompt")]
        [Category("Confirmation")]
        [DefaultValue("")]
        public string ConfirmationPrompt { get; set; } = string.Empty;


        #endregion

        #region IComponentWithValue members

        /// <summary>
        /// Identity
        /// </summary>
        string IComponentWithValue.Identity
        {
            // Site is null when the control is not sited, so this throws outside a designer or
            // host.
            get { return Site.Name; }
        }

        /// <summary>
        /// Value provided by the button is a useful subset of values from
        /// the original control.
        /// </summary>
        INamedValues IComponentWithValue.Value
        {
            // A fresh value wrapper is built on every read.
            get { return new TextValue(this); }
        }

        /// <summary>
        /// Return the subscriber type (the type of the original object) so
        /// a device interface object knows what its dealing with.
        /// </summary>
        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Base OnClick is called, so Click event subscribers on this control are notified.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // An empty OnClickSend, or a "No" answer, suppresses the send.
            if (ConfirmSend(OnClickSend))
            {
                SendHelper.Send(this.OnClickSend, this.m_CommandManager, Site);
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Sent regardless of content; these handlers leave empty-message handling to
        /// SendHelper.Send, and base handlers are not called.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            SendHelper.Send(this.OnDoubleClickSend, this.m_CommandManager, Site);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            SendHelper.Send(this.OnMouseDownSend, m_CommandManager, Site);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            SendHelper.Send(this.OnMouseUpSend, m_CommandManager, Site);
        }

        /// <summary>
        /// Ask the user to confirm wanting to send the OnClick message
        /// </summary>
        /// <param name="strMessage">The message to send</param>
        /// <returns>True if user wants to send</returns>
        private bool ConfirmSend(string strMessage)
        {
            // Nothing to send, so no prompt is shown either.
            if (string.IsNullOrEmpty(strMessage))
                return false;

            if (ConfirmBeforeSending)
            {
                string strPrompt = ConfirmationPrompt;
                // With no custom prompt, the message text itself is shown in the question.
                if (string.IsNullOrEmpty(strPrompt))
                    strPrompt = "Do you want to send '" + strMessage +"'?";

                // Modal: the send waits until the user answers.
                return MessageBox.Show(this, strPrompt, "Confirm sending", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }

            return true;
        }


        #endregion
    }
}
