/*
 * A PictureBox that sends a configured message for each of four mouse actions: click,
 * double-click, mouse-down and mouse-up. Each message goes through SendHelper with the shared
 * command manager and the site. Every override calls the base handler first, so subscribers to the
 * control's events are notified before any message is sent. The rest of the program reads the
 * control through a BasicControlValue wrapper.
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
    [DisplayName("PictureBox")]
    [ToolboxBitmap(typeof(PictureBox))]
    [Designer(typeof(CommandUserDesigner))]
    public class IPPictureBox : PictureBox, ICommandUser, IComponentWithValue
    {
        /// <summary>
        /// Null until CommandManager is assigned; all four handlers pass it to SendHelper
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
        /// The message to send when the image is clicked
        /// </summary>
        [CommandName("On click send")]
        [Description("The message to send when the image is clicked")]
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

        #region IComponentWithValue members

        string IComponentWithValue.Identity
        {
            get { return Site.Name; }
        }
        INamedValues IComponentWithValue.Value
        {
            get { return new BasicControlValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion

        /// <summary>
        /// Only this handler skips an empty message itself. The other three pass their message to
        /// SendHelper as it is, leaving empty text for SendHelper to deal with.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!string.IsNullOrEmpty(OnClickSend))
            {
                SendHelper.Send(OnClickSend, m_CommandManager, Site);
            }
        }

        /// <summary>
        /// A double-click is made of two presses and releases, so the mouse-down and mouse-up
        /// messages are sent around this one as well.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            SendHelper.Send(OnDoubleClickSend, m_CommandManager, Site);
        }

        /// <summary>
        /// The button in mevent is not checked, so a right press sends the same message as a left
        /// press.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            SendHelper.Send(OnMouseDownSend, m_CommandManager, Site);
        }

        /// <summary>
        /// As with mouse-down, the message is sent for a release of any mouse button.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            SendHelper.Send(OnMouseUpSend, m_CommandManager, Site);
        }

    }
}
