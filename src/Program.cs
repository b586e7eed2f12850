using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Windows.Forms;

namespace Reports
{
    /// <summary>
    /// The start of the Reports program: reads the settings, opens the database, signs the login in and runs the
    /// main window. One argument names another window that the larger program opens: frmCustomReport [report type],
    /// frmSPRSelectedReports or frmConfigureQueryBasedReport.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            ConnectionStringSettings oSettings = ConfigurationManager.ConnectionStrings["Reports"];
            Shared.Tools oTools = new Shared.Tools(oSettings.ProviderName, oSettings.ConnectionString);
            string sLogin = ConfigurationManager.AppSettings["LoginName"];
            string sErr = string.Empty;
            if (SignIn(oTools, string.IsNullOrEmpty(sLogin) ? Environment.UserName : sLogin, ref sErr) != 1)
            {
                MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return 1;
            }
            try
            {
                Application.Run(StartWindow(ref oTools, args));
            }
            finally
            {
                DataSet oDs = null;
                oTools.QueryWithParameters("UPDATE USER_LOG SET LOGOUT_ON = GETDATE() WHERE LOG_ID = @log; DELETE FROM LICENSE_SESSIONS WHERE LOG_ID = @log",
                    new Dictionary<string, object> { { "@log", oTools.LogID } }, ref oDs, ref sErr);
            }
            return 0;
        }

        private static Form StartWindow(ref Shared.Tools oTools, string[] args)
        {
            switch (args.Length == 0 ? string.Empty : args[0])
            {
                case "frmCustomReport":
                    CustomReports.frmCustomReport ofrmCustomReport = new CustomReports.frmCustomReport(ref oTools);
                    int iReportType;
                    if (args.Length > 1 && int.TryParse(args[1], out iReportType))
                    {
                        string sErr = string.Empty;
                        ofrmCustomReport.Shown += (s, e) => ofrmCustomReport.FormProPerties(iReportType, ofrmCustomReport.Text, ref sErr);
                    }
                    return ofrmCustomReport;
                case "frmSPRSelectedReports":
                    return new SPBR.frmSPRSelectedReports(ref oTools);
                case "frmConfigureQueryBasedReport":
                    return new frmConfigureQueryBasedReport(ref oTools);
                default:
                    return new frmReportMainUI(ref oTools);
            }
        }

        /// <summary>
        /// Signs sLogin in: it must be an enabled user of USER_MSTR whose validity covers today. Opens its USER_LOG
        /// session (LOGIN_ON) and its live session (LICENSE_SESSIONS), and keeps the login and the session id in Tools.
        /// Returns 1, or -1 with the reason.
        /// </summary>
        private static int SignIn(Shared.Tools oTools, string sLogin, ref string sErr)
        {
            DataSet oDs = null;
            Dictionary<string, object> oParameters = new Dictionary<string, object> { { "@login", sLogin }, { "@machine", Environment.MachineName } };
            if (oTools.QueryWithParameters("SELECT LOGIN_NAME FROM USER_MSTR WHERE LOGIN_NAME = @login AND USERDISABLED = 0 " +
                "AND (VALID_FROM IS NULL OR VALID_FROM <= GETDATE()) AND (VALID_TO IS NULL OR VALID_TO >= GETDATE())", oParameters, ref oDs, ref sErr) != 1)
                return -1;
            if (oDs.Tables[0].Rows.Count == 0)
            {
                sErr = "The login '" + sLogin + "' is not an enabled user of " + oTools.ApplicationName + ".";
                return -1;
            }
            if (oTools.QueryWithParameters("INSERT INTO USER_LOG (LOGIN_NAME, LOGIN_ON, MACHINE_NAME) VALUES (@login, GETDATE(), @machine); " +
                "SELECT MAX(LOG_ID) FROM USER_LOG WHERE LOGIN_NAME = @login", oParameters, ref oDs, ref sErr) != 1)
                return -1;
            oTools.LoginName = sLogin;
            oTools.LogID = Convert.ToInt32(oDs.Tables[0].Rows[0][0]);
            oTools.SloginID = oTools.LogID.ToString();
            // the live session, which the user-log report lists as signed in
            oParameters["@log"] = oTools.LogID;
            return oTools.QueryWithParameters("INSERT INTO LICENSE_SESSIONS (LOG_ID, LOGIN_NAME, LOGIN_DATE, LAST_ACCESS_TIME, MACHINE_NAME) " +
                "VALUES (@log, @login, GETDATE(), GETDATE(), @machine)", oParameters, ref oDs, ref sErr);
        }
    }
}
