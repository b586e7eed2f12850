using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// The window manager of the program: each window registers itself on load with its module and name, and stays
    /// registered until it closes.
    /// </summary>
    public class CWEIManager
    {
        private static readonly Dictionary<string, Form> oWindows = new Dictionary<string, Form>(StringComparer.OrdinalIgnoreCase);
        private Tools oTools;

        public CWEIManager(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>Registers oFormCaller (a Form) as sModule/sFormName. Returns 1, or -1 with the message.</summary>
        public int Initialise(string sModule, string sFormName, ref object oFormCaller, ref string sErrorOut)
        {
            try
            {
                Form oForm = oFormCaller as Form;
                if (oForm == null)
                    throw new Exception("Only a window can be registered; " + sModule + "/" + sFormName + " is not one.");
                string sKey = sModule + "/" + sFormName;
                lock (oWindows)
                    oWindows[sKey] = oForm;
                oForm.FormClosed += delegate
                {
                    lock (oWindows)
                    {
                        Form oRegistered;
                        if (oWindows.TryGetValue(sKey, out oRegistered) && ReferenceEquals(oRegistered, oForm))
                            oWindows.Remove(sKey);
                    }
                };
                return 1;
            }
            catch (Exception ex)
            {
                sErrorOut = ex.Message;
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "Initialise", sFormName, sModule); }
                catch { }
                return -1;
            }
        }
    }
}
