using ZENVAREL.Controls;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Protocols.Binary
{
    /// <summary>
    /// Send a simple binary protocol message
    /// </summary>
    /// <example>
    /// <para>
    /// The simplest binary is to:
    /// </para>
    /// <list type="bullet">
    /// <item>
    /// <description><para>Place a command button onto a form.</para></description>
    /// </item>
    /// <item>
    /// <description><para>Drop a simple binary message protocol onto the form.</para></description>
    /// </item>
    /// <item>
    /// <description><para>Drop a serial port (or other communication) protocol onto the form.</para></description>
    /// </item>
    /// <item>
    /// <description><para>Using the message composer control, add a simple command to turn
    /// a LED on.</para></description>
    /// </item>
    /// <item>
    /// <description><para>Use properties on the command button to trigger the message composer
    /// control then display it as a command.</para></description>
    /// </item>
    /// </list>
    /// </example>
    [System.ComponentModel.Category("Communications")]
    [System.Drawing.ToolboxBitmap(typeof(SimpleBinaryMessageProtocol), "BinaryMessageSender.png")]
    public class SimpleBinaryMessageProtocol
        : System.ComponentModel.Component, ICommandProtocol
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One builder per component; every Send call encodes its command text through this same
        /// instance.
        /// </summary>
        private readonly ZENVAREL.Protocols.Builders.BinaryMessageBuilder m_MessageBuilder = new ZENVAREL.Protocols.Builders.BinaryMessageBuilder();

        public SimpleBinaryMessageProtocol()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Designer-style constructor: registering with the container first lets the container
        /// dispose this component with the rest of the form.
        /// </summary>
        public SimpleBinaryMessageProtocol(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Send a message encoded by the binary message builder.
        /// </summary>
        /// <param name="strCommand">Message to send.</param>
        public void Send(string strCommand)
        {
            // The sender comes from the site, so a component that is not sited (or whose site
            // offers no IMessageSender) cannot send and reports the problem instead of throwing.
            IMessageSender s = Site?.GetService<IMessageSender>();
            if (s == null)
            {
                ReportError("No message sender");
                return;
            }
            // The third argument is passed as null; the sender receives only the builder and the
            // raw command text.
            s.Send(m_MessageBuilder, strCommand, null);
        }

        private void ReportError(string strMessage)
        {
            // Error reporting is best effort: nothing is shown when no IErrorReporter is available
            // from the site.
            Site.Optionally<IErrorReporter>(er => er.ShowError(strMessage));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
