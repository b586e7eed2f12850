/*
 * The report runner that the main window and the report classes call: it opens a saved report
 * view (OpenReport), checks who may see a view's configuration, runs hybrid views, maps result rows
 * into a view's Excel template, and builds the custom-property search strings. It is cCustomReports
 * under the name its callers use, so the report kinds' enums, bIsPdf/bIsOpenWith and ShowReport are
 * the ones of cCustomReports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Reports.CustomReports;
using Reports.SPBR;

namespace Reports
{
    /// <summary>
    /// Report runner built on cCustomReports. It keeps the Tools instance it is given and uses it
    /// for every query, error log and form below. It also sets the inherited flags bIsOpenWith and
    /// iComingFromOpenWith, and MappingToExecl later reads bIsOpenWith.
    /// </summary>
    public class CustomReport : cCustomReports
    {
        #region Declarations
        /// <summary>
        /// The same Tools object that the constructor passes to the base. All database access,
        /// logging and application paths in this class go through it.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// The Excel link of the latest MappingToExecl call, replaced on each call. It is set back
        /// to null whenever that call quits Excel. It stays set when Excel is left visible for the
        /// user.
        /// </summary>
        private AppLink.WrenchExcelLink oExcel = null;
        /// <summary>
        /// When it holds names, only these result columns are written into the template.
        /// </summary>
        public List<string> FilterExlColumns { get; set; }
        /// <summary>
        /// Set to 1 by the count report before it maps its result.
        /// </summary>
        public int CountReport { get; set; }
        #endregion

        public CustomReport(ref Shared.Tools roTools)
            : base(ref roTools)
        {
            // Stored in a field of its own because every method here reads oTools.
            oTools = roTools;
        }

        #region Open a saved view
        /// <summary>
        /// Opens the saved view iViewID: 0 opens it, 1 opens it with (the criteria dialog gets
        /// bIsOpen false). Rereads the view, applies its MODE and the Execute right, then hands it
        /// to the form that runs its kind of report (REPORT_ORGIN). Returns 1 when the view was
        /// handed on; otherwise -1 with the reason in sErrMsg (empty when the user was already told).
        /// </summary>
        public int OpenReport(int? iViewID, int iChooseOpenType, ref string sErrMsg)
        {
            DataSet oDsView = new DataSet();
            // Only 0 counts as a plain open. Any other value of iChooseOpenType, not just 1, is
            // handled as open-with.
            bool bIsOpen = (iChooseOpenType == 0);
            try
            {
                // Throwing here sends a null id through the catch below, so the caller gets the
                // message in sErrMsg and a result of -1.
                if (!iViewID.HasValue)
                    throw new Exception("Select atleast one item");

                // When the query itself fails, sErrMsg holds whatever QueryWithParameters wrote,
                // and nothing is logged here.
                if (oTools.QueryWithParameters("SELECT VIEW_ID, VIEW_NAME, MODE, CREATED_BY, TEMPLATE_ID, REPORT_ORGIN, OUTPUT_FORMAT, REPORT_CAT_ID, REPORT_TYPE_ID," +
                    " RDL_FILE_NAME, SQL_REPORT_URL, TABLE_VIEW_NAME FROM REPORT_CONFIG_VIEW WHERE VIEW_ID = @view", ViewParameter(iViewID.Value), ref oDsView, ref sErrMsg) != 1)
                    return -1;
                // An id with no matching view row ends in the catch with this message, not in a
                // silent -1.
                if (oDsView == null || oDsView.Tables.Count == 0 || oDsView.Tables[0].Rows.Count == 0)
                    throw new Exception("The selected report does not exist.");

                DataRow drView = oDsView.Tables[0].Rows[0];
                // MODE 0 is a private view. Only its creator may open it, and the login and
                // CREATED_BY are compared after ToUpper, so case is ignored. Every other MODE is
                // checked only against the Execute right on the CRYSTAL_REPORT object; the view's
                // own user and group lists are not consulted here.
                if (oTools.ConvertToInt(drView["MODE"].ToString()) == 0)
                {
                    if (!oTools.LoginName.ToString().ToUpper().Equals(drView["CREATED_BY"].ToString().ToUpper()))
                        throw new Exception("You don't have enough permissions to view this Report");
                }
                else
                {
                    WSecurity.CSecurity oSecurity = new WSecurity.CSecurity(ref oTools);
                    // A denied or failed security check returns -1 with the text that
                    // SM_CheckSecurity left in sErrMsg.
                    if (!oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.CRYSTAL_REPORT, -1, oTools.LoginName,
                        WSecurity.CSecurity.SecurityAccess.Execute, ref sErrMsg))
                        return -1;
                }

                // Set before dispatching so the forms and MappingToExecl see how the view was
                // opened. For example, iChooseOpenType 1 gives bIsOpenWith true and
                // iComingFromOpenWith 1.
                bIsOpenWith = !bIsOpen;
                iComingFromOpenWith = bIsOpen ? 0 : 1;
                int iViewId = iViewID.Value;
                string sViewName = drView["VIEW_NAME"].ToString();
                int iTemplateId = oTools.ConvertToInt(drView["TEMPLATE_ID"].ToString());
                int iOutputFormat = oTools.ConvertToInt(drView["OUTPUT_FORMAT"].ToString());

                // REPORT_ORGIN chooses the handler. Each handler returns its own 1 or -1, and
                // anything it throws ends up in the catch of this method.
                switch (oTools.ConvertToInt(drView["REPORT_ORGIN"].ToString()))
                {
                    case (int)enumRptType.WRENCH:
                        // Within the WRENCH kind, only category SPR_REPORT goes to the
                        // stored-procedure path. Every other category opens as a native report.
                        if (oTools.ConvertToInt(drView["REPORT_CAT_ID"].ToString()) == (int)enumRptCat.SPR_REPORT)
                            return OpenStoredProcedureReport(drView, bIsOpen, ref sErrMsg);
                        return OpenNativeReport(iViewId, bIsOpen, ref sErrMsg);
                    case (int)enumRptType.HYBRID:
                        return OpenHybridReport(iViewId, sViewName, iTemplateId, iOutputFormat, bIsOpen, ref sErrMsg);
                    case (int)enumRptType.SQLSERVERREPORT:
                        return OpenServerReport(drView, ref sErrMsg);
                    case (int)enumRptType.PowerBI:
                        // PowerBI views skip criteria and templates completely; only the stored
                        // URL is opened.
                        return OpenReportUrl(drView["SQL_REPORT_URL"].ToString(), ref sErrMsg);
                    default:
                        // An origin value not matched by any case above is reported to the caller
                        // as an error.
                        throw new Exception("The report type of the selected report is not known.");
                }
            }
            catch (Exception ex)
            {
                // The private handlers have no catch of their own, so their exceptions also end up
                // here. Logging has its own empty catch so that a failing logger cannot replace
                // the -1 result.
                sErrMsg = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "OpenReport", "CustomReport", "Reports");
                }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// A report of this module (REPORT_ORGIN 0): its parameter rows go to frmSelectedReportCriteria
        /// when none is variable, otherwise the user fills the variable ones in frmVariableParameter.
        /// </summary>
        private int OpenNativeReport(int iViewId, bool bIsOpen, ref string sErrMsg)
        {
            DataSet oDataSet = new DataSet();
            int? iViewID = iViewId;

            // For every parameter row this reads the parameter definition and the view's
            // TEMPLATE_ID, MODE and CREATED_BY. It turns a stored 'NULL' SELECTED_VALUE into an
            // empty string and adds an empty SELECTION column for the criteria forms to fill.
            string sSQL = "SELECT RP.REPORT_TYPE,RP.PARM_ID,RP.SELECTED_ID, " +
                "CASE WHEN RP.SELECTED_VALUE = 'NULL' THEN '' ELSE RP.SELECTED_VALUE END  AS  SELECTED_VALUE," +
                "RP.IS_VARIABLE,RP.IS_SINGLE, RP.VIEW_ID,RCV.VIEW_NAME,RPD.PARM_NAME,RPD.SELECTION_TYPE,'' as SELECTION " +
                " ,RCV.TEMPLATE_ID ,RCV.MODE,RCV.CREATED_BY,RP.IS_SELECT_ALL " +
                "FROM REPORT_PARAMETERS RP " +
                " LEFT OUTER JOIN RPT_PARM_DEF RPD ON " +
                " RP.FIELD_ID=RPD.ID " +
                " LEFT OUTER JOIN REPORT_CONFIG_VIEW RCV on RCV.VIEW_ID=RP.VIEW_ID " +
                " WHERE RP.VIEW_ID = @view";
            if (oTools.QueryWithParameters(sSQL, ViewParameter(iViewId), ref oDataSet, ref sErrMsg) != 1)
                return -1;
            // The exception thrown here travels up to the catch of OpenReport.
            if (oDataSet == null || oDataSet.Tables.Count == 0 || oDataSet.Tables[0].Rows.Count == 0)
                throw new Exception("There are no parameters assigned.");

            string sViewName = oDataSet.Tables[0].Rows[0]["VIEW_NAME"].ToString();
            // Only the first row with PARM_ID 1 is examined. When IS_SELECT_ALL is 1, its
            // SELECTED_ID is replaced by the list that Get_All_Projects returns. A DBNull flag
            // leaves the row as it is.
            DataRow[] oRows = oDataSet.Tables[0].Select("PARM_ID= " + 1);
            if (oRows.Length > 0 && oRows[0]["IS_SELECT_ALL"] != DBNull.Value && Convert.ToInt32(oRows[0]["IS_SELECT_ALL"]) == 1)
            {
                string sPrjIDs = string.Empty;
                if (Get_All_Projects(ref sPrjIDs, ref sErrMsg) < 1)
                    throw new Exception(sErrMsg.Length > 0 ? sErrMsg : "Failed to retrieve the projects.");
                oRows[0]["SELECTED_ID"] = sPrjIDs;
                // Commits the replaced SELECTED_ID, so the dataset passed to the criteria form has
                // no pending changes.
                oDataSet.AcceptChanges();
            }

            // When no row has IS_VARIABLE 1, the saved values are final and the whole dataset goes
            // to frmSelectedReportCriteria. For example, three parameter rows that all have
            // IS_VARIABLE 0 take this branch.
            if (oDataSet.Tables[0].Select("IS_VARIABLE=1").Length < 1)
            {
                frmSelectedReportCriteria objReportCriteria = new frmSelectedReportCriteria(ref oTools, ref oDataSet, ref bIsOpen, sViewName);
                objReportCriteria.ShowDialog();
            }
            else if (bIsOpen)
            {
                // A plain open uses the frmVariableParameter overload that also receives bIsOpen.
                frmVariableParameter objVariableParameter = new frmVariableParameter(ref oTools, ref iViewID, ref bIsOpen, sViewName);
                objVariableParameter.ShowDialog();
            }
            else
            {
                // Open-with uses the overload without bIsOpen. Only the view id and name are
                // passed, so the form must work out the parameters itself.
                frmVariableParameter objVariableParameter = new frmVariableParameter(ref oTools, ref iViewID, sViewName);
                objVariableParameter.ShowDialog();
            }
            // Returns 1 once the dialog closes, whatever the user did inside it.
            return 1;
        }

        /// <summary>
        /// A stored-procedure report (category 6): with variable criteria the user fills them in
        /// frmSPBRVariableParameters; otherwise the saved criteria run the procedure through
        /// cSPBRBizLogics and the result is mapped into the view's template.
        /// </summary>
        private int OpenStoredProcedureReport(DataRow drView, bool bIsOpen, ref string sErrMsg)
        {
            DataSet oDsCriteria = new DataSet();
            DataSet oDsResult = new DataSet();
            int iViewId = oTools.ConvertToInt(drView["VIEW_ID"].ToString());
            string sViewName = drView["VIEW_NAME"].ToString();

            // Criteria rows come from SPR_GEN_REPORT_DTLS, ordered by PARAM_ID. The procedure is
            // found through the view's REPORT_TYPE_ID. Because of the inner join, a view with no
            // detail rows yields nothing and leads to the exception below.
            string sSQL = "SELECT RCV.VIEW_ID AS CONFIG_REPORT_ID, RCV.VIEW_NAME AS CONFIG_REPORT_NAME, RCV.TEMPLATE_ID AS REPORT_TEMPLATE_ID," +
                " SGRD.GEN_REPORT_ID, SGRD.PARAM_ID, SGRD.SELECTED_ID, SGRD.SELECTED_VALUE, SGRD.IS_VARIABLE, SGRD.IS_SINGLE," +
                " SIPD.PARAM_NAME, SIPD.FIELD_NAME, SIPD.SELECTION_TYPE, SIPD.SQL, SIPD.INPUT_TYPE," +
                " SSD.SP_NAME, SSD.SP_ID, RCV.CREATED_BY, '' AS SELECTION, RCV.OUTPUT_FORMAT" +
                " FROM REPORT_CONFIG_VIEW RCV" +
                " INNER JOIN SPR_GEN_REPORT_DTLS SGRD ON SGRD.CONFIG_REPORT_ID = RCV.VIEW_ID" +
                " LEFT OUTER JOIN SPR_INPUT_PARM_DEF SIPD ON SIPD.PARAM_ID = SGRD.PARAM_ID" +
                " LEFT OUTER JOIN SPR_SP_DETAILS SSD ON SSD.SP_ID = RCV.REPORT_TYPE_ID" +
                " WHERE RCV.VIEW_ID = @view ORDER BY SGRD.PARAM_ID";
            if (oTools.QueryWithParameters(sSQL, ViewParameter(iViewId), ref oDsCriteria, ref sErrMsg) != 1)
                return -1;
            if (oDsCriteria == null || oDsCriteria.Tables.Count == 0 || oDsCriteria.Tables[0].Rows.Count == 0)
                throw new Exception("There are no parameters assigned.");

            // When any criterion is variable, the form receives the criteria and takes over the
            // run. Nothing is executed or mapped here.
            if (oDsCriteria.Tables[0].Select("IS_VARIABLE=1").Length > 0)
            {
                frmSPBRVariableParameters frmVariableReport = new frmSPBRVariableParameters(ref oTools, oDsCriteria, ref bIsOpen, sViewName);
                frmVariableReport.ShowDialog();
                return 1;
            }

            // A template is required only on the path that runs at once. It is checked before the
            // procedure runs, so no work is done for a view without a template.
            int iTemplateId = oTools.ConvertToInt(drView["TEMPLATE_ID"].ToString());
            if (iTemplateId <= 0)
                throw new Exception("No report template is mapped to this report.");
            cSPBRBizLogics oBizLogics = new cSPBRBizLogics(ref oTools);
            if (oBizLogics.SwitchSP(oDsCriteria, ref oDsResult, ref sErrMsg) != 1)
                return -1;
            if (oDsResult == null || oDsResult.Tables.Count == 0 || oDsResult.Tables[0].Rows.Count == 0)
                throw new Exception("There is no result available for the specified criteria.");
            // The view's output format is carried on the first result row into
            // cSPBRBizLogics.MappingToExecl. The column is added when the procedure's result has
            // none.
            if (!oDsResult.Tables[0].Columns.Contains("OUTPUT_FORMAT"))
                oDsResult.Tables[0].Columns.Add("OUTPUT_FORMAT", typeof(int));
            oDsResult.Tables[0].Rows[0]["OUTPUT_FORMAT"] = oTools.ConvertToInt(drView["OUTPUT_FORMAT"].ToString());
            // Any result other than 1 from the mapping becomes -1; no message is added to sErrMsg.
            return oBizLogics.MappingToExecl(oDsResult, iTemplateId) == 1 ? 1 : -1;
        }

        /// <summary>
        /// A hybrid view (a table or view of the database and a filter): with variable criteria the
        /// user fills them in frmVariableParamforHybrid; otherwise the view runs at once.
        /// </summary>
        private int OpenHybridReport(int iViewId, string sViewName, int iTemplateId, int iOutputFormat, bool bIsOpen, ref string sErrMsg)
        {
            DataSet oDsCount = new DataSet();
            // COUNT(*) always returns exactly one row, so Rows[0] below is present whenever the
            // query succeeds.
            if (oTools.QueryWithParameters("SELECT COUNT(*) AS CNT FROM REPORT_PARAMETERS WHERE VIEW_ID = @view AND IS_VARIABLE = 1",
                ViewParameter(iViewId), ref oDsCount, ref sErrMsg) != 1)
                return -1;
            if (oTools.ConvertToInt(oDsCount.Tables[0].Rows[0]["CNT"].ToString()) > 0)
            {
                frmVariableParamforHybrid frmHybrid = new frmVariableParamforHybrid(ref oTools, iViewId, iOutputFormat, iTemplateId, sViewName);
                // The form receives the open-with flag directly, because this path does not go
                // through the inherited flag.
                frmHybrid.bIsOpenWith = !bIsOpen;
                frmHybrid.ShowDialog();
                return 1;
            }
            // An empty builder means only the view's saved FILTER_CRITERIA applies.
            // ViewHybridReport shows its own errors and returns -1 without touching sErrMsg, so
            // the caller gets -1 with an empty message.
            return ViewHybridReport(iViewId, iTemplateId, iOutputFormat, new StringBuilder());
        }

        /// <summary>
        /// A report of the report server: its URL when the view has one, otherwise the viewer form
        /// pointed at the server of SERVER_MST and the view's RDL file.
        /// </summary>
        private int OpenServerReport(DataRow drView, ref string sErrMsg)
        {
            // A configured URL takes precedence over the RDL file and the server lookup.
            if (drView["SQL_REPORT_URL"].ToString().Trim().Length > 0)
                return OpenReportUrl(drView["SQL_REPORT_URL"].ToString(), ref sErrMsg);

            string sRdlFile = drView["RDL_FILE_NAME"].ToString().Trim();
            if (sRdlFile.Length == 0)
                throw new Exception("No report file is configured for this report.");
            string sServerUrl = string.Empty;
            DataSet oDsServer = new DataSet();
            // The server row is the one whose SERVER_ID is the login's iServerIDOfLoginURL. A
            // missing row or an empty URL ends in the exception below.
            if (oTools.QueryWithParameters("SELECT REPORT_SERVICE_URL FROM SERVER_MST WHERE SERVER_ID = @server",
                new Dictionary<string, object> { { "@server", oTools.iServerIDOfLoginURL } }, ref oDsServer, ref sErrMsg) != 1)
                return -1;
            if (oDsServer.Tables.Count > 0 && oDsServer.Tables[0].Rows.Count > 0)
                sServerUrl = oDsServer.Tables[0].Rows[0]["REPORT_SERVICE_URL"].ToString();
            if (sServerUrl.Length == 0)
                throw new Exception("The report server is not configured.");
            // The viewer takes the server's root (.../ReportServer), not its web service (.../ReportService2010.asmx).
            if (sServerUrl.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                sServerUrl = sServerUrl.Substring(0, sServerUrl.LastIndexOf('/'));

            string sFolder = string.Empty;
            // Splits the stored path into folder and report name. For example,
            // "\Finance\Monthly.rdl" becomes "Finance/Monthly.rdl", giving folder "Finance" and
            // file "Monthly"; "A/B/C.rdl" gives folder "A/B". A bare "Sales.rdl" keeps an empty
            // folder.
            sRdlFile = sRdlFile.Replace('\\', '/').Trim('/');
            if (sRdlFile.Contains("/"))
            {
                sFolder = sRdlFile.Substring(0, sRdlFile.LastIndexOf('/'));
                sRdlFile = sRdlFile.Substring(sRdlFile.LastIndexOf('/') + 1);
            }
            // 4 is the length of ".rdl". The extension is removed in any letter case.
            if (sRdlFile.EndsWith(".rdl", StringComparison.OrdinalIgnoreCase))
                sRdlFile = sRdlFile.Substring(0, sRdlFile.Length - 4);

            // The server root and folder go to the constructor. The report name and view id are
            // set as properties before the dialog opens.
            frmReportViewer oViewer = new frmReportViewer(ref oTools, string.Empty, string.Empty, sServerUrl, sFolder);
            oViewer.sReportFileName = sRdlFile;
            oViewer.iReportId = oTools.ConvertToInt(drView["VIEW_ID"].ToString());
            oViewer.ShowDialog();
            return 1;
        }

        /// <summary>
        /// Opens a report that lives at a URL in the system browser.
        /// </summary>
        private int OpenReportUrl(string sUrl, ref string sErrMsg)
        {
            if (sUrl == null || sUrl.Trim().Length == 0)
                throw new Exception("No URL is configured for this report.");
            // Process.Start hands the URL to the shell, which opens it with the registered
            // handler. Failures throw to OpenReport's catch, and sErrMsg is not written here.
            Process.Start(sUrl.Trim());
            return 1;
        }
        #endregion

        #region View security
        /// <summary>
        /// Returns 1 when the login may see the configuration of view iViewID: its creator, anyone
        /// for a public view (MODE 1), and the users and groups a shared view (MODE 2) names. The
        /// matching view row is added to dsViewSecurity.
        /// </summary>
        public int GetViewSecurity(int iViewID, DataSet dsViewSecurity, ref string sErrMsg)
        {
            DataSet oDs = new DataSet();
            try
            {
                // A new dictionary comes from ViewParameter on each call, so adding @login here
                // does not affect any other query.
                Dictionary<string, object> oParameters = ViewParameter(iViewID);
                oParameters.Add("@login", oTools.LoginName);
                // The whole access rule lives in the WHERE clause: creator, MODE 1, or MODE 2 with
                // the login listed directly or through a group. Here the CREATED_BY comparison
                // follows the database's collation, unlike the ToUpper comparison in OpenReport.
                if (oTools.QueryWithParameters("SELECT RV.VIEW_ID, RV.MODE, RV.CREATED_BY FROM REPORT_CONFIG_VIEW RV WHERE RV.VIEW_ID = @view" +
                    " AND (RV.CREATED_BY = @login OR RV.MODE = 1 OR (RV.MODE = 2 AND (RV.VIEW_ID IN (SELECT VIEW_ID FROM REPORT_VIEW_USERS WHERE LOGIN_NAME = @login)" +
                    " OR RV.VIEW_ID IN (SELECT VIEW_ID FROM REPORT_VIEW_GROUPS RG INNER JOIN USERS_IN_GROUP UG ON UG.GROUP_CODE = RG.GROUP_CODE WHERE UG.LOGIN_NAME = @login))))",
                    oParameters, ref oDs, ref sErrMsg) != 1)
                    return -1;
                // A view that does not exist and a view the login may not see both get the same
                // permission message.
                if (oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0)
                {
                    sErrMsg = "You don't have enough permissions to view this Report";
                    return -1;
                }
                // Passing null skips the merge, for callers that only need the 1 or -1.
                if (dsViewSecurity != null)
                    dsViewSecurity.Merge(oDs.Tables[0]);
                return 1;
            }
            catch (Exception ex)
            {
                sErrMsg = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetViewSecurity", "CustomReport", "Reports");
                }
                catch { }
                return -1;
            }
        }
        #endregion

        #region Hybrid report
        /// <summary>
        /// Runs hybrid view iViewID: the rows of its table or view that pass its saved filter and the
        /// extra conditions in oSbQuery. They go into the template when the view has one, otherwise
        /// to frmShowHybridRpt, saved first as a recent report. Returns 1 when the rows were shown.
        /// </summary>
        public int ViewHybridReport(int iViewID, int iTemplateId, int iOutputFormat, StringBuilder oSbQuery)
        {
            string[] sSQL = new string[1];
            DataSet oDsView = new DataSet();
            DataSet oDsResult = new DataSet();
            string sErr = string.Empty;
            try
            {
                if (oTools.QueryWithParameters("SELECT VIEW_NAME, TABLE_VIEW_NAME, FILTER_CRITERIA, REPORT_CAT_ID FROM REPORT_CONFIG_VIEW WHERE VIEW_ID = @view",
                    ViewParameter(iViewID), ref oDsView, ref sErr) != 1)
                    throw new Exception(sErr);
                if (oDsView.Tables.Count == 0 || oDsView.Tables[0].Rows.Count == 0)
                    throw new Exception("Failed to retrieve report details.");
                string sTableView = oDsView.Tables[0].Rows[0]["TABLE_VIEW_NAME"].ToString().Trim();
                // Accepts a name or schema.name whose parts may be bracketed and hold letters,
                // digits, underscores and spaces, starting with a letter or underscore. For
                // example, "dbo.[Task List]" passes and "Tasks;" is rejected before any SQL is
                // built.
                if (!Regex.IsMatch(sTableView, @"^\[?[A-Za-z_][A-Za-z0-9_ ]*\]?(\.\[?[A-Za-z_][A-Za-z0-9_ ]*\]?)?$"))
                    throw new Exception("No valid table or view is configured for this report.");

                string sWhere = oDsView.Tables[0].Rows[0]["FILTER_CRITERIA"].ToString().Trim();
                // Example: saved filter "STATUS=1" and extra text "OWNER='X'" become "(STATUS=1)
                // AND (OWNER='X')". With only one of them, that one is used as it is. With
                // neither, no WHERE is added.
                if (oSbQuery != null && oSbQuery.ToString().Trim().Length > 0)
                    sWhere = sWhere.Length > 0 ? "(" + sWhere + ") AND (" + oSbQuery.ToString() + ")" : oSbQuery.ToString();
                sSQL[0] = "*,SELECT * FROM " + sTableView + (sWhere.Length > 0 ? " WHERE " + sWhere : string.Empty);
                // Like the level query below, the statement passed to GetData starts with "*,". It
                // runs on the Native connection.
                if (oTools.GetData(oTools.Native, sSQL, ref oDsResult, ref sErr) != 1)
                    throw new Exception(sErr);
                // An empty result reaches the catch and is shown in a message box, not returned as
                // text.
                if (oDsResult.Tables.Count == 0 || oDsResult.Tables[0].Rows.Count == 0)
                    throw new Exception("There is no result available for the specified criteria.");

                if (iTemplateId > 0)
                {
                    // MappingToExecl reports its own failures in a message box and throws nothing,
                    // so this branch returns 1 even when the workbook was not produced.
                    MappingToExecl(oDsResult, ref iTemplateId);
                }
                else
                {
                    // Saved as a recent report under the view's name (the main window reopens it by that name),
                    // with the view's category as the native reports save theirs.
                    if (!oDsResult.Tables[0].Columns.Contains("VIEW_NAME"))
                        oDsResult.Tables[0].Columns.Add("VIEW_NAME", typeof(string));
                    // The view name is written only on the first row. That row is the one the
                    // recent-item save and the main window read.
                    oDsResult.Tables[0].Rows[0]["VIEW_NAME"] = oDsView.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                    int iCategory = oTools.ConvertToInt(oDsView.Tables[0].Rows[0]["REPORT_CAT_ID"].ToString());
                    // The view's category is passed for both of the last two arguments of
                    // RecentItems.
                    RecentItems(oDsResult, iCategory, iCategory);
                    frmShowHybridRpt oFrmHybrid = new frmShowHybridRpt(ref oTools, oDsResult, iViewID);
                    oFrmHybrid.ShowDialog();
                }
                return 1;
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user here. Callers get only -1, with no
                // message.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "ViewHybridReport", "CustomReport", "Reports");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
        }
        #endregion

        #region Excel template
        public void MappingToExecl(DataSet oDs, ref int iTemplate_ID)
        {
            // Passing null makes the full overload read the mapping of iTemplate_ID from the
            // database.
            MappingToExecl(oDs, null, ref iTemplate_ID);
        }

        /// <summary>
        /// Writes oDs into a copy of template iTemplate_ID: header fields (DETAIL_SECTION 0) take the
        /// first row's value at their cell, detail fields (DETAIL_SECTION 1) one row per result row
        /// downward from their cell. oDsMappingDetails holds the template's field mapping; when it is
        /// empty the mapping is read from REPORT_TEMPLATE_MAPPING / QBR_RPT_TEMPLATE_DTLS.
        /// </summary>
        public void MappingToExecl(DataSet oDs, DataSet oDsMappingDetails, ref int iTemplate_ID)
        {
            string sErr = string.Empty;
            string sFile = string.Empty;
            Utilities.DocumentTools oDocTools = new Utilities.DocumentTools(ref oTools);
            try
            {
                // Checked before any file copy or Excel start, so empty data leaves nothing open.
                if (oDs == null || oDs.Tables.Count == 0 || oDs.Tables[0].Rows.Count == 0)
                    throw new Exception("Such data does not exist.");
                // A mapping supplied by the caller is used as it is only when it has rows.
                // Otherwise both template tables are read.
                if (oDsMappingDetails == null || oDsMappingDetails.Tables.Count == 0 || oDsMappingDetails.Tables[0].Rows.Count == 0)
                {
                    oDsMappingDetails = new DataSet();
                    // The first branch keeps only mapping rows with a non-empty TARGET_LOCATION.
                    // The second branch supplies '' for INSERT_NEW_ROW, so its detail fields never
                    // insert rows.
                    string sMapSQL = "SELECT * FROM (SELECT RTM.TEMPLATE_ID,RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION,RTM.SHEET_NAME_XL, RTM.DETAIL_SECTION,"
                        + "RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME,INSERT_NEW_ROW, 0 AS IS_VERTICAL,DIF.ORIGINAL_F_NAME FROM REPORT_TEMPLATE_MAPPING RTM LEFT OUTER JOIN "
                        + "REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=RTMSTR.TEMPLATE_FILE_ID WHERE RTM.TARGET_LOCATION <>'' and RTM.TEMPLATE_ID = @template"
                        + " UNION"
                        + " SELECT QRTD.REPORT_TEMPLATE_ID AS TEMPLATE_ID,QRTD.FIELD_NAME,QRTD.FIELD_TITLE as FIELD_DESC,QRTD.TARGET_LOCATION,QRTD.SHEET_NAME AS SHEET_NAME_XL, QRTD.DETAIL_SECTION,"
                        + "QRTH.TEMPLATE_FILE_ID,QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME,'' AS INSERT_NEW_ROW, '' AS IS_VERTICAL, DIF.ORIGINAL_F_NAME FROM QBR_RPT_TEMPLATE_DTLS QRTD LEFT"
                        + " OUTER JOIN QBR_RPT_TEMPLATE_HDR QRTH on QRTH.REPORT_TEMPLATE_ID=QRTD.REPORT_TEMPLATE_ID LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=QRTH.TEMPLATE_FILE_ID WHERE QRTH.REPORT_TEMPLATE_ID = @template)"
                        + " AA  ORDER BY TARGET_LOCATION ";
                    if (oTools.QueryWithParameters(sMapSQL, new Dictionary<string, object> { { "@template", iTemplate_ID } }, ref oDsMappingDetails, ref sErr) != 1)
                        throw new Exception(sErr);
                }
                if (oDsMappingDetails.Tables.Count == 0 || oDsMappingDetails.Tables[0].Rows.Count == 0)
                    throw new Exception("Incorrect template mapping. Template is not generated.");

                DataTable oDtMap = oDsMappingDetails.Tables[0];
                // Every row shares @template, so the first row stands for the template file, its
                // name and its extension.
                DataRow drFirst = oDtMap.Rows[0];
                int iFileID = oTools.ConvertToInt(drFirst["TEMPLATE_FILE_ID"].ToString());
                string sExt = Path.GetExtension(drFirst["ORIGINAL_F_NAME"].ToString());
                // A template file name with no extension is treated as .xlsx.
                if (sExt.Length == 0) sExt = ".xlsx";
                sFile = Path.Combine(oTools.ApplicationPath, drFirst["TEMPLATE_NAME"].ToString() + sExt);
                // The file id is checked only after sFile has been built, and nothing has been
                // copied yet.
                if (iFileID <= 0)
                    throw new Exception("Specified source file does not exist!");
                // Retries only while the target is locked by another process, adding a suffix each
                // time. For example, "Budget.xlsx" is tried, then "Budget_1.xlsx", up to
                // "Budget_99.xlsx": 100 attempts before giving up. Any other copy error throws at
                // once.
                for (int i = 1; oDocTools.Copy_File(iFileID, ref sFile, ref sErr) != 1; i++)
                {
                    if (i >= 100 || !sErr.ToUpper().Contains("BECAUSE IT IS BEING USED BY ANOTHER PROCESS"))
                        throw new Exception(sErr);
                    sFile = Path.Combine(oTools.ApplicationPath, drFirst["TEMPLATE_NAME"].ToString() + "_" + i + sExt);
                }

                // Excel starts hidden, so the user does not see the cells being filled. Each call
                // makes a new link.
                oExcel = new AppLink.WrenchExcelLink();
                if (oExcel.StartExcel(AppLink.WrenchExcelLink.ShowMode.Hidden, ref sErr) == -1)
                    throw new Exception(sErr);
                if (oExcel.OpenWorkbook(sFile, ref sErr) == -1)
                    throw new Exception(sErr);

                DataTable oDtData = oDs.Tables[0];
                bool bRowsInserted = false;
                // Each mapping row is handled on its own. It is skipped when its target is empty
                // or when IsMappedColumn rejects its field.
                foreach (DataRow drMap in oDtMap.Rows)
                {
                    string sField = drMap["FIELD_NAME"].ToString();
                    string sTarget = drMap["TARGET_LOCATION"].ToString().Trim();
                    if (sTarget.Length == 0 || !IsMappedColumn(oDtData, sField))
                        continue;
                    // Trailing '$' signs are removed from the stored sheet name. A blank name
                    // falls back to "Sheet1".
                    string sSheet = drMap["SHEET_NAME_XL"].ToString().TrimEnd('$');
                    if (oExcel.SetActiveSheet(sSheet.Length == 0 ? "Sheet1" : sSheet, ref sErr) == -1)
                        throw new Exception(sErr);

                    // Any DETAIL_SECTION other than "1", including empty or null, is treated as a
                    // header field.
                    if (drMap["DETAIL_SECTION"].ToString().Trim() != "1")
                    {
                        // A header cell gets the first data row and serial number 1.
                        if (oExcel.SetRangeValue(sTarget, CellText(oDtData, oDtData.Rows[0], sField, 1), ref sErr) == -1)
                            throw new Exception(sErr);
                        continue;
                    }

                    // A detail target must be a single plain cell. For example, "B7" gives column
                    // "B" and row 7, while "$B$7" or "B7:C9" fails and stops the whole report.
                    Match oCell = Regex.Match(sTarget, "^([A-Za-z]+)([0-9]+)$");
                    if (!oCell.Success)
                        throw new Exception("Incorrect template mapping. Template is not generated.");
                    string sColumn = oCell.Groups[1].Value;
                    int iFirstRow = int.Parse(oCell.Groups[2].Value, CultureInfo.InvariantCulture);
                    // Rows are inserted only once, for the first mapping row that asks for it. For
                    // example, 5 data rows give 4 insertions at B7, and later detail fields write
                    // into the rows already made.
                    if (drMap["INSERT_NEW_ROW"].ToString() == "1" && !bRowsInserted)
                    {
                        for (int i = 1; i < oDtData.Rows.Count; i++)
                        {
                            if (oExcel.InsertCopiedCells(sColumn + iFirstRow, ref sErr) == -1)
                                throw new Exception(sErr);
                        }
                        bRowsInserted = true;
                    }
                    // Data row i goes to row iFirstRow + i with serial number i + 1. For example,
                    // 5 rows starting at B7 fill B7 through B11 with serial numbers 1 to 5.
                    for (int i = 0; i < oDtData.Rows.Count; i++)
                    {
                        if (oExcel.SetRangeValue(sColumn + (iFirstRow + i), CellText(oDtData, oDtData.Rows[i], sField, i + 1), ref sErr) == -1)
                            throw new Exception(sErr);
                    }
                }

                // The workbook is saved under the copied file name, because string.Empty is
                // passed. The result of the save is not checked.
                oExcel.SaveWorkbook(string.Empty, ref sErr);
                // Only open-with combined with PDF quits Excel and reports the file path. Every
                // other case makes Excel visible and leaves the workbook open to the user.
                if (bIsOpenWith && bIsPdf)
                {
                    oExcel.QuitApplication(ref sErr);
                    oExcel = null;
                    MessageBox.Show("Report generated successfully\r\n" + sFile, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    if (oExcel.StartExcel(AppLink.WrenchExcelLink.ShowMode.Visible, ref sErr) == -1)
                        throw new Exception(sErr);
                    try
                    {
                        // Failures of the formatting macro are ignored, whether reported through
                        // sErr or thrown, so the filled workbook still stays open.
                        oExcel.RunMacro("Thisworkbook.Wrench_Report_Formatter", ref sErr);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "MappingToExecl", "CustomReport", "Reports");
                }
                catch { }
                // On failure the hidden Excel started by this call is quit and the field cleared.
                if (oExcel != null)
                {
                    oExcel.QuitApplication(ref sErr);
                    oExcel = null;
                }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// A non-empty FilterExlColumns is checked first. For example, with the filter {"NAME"},
        /// even REP_SERIAL_NO is rejected. After that, REP_SERIAL_NO is always accepted and any
        /// other field must be a result column.
        /// </summary>
        private bool IsMappedColumn(DataTable oDtData, string sField)
        {
            if (FilterExlColumns != null && FilterExlColumns.Count > 0 && !FilterExlColumns.Contains(sField))
                return false;
            return sField == "REP_SERIAL_NO" || oDtData.Columns.Contains(sField);
        }

        private static string CellText(DataTable oDtData, DataRow oRow, string sField, int iSerialNo)
        {
            // REP_SERIAL_NO is generated from iSerialNo only when the result has no column of that
            // name. A real column of that name is written as it is.
            if (sField == "REP_SERIAL_NO" && !oDtData.Columns.Contains(sField))
                return iSerialNo.ToString(CultureInfo.InvariantCulture);
            // Dates are written as day, abbreviated English month and four-digit year, whatever
            // the machine's culture. DBNull becomes an empty string through ToString.
            if (oRow[sField] is DateTime)
                return ((DateTime)oRow[sField]).ToString("dd MMM yyyy", CultureInfo.CreateSpecificCulture("en-US"));
            return oRow[sField].ToString();
        }
        #endregion

        #region Custom properties
        /// <summary>
        /// Turns a custom-property selection of frmCustomProperties ("LOV_TYPE,CLASS_ID,CHAR_ID,LOV_ID"
        /// items joined by '+', with their values joined by ',') into rows of oDsTemp with the
        /// characteristic's column (FIELD_NAME), data and LOV type and the chosen value. iObjectType is
        /// the custom object type (1 task, 14 time-sheet entry). Returns the number of rows, -1 on error.
        /// </summary>
        public int GenerateCustomePropertyDetails(int iObjectType, string sObjectTypeIds, string sCharIdLovIds, string sLovValues, ref DataSet oDsTemp)
        {
            DataSet oDsChars = new DataSet();
            string sErr = string.Empty;
            try
            {
                // The output table is built before any check, so even a result of 0 leaves the
                // caller an empty CUSTOM_PROPERTY table.
                DataTable oDt = new DataTable("CUSTOM_PROPERTY");
                oDt.Columns.Add("OBJECT_TYPE", typeof(int));
                oDt.Columns.Add("CHAR_ID", typeof(int));
                oDt.Columns.Add("CHAR_NAME", typeof(string));
                oDt.Columns.Add("FIELD_NAME", typeof(string));
                oDt.Columns.Add("DATA_TYPE", typeof(int));
                oDt.Columns.Add("LOV_TYPE", typeof(int));
                oDt.Columns.Add("LOV_ID", typeof(int));
                oDt.Columns.Add("VALUE", typeof(string));
                oDsTemp = new DataSet();
                oDsTemp.Tables.Add(oDt);
                // The literal text "NULL" counts as no selection.
                if (sCharIdLovIds == null || sCharIdLovIds.Trim().Length == 0 || sCharIdLovIds.Trim() == "NULL")
                    return 0;

                // Example: "1,12,40,7+0,12,41,-" with values "High,Blue" gives CHAR_IDs 40 and 41
                // as @char0 and @char1. Row one has LOV_TYPE 1, LOV_ID 7 and value "High". Row two
                // has LOV_TYPE 0, no LOV_ID and value "Blue".
                string[] sItems = sCharIdLovIds.Split('+');
                string[] sValues = (sLovValues ?? string.Empty).Split(',');
                List<string> sCharIds = new List<string>();
                Dictionary<string, object> oParameters = new Dictionary<string, object> { { "@objtype", iObjectType } };
                foreach (string sItem in sItems)
                {
                    string[] sParts = sItem.Split(',');
                    // Only items with at least three parts add a CHAR_ID. ToNumber throws on text
                    // that is not a number, and the call then returns -1.
                    if (sParts.Length > 2)
                    {
                        sCharIds.Add("@char" + sCharIds.Count);
                        oParameters.Add(sCharIds[sCharIds.Count - 1], ToNumber(sParts[2]));
                    }
                }
                if (sCharIds.Count == 0)
                    return 0;

                string sSQL = "SELECT DISTINCT CCM.CHAR_ID, CCM.CHAR_NAME, CCM.DATA_TYPE, CCM.LOV_TYPE, COT.FIELD_NAME FROM CUSTOM_CHAR_MSTR CCM" +
                    " INNER JOIN CUSTOM_CLASS_CHAR_MSTR CCCM ON CCCM.CHAR_ID = CCM.CHAR_ID" +
                    " INNER JOIN CUSTOM_OBJ_TYPE_CLASS_LINK CCL ON CCL.CLASS_ID = CCCM.CLASS_ID AND CCL.OBJ_TYPE = @objtype" +
                    " INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON COT.CHAR_ID = CCM.CHAR_ID AND COT.OBJECT_TYPE = CCL.FIELD_OBJECT_TYPE" +
                    " WHERE CCM.CHAR_ID IN (" + string.Join(",", sCharIds) + ")";
                if (oTools.QueryWithParameters(sSQL, oParameters, ref oDsChars, ref sErr) != 1)
                    throw new Exception(sErr);

                // Values are matched to items by position. An item skipped for having fewer than
                // four parts still uses up its value, so later items keep their own values.
                for (int i = 0; i < sItems.Length; i++)
                {
                    string[] sParts = sItems[i].Split(',');
                    if (sParts.Length < 4)
                        continue;
                    // When the DISTINCT query returns several rows for one characteristic, the
                    // first row supplies the name, column and data type.
                    DataRow[] drChar = oDsChars.Tables[0].Select("CHAR_ID=" + ToNumber(sParts[2]));
                    if (drChar.Length == 0)
                        continue;
                    DataRow dr = oDt.NewRow();
                    dr["OBJECT_TYPE"] = iObjectType;
                    dr["CHAR_ID"] = drChar[0]["CHAR_ID"];
                    dr["CHAR_NAME"] = drChar[0]["CHAR_NAME"].ToString();
                    dr["FIELD_NAME"] = drChar[0]["FIELD_NAME"].ToString();
                    dr["DATA_TYPE"] = oTools.ConvertToInt(drChar[0]["DATA_TYPE"].ToString());
                    dr["LOV_TYPE"] = oTools.ConvertToInt(sParts[0]);
                    // "-" means the item has no LOV entry. LOV_ID then stays DBNull, which
                    // GetSearchString reads as a value to compare in the characteristics table.
                    if (sParts[3].Trim() != "-")
                        dr["LOV_ID"] = ToNumber(sParts[3]);
                    dr["VALUE"] = i < sValues.Length ? sValues[i] : string.Empty;
                    oDt.Rows.Add(dr);
                }
                oDsTemp.AcceptChanges();
                // The count includes only items whose CHAR_ID was found for this object type.
                return oDt.Rows.Count;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GenerateCustomePropertyDetails", "CustomReport", "Reports");
                }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Builds from the rows of GenerateCustomePropertyDetails the SQL that restricts a report to
        /// the objects with those custom-property values: sJoin (a join of the object type's
        /// characteristics table, to put after FROM), sCondition (" AND ..." terms, to put after
        /// WHERE) and sColumns (", column AS [name]" for the characteristics' values). iType 1 keys
        /// on CUSTOMREPORTS_VIEW.TASK_ID, 5 on TSHT_TIME_LOGS.TL_ID.
        /// </summary>
        public void GetSearchString(int iType, ref DataSet oDsTemp, ref string sJoin, ref string sCondition, ref string sColumns, ref string sErr)
        {
            try
            {
                // With nothing selected, the method returns without touching sJoin, sCondition or
                // sColumns.
                if (oDsTemp == null || oDsTemp.Tables.Count == 0 || oDsTemp.Tables[0].Rows.Count == 0)
                    return;
                // Only iType 5 keys on time logs. Every other value, not just 1, keys on
                // CUSTOMREPORTS_VIEW.TASK_ID.
                string sKey = iType == 5 ? "TSHT_TIME_LOGS.TL_ID" : "CUSTOMREPORTS_VIEW.TASK_ID";
                // The object type comes from the first row and is used for all rows.
                int iObjectType = oTools.ConvertToInt(oDsTemp.Tables[0].Rows[0]["OBJECT_TYPE"].ToString());
                bool bJoined = false;
                StringBuilder oSbCondition = new StringBuilder();
                StringBuilder oSbColumns = new StringBuilder();
                foreach (DataRow dr in oDsTemp.Tables[0].Rows)
                {
                    // Each LOV row adds its own EXISTS condition, and these are joined by AND. For
                    // example, CHAR_ID 40 with LOV_ID 7 keeps only objects holding LOV 7 for
                    // characteristic 40. The ids come from the integer columns filled by
                    // GenerateCustomePropertyDetails.
                    if (dr["LOV_TYPE"].ToString() == "1" && dr["LOV_ID"] != DBNull.Value)
                    {
                        oSbCondition.Append(" AND EXISTS (SELECT 1 FROM CUSTOM_OBJECT_CHAR_LOV_VALUES CPLOV WHERE CPLOV.OBJECT_ID = " + sKey +
                            " AND CPLOV.OBJECT_TYPE = " + iObjectType + " AND CPLOV.CHAR_ID = " + dr["CHAR_ID"] + " AND CPLOV.LOV_ID = " + dr["LOV_ID"] + ")");
                        continue;
                    }
                    string sField = dr["FIELD_NAME"].ToString();
                    // The column name is checked against a plain identifier pattern before it is
                    // put into the SQL. On failure sErr is set, and the ref strings stay unchanged
                    // because they are only appended to at the end.
                    if (!Regex.IsMatch(sField, "^[A-Za-z_][A-Za-z0-9_]*$"))
                        throw new Exception("Invalid custom property field: " + sField);
                    bJoined = true;
                    // The value is passed through CompileSQL and compared as an N'' Unicode
                    // literal, so it must match the stored text exactly.
                    oSbCondition.Append(" AND CPVAL." + sField + " = N'" + oTools.CompileSQL(dr["VALUE"].ToString()) + "'");
                    // A ']' in the display name is doubled inside the brackets. For example,
                    // "Cost]Type" becomes [Cost]]Type].
                    oSbColumns.Append(", CPVAL." + sField + " AS [" + dr["CHAR_NAME"].ToString().Replace("]", "]]") + "]");
                }
                // The characteristics table is joined once as CPVAL, however many value rows refer
                // to it. LOV-only selections add no join.
                if (bJoined)
                    sJoin += " LEFT OUTER JOIN " + oTools.GetCustomObjectTableName(iObjectType, false) + " CPVAL ON CPVAL.OBJECT_ID = " + sKey +
                        " AND CPVAL.OBJECT_TYPE = " + iObjectType;
                // The results are appended with +=, so text the caller already has in these
                // strings is kept.
                sCondition += oSbCondition.ToString();
                sColumns += oSbColumns.ToString();
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetSearchString", "CustomReport", "Reports");
                }
                catch { }
            }
        }

        private static Dictionary<string, object> ViewParameter(int iViewID)
        {
            // Returns a new dictionary on every call, so callers such as GetViewSecurity may add
            // their own parameters to it.
            return new Dictionary<string, object> { { "@view", iViewID } };
        }

        private static long ToNumber(string sValue)
        {
            // Removes surrounding spaces and single quotes before parsing. For example, " '40' "
            // gives 40. Other text throws a FormatException, and a value beyond the range of long
            // throws an OverflowException.
            return long.Parse(sValue.Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
        #endregion

        #region Levels and tree lists
        /// <summary>
        /// Names of the document (OBJECT 0) and task (OBJECT 1) genealogy levels, by level number.
        /// </summary>
        public int TaskDocLevelsNames(ref string[] oContentLevels, ref string[] oTaskLevels)
        {
            string[] sSQL = new string[1];
            DataSet oDs = new DataSet();
            string sErr = string.Empty;
            try
            {
                // Level -1 is excluded. Sorting by OBJECT and then LEVEL_NUMBER puts each list in
                // level order.
                sSQL[0] = "*,SELECT OBJECT,LEVEL_NUMBER,LEVEL_NAME,LEVEL_FIELD_NAME FROM LEVEL_MASTER WHERE OBJECT IN (1,0)AND LEVEL_NUMBER>-1 ORDER BY OBJECT, LEVEL_NUMBER";
                if (oTools.GetData(oTools.Native, sSQL, ref oDs, ref sErr) != 1)
                    throw new Exception(sErr);
                List<string> sDocLevels = new List<string>();
                List<string> sTaskLevels = new List<string>();
                foreach (DataRow dr in oDs.Tables[0].Rows)
                {
                    // OBJECT 0 fills the document list. Every other row, which the query limits to
                    // OBJECT 1, fills the task list.
                    if (dr["OBJECT"].ToString() == "0")
                        sDocLevels.Add(dr["LEVEL_NAME"].ToString());
                    else
                        sTaskLevels.Add(dr["LEVEL_NAME"].ToString());
                }
                // An array index equals the level number only when the levels are numbered 0, 1, 2
                // and so on without gaps. On failure both arrays are left unchanged.
                oContentLevels = sDocLevels.ToArray();
                oTaskLevels = sTaskLevels.ToArray();
                return 1;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "TaskDocLevelsNames", "CustomReport", "Reports");
                }
                catch { }
                return -1;
            }
        }

        /// <summary>
        /// Checks or unchecks every node of the tree list as the check box is; the work is that of
        /// frmListResourcesAssignedProjects.setCheckForTreeList.
        /// </summary>
        public void setCheckForTreeList(ref CheckBox chkSelectAll, ref TreeList xtlList)
        {
            // The form is created only so that its method can be called. It is never shown, and
            // the using block disposes of it afterwards.
            using (frmListResourcesAssignedProjects oForm = new frmListResourcesAssignedProjects(ref oTools))
            {
                oForm.setCheckForTreeList(ref chkSelectAll, ref xtlList);
            }
        }
        #endregion
    }
}
