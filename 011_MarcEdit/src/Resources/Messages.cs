using System.Collections.Generic;

namespace MarcEdit.Resources
{
    /// <summary>
    /// The program's fixed message texts by key. A key the table lacks is returned as it is.
    /// </summary>
    internal static class Messages
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "general_messages_process_end", "Process has completed." },
            { "joinmarc_1", "Please enter the file extension(s) of the files to join (e.g. mrc;dat)." },
            { "joinmarc_2", "The output file already exists. Do you want to overwrite it?" },
            { "joinmarc_3", "File Exists" },
            { "joinmarc_4", "Gathering files to join..." },
            { "joinmarc_5", "Joining files..." },
            { "joinmarc_6", "Files have been joined into: " },
            { "LRRemoved", "{lcub}/{rcub} mnemonic errors have been corrected." },
            { "LRNotRemoved", "No {lcub}/{rcub} mnemonic errors were found." },
            { "LimitedFields", "Fields have been limited. Records changed: " },
            { "LimitedFieldsNotChanged", "No fields needed to be limited." },
            { "ISBDCleanComplete", "ISBD punctuation has been cleaned. Records changed: " },
            { "ISBDCleanNotComplete", "No ISBD punctuation needed to be cleaned." },
        };

        public static string LoadMessage(string key)
        {
            // An unknown key comes back as its own text, never null, so callers can always display
            // the result.
            return Texts.TryGetValue(key, out var text) ? text : key;
        }
    }
}
