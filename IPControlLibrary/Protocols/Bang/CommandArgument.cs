using System;
using System.Collections.Generic;

namespace IPControlLibrary.Protocols.Bang
{
    /// <summary>
    /// Argument to a serial command, together with mapping to Arduino types and functions for parameters.
    /// </summary>
    public class CommandArgument
    {
        public string Name { get; }
        public System.Type Type { get; }

        public CommandArgument(string strName, System.Type t)
        {
            // An empty name would produce an invalid C declaration, so it is rejected.
            if (string.IsNullOrEmpty(strName)) throw new ArgumentNullException(nameof(strName));
            Name = strName;
            Type = t;
        }

        /// <summary>
        /// What is the best Arduino type to use to declare the parameter? What's
        /// the name of the callback function to decode the command parameter.
        /// </summary>
        /// <returns>Tuple of Arduino type name and parameter extraction function.</returns>
        public (string arduinoType, string callback) GetArduinoTypeProperties()
        {
            // The first matching entry wins, so Int32 always maps to "int" and the "int32_t" entry
            // is never returned.
            foreach ((Type csType, string arduinoType, string callback) in GetTypeMapping())
            {
                if (csType == Type)
                {
                    return (arduinoType, callback);
                }
            }

            // Types with no entry are read as raw text parameters.
            return ("char const*", "NextParameter");
        }

        // Mapping of C# types to Arduino type and command parameter callback functions
        // E.g. typeof(int)  --> ("int", "NextParameterAsInteger")
        private static IEnumerable<Tuple<System.Type, string, string>> GetTypeMapping()
        {
            yield return new Tuple<Type, string, string>(typeof(System.Int32), "int", "NextParameterAsInteger");
            yield return new Tuple<Type, string, string>(typeof(System.Int32), "int32_t", "NextParameterAsInteger");
            yield return new Tuple<Type, string, string>(typeof(System.Int16), "int16_t", "NextParameterAsLong");
            yield return new Tuple<Type, string, string>(typeof(sbyte), "int8_t", "NextParameterAsInteger");
            yield return new Tuple<Type, string, string>(typeof(System.UInt32), "uint32_t", "NextParameterAsUnsignedLong");
            yield return new Tuple<Type, string, string>(typeof(System.UInt16), "uint16_t", "NextParameterAsUnsignedLong");
            yield return new Tuple<Type, string, string>(typeof(byte), "uint8_t", "NextParameterAsInteger");
            yield return new Tuple<Type, string, string>(typeof(float), "float", "NextParameterAsDouble");
            yield return new Tuple<Type, string, string>(typeof(double), "double", "NextParameterAsDouble");
            yield return new Tuple<Type, string, string>(typeof(string), "const char*", "NextParameter");
        }
    }
}
