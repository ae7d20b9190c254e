/*
 * Runs a simple expect loop over terminal lines using an ordered list of regex-to-action pairs.
 * Parse first skips lines until the first pair's pattern matches and runs its action. It then runs
 * the action of the first matching pair for each later line until a line matches the end pattern.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace NetworkConfigGUI.Lantronix
{
    class SimpleExpect
    {
        private List<KeyValuePair<string, string>> parseStrings;
        private string startString;
        private string endString;

        public SimpleExpect()
        {
            parseStrings = new List<KeyValuePair<string, string>>();
        }

        public SimpleExpect(List<KeyValuePair<string, string>> strs)
        {
            parseStrings = strs;
        }

        public void SetStartString(string s)
        {
            startString = s;
        }

        public void SetEndString(string s)
        {
            endString = s;
        }

        /// <summary>
        /// Needs at least one pair and an end string set through SetEndString. Blank or
        /// whitespace-only lines are skipped in both phases, and the method returns true only once
        /// the end line is seen.
        /// </summary>
        public bool Parse(Func<string> getNextLine, Action<string> actionFunc)
        {
            Match m = null;
            string nextLine = null;

            while (true)
            {
                nextLine = getNextLine.Invoke();
                if (string.IsNullOrWhiteSpace(nextLine))
                    continue;

                m = Regex.Match(nextLine, parseStrings[0].Key);
                if (m.Success)
                    break;
            }

            actionFunc.Invoke(parseStrings[0].Value);
            m = null;
            while (true)
            {
                nextLine = getNextLine.Invoke();
                if (string.IsNullOrWhiteSpace(nextLine))
                    continue;

                string action = ProcessLine(nextLine);
                if (action != null)
                    actionFunc.Invoke(action);
                // The end line is passed through ProcessLine before the end test, so its action
                // runs too.
                m = Regex.Match(nextLine, endString);
                if (m.Success)
                    break;
            }

            return true;
        }

        public string ProcessLine(string line)
        {
            foreach (KeyValuePair<string,string> pair in parseStrings)
            {
                Match m = Regex.Match(line, pair.Key);
                if (m.Success)
                    return pair.Value;
            }
            return null;
        }
    }
}
