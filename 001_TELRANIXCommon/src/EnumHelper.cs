/*
 * Turns text such as "Ctrl+Shift+A" into a combined Keys value: "Ctrl" becomes "Control", then
 * each plus-separated part is parsed by name and OR-ed into the result.
 */
using System;
using System.Windows.Forms;

namespace TELRANIX.Common
{
    public static class EnumHelper
    {
        public static Keys ParseKeys(string keysString)
        {
            // Compatibility with .NET 2.0, where 'Ctrl' is used instead of 'Control'
            string keys = keysString == null ? null : keysString.Replace("Ctrl", "Control");

            Keys retKeys = Keys.None;
            // Null or empty input yields Keys.None; any part that is not a Keys name, including a
            // blank one, makes Enum.Parse throw.
            if (!String.IsNullOrEmpty(keysString))
            {
                string[] parts = keys.Split('+');
                foreach (string part in parts)
                {
                    // Trim each part
                    string enumValue = part.Trim();
                    Keys key = (Keys)Enum.Parse(typeof(Keys), enumValue);
                    retKeys |= key;
                }
            }

            return retKeys;
        }
    }
}
