using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IPControlLibrary.Controls.Design;
using IPControlLibrary.Design;

using ZENVAREL.Protocols.Expressions;

using IPControlLibrary.Protocols;

namespace IPControlLibrary.Controls
{
    /// <summary>
    /// A track bar with a value indicator
    /// </summary>
    [ToolboxBitmap(typeof(TrackBar))]
    [DisplayName("TrackBarWithIndicator")]
    [Designer(typeof(CommandUserDesigner))]
    public partial class TrackBarWithIndicator : UserControl, IComponentWithValue, ICommandUser
    {
        /// <summary>
        /// Shows or hides the numeric value above the track bar
        /// </summary>
        bool m_bShowNumericValue = true;

        /// <summary>
        /// Indicates whether we want to suppress change notifications when value is updates
        /// </summary>
        bool m_bBelaySendChangeNotification;

        /// <summary>
        /// The command manager that handles sending messages for us
        /// </summary>
        ICommandManager m_CommandManager;

        /// <summary>
        /// Full constructor
        /// </summary>
        public TrackBarWithIndicator()
        {
            InitializeComponent();
            // The limits are set before Value so that 0 is in range, and all three are set before
            // the handlers are attached, so construction sends no message.
            Minimum = 0;
            Maximum = 100;
            Value = 0;

            // The two handlers copy each value to the other control. Because a control raises
            // ValueChanged only when its value actually changes, the copying stops after one
            // round.
            tbValue.ValueChanged += tbValue_ValueChanged;
            numValue.ValueChanged += numValue_ValueChanged;
        }


        /// <summary>
        /// The command manager we should be using
        /// </summary>
        [Description("The manager of commands we can send"),
        Category("Communications"),
        DefaultValue(null),
        Browsable(false)
        ]
        public ICommandManager CommandManager
        {
            get => m_CommandManager;
            set => m_CommandManager = value;
        }

        /// <summary>
        /// Delay sending when the value changes
        /// </summary>
        [Description("Delay sending when changing value"),
        Category("Behavior"),
        DefaultValue(false)
        ]
        public bool DelaySendingChanges
        {
            // When true, a change arms tmrSendDelay instead of sending immediately.
            get; set;
        }

        /// <summary>
        /// What to send when the value is changed
        /// </summary>
        [CommandName("When value changes, send")]
        [Description("The message to send when the value changes"),
        Category("Communications"),
        DefaultValue(""),
        Editor(typeof(CommandChooser), typeof(System.Drawing.Design.UITypeEditor)),
        MessageSource]
        public string ValueChangedCommandName
        {
            get; set;
        } = string.Empty;

        /// <summary>
        /// The minimum value
        /// </summary>
        [Description("The minimum value"),
        DefaultValue(0),
        Category("Data")]
        public int Minimum
        {
            get => tbValue.Minimum;
            set
            {
                // Both inner controls get the same limits, so a value valid in one stays valid in
                // the other.
                tbValue.Minimum = value;
                numValue.Minimum = value;
            }
        }

        /// <summary>
        /// The maximum value
        /// </summary>
        [Description("The maximum value"),
        DefaultValue(100),
        Category("Data")]
        public int Maximum
        {
            get => tbValue.Maximum;
            set
            {
                tbValue.Maximum = value;
                numValue.Maximum = value;
            }
        }

        /// <summary>
        /// The value
        /// </summary>
        [Description("The current value"),
        DefaultValue(0),
        Category("Data")]
        public int Value
        {
            get => tbValue.Value;
            set
            {
                // The track bar is set first, and its handler copies the value to numValue and may
                // send the message. The second assignment then finds the same value.
                tbValue.Value = value;
                numValue.Value = value;
            }
        }

        /// <summary>
        /// Updates the value of the track bar
        /// </summary>
        /// <param name="nNewValue">The new value</param>
        /// <param name="bBelaySendChangeNotifications">Whether to suppress change notifications</param>
        internal void SetValue(int nNewValue, bool bBelaySendChangeNotifications)
        {
            // The previous flag is saved and restored in finally, so nested calls and exceptions
            // leave the outer state intact. While the flag is true, a value change neither sends a
            // message nor arms the timer.
            var bNotify = m_bBelaySendChangeNotification;
            m_bBelaySendChangeNotification = bBelaySendChangeNotifications;
            try
            {
                Value = nNewValue;
            }
            finally
            {
                m_bBelaySendChangeNotification = bNotify;
            }
        }

