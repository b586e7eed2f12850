using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// Keeps the list of the program's open windows by title: a window is registered when it is loaded, renamed
    /// when its title changes and unregistered when it closes. Also passes on requests to refresh the explorer view
    /// (the desktop of shortcuts) to whoever shows it.
    /// </summary>
    public static class UIOperations
    {
        /// <summary>What changed in the explorer view.</summary>
        public enum ExpViewOprTypes
        {
            AddRefresh = 0,
            RefreshView = 1,
            REPORTS = 2,
        }

        private static readonly Dictionary<string, Form> oOpenWindows = new Dictionary<string, Form>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Raised when a job has changed what the explorer view shows (a shortcut added or a report deleted).</summary>
        public static event Action<ExpViewOprTypes> ExplorerViewChanged;

        /// <summary>Registers the window under its title; bIsDataLoaded is true once it is registered.</summary>
        public static void Load(string sTitle, object oWindow, ref bool bIsDataLoaded)
        {
            Form oForm = oWindow as Form;
            if (oForm == null || sTitle == null) return;
            lock (oOpenWindows)
            {
                Unregister(oForm);
                oOpenWindows[sTitle] = oForm;
            }
            oForm.FormClosed -= Window_FormClosed;
            oForm.FormClosed += Window_FormClosed;
            bIsDataLoaded = true;
        }

        /// <summary>Unregisters the window registered under the title (the caller closes it).</summary>
        public static void Close(string sTitle, Form oOwner)
        {
            if (sTitle == null) return;
            lock (oOpenWindows)
                oOpenWindows.Remove(sTitle);
        }

        /// <summary>Unregisters the window whose title is kept in oTag, and the closing window itself.</summary>
        public static void Close(object oTag, Form oOwner, string sCloseReason)
        {
            lock (oOpenWindows)
            {
                if (oTag != null) oOpenWindows.Remove(oTag.ToString());
                if (oOwner != null) Unregister(oOwner);
            }
        }

        /// <summary>Registers the window under its new title in place of the old one.</summary>
        public static void Rename(string sTitle, Form oForm)
        {
            bool bLoaded = true;
            Load(sTitle, oForm, ref bLoaded);
        }

        /// <summary>Tells the explorer view to refresh.</summary>
        public static void ExplorerViewOperations(ExpViewOprTypes eOperation)
        {
            Action<ExpViewOprTypes> oHandler = ExplorerViewChanged;
            if (oHandler != null) oHandler(eOperation);
        }

        private static void Unregister(Form oForm)
        {
            List<string> sTitles = new List<string>();
            foreach (KeyValuePair<string, Form> oPair in oOpenWindows)
                if (ReferenceEquals(oPair.Value, oForm)) sTitles.Add(oPair.Key);
            foreach (string sTitle in sTitles) oOpenWindows.Remove(sTitle);
        }

        private static void Window_FormClosed(object sender, FormClosedEventArgs e)
        {
            lock (oOpenWindows)
                Unregister((Form)sender);
        }
    }
}
