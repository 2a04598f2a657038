using ZENVAREL.Protocols.Builders;
using ZENVAREL.Controls;
using ZENVAREL.Protocols.Expressions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IPControlLibrary.Design;
using IPControlLibrary.Properties;
using IPControlLibrary.Protocols.Text.Design;

namespace IPControlLibrary.Protocols.Text
{
    /// <summary>
    /// Implements a command manager that sends text messages by macro expansion of command codes
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(TextCommandManager), "TextMessageSender.png")]
    [Category("Communications")]
    public class TextCommandManager : Component, ICommandManager, ICommandProtocol
    {
        #region Data members

        private IContainer components;

        #endregion Data members

        #region Member variables

        private string m_strMessagePrefix = string.Empty;
        private string m_strMessageSuffix = string.Empty;

        /// <summary>
        /// This object stores the commands plus all the methods for serialization/deserialization
        /// </summary>
        private CommandCollection m_Commands = new CommandCollection();

        /// <summary>
        /// The builder is created with "{" and with "}" followed by Environment.NewLine.
        /// StartOfMessage, EndOfMessage, MessagePrefix and MessageSuffix read and write the builder
        /// directly, so a change applies to the next send with no other copy to keep in step.
        /// </summary>
        TextMessageBuilder m_MessageBuilder = new TextMessageBuilder("{", "}" + Environment.NewLine);

        #endregion Member variables

        #region Constructor, Destructor and some serialization

        /// <summary>
        /// Create a new CommandManager
        /// </summary>
        public TextCommandManager()
        {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
        }

		/// <summary>
		/// Constructor needed for controls in the designer
		/// </summary>
		/// <param name="container">Parent container</param>
		public TextCommandManager(IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			// Adding to the container is what can give this component a Site. Without a site, Send
			// does nothing.
			InitializeComponent();
		}
        #endregion Constructor, Destructor and some serialization

        /// <summary>
        /// The form that contains this component
        /// </summary>
        [Browsable(false)]
        public Form ParentForm
        {
            get;
            set;
        }

        /// <summary>
        /// Text to send before messages
        /// </summary>
        [TypeConverter(typeof(EscapedStringTypeConverter))]
        [Category("Communications")]
        public string StartOfMessage
        {
            // Goes through EscapedStringTypeConverter so control characters are edited as escape
            // sequences. MessagePrefix and MessageSuffix have no such converter and are edited as
            // plain text.
            get
            {
                return m_MessageBuilder.StartOfMessage;
            }
            set
            {
                m_MessageBuilder.StartOfMessage = value;
            }
        }
        /// <summary>
        /// Text to send after messages
        /// </summary>
        [TypeConverter(typeof(EscapedStringTypeConverter))]
        [Category("Communications")]
        public string EndOfMessage
        {
            get
            {
                return m_MessageBuilder.EndOfMessage;
            }
            set
            {
                m_MessageBuilder.EndOfMessage = value;
            }
        }
        /// <summary>
        /// Text to send before each command
        /// </summary>
        [Category("Communications")]
        public string MessagePrefix
        {
            get
            {
                return m_MessageBuilder.MessagePrefix;
            }
            set
            {
                m_MessageBuilder.MessagePrefix = value;
            }
        }
        /// <summary>
        /// Text to send after each command
        /// </summary>
        [Category("Communications")]
        public string MessageSuffix
        {
            get
            {
                return m_MessageBuilder.MessageSuffix;
            }
            set
            {
                m_MessageBuilder.MessageSuffix = value;
            }
        }

        /// <summary>
        /// List of commands to send to the slave
        /// </summary>
        [Editor(typeof(CommandEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Communications")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CommandCollection Commands
        {
            // Content visibility makes the designer write code that adds items to the collection
            // returned here, rather than assigning a new one.
            get 
            {
                return m_Commands;
            }
            set
            {
                m_Commands = value;
            }
        }

        #region ICommandManager interface

        /// <summary>
        /// An iterator to return the names of commands
        /// </summary>
        public IEnumerable<string> CommandNames
        {
            get
            {
                // Names are read lazily, so callers see the collection as it is while enumerating.
                // Changing Commands during that enumeration makes the enumerator throw.
                foreach (NamedCommand c in m_Commands)
                {
                    yield return c.Name;
                }
            }
        }

        /// <summary>
        /// Add a new command with a given name
        /// </summary>
        /// <param name="strNewCommandName">Name to use</param>
        /// <returns>true if the name was valid and could be added successfully</returns>
        public bool Add(string strNewCommandName)
        {
            // Duplicate names are not rejected. GetCommand returns the first of two names that
            // differ only in case, so the later one is never sent.
            if (NamedCommand.IsNameValid(strNewCommandName))
            {
                m_Commands.Add(new NamedCommand(strNewCommandName, ""));
                return true;
            }
            return false;
        }

        /// <summary>
        /// See the <see cref="ICommandProtocol"/> interface
        /// </summary>
        /// <param name="strCommandName"></param>
        void ICommandProtocol.Send(string strCommandName)
        {
            // Without a site nothing happens and nothing is reported, because both the sender and
            // the error reporter come from the site.
            if (this.Site != null)
            {
                string strCommand = m_Commands.GetCommand(strCommandName);
                if (strCommand == null)
                {
                    // ERR_NoCommand receives the command name as {0} and the site name as {1}.
                    ReportError(string.Format(Resources.ERR_NoCommand, strCommandName, Site.Name));
                    return;
                }
                IMessageSender ms = (IMessageSender)Site.GetService(typeof(IMessageSender));
                if (ms != null)
                {
                    // The builder wraps the stored command text with the start, end, prefix and
                    // suffix set on this component.
                    ms.Send(m_MessageBuilder, strCommand);
                }
                else
                    ReportError("No message sender");
            }
        }

        #endregion

        void ReportError(string strMessage)
        {
            // Assumes Site is not null, which holds because the only caller checks it first.
            IErrorReporter er = (IErrorReporter)Site.GetService(typeof(IErrorReporter));
            if (er != null)
            {
                er.ShowError(strMessage);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required by the Component Designer
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
