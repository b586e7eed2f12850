using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace Shared
{
    /// <summary>
    /// The session side of Tools: who is signed in, where the program keeps its files, the error log, the
    /// messages, the wait notice and the small UI services that every window of the Reports module calls.
    /// The login state (LoginName, SloginID, LogID) is set by the start of the program when it signs the user in.
    /// </summary>
    public partial class Tools
    {
        private static readonly object oLogLock = new object();
        private static readonly char[] cIllegalNameCharacters = { '/', '\\', ':', '*', '?', '"', '<', '>', '|' };
        private Form oWaitNotice;
        private string sUserName;
        private string sUserNameLogin;
        private int? iProjectSecurity;
        private string sSecurityLogin;
        private string sLocalUserAppDataPath;

        #region Session
        /// <summary>The name shown in the caption of every message box.</summary>
        public string ApplicationName { get; set; } = "Reports";

        /// <summary>The folder the program runs from, without a closing separator; report templates are written beside it.</summary>
        public string ApplicationPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>The signed-in login (USER_MSTR.LOGIN_NAME).</summary>
        public string LoginName { get; set; } = string.Empty;

        /// <summary>The session's login id as text: the LOGIN_ID of its rows in REPORT_TEMP_IDS.</summary>
        public string SloginID { get; set; } = "0";

        /// <summary>The USER_LOG.LOG_ID of this session; recent-report cache files carry it in their names.</summary>
        public int LogID { get; set; }

        /// <summary>The display name of the login, read from USER_MSTR.USER_NAME unless set for the current login.</summary>
        public string UserName
        {
            get
            {
                if (sUserName == null || sUserNameLogin != LoginName)
                {
                    string sErr = string.Empty;
                    DataSet oDs = new DataSet();
                    if (QueryWithParameters("SELECT USER_NAME FROM USER_MSTR WHERE LOGIN_NAME = @login",
                        new Dictionary<string, object> { { "@login", LoginName } }, ref oDs, ref sErr) == 1
                        && oDs.Tables[0].Rows.Count > 0)
                    {
                        sUserName = oDs.Tables[0].Rows[0]["USER_NAME"].ToString();
                        sUserNameLogin = LoginName;
                    }
                    else
                        return LoginName;
                }
                return sUserName;
            }
            set { sUserName = value; sUserNameLogin = LoginName; }
        }

        /// <summary>
        /// 1 when project security is on for the login (USER_MSTR.ENABLE_PROJ_SECURITY): project lists then show only
        /// the projects the login may see. Read once per login unless set; when it cannot be read it stays on.
        /// </summary>
        public int ProjectSecurity
        {
            get
            {
                if (!iProjectSecurity.HasValue || sSecurityLogin != LoginName)
                {
                    string sErr = string.Empty;
                    DataSet oDs = new DataSet();
                    if (QueryWithParameters("SELECT ENABLE_PROJ_SECURITY FROM USER_MSTR WHERE LOGIN_NAME = @login",
                        new Dictionary<string, object> { { "@login", LoginName } }, ref oDs, ref sErr) != 1)
                    {
                        ErrorLog(sErr, "Project security could not be read; it stays on.", "ProjectSecurity", "Tools", "Shared");
                        return 1;
                    }
                    iProjectSecurity = oDs.Tables[0].Rows.Count > 0 && ConvertToInt(oDs.Tables[0].Rows[0][0].ToString()) == 1 ? 1 : 0;
                    sSecurityLogin = LoginName;
                }
                return iProjectSecurity.Value;
            }
            set { iProjectSecurity = value; sSecurityLogin = LoginName; }
        }

        /// <summary>Non-zero when the Part module is integrated with this installation (Part objects are then offered).</summary>
        public int IntegratePart { get; set; }

        /// <summary>Set while a job must not open connections of its own outside Tools; the job clears it when done.</summary>
        public bool bRestrictDirectConnection { get; set; }

        /// <summary>The token of the session at the program's web API (setting WebAPIURL); renewed by Relogin.</summary>
        public string sToken { get; set; } = string.Empty;

        /// <summary>Address of the dashboard server inside the network (setting InternalAtomURL), null when not set.</summary>
        public string InternalAtomURL { get; set; } = ConfigurationManager.AppSettings["InternalAtomURL"];

        /// <summary>Address of the dashboard server from outside (setting ExternalAtomURL), null when not set.</summary>
        public string ExternalAtomURL { get; set; } = ConfigurationManager.AppSettings["ExternalAtomURL"];

        /// <summary>The searches of other modules (part, fabrication order) when such a module is integrated; null otherwise.</summary>
        public IShowObj oIShowObj { get; set; }

        /// <summary>Date format of the user's culture for date pickers and dates in reports.</summary>
        public string sLocalDateFormat { get; set; } = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

        /// <summary>Date and time format of the user's culture for date-times in reports.</summary>
        public string sLocalDateTimeFormat { get; set; } = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " "
            + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

        /// <summary>
        /// The user's own data folder of the program (its Cache subfolder holds copied report files and saved views).
        /// Both folders exist once this has been read.
        /// </summary>
        public string LocalUserAppDataPath
        {
            get
            {
                if (sLocalUserAppDataPath == null)
                    sLocalUserAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationName);
                Directory.CreateDirectory(Path.Combine(sLocalUserAppDataPath, "Cache"));
                return sLocalUserAppDataPath;
            }
            set { sLocalUserAppDataPath = value; }
        }

        /// <summary>The address the client signed in through (setting LoginURL); GetLoginServerIDUsingURL maps it to a server.</summary>
        public string LoginURL { get; set; } = ConfigurationManager.AppSettings["LoginURL"];

        /// <summary>The address of the program's web API (setting WebAPIURL) that Relogin and Nucleus_GateWay.cWebAPI post to.</summary>
        public string WebAPIURL { get; set; } = ConfigurationManager.AppSettings["WebAPIURL"];

        /// <summary>SERVER_MST.SERVER_ID of the server the login URL belongs to; -1 until found.</summary>
        public int iServerIDOfLoginURL { get; set; } = -1;

        /// <summary>Asks the host to open an object (type, id, workstation) that a mail or log entry refers to.</summary>
        public event Action<Form, int, int, int> ObjectRequested;
        #endregion

        #region Error log
        /// <summary>
        /// Appends an entry to the error log, ErrorLog.txt in LocalUserAppDataPath: time, login, module, window,
        /// method, message and detail. Never throws: a log that cannot be written is given up.
        /// </summary>
        public void ErrorLog(string sDetail, string sMessage, string sMethod, string sForm, string sModule)
        {
            try
            {
                StringBuilder sbEntry = new StringBuilder();
                sbEntry.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
                    .Append(" | ").Append(LoginName)
                    .Append(" | ").Append((sModule ?? string.Empty).Trim())
                    .Append(" | ").Append((sForm ?? string.Empty).Trim())
                    .Append(" | ").Append((sMethod ?? string.Empty).Trim())
                    .Append(" | ").Append(sMessage).AppendLine()
                    .Append(sDetail).AppendLine()
                    .AppendLine(new string('-', 80));
                lock (oLogLock)
                    File.AppendAllText(ErrorLogPath, sbEntry.ToString(), Encoding.UTF8);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>The file ErrorLog writes to.</summary>
        private string ErrorLogPath
        {
            get { return Path.Combine(LocalUserAppDataPath, "ErrorLog.txt"); }
        }
        #endregion

        #region Messages
        /// <summary>The message with its message number for reference when bShowNumber is set.</summary>
        public string GetMessage(string sMessage, int iMessageNo, bool bShowNumber)
        {
            string sText = (sMessage ?? string.Empty).Trim();
            return bShowNumber ? sText + " (" + iMessageNo.ToString(CultureInfo.InvariantCulture) + ")" : sText;
        }

        public string GetMessage(string sMessage, int iMessageNo)
        {
            return GetMessage(sMessage, iMessageNo, false);
        }

        /// <summary>Shows a small wait notice with the text and the wait cursor until Msg() is called.</summary>
        public void Msg(string sMessage)
        {
            Msg();
            Form oNotice = new Form();
            oNotice.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            oNotice.ControlBox = false;
            oNotice.ShowInTaskbar = false;
            oNotice.StartPosition = FormStartPosition.CenterScreen;
            oNotice.ClientSize = new Size(260, 50);
            oNotice.Text = ApplicationName;
            Label lblMessage = new Label();
            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Text = sMessage;
            oNotice.Controls.Add(lblMessage);
            oNotice.Show();
            oNotice.Refresh();
            oWaitNotice = oNotice;
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>Closes the wait notice that Msg(text) opened.</summary>
        public void Msg()
        {
            if (oWaitNotice == null) return;
            if (!oWaitNotice.IsDisposed) oWaitNotice.Close();
            oWaitNotice = null;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>Opens the help of the program: Help/&lt;ApplicationName&gt;.chm in ApplicationPath.</summary>
        public void ShowHelp_Event()
        {
            string sHelpFile = Path.Combine(Path.Combine(ApplicationPath, "Help"), ApplicationName + ".chm");
            if (!File.Exists(sHelpFile))
            {
                MessageBox.Show("The help file " + sHelpFile + " is not installed.", ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Help.ShowHelp(Form.ActiveForm, sHelpFile);
        }
        #endregion

        #region Names
        /// <summary>1 when sName has none of the characters a file or view name may not hold, else 0 with the message.</summary>
        public int FindIllegalCharacters(string sName, ref string sMessage)
        {
            if ((sName ?? string.Empty).IndexOfAny(cIllegalNameCharacters) < 0)
                return 1;
            sMessage = "The name cannot contain any of the following characters: / \\ : * ? \" < > |";
            return 0;
        }

        /// <summary>sFileName without the characters that are taken out of report file names.</summary>
        public string RemoveIllegalCharacters_In_FileNames(string sFileName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in sFileName ?? string.Empty)
                if ("/\\:*?\"<>|^()&-_=+{}[],.;'%".IndexOf(c) < 0) sb.Append(c);
            return sb.ToString();
        }

        /// <summary>
        /// The wide table that holds the custom characteristics of an object type (iRevision: its revision twin, with
        /// the same columns and the suffix _REV): 0 documents, 1 tasks, 5 projects, 14 timesheets, others the object table.
        /// </summary>
        public string GetCustomObjectTableName(int iObjectType, bool bRevision)
        {
            string sTable;
            switch (iObjectType)
            {
                case 0: sTable = "CUSTOM_DOC_CHAR_DETAILS"; break;
                case 1: sTable = "CUSTOM_TASK_CHAR_DETAILS"; break;
                case 5: sTable = "CUSTOM_PROJECT_CHAR_DETAILS"; break;
                case 14: sTable = "CUSTOM_TIMESHEET_CHAR_DETAILS"; break;
                default: sTable = "CUSTOM_OBJECT_CHAR_DETAILS"; break;
            }
            return bRevision ? sTable + "_REV" : sTable;
        }
        #endregion

        #region Database side of the session
        /// <summary>The connection string of the settings, "Provider=..;Data Source=..;Initial Catalog=..;".</summary>
        public string GetConnectionString()
        {
            return sConnectionString;
        }

        /// <summary>
        /// The live sessions (LICENSE_SESSIONS): LOGIN_NAME, LOGIN_DATE, LAST_ACCESS_TIME (a DateTime column),
        /// IP_ADDRESS and MACHINE_NAME, one row per signed-in session. Returns 1, or -1 with the message.
        /// </summary>
        public int GetLicenseTable(ref DataSet oDs, ref string sErr)
        {
            DataSet oResult = new DataSet();
            if (QueryWithParameters("SELECT LOGIN_NAME, LOGIN_DATE, LAST_ACCESS_TIME, IP_ADDRESS, MACHINE_NAME FROM LICENSE_SESSIONS ORDER BY LOGIN_DATE",
                null, ref oResult, ref sErr) != 1)
                return -1;
            DataTable oTable = oResult.Tables[0];
            foreach (string sColumn in new[] { "LOGIN_DATE", "LAST_ACCESS_TIME" })
            {
                if (oTable.Columns[sColumn].DataType == typeof(DateTime)) continue;
                DataColumn oTyped = new DataColumn(sColumn + "_T", typeof(DateTime));
                oTable.Columns.Add(oTyped);
                foreach (DataRow oDr in oTable.Rows)
                    oDr[oTyped] = oDr[sColumn] == DBNull.Value ? (object)DBNull.Value : Convert.ToDateTime(oDr[sColumn], CultureInfo.InvariantCulture);
                int iOrdinal = oTable.Columns[sColumn].Ordinal;
                oTable.Columns.Remove(sColumn);
                oTyped.ColumnName = sColumn;
                oTyped.SetOrdinal(iOrdinal);
            }
            oTable.AcceptChanges();
            oDs = oResult;
            return 1;
        }

        /// <summary>
        /// Finds the server of the login URL (SERVER_LOGIN_URL.LOGIN_URL = LoginURL) and keeps its SERVER_ID in
        /// iServerIDOfLoginURL. Returns 1, or -1 with the message (iServerIDOfLoginURL is then -1).
        /// </summary>
        public int GetLoginServerIDUsingURL(ref string sErr)
        {
            iServerIDOfLoginURL = -1;
            if (string.IsNullOrEmpty(LoginURL))
            {
                sErr = "The login URL (setting LoginURL) is not set.";
                return -1;
            }
            DataSet oDs = new DataSet();
            if (QueryWithParameters("SELECT SERVER_ID FROM SERVER_LOGIN_URL WHERE LOGIN_URL = @url",
                new Dictionary<string, object> { { "@url", LoginURL.Trim().TrimEnd('/') } }, ref oDs, ref sErr) != 1)
                return -1;
            if (oDs.Tables[0].Rows.Count == 0)
            {
                sErr = "No server is registered for the login URL " + LoginURL + ".";
                return -1;
            }
            iServerIDOfLoginURL = Convert.ToInt32(oDs.Tables[0].Rows[0]["SERVER_ID"]);
            return 1;
        }

        /// <summary>
        /// Signs the login in again at the web API (setting WebAPIURL, route Security/Relogin) and keeps the new token
        /// in sToken. Returns 1, or -1 with the message.
        /// </summary>
        public int Relogin(ref string sErr)
        {
            try
            {
                string sBase = WebAPIURL;
                if (string.IsNullOrEmpty(sBase))
                    throw new Exception("The address of the web API (setting WebAPIURL) is not set.");
                JavaScriptSerializer oSerializer = new JavaScriptSerializer();
                Dictionary<string, object> oRequest = new Dictionary<string, object> { { "LoginName", LoginName }, { "Token", sToken } };
                string sAnswer;
                using (WebClient oClient = new WebClient { Encoding = Encoding.UTF8 })
                {
                    oClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                    sAnswer = oClient.UploadString(sBase.TrimEnd('/') + "/Security/Relogin", "POST", oSerializer.Serialize(oRequest));
                }
                Dictionary<string, object> oResponse = oSerializer.Deserialize<Dictionary<string, object>>(sAnswer);
                object oToken;
                if (oResponse == null || !oResponse.TryGetValue("Token", out oToken) || oToken == null || oToken.ToString().Length == 0)
                    throw new Exception("The web API gave no new token.");
                sToken = oToken.ToString();
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
        }

        /// <summary>Runs one query with @parameters; the result sets become the tables of a new DataSet. 1, or -1 with the message.</summary>
        internal int QueryWithParameters(string sSql, IDictionary<string, object> oParameters, ref DataSet oDs, ref string sErr)
        {
            try
            {
                using (DbConnection oCon = OpenConnection())
                    oDs = Fill(oCon, sSql, oParameters);
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ErrorText(ex);
                return -1;
            }
        }
        #endregion

        #region Windows
        /// <summary>
        /// Applies the colour scheme of the settings (ColourScheme, a colour name) to the form, or to the control given
        /// in oControl, and to its panels, group boxes and tab pages. Without the setting the designer's colours stay.
        /// Returns 1, or -1 with the message.
        /// </summary>
        public int changeColour(Form oForm, object oControl, ref string sErr)
        {
            try
            {
                string sScheme = ConfigurationManager.AppSettings["ColourScheme"];
                if (string.IsNullOrEmpty(sScheme)) return 1;
                Color oColour = Color.FromName(sScheme.Trim());
                if (!oColour.IsKnownColor)
                    throw new Exception("The colour scheme " + sScheme + " is not a known colour.");
                Control oRoot = oControl as Control ?? oForm;
                oRoot.BackColor = oColour;
                ColourContainers(oRoot, oColour);
                return 1;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                return -1;
            }
        }

        private static void ColourContainers(Control oParent, Color oColour)
        {
            foreach (Control oChild in oParent.Controls)
            {
                if (oChild is Panel || oChild is GroupBox || oChild is TabPage || oChild is SplitContainer)
                    oChild.BackColor = oColour;
                ColourContainers(oChild, oColour);
            }
        }

        /// <summary>Hands the object a mail refers to (type, id, workstation) to the host that opens objects (ObjectRequested).</summary>
        public void GotoObject(Form oOwner, int iObjectType, int iObjectId, int iWorkstation)
        {
            Action<Form, int, int, int> oHandler = ObjectRequested;
            if (oHandler != null)
                oHandler(oOwner, iObjectType, iObjectId, iWorkstation);
        }
        #endregion
    }
}
