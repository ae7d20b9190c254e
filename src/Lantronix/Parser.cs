using System;
using System.Reflection;

namespace NetworkConfigGUI.Lantronix
{
    /// <summary>
    /// Reads one line of the setup listing into a data block. A line that starts, after its leading
    /// blanks, with a property's TUIData name or TUIAlias sets that property to the rest of the line.
    /// </summary>
    class Parser
    {
        private string line;
        private LantronixData block;

        public Parser(string line, LantronixData block)
        {
            this.line = line;
            this.block = block;
        }

        /// <summary>
        /// Returns true if the line set a property.
        /// </summary>
        public bool Parse()
        {
            string text = line.TrimStart();
            foreach (PropertyInfo property in block.GetType().GetProperties())
            {
                foreach (object attribute in property.GetCustomAttributes(false))
                {
                    string label = null;
                    if (attribute is TUIDataAttribute)
                        label = ((TUIDataAttribute)attribute).Name;
                    else if (attribute is TUIAliasAttribute)
                        label = ((TUIAliasAttribute)attribute).Alias;

                    if (label != null && text.StartsWith(label))
                    {
                        string value = text.Substring(label.Length).TrimStart(' ', '\t', ':', '=').TrimEnd(' ', '\t', '\r', '\n');
                        property.SetValue(block, value, null);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
