/*
 * Generates an Arduino sketch that receives serial commands through a command handler library. The
 * constructor scans every component in the container for properties marked with
 * MessageSourceAttribute. It parses each non-empty string value into a ComponentMessage and keeps
 * one message per command name. If none are found, it switches to sample mode with one built-in
 * message. GetCodeExample then writes, in order, a header, the handler declaration, one function
 * per message, setup() registering each command, and loop() calling Process.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Text;
using IPControlLibrary.Controls;
using IPControlLibrary.Design;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Protocols.Bang
{
    /// <summary>
    /// Produce sample code that can process serial commands with the serial command handler library.
    /// </summary>
    public class BangProtocolGenerator
    {
        /// <summary>
        /// Built by GatherMessages during construction; it holds at most one message per Command
        /// text, and the first one found wins.
        /// </summary>
        private List<ComponentMessage> m_Messages;
        private bool m_bSampleOnly;
        private const string CommandHandlerVariableName = "SerialCmds";
        private const string CommandFunctionPrefix = "Cmd_";
        private const string CommandParameterVariableName = "params";
        /// <summary>
        /// Threshold above which the generated sketch declares the handler's capacity explicitly
        /// instead of using the template's default arguments.
        /// </summary>
        private const int DefaultMaxCommands = 10;
        private readonly ExpressionInterpreter m_ExpressionInterpreter;
        private readonly IReferenceService m_ReferenceService;

        /// <summary>
        /// The interpreter and reference service must be set before GatherMessages runs, because
        /// message parsing uses both. A null AvailableValues is not checked before its NamedValues
        /// are read.
        /// </summary>
        public BangProtocolGenerator(IContainer Container, IExpressionEvaluator ExpressionEngine, IControlValueService AvailableValues, IReferenceService ReferenceService)
        {
            if (ExpressionEngine == null) throw new System.ArgumentNullException(nameof(ExpressionEngine));

            m_ExpressionInterpreter = ExpressionEngine.CreateInterpreter(AvailableValues.NamedValues);
            m_ReferenceService = ReferenceService ?? throw new System.ArgumentNullException(nameof(ReferenceService));

            GatherMessages(Container);

            if (m_Messages.Count == 0)
            {
                m_bSampleOnly = true;
                // Parsed with no interpreter or reference service, so arguments are typed from
                // their text. Example: "!Sample 1 12.3\\r\\n" gives command "Sample" with Param1
                // of type int and Param2 of type float.
                if (ComponentMessage.TryCreateComponentMessage("!Sample 1 12.3\\r\\n", null, null, out ComponentMessage SampleMessage))
                {
                    m_Messages.Add(SampleMessage);
                }
            }
        }

        internal IReadOnlyList<ComponentMessage> Messages => m_Messages;

        /// <summary>
        /// Produce a string containing code that shows how to handle incoming messages.
        /// </summary>
        /// <returns></returns>
        public string GetCodeExample()
        {
            StringBuilder sbCodeExample = new StringBuilder();

            sbCodeExample.AppendLine("/* **********************************************************************");
            sbCodeExample.AppendLine("*  Sample code to implement serial command handler");
            if (m_bSampleOnly)
            {
                sbCodeExample.AppendLine("*  Add controls and set compatible commands (e.g. !Set [num.Value]\\r\\n) ");
                sbCodeExample.AppendLine("*  to automatically generate boiler plate code for your protocol. ");
            }
            else
            {
                sbCodeExample.AppendLine("*  for the compatible commands found on this interface. ");
            }
            sbCodeExample.AppendLine("*  See: ");
            sbCodeExample.AppendLine("*   - https://docs.example/documentation/getting-started/processing-serial-commands/");
            sbCodeExample.AppendLine("*   - https://docs.example/documentation/arduino-libraries/serial-command-handler/");
            sbCodeExample.AppendLine("*  ********************************************************************** */");
            sbCodeExample.AppendLine("#include <CommandHandler.h> // Serial command handler library");
            sbCodeExample.AppendLine();
            sbCodeExample.AppendLine("// Command handler decodes and dispatches commands received");
            sbCodeExample.AppendLine("// on the serial port.");
            // Example: 12 messages exceed 10, so the output has "const int MaximumCommands = 12;"
            // and "CommandHandler<MaximumCommands> SerialCmds;".
            if (m_Messages.Count <= DefaultMaxCommands)
            {
                sbCodeExample.AppendLine("CommandHandler<> SerialCmds; ");
            }
            else
            {
                sbCodeExample.AppendLine($"const int MaximumCommands = {m_Messages.Count};");
                sbCodeExample.AppendLine("CommandHandler<MaximumCommands> SerialCmds; ");
            }
            sbCodeExample.AppendLine();

            GenerateCommandHandlerFunctions(sbCodeExample);
            sbCodeExample.AppendLine();

            GenerateSetupFunction(sbCodeExample);
            sbCodeExample.AppendLine();

            GenerateLoopFunction(sbCodeExample);

            return sbCodeExample.ToString();
        }

        private void GenerateCommandHandlerFunctions(StringBuilder sbCodeExample)
        {
            sbCodeExample.AppendLine("/* ------------------------------------");
            sbCodeExample.AppendLine("   Serial command handler functions");
            sbCodeExample.AppendLine("   ------------------------------------ */");
            foreach(ComponentMessage cm in m_Messages)
            {
                // Example: command "Set" with an int argument Param1 emits "void
                // Cmd_Set(CommandParameter& params)" followed by "  int Param1 =
                // params.NextParameterAsInteger();".
                sbCodeExample.AppendLine("void " + CommandFunctionPrefix + cm.Command + "(CommandParameter& " + CommandParameterVariableName + ")");
                sbCodeExample.AppendLine("{");
                foreach(CommandArgument arg in cm.Arguments)
                {
                    (string type, string callback) = arg.GetArduinoTypeProperties();
                    sbCodeExample.AppendLine("  "+type+ " " + arg.Name + " = " + CommandParameterVariableName+"." + callback + "();");
                }
                if (cm.Arguments.Count > 0)
                {
                    sbCodeExample.AppendLine();
                }
                sbCodeExample.AppendLine("  // todo: implement function");
                sbCodeExample.AppendLine("}");
                sbCodeExample.AppendLine();
            }
        }

        private void GenerateSetupFunction(StringBuilder sbCodeExample)
        {
            sbCodeExample.AppendLine("/* ------------------------------------");
            sbCodeExample.AppendLine("   Setup code, to run once");
            sbCodeExample.AppendLine("   ------------------------------------ */");
            sbCodeExample.AppendLine("void setup()");
            sbCodeExample.AppendLine("{");
            sbCodeExample.AppendLine("  // Initialize serial port and set baud rate");
            sbCodeExample.AppendLine("  Serial.begin(9600);");
            sbCodeExample.AppendLine();
            sbCodeExample.AppendLine("  // Register serial commands");
            foreach (ComponentMessage cm in m_Messages)
            {
                GenerateCommandRegistration(sbCodeExample, cm);
            }
            sbCodeExample.AppendLine("}");
        }

        private void GenerateCommandRegistration(StringBuilder sbCodeExample, ComponentMessage cm)
        {
            // Messages whose Command parsed to empty are not registered, though a handler function
            // is still emitted for them. Example: "Set" gives "  SerialCmds.AddCommand(F(\"Set\"),
            // Cmd_Set);".
            if (!string.IsNullOrEmpty(cm.Command))
            {
                sbCodeExample.AppendLine("  " + CommandHandlerVariableName +".AddCommand(F(\"" + cm.Command + "\"), " + CommandFunctionPrefix + cm.Command + ");");
            }
        }

        private void GenerateLoopFunction(StringBuilder sbCodeExample)
        {
            sbCodeExample.AppendLine("/* ------------------------------------");
            sbCodeExample.AppendLine("   Main code, to run repeatedly");
            sbCodeExample.AppendLine("   ------------------------------------ */");
            sbCodeExample.AppendLine("void loop()");
            sbCodeExample.AppendLine("{");
            sbCodeExample.AppendLine("  // Assemble characters received from serial port; ");
            sbCodeExample.AppendLine("  // match and dispatch registered commands.");
            sbCodeExample.AppendLine("  " + CommandHandlerVariableName + ".Process();");
            sbCodeExample.AppendLine("}");
        }

        private void GatherMessages(IContainer Container)
        {
            m_Messages = new List<ComponentMessage>();
            // Messages keep the container's component order, and then property order within each
            // component, which decides which duplicate survives.
            foreach(IComponent component in Container.Components)
            {
                GatherMessageProperties(component);
            }
        }

        private void GatherMessageProperties(IComponent component)
        {
            // Only properties matching MessageSourceAttribute are read; other component properties
            // never become commands.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(component, new System.Attribute[] { new MessageSourceAttribute() });
            foreach (PropertyDescriptor prop in pdc)
            {
                // Non-string and empty values are skipped here; TryCreateComponentMessage then
                // rejects any text not starting with '!'.
                if (prop.GetValue(component) is string strRawMessage && !string.IsNullOrEmpty(strRawMessage))
                {
                    if (ComponentMessage.TryCreateComponentMessage(strRawMessage, m_ExpressionInterpreter, m_ReferenceService, out ComponentMessage NewMsg))
                    {
                        // The ordinal comparison on Command alone drops a later message with the
                        // same name even if its arguments differ.
                        if (m_Messages.FirstOrDefault(cm => string.Equals(NewMsg.Command, cm.Command)) == null)
                        {
                            m_Messages.Add(NewMsg);
                        }
                    }
                }
            }
        }
    }
}
