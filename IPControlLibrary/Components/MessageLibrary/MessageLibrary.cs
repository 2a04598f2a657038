using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Builders;
using ZENVAREL.Protocols.Expressions;
using IPControlLibrary.Controls;
using IPControlLibrary.Properties;
using IPControlLibrary.Protocols.Text;
using IPControlLibrary.Protocols.Text.Design;

namespace IPControlLibrary.Components.MessageLibrary
{
    /// <summary>
    /// Named messages that the device can ask the panel to send (a UI CMD).
    /// </summary>
    public interface IMessageLibrary
    {
        /// <summary>
        /// Builds the message with the given name, one message for each of its lines.
        /// </summary>
        IReadOnlyCollection<IMessage> GetMessage(string strName);
    }

    /// <summary>
    /// A library of named message templates. Each template is built when it is sent, so the
    /// [expressions] in it take the panel's values at that moment.
    /// </summary>
    [Category("Communications")]
    public class MessageLibrary : Component, IMessageLibrary
    {
        [Description("The messages in this library")]
        [Editor(typeof(CommandEditor), typeof(UITypeEditor))]
        [Category("Communications")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CommandCollection Messages { get; set; } = new CommandCollection();

        public IReadOnlyCollection<IMessage> GetMessage(string strName)
        {
            string strTemplate = Messages.GetCommand(strName);
            if (strTemplate == null)
            {
                throw new ValueException(string.Format(Resources.ERR_InvalidMessageName, strName));
            }
            var Values = Site.GetService<IControlValueService>();
            var Evaluator = Site.GetService<IExpressionEvaluator>();
            return new CompositeMessageBuilder().Build(strTemplate, Values.NamedValues, Evaluator);
        }
    }
}
