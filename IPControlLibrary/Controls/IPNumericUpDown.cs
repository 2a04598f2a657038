/*
 * A NumericUpDown that sends its configured message through SendHelper each time its value
 * changes, and exposes its state to the program through a NumberUpDownValue wrapper.
 * CommandManager is set from outside and passed to SendHelper unchanged, together with the
 * component's site.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Design;
using IPControlLibrary.Protocols;
using IPControlLibrary.Controls.Design;

namespace IPControlLibrary.Controls
{
    [DisplayName("NumericUpDown")]
    [ToolboxBitmap(typeof(NumericUpDown))]
    [Designer(typeof(CommandUserDesigner))]
    public class IPNumericUpDown : NumericUpDown, IComponentWithValue, ICommandUser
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
        /// The base call raises ValueChanged before the send. A null or empty message skips
        /// sending. Because this runs on every change, each step of the spin arrows sends one
        /// message.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (!string.IsNullOrEmpty(OnValueChangedSend))
            {
                SendHelper.Send(this.OnValueChangedSend, m_CommandManager, Site);
            }
        }

        #region IComponentWithValue members

        string IComponentWithValue.Identity
        {
            get { return Site.Name; }
        }
        INamedValues IComponentWithValue.Value
        {
            // Each read builds a new wrapper around this same control.
            get { return new NumberUpDownValue(this); }
        }

        Type IComponentWithValue.GetComponentType()
        {
            return GetType();
        }
        #endregion

        /// <summary>
        /// The message to send when the value changes
        /// </summary>
        [CommandName("On value changed send")]
        [Description("The message to send when the value changes")]
        [Category("Communications")]
        [DefaultValue(""), Editor(typeof(CommandChooser), typeof(UITypeEditor))]
        [MessageSource]
        public string OnValueChangedSend { get; set; } = string.Empty;
    }
}
