using IPControlLibrary.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Xml;

namespace IPControlLibrary.Protocols.Text
{ // Command collection is used in CommandManager
    /// <summary>
    /// This collection contains strings that undergo macro expansion plus optional replacements before they are sent to a device
    /// </summary>
    [Serializable]
    public class CommandCollection : BindingList<NamedCommand>, IList, ICollection, IEnumerable
    {
        /// <summary>
        /// Create a new empty collection of commands
        /// </summary>
        public CommandCollection()
        {
        }

        /// <summary>
        /// Serialization constructor
        /// </summary>
        /// <param name="Commands">The commands from which values will be copied</param>
        public CommandCollection(CommandCollection Commands)
        {
            // Each entry is copied through the NamedCommand copy constructor, so the two
            // collections share no items. A source entry whose name fails IsNameValid makes the
            // copy throw.
            foreach (NamedCommand ns in Commands)
            {
                Add(new NamedCommand(ns));
            }
        }

        /// <summary>
        /// Get the command associated with the name strName
        /// </summary>
        /// <param name="strName">The name of a command</param>
        /// <returns>The command, or null if there is no command of that name</returns>
        public string GetCommand(string strName)
        {
            // Names match ignoring case and the first match wins, so "Start" and "start" both find
            // whichever comes first.
            foreach (NamedCommand ns in this)
            {
                if (ns.Name.Equals(strName, StringComparison.OrdinalIgnoreCase))
                    return ns.Command;
            }
            return null;
        }

        /// <summary>
        /// Get an unused command name
        /// </summary>
        /// <returns>A name that is not in the collection.</returns>
        internal string GetUniqueName()
        {
            // Only names made of the NewCommandName prefix followed by an integer count here. With
            // prefix P, names P3 and P7 give P2. Names P1 and P5 give P6, and the gaps between the
            // lowest and highest number are not reused.
            int iMinValue = int.MaxValue;
            int iMaxValue = int.MinValue;
            bool bFoundAny = false;
            foreach (NamedCommand s in this)
            {
                // This prefix test is case-sensitive, unlike the lookup in GetCommand.
                if (s.Name.StartsWith(Resources.NewCommandName))
                {
                    int result;
                    if (int.TryParse(s.Name.Substring(Resources.NewCommandName.Length), out result))
                    {
                        iMinValue = Math.Min(iMinValue, result);
                        iMaxValue = Math.Max(iMaxValue, result);
                        bFoundAny = true;
                    }
                }
            }
            // With no numbered names at all, numbering starts at 1.
            if (!bFoundAny)
            {
                return Resources.NewCommandName + "1";
            }
            // We just have to make a name
            int i;
            // The number just below the lowest is used while that lowest number is above 2.
            // Otherwise the number after the highest is used.
            if (iMinValue > 2)
            {
                i = iMinValue - 1;
            }
            else
                i = iMaxValue + 1;
            return Resources.NewCommandName + i.ToString();
        }

    }

    /// <summary>
    /// Convert a command collection to or from an XmlNode
    /// </summary>
    internal class CommandCollectionConverter : TypeConverter
    {
        /// <summary>
        /// This method determines whether conversion from callType to sourceType is possible.
        /// </summary>
        /// <param name="context">Context information which is not relevant</param>
        /// <param name="sourceType">The type we're trying to convert from</param>
        /// <returns>true if conversion is possible</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(XmlNode))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Conversion from another type is not supported; always throws a FormatException
        /// </summary>
        /// <param name="context">Ignored, relocated designer stuff</param>
        /// <param name="culture">Culture to convert from.</param>
        /// <param name="value">Value to be converted.</param>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            throw new FormatException(string.Format(Resources.ERR_CantConvert, value.GetType()));
        }

        /// <summary>
        /// This code indicates whether conversion to an XmlNode is available
        /// </summary>
        /// <param name="context">Not used, needed to match other type converters.</param>
        /// <param name="destinationType">The type this object will be converted to, must be XmlNode.</param>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(XmlNode);
        }

        /// <summary>
        /// Conversion to another type is not supported; always throws a FormatException
        /// </summary>
        /// <param name="context">Not used, needed to match other type converters</param>
        /// <param name="culture">Not used.</param>
        /// <param name="value">Object we're converting to another type</param>
        /// <param name="destinationType">Type we're converting to</param>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            throw new FormatException(string.Format(Resources.ERR_CantConvert, destinationType.ToString()));
        }

        /// <summary>
        /// IsValid checks if the object can be converted with this convertor.
        /// </summary>
        /// <param name="context">Not used.</param>
        /// <param name="value">Value to test conversion with.</param>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            if (value is string)
            {
                string strValue = (string)value;
                if (strValue.Length > 1 && strValue[0] == '\\')
                {
                    try
                    {
                        strValue = string.Format(strValue);
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
                }
                return strValue.Length == 1;
            }
            return false;
        }

    }
    /// <summary>
    /// A single named command
    /// </summary>
    [Serializable]
    public class NamedCommand
    {
        private string m_strName;
        private string m_strCommand;

        /// <summary>
        /// Determines whether a given string would be a valid command name
        /// </summary>
        /// <param name="strTrialName">String to evaluate</param>
        /// <returns>true if that will be a valid command name</returns>
        public static bool IsNameValid(string strTrialName)
        {
            // A valid name is one or more ASCII letters, digits or underscores. An empty string
            // fails, and null makes IsMatch throw.
            return s_reTest.IsMatch(strTrialName);
        }

        /// <summary>
        /// Create a named command (empty name and command string)
        /// </summary>
        public NamedCommand()
        {
        }

        /// <summary>
        /// Create a named command
        /// </summary>
        public NamedCommand(string strName, string strCommand = "")
        {
            // Only this constructor and the copy constructor check the name. The parameterless
            // constructor and the Name setter accept any value.
            if (!IsNameValid(strName))
                throw new System.ArgumentException(string.Format("{0} is not a valid name", strName));
            m_strName = strName;
            m_strCommand = strCommand;
        }

        /// <summary>
        /// Create a copy of a named command
        /// </summary>
        /// <param name="nc">The command to copy</param>
        public NamedCommand(NamedCommand nc) : this(nc.Name, nc.Command)
        {
        }

        /// <summary>
        /// The Name of the command. Has to follow programming conventions
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set {
                m_strName = value;
            }
        }

        /// <summary>
        /// The command itself
        /// </summary>
        public string Command
        {
            get { return m_strCommand; }
            set {
                m_strCommand = value;
            }
        }

        /// <summary>
        /// Static, so every name check reuses one Regex instance.
        /// </summary>
        static Regex s_reTest = new Regex(@"^[a-zA-Z0-9_]+$", RegexOptions.Singleline);
    }
}
