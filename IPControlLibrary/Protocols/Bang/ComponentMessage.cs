/*
 * Parses a serial command template such as "!Set [num.Value]\\r\\n" into a command name and typed
 * arguments. TryCreateComponentMessage splits at the first space. ParseCommand takes the name from
 * the first part, and CrackArguments splits the rest on spaces outside brackets. ParseArgument
 * turns each piece into a CommandArgument. Bracketed expressions are named and typed from detected
 * identifiers, cast prefixes or the referenced control's kind. Literal pieces are named ParamN and
 * typed from their text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using DynamicExpresso;
using IPControlLibrary.Controls;
using ZENVAREL.Protocols.Expressions;

namespace IPControlLibrary.Protocols.Bang
{
    internal class ComponentMessage
    {
        public string RawMessage { get; }
        public string Command { get; }
        public List<CommandArgument> Arguments { get; } = new List<CommandArgument>();

        private ComponentMessage(string strRawMessage, string strCommand)
        {
            RawMessage = strRawMessage ?? string.Empty;
            Command = strCommand ?? string.Empty;
        }

        /// <summary>
        /// Fails for null, empty, or text not starting with '!'. Otherwise it always succeeds, even
        /// when the command or arguments parse to nothing useful.
        /// </summary>
        public static bool TryCreateComponentMessage(string strRawMessage,
            ExpressionInterpreter ExpressionEngine, 
            IReferenceService ReferenceService,
            out ComponentMessage NewMsg)
        {
            if (string.IsNullOrEmpty(strRawMessage) || !strRawMessage.StartsWith("!"))
            {
                NewMsg = null;
                return false;
            }

            // At most two parts: "!Set 5 [x]" gives "!Set" and "5 [x]", while "!Ping\\r\\n" has no
            // space and stays whole in Parts[0].
            string[] Parts = strRawMessage.Split(new char[] { ' ' }, 2);
            string strCommand = ParseCommand(Parts[0]);

            NewMsg = new ComponentMessage(strRawMessage, strCommand);
            if (Parts.Length > 1)
            {
                // Counts every argument, named or not, so ParamN matches the argument's position
                // starting at 1.
                int nParameterNumber = 1;
                foreach(string strArgument in CrackArguments(Parts[1]))
                {
                    NewMsg.Arguments.Add(ComponentMessage.ParseArgument(nParameterNumber++, strArgument, ExpressionEngine, ReferenceService));
                }
            }
            return true;
        }

        private static string ParseCommand(string strFirstPart)
        {
            // Remove leading ! and escape sequences, e.g. "\r\n"
            string strCommand = strFirstPart.Trim(new char[] { '!' });
            // Trim removes '!' at both ends. The cut at the first backslash then drops a literal
            // terminator: "!Ping\\r\\n" becomes "Ping".
            int nEscapePos = strCommand.IndexOf('\\');
            if (nEscapePos >= 0)
            {
                strCommand = strCommand.Substring(0, nEscapePos);
            }
            return strCommand;
        }

        private static IEnumerable<string> CrackArguments(string strArguments)
        {
            int nStart = 0;
            int nExpressionDepth = 0;
            // Literal backslash-r and backslash-n sequences are removed first so a trailing
            // terminator does not become an extra argument.
            string strCleanArguments = strArguments.Replace("\\r", string.Empty).Replace("\\n", string.Empty);

            // Spaces inside brackets do not split: "[a + b] 5" yields "[a + b]" and "5". A ']' at
            // depth 0 is ignored so depth never goes negative.
            for (int nEnd = nStart; nEnd < strCleanArguments.Length; ++nEnd)
            {
                if (strCleanArguments[nEnd] == '[')
                {
                    ++nExpressionDepth;
                }
                else if (strCleanArguments[nEnd] == ']' && (nExpressionDepth > 0))
                {
                    --nExpressionDepth;
                }
                else if (strCleanArguments[nEnd] == ' ' && (nExpressionDepth == 0))
                {
                    yield return strCleanArguments.Substring(nStart, nEnd - nStart);
                    nStart = nEnd + 1;
                }
            }
            // Returns the final piece. A trailing space leaves nStart at the end, so nothing extra
            // is yielded.
            if (nStart != strCleanArguments.Length)
            {
                yield return strCleanArguments.Substring(nStart);
            }
        }

        private static CommandArgument ParseArgument(int nParameterNumber, string strArgument,
            ExpressionInterpreter ExpressionEngine, IReferenceService ReferenceService)
        {
            // Brackets are interpreted only when both services are present; in sample mode a
            // bracketed piece falls through to literal typing.
            if (strArgument.StartsWith("[") && strArgument.EndsWith("]") && (ExpressionEngine != null) && (ReferenceService != null))
            {
                string strExpression = strArgument.Substring(1, strArgument.Length - 2);
                if (!string.IsNullOrEmpty(strExpression))
                {
                    IdentifiersInfo Identifiers = ExpressionEngine.DetectIdentifiers(strExpression);
                    // The first known identifier names the argument: "[num.Value]" is named after
                    // the identifier the interpreter detects. Its type comes from the expression
                    // and the referenced control.
                    Identifier NamedValue = Identifiers.Identifiers.FirstOrDefault();
                    if (NamedValue != null)
                    {
                        return new CommandArgument(NamedValue.Name, DetermineType(strExpression, NamedValue.Name, ReferenceService));
                    }
                    else
                    {
                        string strUnknownIdentifier = Identifiers.UnknownIdentifiers.FirstOrDefault();
                        if (!string.IsNullOrEmpty(strUnknownIdentifier))
                        {
                            return new CommandArgument(strUnknownIdentifier, typeof(string));
                        }
                    }
                }
            }

            // Fallback for literals, empty brackets or expressions with no identifiers: the third
            // argument "abc" becomes Param3 of type string.
            return new CommandArgument($"Param{nParameterNumber}", DetermineType(strArgument));
        }

        private static System.Type DetermineType(string strExpression)
        {
            float numeric;
            // Requiring a '.' keeps whole numbers as int: "12.3" gives float, "12" gives int,
            // "abc" gives string.
            if ((strExpression.Contains('.')) && float.TryParse(strExpression, NumberStyles.Float, CultureInfo.InvariantCulture, out numeric))
            {
                return typeof(float);
            }

            int numInteger;
            if (int.TryParse(strExpression, out numInteger))
            {
                return typeof(int);
            }

            return typeof(string);
        }

        private static Type DetermineType(string strExpression, string strName, IReferenceService References)
        {
            // A leading cast sets the type, compared case-insensitively: "(UInt16)num.Value" gives
            // UInt16, and "(INT)x" gives int. The closing parenthesis is part of the match.
            if (strExpression.StartsWith("("))
            {
                foreach (Tuple<string, Type> pair in GetTypeMappings())
                {
                    if (strExpression.StartsWith($"({pair.Item1})", StringComparison.OrdinalIgnoreCase))
                    {
                        return pair.Item2;
                    }
                }
            }

            // Without a cast, the type follows the control found under the identifier's name. For
            // a numeric up-down, 0 decimal places gives int, 1 to 5 gives float, and 6 or more
            // gives double.
            object oControl = References.GetReference(strName);
            if (oControl is IPNumericUpDown IPNud)
            {
                if (IPNud.DecimalPlaces > 5)
                {
                    return typeof(double);
                }
                if (IPNud.DecimalPlaces > 0)
                {
                    return typeof(float);
                }
                return typeof(int);
            }
            // These controls are typed as int; any other or unresolved reference is treated as
            // string.
            if ((oControl is IPCheckBox) || (oControl is IPRadioButton) || 
                (oControl is IPProgressBar) || (oControl is IPValueComboBox) || 
                (oControl is IPValueList) || (oControl is TrackBarWithIndicator))
            {
                return typeof(int);
            }

            return typeof(string);
        }

        /// <summary>
        /// Scanned in order and the first prefix match wins; each entry pairs cast text with the
        /// .NET type it selects.
        /// </summary>
        private static IEnumerable<Tuple<string,Type>> GetTypeMappings()
        {
            yield return new Tuple<string, Type>("int", typeof(int));
            yield return new Tuple<string, Type>("Int32", typeof(int));
            yield return new Tuple<string, Type>("Int16", typeof(Int16));
            yield return new Tuple<string, Type>("SByte", typeof(sbyte));
            yield return new Tuple<string, Type>("UInt32", typeof(uint));
            yield return new Tuple<string, Type>("UInt16", typeof(UInt16));
            yield return new Tuple<string, Type>("Byte", typeof(byte));
            yield return new Tuple<string, Type>("Single", typeof(float));
            yield return new Tuple<string, Type>("Double", typeof(double));
            yield return new Tuple<string, Type>("String", typeof(string));
        }
    }
}
