using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TriggerBoxTestIO {
    /// <summary>
    /// Command line options as -name value, -name=value or /name:value; names without case.
    /// </summary>
    public class CommandLine {
        private Dictionary<string, string> m_Options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLine(string[] args) {
            string name = null;
            // args[0] is the program itself
            for (int i = 1; i < args.Length; i++) {
                Match option = Regex.Match(args[i], @"^(?:--?|/)([^=:]+)(?:[=:](.*))?$");
                if (option.Success) {
                    name = option.Groups[1].Value;
                    m_Options[name] = option.Groups[2].Value;     // "" while no value follows
                    if (option.Groups[2].Success)
                        name = null;
                }
                else if (name != null) {
                    m_Options[name] = args[i];
                    name = null;
                }
            }
        }

        // the option's value, "" for an option given without one, null for one not given
        public string this[string name] {
            get {
                string value;
                return m_Options.TryGetValue(name, out value) ? value : null;
            }
        }
    }
}
