using System;
using System.Xml;

namespace Shared
{
    /// <summary>Reads the program's XML settings files (root element, one element per section, one per key).</summary>
    public static class Manager
    {
        /// <summary>The text of &lt;sSection&gt;&lt;sKey&gt; in the file sConfigPath. Returns 1, or -1 with the message.</summary>
        public static int ReadData(string sSection, string sKey, ref string sValue, string sConfigPath, ref string sErr)
        {
            try
            {
                XmlDocument oDoc = new XmlDocument();
                oDoc.Load(sConfigPath);
                XmlNode oNode = oDoc.DocumentElement == null ? null : oDoc.DocumentElement.SelectSingleNode(sSection + "/" + sKey);
                if (oNode == null)
                {
                    sErr = sSection + "/" + sKey + " is not in " + sConfigPath + ".";
                    return -1;
                }
                sValue = oNode.InnerText;
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
        }
    }
}
