/*
 * Parses an Arduino key=value text file into a dictionary. It keeps only entries for the host OS
 * or for no OS, and also stores each host-specific value under its key without the suffix. A
 * missing file is logged and leaves the dictionary empty, and ValueOrDefault gives lookups a
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ArduinoIntegration
{
    /// <summary>
    /// Arduino various .txt files, eg platform.txt, contain various partial and full
    /// settings for various architecture versions and tools.
    /// These are just key/value pairs separated by "key=value" with #
    /// </summary>
    class ConfigurationFile : Dictionary<string, string>
    {
        private readonly string m_strPath;

        public ConfigurationFile(string strPath, HostEnvironment HostEnvironment)
        {
            OSSuffix osHost = OSSuffixExtension.From(HostEnvironment);
            m_strPath = strPath;
            char[] delimiter = { '=' };
            var lisKeysToCopy = new List<string>();
            try
            {
                using (var sreader = new StreamReader(strPath, Encoding.UTF8, true))
                {
                    while (sreader.Peek() >= 0)
                    {
                        string strLine = sreader.ReadLine();
                        if (strLine.TrimStart().StartsWith("#"))
                        {
                            continue;       // a comment
                        }
                        // Splitting into at most two parts keeps any further '=' in the value;
                        // lines without '=', including blank ones, give one token and are skipped.
                        string[] tok = strLine.Split(delimiter, 2);
                        if (tok.Length == 2)
                        {
                            OSSuffix token = OSSuffixExtension.GetSuffix(tok[0]);

                            if (token == osHost || token == OSSuffix.none)
                            {
                                // configuration is only for active os or no specific OS (as handled by OpenCM)
                                this[tok[0]] = tok[1];
                            }
                            // Only host-specific keys are remembered for the shortening pass; keys
                            // for another OS were already dropped above.
                            if (token == osHost && token != OSSuffix.none)
                            {
                                lisKeysToCopy.Add(tok[0]);
                            }
                        }
                    }
                }
                // Shortening runs after the whole file is read, so a host-specific value overrides
                // the plain key whatever their order: on Windows, "x.path.windows=a" before or
                // after "x.path=b" leaves x.path as a.
                var strSuffix = osHost.ToSuffixString();
                foreach (var key in lisKeysToCopy)
                {
                    string strShortKey = key.Substring(0, key.Length - strSuffix.Length);
                    this[strShortKey] = this[key];
                }
            }
            catch (FileNotFoundException)
            {
                Trace.TraceError("Configuration file " + strPath + " not found");
            }
        }

        internal string ValueOrDefault(string strKey, string strDefault = null)
        {
            string strValue;
            return TryGetValue(strKey, out strValue) ? strValue : strDefault;
        }

    }
}
