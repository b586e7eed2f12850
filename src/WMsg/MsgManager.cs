using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WMsg
{
    /// <summary>
    /// The program's message catalogue: db/messages.tsv beside the program, one "code TAB sentence" per line
    /// (lines starting with # are comments).
    /// </summary>
    public static class MsgManager
    {
        private static readonly object oLock = new object();
        private static Dictionary<string, string> oMessages;

        /// <summary>The sentence of the message code (such as "M_9194"); the code itself when the catalogue has none.</summary>
        public static string GetMessage(string sCode)
        {
            string sKey = (sCode ?? string.Empty).Trim();
            string sMessage;
            return Messages.TryGetValue(sKey, out sMessage) ? sMessage : sKey;
        }

        private static Dictionary<string, string> Messages
        {
            get
            {
                lock (oLock)
                {
                    if (oMessages == null)
                        oMessages = Load(Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db"), "messages.tsv"));
                    return oMessages;
                }
            }
        }

        private static Dictionary<string, string> Load(string sFile)
        {
            Dictionary<string, string> oResult = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(sFile)) return oResult;
            foreach (string sLine in File.ReadAllLines(sFile, Encoding.UTF8))
            {
                if (sLine.Length == 0 || sLine.StartsWith("#")) continue;
                int iTab = sLine.IndexOf('\t');
                if (iTab <= 0) continue;
                oResult[sLine.Substring(0, iTab).Trim()] = sLine.Substring(iTab + 1).Trim().Replace("\\n", "\n");
            }
            return oResult;
        }
    }
}