        /// <summary>
        /// Defines the orientation of the track bar
        /// </summary>
        [Description("The orientation of the track bar control"),
        DefaultValue(Orientation.Horizontal),
        Category("Appearance")]
        public Orientation Orientation
        {
            get => tbValue.Orientation;
            set
            {
                // Nothing happens when the orientation is unchanged, so width and height are
                // swapped only on a real change. For example, 273x20 becomes 20x273. The number
                // box docks to the right when horizontal and to the bottom when vertical.
                if (value != tbValue.Orientation)
                {
                    SuspendLayout();
                    tbValue.Orientation = value;

                    if (value == Orientation.Horizontal)
                    {
                        numValue.Dock = DockStyle.Right;
                    }
                    else
                    {
                        numValue.Dock = DockStyle.Bottom;
                    }

                    var nWidth = Width;
                    var nHeight = Height;
                    Width = nHeight;
                    Height = nWidth;

                    ResumeLayout();
                }
            }
        }

        /// <summary>
        /// The number of positions between tick marks
        /// </summary>
        [Description("The number of positions beween tick marks"),
        DefaultValue(1),
        Category("Appearance")]
        public int TickFrequency
        {
            get => tbValue.TickFrequency;
            set => tbValue.TickFrequency = value;
        }

        /// <summary>
        /// The amount the trackbar moves in response to keyboard input (arrow keys)
        /// </summary>
        [Description("The amount the trackbar moves in response to keyboard input (arrow keys)"),
        DefaultValue(1),
        Category("Behavior")]
        public int SmallChange
        {
            get => tbValue.SmallChange;
            set => tbValue.SmallChange = value;
        }

        /// <summary>
        /// The distance the slider moves in response to mouse clicks or page-up/page-down keys
        /// </summary>
        [Description("The distance the slider moves in response to mouse clicks or page-up/page-down keys"),
        DefaultValue(5),
        Category("Behavior")]
        public int LargeChange
        {
            get => tbValue.LargeChange;
            set => tbValue.LargeChange = value;
        }

        /// <summary>
        /// Where the tick marks appear on the scale
        /// </summary>
        [Description("Indicates where the tick marks appear on the scale"),
        DefaultValue(TickStyle.BottomRight),
        Category("Appearance")]
        public TickStyle TickStyle
        {
            get => tbValue.TickStyle;
            set => tbValue.TickStyle = value;
        }

        /// <summary>
        /// Display numerical (value) representation of slider
        /// </summary>
        [Description("Controls display of numeric value of slider"),
        DefaultValue(true),
        Category("Appearance")]
        public bool ShowNumericValue
        {
            get => m_bShowNumericValue;
            set
            {
                // Layout is suspended so that hiding the number box re-lays out once, and the
                // Fill-docked track bar takes the freed space.
                SuspendLayout();
                this.numValue.Visible = value;
                m_bShowNumericValue = value;
                ResumeLayout();
            }
        }

        /// <summary>
        /// Handle changes to the numeric up down by updating the track bar
        /// </summary>
        void numValue_ValueChanged(object sender, EventArgs e)
        {
            // The decimal to int cast truncates toward zero.
            tbValue.Value = (int)numValue.Value;
        }

        /// <summary>
        /// Handle changes to the track bar by updating the numeric up down
        /// </summary>
        void tbValue_ValueChanged(object sender, EventArgs e)
        {
            numValue.Value = tbValue.Value;
            if (!m_bBelaySendChangeNotification)
            {
                // Something changed, so send now (if appropriate)
                if (DelaySendingChanges)
                {
                    // The timer keeps its interval from the designer, which does not set it, so it
                    // uses the Timer default.
                    tmrSendDelay.Enabled = true;
                }
                else
                {
                    SendValue();
                }
            }
        }

        #region IComponentWithValue Members

        /// <summary>
        /// The control must be sited, because a null Site throws here.
        /// </summary>
        string IComponentWithValue.Identity => this.Site.Name;


        /// <summary>
        /// A new wrapper is built on each access. It holds no state beyond this control.
        /// </summary>
        INamedValues IComponentWithValue.Value => new TrackBarWithIndicatorValue(this);


        Type IComponentWithValue.GetComponentType()
        {
            return this.GetType();
        }

        #endregion

        /// <summary>
        /// Handle the send delay timer to end when we can now present a value
        /// </summary>
        void tmrSendDelay_Tick(object sender, EventArgs e)
        {
            // The timer keeps ticking while any mouse button is held, so a drag sends once, at the
            // first tick after every button is released.
            if (DelaySendingChanges && Control.MouseButtons == MouseButtons.None)
            {
                tmrSendDelay.Enabled = false;
                SendValue();
            }
        }


        /// <summary>
        /// Send our value to the command manager, if appropriate
        /// </summary>
        void SendValue()
        {
            // A null or empty command name sends nothing. The default is empty, so moving the
            // slider is silent until a name is chosen.
            if (!string.IsNullOrEmpty(ValueChangedCommandName))
            {
                SendHelper.Send(ValueChangedCommandName, m_CommandManager, this.Site, null );
            }
        }
    }
}
