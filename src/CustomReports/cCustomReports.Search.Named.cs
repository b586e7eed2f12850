/*
 * Turns the report parameter rows in oDs into SQL text. Search reads each row by its PARM_ID into
 * local strings. For template values 1 and 2 it hands off to SquadCheckReport or
 * VendorDocumentReport; otherwise it builds six queries side by side. sSql, sRevSelect, sSql1,
 * sSql2, sExpSelect and sQueryOldRevision receive matching filters, and the option flags parsed
 * from the PARM_ID 16 list pick which query lands in rsSql. Those flags are class fields, so they
 * stay set on the instance after the call. Exceptions are shown in a message box, copied to sErr
 * and returned as -1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Utilities;
using System.Globalization;
using WSecurity;

using Microsoft.Reporting.WinForms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Linq;
namespace Reports.CustomReports
{
 public partial class cCustomReports
 {
  
        /// <summary>
        /// Returns 1 when a query was written to rsSql. Returns -1 when an exception was caught or
        /// the squad check or vendor report took over. A null or empty oDs skips everything and
        /// returns the starting DialogResult.OK, which is 1, with rsSql empty and sSql1 and sSql2
        /// left as the caller passed them. rsDRegSortOrder takes the PARM_ID 120 value.
        /// iTempalte_ID and sReportNames are only forwarded to the hand-off reports. The first
        /// table of oDs must have PARM_ID, SELECTED_ID and SELECTED_VALUE columns.
        /// </summary>
        private int Search(ref string rsSql, ref string sSql1, ref string sSql2, ref string sQueryOldRevision, ref string sErr, DataSet oDs, int iTempalte_ID, ref string rsDRegSortOrder, string sReportNames)
        {
            #region Variables
            // Stays DialogResult.OK when there are no parameter rows. Later it briefly holds the
            // oTools.GetData result of the WBS lookup before being set to 1 or -1.
            int lRet = (int)DialogResult.OK;
            // Filled from PARM_ID 22 as a comma list of the numeric codes 0 to 3, and used in the
            // DOC_ORGIN_CODE IN (...) filters.
            string lsDocOrigin = "";
            string lsLocation1 = "";
            string lsDocCatId = "";
            string lsActionCode = "";
            string lsApprovalCode = "";
            string lsDocumentStatus = "";
            // PARM_ID 26 value; further down it becomes the lower bound on FORECAST_START_DATE.
            string lsBasicStTo = "";
            // PARM_ID 28 value; further down it becomes the upper bound on FORECAST_FINISH_DATE.
            string lsBasicFinFrom = "";
            // These four workflow dates are reformatted with the "yyyy-MM-dd HH:mm:sss" pattern as
            // soon as they are read. The RELEASED_ON_DOC and RECIVE_BACK_ON_DOC filters then embed
            // the stored text in N'...' literals without converting again.
            string lsWfFromReceived = "";
            string lsWfToReceived = "";
            string lsWfFromClosedOn = "";
            string lsWfToClosedOn = "";
            // Delay condition shared by sSql, sSql1 and sSql2 when IsDelayed is on; sRevSelect and
            // sExpSelect get their own copies against their own sources.
            string sDelaySelect = "";
            // Scratch fragment reused by the LINK_TYPE and IS_DOCUMENTTASK steps for the three
            // CUSTOMREPORTS_VIEW queries.
            string lstrSql = "";
            // Main query. It starts as SELECT DISTINCT, collects every filter, and becomes rsSql
            // only when none of the revision flags is on.
            string sSql = "";
            // Expediting query on ExpeditingView. It goes into rsSql only when ShowOldRevision is
            // on; on the main path it is cleared first.
            string sExpSelect = "";

            // Passed by ref to Collect_SubLevel_TaskIds together with lsRuleID.
            string lsPrsLnRsn = string.Empty;
            string lsOrgDept = string.Empty;
            string lsOrgDisp = string.Empty;
            string lsIntrmPrgm = string.Empty;
            // Set only when chkDocNDBS is on. It then holds the closing part of a derived table
            // named A that wraps sSql.
            string lsNdbsSelect = string.Empty;
            // Taken from positions 10 and 12 of the PARM_ID 16 list when AgeingDays is on. Unlike
            // the other dates, these go into the SQL exactly as typed.
            string lsAgingDoc = string.Empty;
            string lsAgingDocTo = string.Empty;
            // Cleared first, so each later rsSql = rsSql + ... leaves just the one chosen query,
            // and the hand-off returns leave it empty.
            rsSql = "";

            // lsTaskLevel, lsDocLevelField and sDocLevelTables are filled by NumberOfLevels. The
            // first two are placed straight after the view's * in the select lists below.
            string lsTaskLevel = string.Empty;
            string lsDocLevelField = string.Empty;
            string sDocLevelTables = string.Empty;
            // Stays empty unless WFDetails is on. It then carries the ranked routing columns that
            // sit ahead of CUSTOMREPORTS_VIEW.* in the select list.
            string StageSelect = string.Empty;
            // Routing-history and user joins that define the WRSD, WRST, CC, WRHD, WRHT, MCM, UMD
            // and UMT aliases. It is set only under WFDetails, so any filter on sSql that names
            // those aliases must also be under WFDetails.
            string sJoin2 = string.Empty;
            string sRevSelect = string.Empty;
            string sPlanningSelect = string.Empty;
            string sJoin = string.Empty;
            string lsProject = string.Empty;
            string lsLoc1 = string.Empty;
            // Comma-separated flag list from PARM_ID 16, split into the sSubmission field to set
            // the search option fields.
            string lsSearchPendingApprCust = string.Empty;
            string lsSearchAuthorisedApproval = string.Empty;
            string lsDocStatus = string.Empty;
            string lsDocComments = string.Empty;
            string lsTaskandDocsBSS = string.Empty;
            // Quoted, comma-separated stage names from PARM_ID 39, used for STAGE_NAME IN (...)
            // under WFDetails.
            string lsSubmcater = string.Empty;
            string lsSubmission = string.Empty;
            string[] arrSubmission;
            // The two WF_TEAM_STAGE_DET joins, WRD for the document run and WRD_T for the task
            // run. Every branch below sets both, because both select lists read WRD and WRD_T.
            string workFlowStageComment2 = string.Empty;
            string workFlowStageComment = string.Empty;
            string sSqlw = string.Empty;
            // PARM_ID 119 value. 1 hands off to SquadCheckReport, 2 to VendorDocumentReport, and 0
            // runs the custom property search. The default 0 applies when no such row exists.
            int lnTmplts = 0;
            string lsOrgName_Code = string.Empty;
            // PARM_ID 120 value with single quotes removed. It is passed to the hand-off reports
            // and returned as rsDRegSortOrder.
            string lsSortIn = string.Empty;
            // PARM_ID 123 value, used unquoted as an IDOC_ID IN (...) list.
            string lsProjP = string.Empty;
            string lsAuthor = string.Empty;
            // PARM_ID 35 value after Collect_SubLevel_TaskIds has worked on it; used as a TASK_ID
            // IN (...) list.
            string lsRuleID = string.Empty;
            // PARM_ID 126 and 127 values. Each non-blank one is parsed with Convert.ToDateTime
            // only when the EXT_AGENCY_TRN_RCPT_DATE filter is built.
            string lsExt_Agency_Rev_From = string.Empty;
            string lsExt_Agency_Rev_To = string.Empty;
            // PARM_ID 135 value; only "Yes" and "No" lead to an IS_CUST_SCH filter.
            string lsTaskDocType = string.Empty;
            // Stage columns placed ahead of sSqlw in the non-interim query; cleared when an
            // interim program is searched.
            string selectedstages = string.Empty;
            // PARM_ID 138 ids and display text, passed together to GenerateCustomePropertyDetails.
            string strBlacklistid = string.Empty;
            string strBlacklist = string.Empty;
            // Text from GetSearchString, spliced into sSql among the FROM joins and ahead of any
            // WHERE.
            string sSearch = string.Empty;
            // Text from GetSearchString, appended verbatim after the WHERE conditions of sSql and
            // sRevSelect.
            string lsBSSOrgList = string.Empty;
            string lsBSSDisList = string.Empty;
            #endregion

            // Failures inside land in the catch below. These include Convert.ToInt32 or
            // Convert.ToDateTime on bad input, a PARM_ID 16 list too short for the positions read,
            // and the explicit validation exceptions.
            try
            {
                /* When user selects search options return values */

                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    //When i clicked on preview button then copy to this temporary dataset
                    oDsTemp = oDs.Copy();
                    //iterate the data rows 
                    foreach (DataRow oDr in oDs.Tables[0].Rows)
                    {
                        #region SelectedValues
                        //apply all the following PARM_ID Values to the searching process
                        if (oDr["PARM_ID"].ToString() != string.Empty)
                        {
                            #region projects
                            //1 is for selected Project
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 1)
                            {
                                // Each block below tests one PARM_ID on its own, so every row is
                                // checked against every block. Rows with an empty PARM_ID are
                                // skipped before this; a non-numeric one makes Convert.ToInt32
                                // throw into the catch. The literal "NULL" and an empty
                                // SELECTED_ID both count as no selection and leave the local
                                // empty.
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // The id list is inserted unquoted into the WBS lookup's IN
                                    // (...), so it has to be comma-separated ids. A later row with
                                    // PARM_ID 1 replaces an earlier one.
                                    lsProject = oDr["SELECTED_ID"].ToString();


                                }
                            }
                            #endregion
                            #region Locations
                            //14 is for selected Location
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 14)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Used for the GENO_KEY_TASK filter and also passed to
                                    // GenerateCustomePropertyDetails.
                                    lsLocation1 = oDr["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 138)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Both the ids and the matching SELECTED_VALUE text are kept,
                                    // since the custom property lookup takes the pair.
                                    strBlacklistid = oDr["SELECTED_ID"].ToString();
                                    strBlacklist = oDr["SELECTED_VALUE"].ToString();

                                }
                            }
                            #endregion
                            #region Document Category
                            //10 is for Document Category
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 10)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Becomes the GENO_KEY_DOC IN (...) filter.
                                    lsDocCatId = oDr["SELECTED_ID"].ToString();
                                }
                            }
                            #endregion

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 16)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Parsed after the loop as the comma-separated option flags.
                                    lsSearchPendingApprCust = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 12)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Becomes the ORD_AREA_ID filter on all five filtered queries.
                                    lsOrgDisp = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 17)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Becomes the ORD_SYS_ID filter; the expediting query applies
                                    // the same ids to STRUCTURE_ID instead.
                                    lsOrgDept = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 18)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Becomes the STATUS IN (...) filter.
                                    lsDocumentStatus = oDr["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 19)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Compared later with "1", "0" and "2" to choose the
                                    // IS_DOCUMENTTASK filter.
                                    lsSearchAuthorisedApproval = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 20)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Compared later with "-1", "0", "1" and "2" to choose the
                                    // LINK_TYPE filter; any other text, such as a list of several
                                    // values, adds nothing.
                                    lsDocStatus = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 21)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Kept as raw SQL. It is appended after AND and placed inside
                                    // vPlanningTemplate subqueries, so it has to be a complete
                                    // condition by itself.
                                    lsIntrmPrgm = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 22)
                            {
                                // Unlike the other blocks there is no "NULL" check here; an item
                                // that matches none of the cases is simply skipped.
                                string Cat = oDr["SELECTED_ID"].ToString();
                                if (Cat.Length > 0)
                                {
                                    string[] catArray = Cat.Split(',');
                                    if (catArray.Length > 0)
                                    {
                                        foreach (string item in catArray)
                                        {
                                            // Quoted letters and bare digits map to the same
                                            // codes. For example, "'V',2,'X'" appends "1," then
                                            // "2,", drops 'X', and the trim below leaves "1,2".
                                            // Items are compared untrimmed, so " 2" with a leading
                                            // space matches nothing.
                                            if (item.ToString() == "'V'" || item.ToString() == "1")
                                                lsDocOrigin += "1,";
                                            else if (item.ToString() == "'C'" || item.ToString() == "0")
                                                lsDocOrigin += "0,";
                                            else if (item.ToString() == "'I'" || item.ToString() == "3")
                                                lsDocOrigin += "3,";
                                            else if (item.ToString() == "'O'" || item.ToString() == "2")
                                                lsDocOrigin += "2,";
                                        }
                                        // Drops the trailing comma left by the loop. If no item
                                        // matched, the string stays empty and no origin filter is
                                        // added.
                                        if (lsDocOrigin.Length > 0)
                                            lsDocOrigin = lsDocOrigin.Substring(0, lsDocOrigin.Length - 1);
                                    }
                                }

                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 23)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsActionCode = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 24)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsApprovalCode = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 25)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // The whole value goes through oTools.CompileSQL, then each
                                    // comma becomes ',' and quotes are added at both ends, so a
                                    // result of A,B becomes 'A','B'. The list only goes to
                                    // VendorDocumentReport.
                                    lsDocComments = "'" + oTools.CompileSQL(oDr["SELECTED_ID"].ToString()).Replace(",", "','") + "'";

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 26)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsBasicStTo = oDr["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 28)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsBasicFinFrom = oDr["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 30)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsWfFromReceived = oDr["SELECTED_ID"].ToString();
                                    if (lsWfFromReceived.Length > 0)
                                    {
                                        // Convert.ToDateTime parses with the current culture and
                                        // throws on unparsable text. The reformatted string is
                                        // what the RELEASED_ON_DOC filter embeds.
                                        lsWfFromReceived = Convert.ToDateTime(lsWfFromReceived).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 32)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsWfToReceived = oDr["SELECTED_ID"].ToString();
                                    if (lsWfToReceived.Length > 0)
                                    {
                                        // Upper bound paired with the value above; the filter
                                        // needs both bounds.
                                        lsWfToReceived = Convert.ToDateTime(lsWfToReceived).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 33)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsWfFromClosedOn = oDr["SELECTED_ID"].ToString();
                                    if (lsWfFromClosedOn.Length > 0)
                                    {
                                        // Reformatted like the received dates; used with the value
                                        // below for RECIVE_BACK_ON_DOC.
                                        lsWfFromClosedOn = Convert.ToDateTime(lsWfFromClosedOn).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 34)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsWfToClosedOn = oDr["SELECTED_ID"].ToString();
                                    if (lsWfToClosedOn.Length > 0)
                                    {
                                        lsWfToClosedOn = Convert.ToDateTime(lsWfToClosedOn).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }


                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 35)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Only the squad check report reads this raw value. PARM_ID 35
                                    // is read a second time further down into lsRuleID.
                                    lsTaskandDocsBSS = oDr["SELECTED_ID"].ToString();

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 39)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsSubmission = oDr["SELECTED_ID"].ToString();
                                    if (lsSubmission.Length > 0)
                                    {
                                        arrSubmission = lsSubmission.Split(',');

                                        if (arrSubmission.Length > 0)
                                        {
                                            foreach (string item in arrSubmission)
                                            {
                                                // Each stage name goes through oTools.CompileSQL and
                                                // is quoted separately, so two names end up as
                                                // 'name1','name2', with a trailing comma before the
                                                // trim below.
                                                lsSubmcater += "'" + oTools.CompileSQL(item.ToString()) + "',";
                                            }
                                            if(lsSubmcater.Length>0)
                                            {
                                                // Removes the last comma so the list drops straight
                                                // into IN (...).
                                                lsSubmcater = lsSubmcater.Substring(0, lsSubmcater.Length - 1);
                                            }                                            
                                        }
                                    }


                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 45)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Quoted the same way as lsDocComments. It is applied only
                                    // inside the document origin filter, so it has no effect
                                    // unless PARM_ID 22 produced at least one code.
                                    lsOrgName_Code = "'" + oTools.CompileSQL(oDr["SELECTED_ID"].ToString()).Replace(",", "','") + "'";

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 119)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // A non-numeric value throws here and the whole search ends in
                                    // the catch.
                                    lnTmplts = Convert.ToInt32(oDr["SELECTED_ID"].ToString());

                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 126)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsExt_Agency_Rev_From = oDr["SELECTED_ID"].ToString();

                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 127)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsExt_Agency_Rev_To = oDr["SELECTED_ID"].ToString();

                                }
                            }
                            // The if statements from here on have no braces; each outer if takes
                            // the inner if as its body.
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 120)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsSortIn = oDr["SELECTED_ID"].ToString();
                                    // Single quotes are stripped before the value leaves through
                                    // rsDRegSortOrder and goes to the hand-off reports.
                                    lsSortIn = lsSortIn.Replace("'", "");
                                    rsDRegSortOrder = lsSortIn;
                                }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 123)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsProjP = oDr["SELECTED_ID"].ToString();
                                }
                            #region Author
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 8)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Applied only under WFDetails, against the UMD and UMT login
                                    // names that sJoin2 brings in.
                                    lsAuthor = oDr["SELECTED_ID"].ToString();

                                }
                            #endregion
                            #region Rule ID
                            // Second block for PARM_ID 35, so the same row sets both
                            // lsTaskandDocsBSS above and lsRuleID here.
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 35) // For task id
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsRuleID = oDr["SELECTED_ID"].ToString();
                                    if (lsRuleID.Length > 0)
                                    {
                                        // Collect_SubLevel_TaskIds may rewrite lsRuleID through
                                        // ref; whatever it leaves becomes the TASK_ID IN (...)
                                        // list and is also sent to VendorDocumentReport.
                                        Collect_SubLevel_TaskIds(ref lsRuleID, ref lsPrsLnRsn);
                                    }
                                }
                            #endregion

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 135)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && (oDr["SELECTED_ID"].ToString().Length > 0))
                                {
                                    lsTaskDocType = oDr["SELECTED_ID"].ToString();
                                }
                        }
                        #endregion
                    }
                    #region If For Squad Check Report
                    // Template value 1 runs the squad check report with the raw PARM_ID 35
                    // selection and returns -1 without building any query, so rsSql stays empty
                    // and sErr untouched.
                    if (lnTmplts == 1)
                    {
                        SquadCheckReport(lsTaskandDocsBSS, oDs, iTempalte_ID, lsSortIn, sReportNames);
                        return -1;

                    }

                    #endregion

                    // The custom property search runs only for template 0; for other values
                    // sSearch and lsBSSOrgList stay empty.
                    if (lnTmplts == 0)
                    {
                        
                        #region CustomProperties Search as per BSS

                        CustomReport om_CustReport = new CustomReport(ref oTools);

                        // GenerateCustomePropertyDetails fills oDsTemp, the copy of oDs taken at
                        // the start. GetSearchString runs only when that call returns a positive
                        // value and oDsTemp's first table has rows.
                        if (om_CustReport.GenerateCustomePropertyDetails(1, lsLocation1, strBlacklistid, strBlacklist, ref oDsTemp) > 0)
                        {
                            if (oDsTemp != null && oDsTemp.Tables.Count > 0 && oDsTemp.Tables[0].Rows.Count > 0)
                                om_CustReport.GetSearchString(1, ref oDsTemp, ref sSearch, ref lsBSSOrgList, ref lsBSSDisList, ref sErr);
                        }
                        #endregion
                    }

                    // A project is required. Without one, the exception below is shown by the
                    // catch's message box and the method returns -1.
                    if (!lsProject.Equals(string.Empty) && !lsProject.Equals("NULL"))
                    {
                        string[] lsARRWBS = new string[1];
                        // Lists the WBS_IDs of the chosen projects. The single query string goes
                        // to oTools.GetData in a one-element array, with the project ids inserted
                        // as they are.
                        lsARRWBS[0] = "*,select 0 AS ICHK, OM.ORDER_ID,OM.ORDER_DESCRIPTION,OM.ORDER_NO, OM.ORDER_DESCRIPTION AS WBS_NAME,OM.ORDER_NO AS WBS_REF_NO,WBS_HEADER.WBS_ID  from ORDER_MASTER as OM  right outer join WBS_HEADER on  OM.ORDER_ID=WBS_HEADER.ORDER_ID where OM.ORDER_ID in(" + lsProject + ")  ORDER BY OM.ORDER_NO";
                        lRet = (int)oTools.GetData(oTools.Native, lsARRWBS, ref oDsWBS, ref sErr);

                        // If GetData returns -1, lsLoc1 stays empty. Later that turns every
                        // query's condition into 1=0, so no rows come back.
                        if (lRet != -1)
                        {
                            if (oDsWBS != null && oDsWBS.Tables.Count > 0 && oDsWBS.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in oDsWBS.Tables[0].Rows)
                                {
                                    // Quotes each WBS_ID, so ids 5 and 9 build "'5','9',".
                                    lsLoc1 += "'" + oTools.CompileSQL(dr["WBS_ID"].ToString()) + "',";
                                }
                                // Trims the trailing comma once anything was added.
                                if (oTools.CompileSQL(lsLoc1) != "")
                                {
                                    lsLoc1 = lsLoc1.Substring(0, lsLoc1.Length - 1);
                                }
                            }
                        }


                    }
                    else
                    {
                        throw new Exception("Please select at least one project");
                    }


                    #region Search options

                    // sSubmission is a class field. An empty PARM_ID 16 value splits to one empty
                    // entry: CustomerSch becomes false and every other option field keeps whatever
                    // value it already held on the instance.
                    sSubmission = lsSearchPendingApprCust.Split(',');

                    // Position 0 sets CustomerSch. A position counts as on only when it is exactly
                    // "1".
                    if (sSubmission[0].ToString().Equals("1"))
                    {
                        CustomerSch = true;
                    }
                    else
                    {
                        CustomerSch = false;
                    }
                    // With more than one entry, positions 1 to 9 are read without length checks,
                    // so the list then needs at least ten entries. In order they set PendCustApp,
                    // DocPendingForReSub, chkDocNDBS, IsDelayed, CustomProperty, WFDetails,
                    // ShowOldRevision, ShowAllRev and AgeingDays. For example,
                    // "1,0,0,0,0,0,1,0,0,0" turns on CustomerSch and WFDetails and clears the
                    // rest.
                    if (sSubmission.Length > 1)
                    {
                        if (sSubmission[1].ToString().Equals("1"))
                        {
                            PendCustApp = true;
                        }
                        else
                        {
                            PendCustApp = false;
                        }
                        if (sSubmission[2].ToString().Equals("1"))
                        {
                            DocPendingForReSub = true;
                        }
                        else
                        {
                            DocPendingForReSub = false;
                        }

                        if (sSubmission[3].ToString().Equals("1"))
                        {
                            chkDocNDBS = true;
                        }
                        else
                        {
                            chkDocNDBS = false;
                        }
                        if (sSubmission[4].ToString().Equals("1"))
                        {
                            IsDelayed = true;
                        }
                        else
                        {
                            IsDelayed = false;
                        }
                        if (sSubmission[5].ToString().Equals("1"))
                        {
                            CustomProperty = true;
                        }
                        else
                        {
                            CustomProperty = false;
                        }
                        if (sSubmission[6].ToString().Equals("1"))
                        {
                            WFDetails = true;
                        }
                        else
                        {
                            WFDetails = false;
                        }
                        if (sSubmission[7].ToString().Equals("1"))
                        {
                            ShowOldRevision = true;
                        }
                        else
                        {
                            ShowOldRevision = false;
                        }
                        if (sSubmission[8].ToString().Equals("1"))
                        {
                            ShowAllRev = true;
                        }
                        else
                        {
                            ShowAllRev = false;
                        }

                        if (sSubmission[9].ToString().Equals("1"))
                        {
                            AgeingDays = true;
                        }
                        else
                        {
                            AgeingDays = false;
                        }
                       
                        // Positions 11 and 15 both set ShowAllPrevTransRevisions. When the list
                        // reaches position 15, that position decides, since it is read last.
                        if (sSubmission.Length > 11)
                        {
                            if (sSubmission[11].ToString().Equals("1"))
                            {
                                ShowAllPrevTransRevisions = true;
                            }
                            else
                            {
                                ShowAllPrevTransRevisions = false;
                            }
                        }

                        if (sSubmission.Length > 15)
                        {
                            if (sSubmission[15].ToString().Equals("1"))
                            {
                                ShowAllPrevTransRevisions = true;
                            }
                            else
                            {
                                ShowAllPrevTransRevisions = false;
                            }
                        }

                        // Trailing positions 16, 17, 19, 20 and 23 are read only when the list is
                        // long enough. Positions 13, 18 and 22 are not read in this method.
                        if (sSubmission.Length > 16)
                        {
                            if (sSubmission[16].ToString().Equals("1"))
                            {
                                ShowEntireWBS = true;
                            }
                            else
                            {
                                ShowEntireWBS = false;
                            }
                        }

                        if (sSubmission.Length > 17)
                        {
                            if (sSubmission[17].ToString().Equals("1"))
                            {
                                ShowAfterAgeingDays = true;
                            }
                            else
                            {
                                ShowAfterAgeingDays = false;
                            }
                        }

                        if (sSubmission.Length > 19)
                        {
                            if (sSubmission[19].ToString().Equals("1"))
                            {
                                ElapsedDaysBasedOnTransmitalRelease = true;
                            }
                            else
                            {
                                ElapsedDaysBasedOnTransmitalRelease = false;
                            }
                        }
                        if (sSubmission.Length > 20)
                        {
                            if (sSubmission[20].ToString().Equals("1"))
                            {
                                ShowBasedonNoofDaysAfterRelease = true;
                            }
                            else
                            {
                                ShowBasedonNoofDaysAfterRelease = false;
                            }
                        }

                        // Position 21 holds a day count, not a flag. It is stored as text in
                        // sNoofDaysAftrRelease only when position 20 is on.
                        if (ShowBasedonNoofDaysAfterRelease)
                        {
                            if (sSubmission.Length > 21)
                            {
                                sNoofDaysAftrRelease = sSubmission[21].ToString();
                            }

                        }
                      
                        // Position 10 changes meaning with AgeingDays. When on, positions 10 and
                        // 12 are the from and to aging dates, and position 14 is the
                        // bDPRBasedOnTransCreatedOn flag.
                        if (AgeingDays)
                        {

                            lsAgingDoc = sSubmission[10].ToString();
                            lsAgingDocTo = sSubmission[12].ToString();
                            if (sSubmission.Length > 12)
                            {
                                if (sSubmission[14].ToString().Equals("1"))
                                {
                                    bDPRBasedOnTransCreatedOn = true;
                                }
                                else
                                {
                                    bDPRBasedOnTransCreatedOn = false;
                                }
                            }
                        }
                        // When AgeingDays is off, position 10 is the bDPRBasedOnTransCreatedOn
                        // flag instead.
                        if (!AgeingDays)
                            if (sSubmission.Length > 10)
                            {
                                if (sSubmission[10].ToString().Equals("1"))
                                {
                                    bDPRBasedOnTransCreatedOn = true;
                                }
                                else
                                {
                                    bDPRBasedOnTransCreatedOn = false;
                                }
                            }

                        // Position 23 sets bShowSquadChechPending.
                        if (sSubmission.Length > 23)
                        {
                            if (sSubmission[23].ToString().Equals("1"))
                            {
                                bShowSquadChechPending = true;
                            }
                            else
                            {
                                bShowSquadChechPending = false;
                            }
                        }
                      
                    }
                    #endregion

                    // Template value 2 goes to VendorDocumentReport. It runs after flag parsing,
                    // so it receives the current ShowAllRev, and it returns -1 with rsSql empty
                    // like the squad case.
                    if (lnTmplts == 2)
                    {
                        VendorDocumentReport(lsDocComments, lsOrgName_Code, lsOrgDept, lsProject, ShowAllRev, oDs, lsDocCatId, lsLocation1, iTempalte_ID, lsSortIn, lsRuleID);
                        return -1;
                    }

                    // Fills the task and document level select text and the fields iTskLevelCount
                    // and iDocLevelCount; the select lists below use the text.
                    NumberOfLevels(ref lsTaskLevel, ref lsDocLevelField, ref sDocLevelTables, ref iTskLevelCount, ref iDocLevelCount, ref sErr);
                    #region Workflow Details
                   
                    if (!WFDetails)
                    {
                        
                        // Without WFDetails, the stage columns fall back from the document run
                        // (WRD) to the task run (WRD_T). Three identical STUFF(... FOR XML
                        // PATH('')) subqueries join the user names from the task run's routing
                        // history for the routing and stage in WRRH_T; STUFF removes the leading
                        // comma, so users A and B give "A,B". WRRH_T is joined only by the
                        // non-workflow FROM clause. The text ends with a comma because sSqlw
                        // follows.
                        selectedstages = @" CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END  AS STAGE_NAME, CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED, CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, Stuff((SELECT ',' + UMT.user_name FROM   wf_run_routing_history RH INNER JOIN user_mstr UMT ON UMT.login_name = RH.sent_to AND RH.status = 0 OR RH.sequence IS NOT NULL AND RH.status = 0 AND RH.route_sub_type = 2 WHERE  RH.run_id = WR_T.run_id  AND RH.ROUTING_ID= WRRH_T.ROUTING_ID and rh.SENT_TO_STAGE_ID= WRRH_T.SENT_TO_STAGE_ID FOR xml path('')), 1, 1, '') AS USER_NAME,Stuff((SELECT ',' + UMT.user_name FROM   wf_run_routing_history RH INNER JOIN user_mstr UMT ON UMT.login_name = RH.sent_to AND RH.status = 0 OR RH.sequence IS NOT NULL AND RH.status = 0 AND RH.route_sub_type = 2 WHERE  RH.run_id = WR_T.run_id  AND RH.ROUTING_ID= WRRH_T.ROUTING_ID and rh.SENT_TO_STAGE_ID= WRRH_T.SENT_TO_STAGE_ID FOR xml path('')), 1, 1, '') AS WF_RES,Stuff((SELECT ',' + UMT.user_name FROM   wf_run_routing_history RH INNER JOIN user_mstr UMT ON UMT.login_name = RH.sent_to AND RH.status = 0 OR RH.sequence IS NOT NULL AND RH.status = 0 AND RH.route_sub_type = 2 WHERE  RH.run_id = WR_T.run_id  AND RH.ROUTING_ID= WRRH_T.ROUTING_ID and rh.SENT_TO_STAGE_ID= WRRH_T.SENT_TO_STAGE_ID FOR xml path('')), 1, 1, '') AS STAGE_RES,WR_T.run_id,";

                    }
                    else
                    {
                        // With WFDetails only the stage columns stay here; StageSelect supplies
                        // the routing columns.
                        selectedstages = @" CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END  AS STAGE_NAME, CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED, CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, ";

                    }
                    if (WFDetails)
                    {
                        // bShowWorkflowDetails is a class field and is only switched on here.
                        bShowWorkflowDetails = true;
                        // SEQCNT ranks rows within each IDOC_ID and TASK_ID pair by the document
                        // and task resource list sequences. Most later columns take the task-run
                        // routing row (WRHT) when WR_T.RUN_ID is present and the document-run row
                        // (WRHD) when not. Statuses 0 and 1 read as Open and Closed, and anything
                        // else shows as Open.
                        StageSelect = " RANK()OVER(PARTITION BY CUSTOMREPORTS_VIEW.IDOC_ID,WBS_DETAILS.TASK_ID ORDER BY WRSD.SEQUENCE,WRST.SEQUENCE) SEQCNT,  CASE ISNULL(WRD.STAGE_TYPE,-1)  WHEN -1 THEN CASE WRD_T.APPROVAL_OF_STAGE WHEN 0 THEN 'No'WHEN 1 THEN 'Yes'ELSE  'No' END  ELSE CASE WRD.STAGE_TYPE WHEN 0 THEN 'No'WHEN 1 THEN 'Yes'ELSE  'No' END END AS APPROVAL_OF_STAGE, CASE WHEN CUSTOMREPORTS_VIEW.LINK_TYPE =1 THEN(CASE  WHEN ((WRHT.SENT_TO<> '' OR WRHT.SENT_TO is not null)  AND (WRHT.SENT_TO <>'' or  WRHT.SENT_TO is not null))  THEN WRHT.SENT_TO END) ELSE (CASE ISNULL(WRHT.SENT_TO,'')  WHEN '' THEN WRHT.SENT_TO\tELSE WRHT.SENT_TO END ) END AS LOGIN_NAME,ISNULL(MCM.MESSAGE_CONTENT,WRHT.ROUTING_COMMENTS) ROUTING_COMMENTS,WRHT.REQUEST, CASE WHEN CUSTOMREPORTS_VIEW.LINK_TYPE =1 THEN(CASE  WHEN ((WRHT.ROUTE_SUB_TYPE<> '' OR WRHT.ROUTE_SUB_TYPE is not null)  AND (WRHD.ROUTE_SUB_TYPE <>'' or  WRHD.ROUTE_SUB_TYPE is not null))  THEN DBO.TRANSELATOR(1,WRHT.ROUTE_SUB_TYPE) END) ELSE (CASE ISNULL(WRHD.ROUTE_SUB_TYPE,'')   WHEN '' THEN DBO.TRANSELATOR(1,WRHT.ROUTE_SUB_TYPE)\tELSE DBO.TRANSELATOR(1,WRHD.ROUTE_SUB_TYPE) END ) END AS OPERATION, CASE  WHEN CUSTOMREPORTS_VIEW.LINK_TYPE = 1 THEN  ( CASE  WHEN ( UMT.USER_NAME <> ''  OR UMT.USER_NAME IS  NOT NULL ) THEN UMT.USER_NAME  WHEN ( UMD.USER_NAME <> '' OR UMD.USER_NAME  IS NOT NULL ) THEN UMD.USER_NAME  END )  ELSE ( CASE ISNULL(UMD.USER_NAME, '') WHEN '' THEN UMT.USER_NAME ELSE UMD.USER_NAME END )  END  AS USER_NAME,  CASE WHEN CUSTOMREPORTS_VIEW.LINK_TYPE =1 THEN( CASE  WHEN ((UMD.USER_NAME<> '' or UMD.USER_NAME is not null)  and (UMT.USER_NAME <>'' or UMT.USER_NAME is not null) )  THEN UMT.USER_NAME END) ELSE (CASE ISNULL(UMD.USER_NAME,'')   WHEN '' THEN UMT.USER_NAME\tELSE UMD.USER_NAME\tEND )  END AS WF_RES , CASE ISNULL(UMD.INITIAL,'')   WHEN '' THEN UMT.INITIAL\tELSE UMD.INITIAL\tEND AS INITIAL,  CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1 THEN WRSD.SEQUENCE\t\tELSE WRHT.SEQUENCE\t\tEND AS SEQUENCE, CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.SENT_DATE\tELSE WRHT.SENT_DATE \tEND AS WF_RECEIVED_ON, CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.PLAN_DATE\tELSE WRHT.PLAN_DATE \tEND AS PLAN_DATE, CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CONVERT(VARCHAR, WRHD.SENT_DATE,113) ELSE  CONVERT(VARCHAR, WRHT.SENT_DATE,113 )\tEND AS  WF_RECEIVED_ON_DF ,  CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.LAST_EDITED_ON\tELSE WRHT.LAST_EDITED_ON \tEND AS CLOSED_ON_DATE,  CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.LAST_EDITED_BY\tELSE WRHT.LAST_EDITED_BY \tEND AS LAST_EDITED_BY,  CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.STATUS\tELSE WRHT.STATUS \tEND AS WF_STATUS_SEQ, CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CASE WRHD.STATUS\t    WHEN 0 THEN 'Open'WHEN 1 THEN 'Closed' ELSE  'Open' END ELSE CASE WRHT.STATUS WHEN 0 THEN 'Open'WHEN 1 THEN 'Closed'ELSE  'Open' END\tEND AS WF_STATUS,";
                        // WS_ACTIVE_DATE is the last-edited time, in style 113, of the
                        // lowest-sequence closed routing entry whose sequence is one below the
                        // current entry of either run.
                        StageSelect = StageSelect + @" (SELECT top 1 convert(varchar,LAST_EDITED_ON,113) FROM WF_RUN_ROUTING_HISTORY WRRHL WHERE  (WRRHL.RUN_ID = WR.RUN_ID OR WRRHL.RUN_ID = WR_T.RUN_ID)  AND (WRRHL.ROUTING_ID = WRHD.ROUTING_ID OR WRRHL.ROUTING_ID = WRHT.ROUTING_ID)  AND (WRRHL.SEQUENCE = WRHD.SEQUENCE - 1 OR WRRHL.SEQUENCE = WRHT.SEQUENCE - 1) AND WRRHL.STATUS =1 order by WRRHL.SEQUENCE ) WS_ACTIVE_DATE, ";
                        #region SQL JoinSelect
                        // WRHD and WRHT keep only STATUS 0 routing entries, matched to each run's
                        // resource list by stage and login. MCM resolves ROUTING_COMMENTS_ID to
                        // message text, which the ROUTING_COMMENTS column prefers over the raw
                        // comment.
                        sJoin2 = " LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRSD ON WRSD.RUN_ID=WR.RUN_ID AND WRD.STAGE_ID=WRSD.STAGE_ID LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRST ON WRST.RUN_ID=WR_T.RUN_ID AND WRD_T.STAGE_ID=WRST.STAGE_ID lEFT OUTER JOIN wf_run_stage_cc_res_list CC ON CC.RUN_ID=WR_T.RUN_ID AND WRD_T.STAGE_ID=CC.STAGE_ID  LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHD ON WRHD.RUN_ID=WR.RUN_ID AND WRHD.SENT_TO_STAGE_ID=WRSD.STAGE_ID AND WRS.ROUTING_ID=WRHD.ROUTING_ID AND WRHD.SENT_TO=WRSD.LOGIN_NAME and WRHD.STATUS =0 LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHT ON WRHT.RUN_ID=WR_T.RUN_ID AND WRHT.sent_to_stage_id = WRST.stage_id  AND WRS_T.routing_id = WRHT.routing_id  AND WRHT.sent_to = WRST.login_name and WRHT.STATUS =0 OUTER APPLY(SELECT MESSAGE_CONTENT FROM MESSAGE_CONTENT_MASTER  WHERE MESSAGE_CONTENT_ID=WRHT.ROUTING_COMMENTS_ID\t)MCM  LEFT OUTER JOIN USER_MSTR UMD ON UMD.LOGIN_NAME=WRHD.SENT_TO  LEFT OUTER JOIN USER_MSTR UMT ON UMT.LOGIN_NAME =WRHT.SENT_TO ";

                        // With stage names selected, these joins match only those stages. Being
                        // LEFT joins, they still keep other rows with null stage columns, so the
                        // WHERE built below repeats the IN test to drop them.
                        if (lsSubmcater.Length > 0)
                        {
                            workFlowStageComment = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID AND  WRD.STAGE_NAME IN (" + lsSubmcater + "))";
                            workFlowStageComment2 = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID AND WRD_T.STAGE_NAME IN (" + lsSubmcater + "))";

                        }
                        else
                        {
                            // Without stage names the joins match any stage of the run's team.
                            workFlowStageComment = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)";
                            workFlowStageComment2 = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)";
                        }
                        #endregion
                    }
                    else
                    {
                        if (chkDocNDBS)
                        {
                            sPlanningSelect = @" ,vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";

                        }
                        else
                        {
                            sPlanningSelect = @" ,WR.GUIDED_UNGUIDED,vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";
                        }
                        sJoin = " LEFT OUTER JOIN vPlanningTemplate on CUSTOMREPORTS_VIEW.TASK_ID= vPlanningTemplate.TASK_ID AND vPlanningTemplate.STAGE_TYPE=2 AND WRD_T.STAGE_TYPE=vPlanningTemplate.STAGE_TYPE ";
                        workFlowStageComment = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)";
                        // The OUTER APPLY named RH takes one SENT_DATE from the task run's routing
                        // history for the stage in WRRH_T. The non-workflow select reads it for
                        // WF_RECEIVED_ON and WF_RECEIVED_ON_DF.
                        workFlowStageComment2 = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID) OUTER APPLY(SELECT TOP 1 W.SENT_DATE FROM WF_RUN_ROUTING_HISTORY W WHERE W.RUN_ID =WR_T.RUN_ID AND WRRH_T.SENT_TO_STAGE_ID=W.SENT_TO_STAGE_ID)RH ";
                    }
                    //When Interim program search on, Comments should show only interim 
                    #region Interim Program
                    if (lsIntrmPrgm.Length > 0)
                    {
                        // Interim searches drop selectedstages and carry the stage columns inside
                        // sPlanningSelect instead, so they are not selected twice.
                        selectedstages = string.Empty;
                        // With WFDetails the stage columns use the same WRD/WRD_T fallback.
                        // Without it, STAGE_NAME is an empty literal and STAGE_ID and STAGE_TYPE
                        // come from WRD alone.
                        if (WFDetails)
                            sPlanningSelect = " ,WR.GUIDED_UNGUIDED,CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME,  CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID, CASE isnull(WRD.STAGE_TYPE,-1)  when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";
                        else
                            sPlanningSelect = " ,WR.GUIDED_UNGUIDED,'' as STAGE_NAME,WRD.STAGE_ID,WRD.STAGE_TYPE, vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";

                        // vPlanningTemplate is joined on TASK_ID alone here, with no stage type
                        // restriction.
                        sJoin = " LEFT OUTER JOIN vPlanningTemplate on CUSTOMREPORTS_VIEW.TASK_ID= vPlanningTemplate.TASK_ID ";
                    }
                    #endregion



                    // DISTINCT removes identical rows that the one-to-many workflow joins can
                    // repeat.
                    sSql = " SELECT DISTINCT  ";
                    if (lsIntrmPrgm.Length > 0)
                    {
                        // The interim select adds sPlanningSelect's columns but has no WRRH_T join
                        // and no elapsed-day columns.
                        sSqlw = StageSelect + " CUSTOMREPORTS_VIEW.* " + lsTaskLevel + lsDocLevelField + sPlanningSelect + " FROM  CUSTOMREPORTS_VIEW LEFT OUTER JOIN DOC_INFO on DOC_INFO.IDOC_ID=CUSTOMREPORTS_VIEW.IDOC_ID LEFT JOIN GENEALOGY ON DOC_INFO.GENO_KEY = GENEALOGY.GENO_KEY LEFT OUTER JOIN WBS_DETAILS on WBS_DETAILS.TASK_ID=CUSTOMREPORTS_VIEW.TASK_ID LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0";
                    }
                    else
                    {
                        if (!WFDetails)
                        {
                            // Elapsed_days counts days from the day before RELEASED_ON_TRANS to
                            // today, minus AGING_DAYS, with negatives shown as 0. For example,
                            // released 10 days ago with AGING_DAYS 7 gives 11 - 7 = 4, while
                            // NoOf_days_After_Release gives 10. Both CASE branches of the
                            // received-on columns give the same style 113 text of RH.SENT_DATE.
                            // WRRH_T picks STATUS 0, route_sub_type 2 entries at the stage in
                            // WRS_T.
                            sSqlw = StageSelect + " CUSTOMREPORTS_VIEW.*,CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CONVERT(VARCHAR, RH.SENT_DATE,113) ELSE  CONVERT(VARCHAR,   RH.SENT_DATE,113 )\tEND AS  WF_RECEIVED_ON_DF  ,CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CONVERT(VARCHAR, RH.SENT_DATE,113) ELSE  CONVERT(VARCHAR,   RH.SENT_DATE,113 )\tEND AS  WF_RECEIVED_ON " + lsTaskLevel + lsDocLevelField + " ,CASE WHEN (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS)< 0 THEN 0 ELSE (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS) END AS Elapsed_days,  DATEDIFF(DAY,RELEASED_ON_TRANS,GETDATE()) NoOf_days_After_Release  FROM  CUSTOMREPORTS_VIEW LEFT OUTER JOIN DOC_INFO on DOC_INFO.IDOC_ID=CUSTOMREPORTS_VIEW.IDOC_ID LEFT JOIN GENEALOGY ON DOC_INFO.GENO_KEY = GENEALOGY.GENO_KEY LEFT OUTER JOIN WBS_DETAILS on WBS_DETAILS.TASK_ID=CUSTOMREPORTS_VIEW.TASK_ID LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT JOIN WF_RUN_ROUTING_HISTORY WRRH_T\tON WR_T.RUN_ID= WRRH_T.RUN_ID AND WRRH_T.status = 0 AND WRRH_T.route_sub_type = 2 and WRRH_T.SENT_TO_STAGE_ID= WRS_T.STAGE_ID";

                        }
                        else
                        {
                            // Same as above minus the received-on columns, which StageSelect
                            // supplies under WFDetails.
                            sSqlw = StageSelect + @" CUSTOMREPORTS_VIEW.* " + lsTaskLevel + lsDocLevelField + @" ,CASE WHEN (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS)< 0 THEN 0 ELSE (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS) END AS Elapsed_days,  DATEDIFF(DAY,RELEASED_ON_TRANS,GETDATE()) NoOf_days_After_Release  FROM  CUSTOMREPORTS_VIEW LEFT OUTER JOIN DOC_INFO on DOC_INFO.IDOC_ID=CUSTOMREPORTS_VIEW.IDOC_ID LEFT OUTER JOIN GENEALOGY ON DOC_INFO.GENO_KEY = GENEALOGY.GENO_KEY LEFT OUTER JOIN WBS_DETAILS on WBS_DETAILS.TASK_ID=CUSTOMREPORTS_VIEW.TASK_ID LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0";
                        }
                    }


                    // Piece order matters. The select list, FROM joins, sSearch, the
                    // WF_TEAM_STAGE_DET joins and sJoin2 all have to come before the WHERE added
                    // below. The interim form also puts sJoin ahead of the stage joins.
                    if (lsIntrmPrgm.Length > 0)
                    {
                        sSql = sSql + sSqlw + sSearch + sJoin + workFlowStageComment + workFlowStageComment2 + sJoin2;
                    }
                    else
                    {
                        sSql = sSql + selectedstages + sSqlw + sSearch + workFlowStageComment + workFlowStageComment2 + sJoin2;
                    }
                    #endregion

                    #region ExpeditingSelect

                    // Already ends with WHERE ... IS NOT NULL, so every filter added to it below
                    // starts with AND. Its extra columns come from WBS_DETAILS plus lsTaskLevel.
                    sExpSelect = @"SELECT ExpeditingView .*,WBS_DETAILS.TASK_CAT_ID,WBS_DETAILS.TASK_TYPE_ID,WBS_DETAILS.FORCAST_DATE,WBS_DETAILS.MEETING_DATE, WBS_DETAILS.PRIORITY,WBS_DETAILS.STATUS_UPDATE_METHOD,WBS_DETAILS.IS_EXPORTABLE,WBS_DETAILS.IS_SUMMARY,WBS_DETAILS.KEY_TASK_ID,WBS_DETAILS.BASELINE_START_DATE,WBS_DETAILS.BASELINE_FINISH_DATE,WBS_DETAILS.BASELINE_DURATION,WBS_DETAILS.CHECKLIST_ID,WBS_DETAILS.CATE_CODE,WBS_DETAILS.DOC_TYPE_CODE,WBS_DETAILS.APR_REQ_CODE,WBS_DETAILS.TASK_CHAR_GROUP_ID,WBS_DETAILS.SYSTEM_ID,WBS_DETAILS.REV_REQ,WBS_DETAILS.CLIENT_REF,WBS_DETAILS.LAST_EDITED_BY,WBS_DETAILS.LAST_EDITED_ON,WBS_DETAILS.APPROVED_BY ,WBS_DETAILS.CLOSED_BY,WBS_DETAILS.CLOSED_ON,WBS_DETAILS.TASK_CODE,WBS_DETAILS.DOC_GENO_KEY,WBS_DETAILS.NEXT_MAND_DATE,WBS_DETAILS.CLIENT_DOC_NO,WBS_DETAILS.VENDOR_DOC_NO,WBS_DETAILS.CONSTRAINT_CREATED_BY,WBS_DETAILS.DOC_CREATED_ON,WBS_DETAILS.PRED_DETAILS,WBS_DETAILS.ACT_FINISH_DATE_MANUAL,WBS_DETAILS.PART_GENO_KEY,WBS_DETAILS.PLANNED_PERCENT,WBS_DETAILS.EXTERNAL_APPLINK_ID,WBS_DETAILS.MSP_TASK_ID,WBS_DETAILS.FORECAST_PERCENT,WBS_DETAILS.INT_STATUS_CODE,WBS_DETAILS.REV_REQ_INTERNAL " + lsTaskLevel + " FROM ExpeditingView  LEFT OUTER JOIN WBS_DETAILS ON WBS_DETAILS.TASK_ID = ExpeditingView.task_id  where ExpeditingView.IDOC_ID IS NOT NULL";

                    // Handed back only through the ref parameter. Below it receives just the WBS
                    // restriction, or 1=0 when no WBS was found.
                    sQueryOldRevision = @"SELECT EXPEDITING_VIEW_ALL.*,WBS_DETAILS.TASK_CAT_ID, WBS_DETAILS.TASK_TYPE_ID,WBS_DETAILS.FORCAST_DATE, WBS_DETAILS.MEETING_DATE,    WBS_DETAILS.PRIORITY, WBS_DETAILS.STATUS_UPDATE_METHOD,WBS_DETAILS.IS_MILESTONE, WBS_DETAILS.IS_EXPORTABLE,  WBS_DETAILS.IS_SUMMARY,    WBS_DETAILS.KEY_TASK_ID, WBS_DETAILS.BASELINE_START_DATE, WBS_DETAILS.BASELINE_FINISH_DATE, WBS_DETAILS.BASELINE_DURATION, WBS_DETAILS.CHECKLIST_ID, WBS_DETAILS.CATE_CODE, WBS_DETAILS.DOC_TYPE_CODE,  WBS_DETAILS.DOC_NO, WBS_DETAILS.TASK_CHAR_GROUP_ID, WBS_DETAILS.SYSTEM_ID, WBS_DETAILS.REV_REQ, WBS_DETAILS.CLIENT_REF, WBS_DETAILS.LAST_EDITED_BY, WBS_DETAILS.LAST_EDITED_ON, WBS_DETAILS.APPROVED_BY,  WBS_DETAILS.CLOSED_BY, WBS_DETAILS.CLOSED_ON,  WBS_DETAILS.TASK_LEVEL,     WBS_DETAILS.GENO_KEY,   WBS_DETAILS.LEVEL_1_0,WBS_DETAILS.NEXT_MAND_DATE,WBS_DETAILS.CLIENT_DOC_NO, WBS_DETAILS.VENDOR_DOC_NO, WBS_DETAILS.CONSTRAINT_START, WBS_DETAILS.CONSTRAINT_FINISH, WBS_DETAILS.CONSTRAINT_CREATED_BY,    WBS_DETAILS.DOC_CREATED_ON,  WBS_DETAILS.PREDECESSORS, WBS_DETAILS.PRED_TASK_IDS, WBS_DETAILS.PRED_DETAILS, WBS_DETAILS.PLANNED_PERCENT, WBS_DETAILS.ACT_START_DATE_MANUAL, WBS_DETAILS.ACT_FINISH_DATE_MANUAL, WBS_DETAILS.PART_GENO_KEY, WBS_DETAILS.FORECAST_PERCENT, WBS_DETAILS.EXTERNAL_APPLINK_ID, WBS_DETAILS.MSP_TASK_ID, WBS_DETAILS.INT_STATUS_CODE, WBS_DETAILS.REV_REQ_INTERNAL, WBS_DETAILS.AUTO_SCH_OPTION, WBS_DETAILS.NO_OF_DAYS, WBS_DETAILS.AUTO_SCHEDULED_By " + lsTaskLevel + @" ,CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME, CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED,  CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE  FROM EXPEDITING_VIEW_ALL  LEFT OUTER JOIN WBS_DETAILS ON WBS_DETAILS.TASK_ID = EXPEDITING_VIEW_ALL.task_id  LEFT OUTER JOIN WF_RUN WR   ON EXPEDITING_VIEW_ALL.IDOC_ID = WR.OBJECT_ID AND EXPEDITING_VIEW_ALL.OBJECT_TYPE_DOC = WR.OBJECT_TYPE  LEFT OUTER JOIN WF_RUN WR_T ON EXPEDITING_VIEW_ALL.TASK_ID = WR_T.OBJECT_ID AND  EXPEDITING_VIEW_ALL.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS  ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON  WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON  (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)  LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON  (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)  where EXPEDITING_VIEW_ALL.IDOC_ID IS NOT NULL";
                    #endregion
                    #region Document_ALL_REV
                    // All-revision query on DOCUMENT_ALL_REV. SENT_TO joins the STATUS 0,
                    // route_sub_type 2 recipients of the task run in descending order, with STUFF
                    // removing the leading comma. It has no WHERE yet; the WBS step adds one.
                    sRevSelect = @"SELECT CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME, STUFF((SELECT ',' + SENT_TO FROM WF_RUN_ROUTING_HISTORY WHERE RUN_ID= RH.RUN_ID AND STATUS = 0 AND ROUTE_SUB_TYPE = 2 ORDER BY SENT_TO DESC FOR XML PATH('')),1,1,'') AS SENT_TO,  CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED, CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, DOCUMENT_ALL_REV.*  from DOCUMENT_ALL_REV  LEFT OUTER JOIN WF_RUN WR ON DOCUMENT_ALL_REV.IDOC_ID = WR.OBJECT_ID AND DOCUMENT_ALL_REV.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN WR_T ON DOCUMENT_ALL_REV.TASK_ID = WR_T.OBJECT_ID AND DOCUMENT_ALL_REV.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID) LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)  left  outer join WF_RUN_ROUTING_HISTORY RH on RH.RUN_ID=WR_T.RUN_ID and RH.STATUS=0 and RH.ROUTE_SUB_TYPE = 2 ";
                    #endregion
                    #region Old Revision
                    // sSql1 and sSql2 return only IDOC_ID over the same stage joins; sSql2 also
                    // joins STATUS 0 routing entries whose PROGRESS_MODE is 0. Both get their
                    // WHERE in the WBS step, and ShowOldRevision later clears them.
                    sSql1 = "SELECT IDOC_ID FROM  CUSTOMREPORTS_VIEW LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON  (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID) LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND  CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)";
                    sSql2 = "SELECT IDOC_ID FROM  CUSTOMREPORTS_VIEW LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON  (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID) LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND  CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID) left  outer join WF_RUN_ROUTING_HISTORY RH on RH.RUN_ID=WR_T.RUN_ID and RH.STATUS=0  and RH.PROGRESS_MODE=0 ";

                    #endregion

                    // The WBS list gates every query. With no WBS_ID, each query gets the
                    // always-false 1=0, which keeps later AND clauses valid while returning no
                    // rows.
                    if ((!lsLoc1.Equals("NULL") && !lsLoc1.Equals(string.Empty)))
                    {
                        if (WFDetails)
                        {
                            // sRevSelect has no sJoin2, so these OUTER APPLY clauses give it its
                            // own WRHD and WRHT: one STATUS 0 routing entry of the document run
                            // and one of the task run.
                            sRevSelect = sRevSelect + " OUTER APPLY(SELECT TOP 1 WH.STATUS, WH.SEQUENCE FROM WF_RUN_ROUTING_HISTORY WH WHERE WH.RUN_ID=WR.RUN_ID AND WH.ROUTING_ID=WRS.ROUTING_ID AND WH.STATUS=0)WRHD OUTER APPLY(SELECT TOP 1 WH.STATUS, WH.SEQUENCE FROM WF_RUN_ROUTING_HISTORY WH WHERE WH.RUN_ID=WR_T.RUN_ID AND WH.ROUTING_ID=WRS_T.ROUTING_ID AND WH.STATUS=0)WRHT ";
                            if (lsSubmcater.Length > 0)
                            {
                                // Keeps rows that have a workflow team or an open routing entry.
                                // It repeats the stage name test for either run, since the LEFT
                                // joins alone do not remove other stages.
                                sSql = sSql + " WHERE ( CUSTOMREPORTS_VIEW.WF_TEAM_ID IS NOT NULL OR WRHD.STATUS=0 or WRHT.STATUS=0 or WRHT.SEQUENCE is not null  ) and  (WRD.STAGE_NAME IN (" + lsSubmcater + ") or WRD_T.STAGE_NAME IN (" + lsSubmcater + ")) and  CUSTOMREPORTS_VIEW.WBS_ID IN (" + lsLoc1 + ")";
                                // The revision query has no team-id alternative, only the routing
                                // status tests, the stage names and the WBS list.
                                sRevSelect = sRevSelect + " WHERE (WRHD.STATUS=0 or WRHT.STATUS=0 or WRHT.SEQUENCE is not null ) and  (WRD.STAGE_NAME IN (" + lsSubmcater + ") or WRD_T.STAGE_NAME IN (" + lsSubmcater + ")) and DOCUMENT_ALL_REV.WBS_ID IN (" + lsLoc1 + ")";
                            }
                            else
                            {
                                sSql = sSql + " WHERE (CUSTOMREPORTS_VIEW.WF_TEAM_ID IS NOT NULL OR WRHD.STATUS=0 or WRHT.STATUS=0  ) and CUSTOMREPORTS_VIEW.WBS_ID IN (" + lsLoc1 + ")";
                                sRevSelect = sRevSelect + " WHERE (WRHD.STATUS=0 or WRHT.STATUS=0 or WRHT.SEQUENCE is not null ) and DOCUMENT_ALL_REV.WBS_ID IN (" + lsLoc1 + ")";
                            }
                        }
                        else
                        {
                            // Without WFDetails only the WBS restriction applies to these two.
                            sSql = sSql + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + lsLoc1 + ")";
                            sRevSelect = sRevSelect + " WHERE DOCUMENT_ALL_REV.WBS_ID IN (" + lsLoc1 + ")";
                        }
                        
                        
                        // sSql1 and sSql2 get their WHERE here, while the two expediting queries
                        // already have one and take AND.
                        sSql1 = sSql1 + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + lsLoc1 + ")";
                        sSql2 = sSql2 + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + lsLoc1 + ")";
                        sExpSelect = sExpSelect + " AND ExpeditingView.WBS_ID IN (" + lsLoc1 + ")";
                        sQueryOldRevision = sQueryOldRevision + " AND EXPEDITING_VIEW_ALL.WBS_ID IN (" + lsLoc1 + ")";
                    }
                    else
                    {
                        sSql = sSql + " WHERE 1=0";
                        sRevSelect = sRevSelect + " WHERE 1=0";
                        sSql1 = sSql1 + " WHERE 1=0";
                        sSql2 = sSql2 + " WHERE 1=0";
                        sExpSelect = sExpSelect + " AND 1=0";
                        sQueryOldRevision = sQueryOldRevision + " AND 1=0";
                    }
                    // Restricts to the selected document ids on every query except
                    // sQueryOldRevision.
                    if ((!lsProjP.Equals("NULL") && !lsProjP.Equals(string.Empty)))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.IDOC_ID IN (" + lsProjP + ")";

                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.IDOC_ID IN (" + lsProjP + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.IDOC_ID IN (" + lsProjP + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.IDOC_ID IN (" + lsProjP + ")";
                        sExpSelect = sExpSelect + " AND ExpeditingView.IDOC_ID IN (" + lsProjP + ")";
                    }

                    // Appended with no connective of its own, so the text from GetSearchString has
                    // to supply one. Only sSql and sRevSelect receive it.
                    if (!lsBSSOrgList.Equals(string.Empty))
                    {
                        sSql += lsBSSOrgList;
                        sRevSelect += lsBSSOrgList;
                    }

                    // Each bound is parsed only when it is used. Only a from date gives >=, only a
                    // to date gives <=, and both give an inclusive BETWEEN. sSql1 and sSql2 don't
                    // get this filter.
                    if (!lsExt_Agency_Rev_From.Trim().Equals("") || !lsExt_Agency_Rev_To.Trim().Equals(""))
                    {

                        if (!lsExt_Agency_Rev_From.Trim().Equals("") && lsExt_Agency_Rev_To.Trim().Equals(""))
                        {
                            // The from date is converted separately for each query, giving the
                            // same text each time.
                            sSql = sSql + " AND CUSTOMREPORTS_VIEW.EXT_AGENCY_TRN_RCPT_DATE >= N'" + Convert.ToDateTime(lsExt_Agency_Rev_From).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                            sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.EXT_AGENCY_TRN_RCPT_DATE >= N'" + Convert.ToDateTime(lsExt_Agency_Rev_From).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                            sExpSelect = sExpSelect + " AND ExpeditingView.EXT_AGENCY_TRN_RCPT_DATE >= N'" + Convert.ToDateTime(lsExt_Agency_Rev_From).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                        }
                        else if (lsExt_Agency_Rev_From.Trim().Equals("") && !lsExt_Agency_Rev_To.Trim().Equals(""))
                        {


                            sSql = sSql + " AND CUSTOMREPORTS_VIEW.EXT_AGENCY_TRN_RCPT_DATE <=  N'" + Convert.ToDateTime(lsExt_Agency_Rev_To).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                            sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.EXT_AGENCY_TRN_RCPT_DATE <= N'" + Convert.ToDateTime(lsExt_Agency_Rev_To).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                            sExpSelect = sExpSelect + " AND ExpeditingView.EXT_AGENCY_TRN_RCPT_DATE <= N'" + Convert.ToDateTime(lsExt_Agency_Rev_To).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                        }
                        else if (!lsExt_Agency_Rev_From.Trim().Equals("") && !lsExt_Agency_Rev_To.Trim().Equals(""))
                        {
                            sSql = sSql + " AND CUSTOMREPORTS_VIEW.EXT_AGENCY_TRN_RCPT_DATE between  N'" + Convert.ToDateTime(lsExt_Agency_Rev_From).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' and  N'" + Convert.ToDateTime(lsExt_Agency_Rev_To).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                            sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.EXT_AGENCY_TRN_RCPT_DATE between  N'" + Convert.ToDateTime(lsExt_Agency_Rev_From).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' and  N'" + Convert.ToDateTime(lsExt_Agency_Rev_To).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                            sExpSelect = sExpSelect + " AND ExpeditingView.EXT_AGENCY_TRN_RCPT_DATE between  N'" + Convert.ToDateTime(lsExt_Agency_Rev_From).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' and  N'" + Convert.ToDateTime(lsExt_Agency_Rev_To).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                        }
                    }


                    // Task filter from lsRuleID as left by Collect_SubLevel_TaskIds.
                    if ((!lsRuleID.Equals("NULL") && !lsRuleID.Equals(string.Empty)))
                    {
                        sSql += " AND CUSTOMREPORTS_VIEW.TASK_ID IN (" + lsRuleID + ")";
                        sRevSelect += " AND DOCUMENT_ALL_REV.TASK_ID IN (" + lsRuleID + ")";

                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW. TASK_ID  IN (" + lsRuleID + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW. TASK_ID IN (" + lsRuleID + ")";
                        sExpSelect = sExpSelect + " AND ExpeditingView.TASK_ID IN (" + lsRuleID + ")";
                    }

                    // Only under WFDetails, because the UMD and UMT aliases exist only through
                    // sJoin2. Only sSql gets this filter.
                    if (WFDetails && !lsAuthor.Equals("NULL") && !lsAuthor.Equals(string.Empty))
                    {
                        sSql = sSql + " and (UMD.LOGIN_NAME in(" + lsAuthor + ") OR UMT.LOGIN_NAME in(" + lsAuthor + "))";
                    }
                    // Origin codes from PARM_ID 22. The organisation name filter is nested inside,
                    // so it is added only when at least one origin code was recognised.
                    if (!lsDocOrigin.Equals("NULL") && !lsDocOrigin.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + lsDocOrigin + ")";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.DOC_ORGIN_CODE IN (" + lsDocOrigin + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + lsDocOrigin + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + lsDocOrigin + ")";
                        sExpSelect = sExpSelect + " AND ExpeditingView.DOC_ORGIN_CODE IN (" + lsDocOrigin + ")";
                        if (!lsOrgName_Code.Equals("NULL") && !lsOrgName_Code.Equals(string.Empty))
                        {
                            sSql = sSql + " AND CUSTOMREPORTS_VIEW.ORGIN_NAME_CODE IN (" + lsOrgName_Code + ")";
                            sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.ORGIN_NAME_CODE IN (" + lsOrgName_Code + ")";
                            sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.ORGIN_NAME_CODE IN (" + lsOrgName_Code + ")";
                            sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.ORGIN_NAME_CODE IN (" + lsOrgName_Code + ")";
                            sExpSelect = sExpSelect + " AND ExpeditingView.ORGIN_NAME_CODE IN (" + lsOrgName_Code + ")";
                        }

                    }

                    // lsLocation1 filters the task GENO_KEY, while lsLoc1 holds the WBS ids from
                    // the project lookup.
                    if (!lsLocation1.Equals("NULL") && !lsLocation1.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + lsLocation1 + ")";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.GENO_KEY_TASK IN (" + lsLocation1 + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + lsLocation1 + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + lsLocation1 + ")";
                        sExpSelect = sExpSelect + " AND ExpeditingView.GENO_KEY_TASK IN (" + lsLocation1 + ")";
                    }

                    // Like most filters here, the same condition is added to sSql, sRevSelect,
                    // sSql1, sSql2 and sExpSelect, each against its own source.
                    if (!lsDocCatId.Equals("NULL") && !lsDocCatId.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + lsDocCatId + ")";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.GENO_KEY_DOC IN (" + lsDocCatId + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + lsDocCatId + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + lsDocCatId + ")";
                        sExpSelect = sExpSelect + " AND ExpeditingView.GENO_KEY_DOC IN (" + lsDocCatId + ")";
                    }
                    if (!lsActionCode.Equals("NULL") && !lsActionCode.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + lsActionCode + ") ";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.APR_REQ_CODE_DOC IN (" + lsActionCode + ") ";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + lsActionCode + ") ";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + lsActionCode + ") ";
                        sExpSelect = sExpSelect + " AND ExpeditingView.APR_REQ_CODE_DOC IN (" + lsActionCode + ") ";
                    }
                    if (!lsApprovalCode.Equals("NULL") && !lsApprovalCode.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + lsApprovalCode + ") ";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.APP_STAT_CODE IN (" + lsApprovalCode + ") ";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + lsApprovalCode + ") ";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + lsApprovalCode + ") ";
                        sExpSelect = sExpSelect + " AND ExpeditingView.APP_STAT_CODE IN (" + lsApprovalCode + ") ";
                    }

                    // The expediting view is filtered on STRUCTURE_ID for the same ids.
                    if (!lsOrgDept.Equals("NULL") && !lsOrgDept.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.ORD_SYS_ID IN (" + lsOrgDept + ")";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.ORD_SYS_ID IN (" + lsOrgDept + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.ORD_SYS_ID IN (" + lsOrgDept + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.ORD_SYS_ID IN (" + lsOrgDept + ")";
                        sExpSelect = sExpSelect + " AND  ExpeditingView.STRUCTURE_ID IN (" + lsOrgDept + ")";
                    }

                    if (!lsOrgDisp.Equals("NULL") && !lsOrgDisp.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.ORD_AREA_ID IN (" + lsOrgDisp + ")";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.ORD_AREA_ID IN (" + lsOrgDisp + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.ORD_AREA_ID IN (" + lsOrgDisp + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.ORD_AREA_ID IN (" + lsOrgDisp + ")";
                        sExpSelect = sExpSelect + " AND  ExpeditingView.ORD_AREA_ID IN (" + lsOrgDisp + ")";
                    }

                    if (!lsDocumentStatus.Equals("NULL") && !lsDocumentStatus.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + lsDocumentStatus + ") ";
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.STATUS IN (" + lsDocumentStatus + ") ";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + lsDocumentStatus + ") ";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + lsDocumentStatus + ") ";
                        sExpSelect = sExpSelect + " AND ExpeditingView.STATUS IN (" + lsDocumentStatus + ") ";
                    }

                    // Only "Yes" and "No" filter IS_CUST_SCH, to 1 or 0; any other value adds
                    // nothing.
                    if (!lsTaskDocType.Equals("NULL") && !lsTaskDocType.Equals(string.Empty))
                    {
                        if (lsTaskDocType == "Yes")
                        {
                            sSql += " AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1 ";
                            sRevSelect += " AND DOCUMENT_ALL_REV.IS_CUST_SCH = 1 ";
                            sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1  ";
                            sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1 ";
                            sExpSelect += " AND ExpeditingView.IS_CUST_SCH = 1";

                        }
                        else if (lsTaskDocType == "No")
                        {
                            sSql += " AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 0 ";
                            sRevSelect += " AND DOCUMENT_ALL_REV.IS_CUST_SCH = 0 ";
                            sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 0  ";
                            sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 0 ";
                            sExpSelect = sExpSelect + " AND ExpeditingView.IS_CUST_SCH = 0 ";
                        }

                    }

                    // Three cases on the forecast dates. Only lsBasicStTo gives
                    // FORECAST_START_DATE >= it; only lsBasicFinFrom gives FORECAST_FINISH_DATE <=
                    // it; both give the two conditions together. A value that Convert.ToDateTime
                    // can't parse throws.
                    if (!lsBasicStTo.Equals("NULL") && !lsBasicStTo.Equals(string.Empty) && (lsBasicFinFrom.Equals("NULL") || lsBasicFinFrom.Equals(string.Empty)))
                    {
                        sSql = sSql + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sRevSelect = sRevSelect + "AND DOCUMENT_ALL_REV.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpSelect = sExpSelect + "AND ExpeditingView.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    else if (!lsBasicFinFrom.Equals("NULL") && !lsBasicFinFrom.Equals(string.Empty) && (lsBasicStTo.Equals("NULL") || lsBasicStTo.Equals(string.Empty)))
                    {
                        sSql = sSql + "AND  CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sRevSelect = sRevSelect + "AND  DOCUMENT_ALL_REV.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql1 = sSql1 + "AND  CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql2 = sSql2 + "AND  CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpSelect = sExpSelect + "AND  ExpeditingView.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    else if (!lsBasicStTo.Equals("NULL") && !lsBasicStTo.Equals(string.Empty) && !lsBasicFinFrom.Equals("NULL") && !lsBasicFinFrom.Equals(string.Empty))
                    {
                        sSql = sSql + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sRevSelect = sRevSelect + "AND DOCUMENT_ALL_REV.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpSelect = sExpSelect + "AND ExpeditingView.FORECAST_START_DATE >= N'" + Convert.ToDateTime(lsBasicStTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND ExpeditingView.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(lsBasicFinFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }


                    // Both released-on bounds are needed; with only one, nothing is added. A from
                    // date later than the to date raises the GetMessage text for message 210007.
                    if (!lsWfFromReceived.Equals("NULL") && !lsWfFromReceived.Equals(string.Empty) && !lsWfToReceived.Equals("NULL") && !lsWfToReceived.Equals(string.Empty))
                    {
                        if (Convert.ToDateTime(lsWfFromReceived) <= Convert.ToDateTime(lsWfToReceived))
                        {
                            // The values were reformatted when read, so they go into the BETWEEN
                            // as they are.
                            sSql = sSql + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + lsWfFromReceived + "'AND N'" + lsWfToReceived + "'";
                            sRevSelect = sRevSelect + "AND DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN N'" + lsWfFromReceived + "'AND N'" + lsWfToReceived + "'";
                            sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + lsWfFromReceived + "'AND N'" + lsWfToReceived + "'";
                            sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + lsWfFromReceived + "'AND N'" + lsWfToReceived + "'";
                            sExpSelect = sExpSelect + "AND ExpeditingView.RELEASED_ON_DOC BETWEEN N'" + lsWfFromReceived + "'AND N'" + lsWfToReceived + "'";
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage("Released On : From Date must be less than Released On : To Date", 210007, false));
                        }
                    }


                    // Same rule for the received-back dates on RECIVE_BACK_ON_DOC.
                    if (!lsWfFromClosedOn.Equals("NULL") && !lsWfFromClosedOn.Equals(string.Empty) && !lsWfToClosedOn.Equals("NULL") && !lsWfToClosedOn.Equals(string.Empty))
                    {
                        if (Convert.ToDateTime(lsWfFromClosedOn) <= Convert.ToDateTime(lsWfToClosedOn))
                        {
                            sSql = sSql + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + lsWfFromClosedOn + "'AND N'" + lsWfToClosedOn + "'";
                            sRevSelect = sRevSelect + "AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC BETWEEN N'" + lsWfFromClosedOn + "'AND N'" + lsWfToClosedOn + "'";
                            sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + lsWfFromClosedOn + "'AND N'" + lsWfToClosedOn + "'";
                            sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + lsWfFromClosedOn + "'AND N'" + lsWfToClosedOn + "'";
                            sExpSelect = sExpSelect + "AND ExpeditingView.RECIVE_BACK_ON_DOC BETWEEN N'" + lsWfFromClosedOn + "'AND N'" + lsWfToClosedOn + "'";
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage(" Received Back : From Date must be less than Received Back : To Date", 210007, false));
                        }
                    }

                    // Under WFDetails, only rows whose document or task routing entry has STATUS 0
                    // remain in sSql.
                    if (WFDetails)
                    {
                        sSql = sSql + " AND (WRHD.STATUS=0 OR WRHT.STATUS=0)";
                    }

                    // These collect the OR-ed option conditions. lsSql1 serves the
                    // CUSTOMREPORTS_VIEW queries, lsSql2 the expediting query as an IN subquery on
                    // customreports_view, and lsSql3 DOCUMENT_ALL_REV.
                    string lsSql1 = string.Empty;
                    string lsSql2 = string.Empty;
                    string lsSql3 = string.Empty;
                    if (CustomerSch)
                    {
                        // Customer-schedule rows with STATUS 2 and no APP_STAT_CODE; the same test
                        // is written once per source.
                        lsSql3 = " (DOCUMENT_ALL_REV.IS_CUST_SCH = 1 AND DOCUMENT_ALL_REV.STATUS = 2 AND DOCUMENT_ALL_REV.APP_STAT_CODE IS NULL) ";
                        lsSql1 = " (CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1 AND CUSTOMREPORTS_VIEW.STATUS = 2 AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IS NULL) ";
                        lsSql2 = " IS_CUST_SCH = 1 AND STATUS = 2 AND APP_STAT_CODE IS NULL ";
                        // The subquery's parenthesis is left open here and closed by the "))"
                        // added when lsSql2 is applied.
                        lsSql2 = @" ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + lsSql2;
                    }
                    if (PendCustApp)
                    {
                        // Each option after the first is joined with OR; whichever option is set
                        // first opens the lsSql2 subquery.
                        if (lsSql3 != string.Empty)
                            lsSql3 += " OR (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NULL AND DOCUMENT_ALL_REV.TRANS_CATEGORY=2)";
                        else
                            lsSql3 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NULL AND DOCUMENT_ALL_REV.TRANS_CATEGORY=2)";
                        // The CUSTOMREPORTS_VIEW and DOCUMENT_ALL_REV forms also require
                        // TRANS_CATEGORY=2, which the lsSql2 form does not test.
                        if (lsSql1 != string.Empty)
                            lsSql1 += " OR (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NULL AND CUSTOMREPORTS_VIEW.TRANS_CATEGORY=2)";
                        else
                            lsSql1 = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NULL AND CUSTOMREPORTS_VIEW.TRANS_CATEGORY=2)";
                        if (lsSql2 != string.Empty)
                            lsSql2 += " OR (DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL)";
                        else
                        {
                            lsSql2 = " DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL";
                            lsSql2 = @" ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + lsSql2;
                        }
                    }
                    if (DocPendingForReSub)
                    {
                        // Picks rows with INT_REV_NO above 0, DOC_STATUS 0, and at least one
                        // transmittal whose TRANS_CATEGORY is above 1.
                        if (lsSql3 != string.Empty)
                            lsSql3 += " OR (DOCUMENT_ALL_REV.INT_REV_NO > 0 AND DOCUMENT_ALL_REV.DOC_STATUS = 0 AND DOCUMENT_ALL_REV.IDOC_ID IN (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  ) )";
                        else
                            lsSql3 = " (DOCUMENT_ALL_REV.INT_REV_NO > 0 AND DOCUMENT_ALL_REV.DOC_STATUS = 0 AND  DOCUMENT_ALL_REV.IDOC_ID IN  (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  ) )";
                        if (lsSql1 != string.Empty)
                            lsSql1 += " OR (CUSTOMREPORTS_VIEW.INT_REV_NO > 0 AND CUSTOMREPORTS_VIEW.DOC_STATUS = 0  AND CUSTOMREPORTS_VIEW.IDOC_ID IN  (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1 ))";
                        else
                            lsSql1 = " (CUSTOMREPORTS_VIEW.INT_REV_NO > 0 AND CUSTOMREPORTS_VIEW.DOC_STATUS = 0 AND CUSTOMREPORTS_VIEW.IDOC_ID IN  (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1 ) )";
                        if (lsSql2 != string.Empty)
                            lsSql2 += " OR (INT_REV_NO > 0 AND DOC_STATUS = 0 AND  IDOC_ID IN  (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  ))";
                        else
                        {
                            // This form names customreports_view.IDOC_ID explicitly because it
                            // sits inside the subquery on that view.
                            lsSql2 = " INT_REV_NO > 0 AND DOC_STATUS = 0 AND  customreports_view.IDOC_ID IN  (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  )";
                            lsSql2 = @" ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + lsSql2;
                        }
                    }

                    //aging days
                    if (AgeingDays)
                    {
                        // The aging bounds are joined onto what the options built with AND, not
                        // OR, and go in as the raw strings from the PARM_ID 16 list.
                        if (!lsAgingDoc.Equals("NULL") && !lsAgingDoc.Equals(string.Empty) && (lsAgingDocTo.Equals("NULL") || lsAgingDocTo.Equals(string.Empty)))
                        {
                            if (lsSql3 != string.Empty)
                                lsSql3 = lsSql3 + " AND (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC >=  N'" + lsAgingDoc + "') )";
                            else
                                lsSql3 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC >=  N'" + lsAgingDoc + "') )";
                            if (lsSql1 != string.Empty)
                                lsSql1 = lsSql1 + " AND (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC >=  N'" + lsAgingDoc + "') )";
                            else
                                lsSql1 = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC >=  N'" + lsAgingDoc + "') )";
                            if (lsSql2 != string.Empty)
                                lsSql2 = lsSql2 + " AND (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC >=  N'" + lsAgingDoc + "') )";
                            else
                            {
                                lsSql2 = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC >=  N'" + lsAgingDoc + "') ";
                                lsSql2 = @" ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + lsSql2;
                            }
                        }
                        else if ((lsAgingDoc.Equals("NULL") || lsAgingDoc.Equals(string.Empty)) && !lsAgingDocTo.Equals("NULL") && !lsAgingDocTo.Equals(string.Empty))
                        {
                            if (lsSql3 != string.Empty)
                                lsSql3 = lsSql3 + " AND (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC <=  N'" + lsAgingDocTo + "') )";
                            else
                                lsSql3 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC <=  N'" + lsAgingDocTo + "') )";
                            if (lsSql1 != string.Empty)
                                lsSql1 = lsSql1 + " AND (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC <=  N'" + lsAgingDocTo + "') )";
                            else
                                lsSql1 = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC <=  N'" + lsAgingDocTo + "') )";
                            if (lsSql2 != string.Empty)
                                lsSql2 = lsSql2 + " AND (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC <=  N'" + lsAgingDocTo + "') )";
                            else
                            {
                                lsSql2 = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC <=  N'" + lsAgingDocTo + "')";
                                lsSql2 = @" ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + lsSql2;
                            }
                        }
                        else if (!lsAgingDoc.Equals("NULL") && !lsAgingDoc.Equals(string.Empty) && !lsAgingDocTo.Equals("NULL") && !lsAgingDocTo.Equals(string.Empty))
                        {
                            // With both aging bounds set, they are parsed only for the order
                            // check. A from date later than the to date throws message 210007.
                            if (Convert.ToDateTime(lsAgingDoc) <= Convert.ToDateTime(lsAgingDocTo))
                            {
                                if (lsSql3 != string.Empty)
                                    lsSql3 = lsSql3 + " AND (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + lsAgingDoc + "' AND  N'" + lsAgingDocTo + "') )";
                                else
                                    lsSql3 = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + lsAgingDoc + "' AND  N'" + lsAgingDocTo + "') )";
                                if (lsSql1 != string.Empty)
                                    lsSql1 = lsSql1 + " AND (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + lsAgingDoc + "' AND  N'" + lsAgingDocTo + "') )";
                                else
                                    lsSql1 = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + lsAgingDoc + "' AND  N'" + lsAgingDocTo + "') )";
                                if (lsSql2 != string.Empty)
                                    lsSql2 = lsSql2 + " AND (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + lsAgingDoc + "' AND  N'" + lsAgingDocTo + "') )";
                                else
                                {
                                    lsSql2 = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + lsAgingDoc + "' AND  N'" + lsAgingDocTo + "')";
                                    lsSql2 = @" ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + lsSql2;
                                }
                            }
                            else
                            {
                                throw new Exception(oTools.GetMessage(" Ageing Days Form Date must be less than Ageing Days To Date", 210007, false));
                            }
                        }


                    }

                    // lsSql3 is used only by sRevSelect, and only when one of the two revision
                    // flags is on. It is wrapped in parentheses so its ORs stay grouped.
                    if (ShowAllRev)
                    {

                            if (lsSql3 != string.Empty)
                            {
                                lsSql3 = "(" + lsSql3 + ")";
                                sRevSelect = sRevSelect + " AND " + lsSql3;
                            }
                        
                    }

                    // Same step for ShowAllPrevTransRevisions. With both flags on, the same
                    // grouped condition is added to sRevSelect twice, which selects the same rows.
                    if (ShowAllPrevTransRevisions)
                    {
                        if (lsSql3 != string.Empty)
                        {
                            lsSql3 = "(" + lsSql3 + ")";
                            sRevSelect = sRevSelect + " AND " + lsSql3;
                        }
                    }

                    // The parentheses keep the OR-ed options from mixing with the AND filters
                    // already in the three queries.
                    if (lsSql1 != string.Empty)
                    {
                        lsSql1 = "(" + lsSql1 + ")";
                        sSql = sSql + " AND " + lsSql1;
                        sSql1 = sSql1 + " AND " + lsSql1;
                        sSql2 = sSql2 + " AND " + lsSql1;
                    }
                    if (lsSql2 != string.Empty)
                    {
                        // Closes the group and the IN subquery opened when lsSql2 was first set.
                        // With CustomerSch alone the result is ( ExpeditingView.idoc_id in (select
                        // idoc_id from customreports_view where IS_CUST_SCH = 1 AND STATUS = 2 AND
                        // APP_STAT_CODE IS NULL )).
                        lsSql2 = "(" + lsSql2 + "))";
                        sExpSelect = sExpSelect + " AND " + lsSql2;
                    }
                    string sCurrentDate = "";
                    // The current date comes from oTools.GetDate and is reformatted like the other
                    // dates before the delay conditions embed it.
                    oTools.GetDate(ref sCurrentDate, ref sErr);
                    sCurrentDate = Convert.ToDateTime(sCurrentDate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));

                    if (IsDelayed)
                    {
                        // A row counts as delayed in three ways: STATUS 0 with a forecast start
                        // already past; STATUS 4 with the forecast finish before the actual
                        // finish; or any status other than 4 with the forecast finish already
                        // past.
                        sDelaySelect = "AND (((CUSTOMREPORTS_VIEW.STATUS  = 0 AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE IS NOT NULL AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE < N'" + sCurrentDate + "' )OR (CUSTOMREPORTS_VIEW.STATUS =  4 AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE < CUSTOMREPORTS_VIEW. ACT_FINISH_DATE)OR (CUSTOMREPORTS_VIEW.STATUS <>  4 AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE < N'" + sCurrentDate + "')))";

                        sSql = sSql + sDelaySelect;
                        sRevSelect = sRevSelect + "AND (((DOCUMENT_ALL_REV.STATUS  = 0 AND DOCUMENT_ALL_REV.FORECAST_START_DATE IS NOT NULL AND DOCUMENT_ALL_REV.FORECAST_START_DATE < N'" + sCurrentDate + "' )OR (DOCUMENT_ALL_REV.STATUS =  4 AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE <DOCUMENT_ALL_REV. ACT_FINISH_DATE)OR (DOCUMENT_ALL_REV.STATUS <>  4 AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE < N'" + sCurrentDate + "')))";
                        sSql1 = sSql1 + sDelaySelect;
                        sSql2 = sSql2 + sDelaySelect;
                        sExpSelect = sExpSelect + "AND (((ExpeditingView.STATUS  = 0 AND ExpeditingView.FORECAST_START_DATE IS NOT NULL AND ExpeditingView.FORECAST_START_DATE < N'" + sCurrentDate + "' )OR (ExpeditingView.STATUS =  4 AND ExpeditingView.FORECAST_FINISH_DATE < ExpeditingView. ACT_FINISH_DATE)OR (ExpeditingView.STATUS <>  4 AND ExpeditingView.FORECAST_FINISH_DATE < N'" + sCurrentDate + "')))";
                    }

                    // "-1" keeps LINK_TYPE 0 or null rows. "0" keeps only LINK_TYPE 0 in the
                    // CUSTOMREPORTS_VIEW queries, but the other two get the same condition as
                    // "-1". "1" keeps LINK_TYPE 1.
                    if (lsDocStatus.Equals("-1"))
                    {
                        //added for 0 level or 1 level issue
                        lstrSql = " AND (CUSTOMREPORTS_VIEW.LINK_TYPE=0 OR CUSTOMREPORTS_VIEW.LINK_TYPE IS NULL)   ";
                        sSql = sSql + lstrSql;
                        // In this condition SQL's AND binds tighter than OR, so DOC_NO_TSK IS NOT
                        // NULL applies only alongside the null LINK_TYPE test.
                        sRevSelect = sRevSelect + " AND (DOCUMENT_ALL_REV.LINK_TYPE=0 OR DOCUMENT_ALL_REV.LINK_TYPE IS NULL AND DOCUMENT_ALL_REV.DOC_NO_TSK IS NOT NULL)  ";
                        sSql1 = sSql1 + lstrSql;
                        sSql2 = sSql2 + lstrSql;
                        sExpSelect = sExpSelect + " AND (ExpeditingView.LINK_TYPE=0 OR ExpeditingView.LINK_TYPE IS NULL ) ";
                    }
                    if (lsDocStatus.Equals("0"))
                    {
                        //added for 0 level or 1 level issue
                        lstrSql = " AND (CUSTOMREPORTS_VIEW.LINK_TYPE=0)   ";
                        sSql = sSql + lstrSql;
                        sRevSelect = sRevSelect + " AND (DOCUMENT_ALL_REV.LINK_TYPE=0 OR DOCUMENT_ALL_REV.LINK_TYPE IS NULL AND DOCUMENT_ALL_REV.DOC_NO_TSK IS NOT NULL)  ";
                        sSql1 = sSql1 + lstrSql;
                        sSql2 = sSql2 + lstrSql;
                        sExpSelect = sExpSelect + " AND (ExpeditingView.LINK_TYPE=0 OR ExpeditingView.LINK_TYPE IS NULL ) ";
                    }
                    if (lsDocStatus.Equals("1"))
                    {
                        lstrSql = " AND CUSTOMREPORTS_VIEW.LINK_TYPE=1";
                        sSql = sSql + lstrSql;
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.LINK_TYPE=1";
                        sSql1 = sSql1 + lstrSql;
                        sSql2 = sSql2 + lstrSql;
                        sExpSelect = sExpSelect + " AND ExpeditingView.LINK_TYPE=1";
                    }
                    if (lsDocStatus.Equals("2"))
                    {
                        // "2" adds no LINK_TYPE filter; the ?? lines leave each string as it is.
                        sSql = sSql ?? "";
                        sRevSelect = sRevSelect ?? "";
                        sSql1 = sSql1 ?? "";
                        sSql2 = sSql2 ?? "";
                        sExpSelect = sExpSelect ?? "";
                    }

                    // IS_DOCUMENTTASK follows "1" or "0"; "2" and any other value add nothing.
                    if (lsSearchAuthorisedApproval.Equals("1"))
                    {
                        lstrSql = " AND CUSTOMREPORTS_VIEW.IS_DOCUMENTTASK = 1 ";
                        sSql = sSql + lstrSql;
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.IS_DOCUMENTTASK = 1 ";
                        sSql1 = sSql1 + lstrSql;
                        sSql2 = sSql2 + lstrSql;
                        sExpSelect = sExpSelect + " AND ExpeditingView.IS_DOCUMENTTASK = 1 ";
                    }
                    if (lsSearchAuthorisedApproval.Equals("0"))
                    {
                        lstrSql = " AND CUSTOMREPORTS_VIEW.IS_DOCUMENTTASK = 0 ";
                        sSql = sSql + lstrSql;
                        sRevSelect = sRevSelect + " AND DOCUMENT_ALL_REV.IS_DOCUMENTTASK = 0 ";
                        sSql1 = sSql1 + lstrSql;
                        sSql2 = sSql2 + lstrSql;
                        sExpSelect = sExpSelect + " AND ExpeditingView.IS_DOCUMENTTASK = 0 ";
                    }
                    if (lsSearchAuthorisedApproval.Equals("2"))
                    {
                        sSql = sSql ?? "";
                        sRevSelect = sRevSelect ?? "";
                        sSql1 = sSql1 ?? "";
                        sSql2 = sSql2 ?? "";
                        sExpSelect = sExpSelect ?? "";
                    }

                    if (chkDocNDBS)
                    {
                        if (!sSql.Equals(string.Empty))
                        {
                            // lsNdbsSelect begins with ")A", closing a derived table A that is
                            // opened when sSql is wrapped below. Its IN subquery is left open for
                            // the next step.
                            lsNdbsSelect = ")A WHERE A.STAGE_TYPE=3 AND TASK_ID IN  (SELECT TASK_ID FROM vPlanningTemplate WHERE STAGE_TYPE=2 AND ACT_FINISH_DATE<FORECAST_FINISH_DATE ";
                        }
                    }
                    // Both on: the interim condition goes inside the NDBS subquery and ")" closes
                    // it. That gives SELECT A.* FROM (...)A WHERE A.STAGE_TYPE=3 AND TASK_ID IN
                    // (SELECT TASK_ID FROM vPlanningTemplate WHERE ... AND condition).
                    if (!lsIntrmPrgm.Equals(string.Empty) && !lsNdbsSelect.Equals(string.Empty))
                    {
                        lsNdbsSelect = lsNdbsSelect + " AND " + lsIntrmPrgm + ")";
                        sSql = "SELECT A.* FROM (" + sSql + lsNdbsSelect;
                        sExpSelect = sExpSelect + " AND ExpeditingView.TASK_ID IN(SELECT TASK_ID FROM vPlanningTemplate WHERE  STAGE_TYPE=2 AND ACT_FINISH_DATE < FORECAST_FINISH_DATE AND " + lsIntrmPrgm + " ) ";
                    }
                    else if (lsNdbsSelect.Equals(string.Empty) && !lsIntrmPrgm.Equals(string.Empty))
                    {
                        // Interim only: its condition is appended to sSql directly, and the
                        // expediting query keeps tasks that match it in vPlanningTemplate.
                        sSql = sSql + " AND " + lsIntrmPrgm;
                        sExpSelect = sExpSelect + " AND ExpeditingView.TASK_ID IN(SELECT TASK_ID FROM vPlanningTemplate WHERE " + lsIntrmPrgm + ")";
                    }
                    else if (!lsNdbsSelect.Equals(string.Empty) && lsIntrmPrgm.Equals(string.Empty))
                    {
                        // NDBS only: the trailing ")" closes the IN subquery left open in
                        // lsNdbsSelect.
                        sSql = " SELECT A.* FROM (" + sSql + lsNdbsSelect + ")";
                        sExpSelect += " AND ExpeditingView.TASK_ID IN(SELECT TASK_ID FROM vPlanningTemplate WHERE STAGE_TYPE=2 AND ACT_FINISH_DATE<FORECAST_FINISH_DATE ) ";
                    }

                    // ShowAllRev is checked before the other flags and returns the all-revision
                    // query ordered by SLNO. sSql1 and sSql2 still go back filtered.
                    if (ShowAllRev)
                    {
                        rsSql = rsSql + sRevSelect + "ORDER BY SLNO";
                        lRet = 1;
                        return lRet;
                    }
                    // Checked second, with the same result as ShowAllRev.
                    if (ShowAllPrevTransRevisions)
                    {
                        rsSql = rsSql + sRevSelect + "ORDER BY SLNO";
                        lRet = 1;
                        return lRet;
                    }
                    // Old revisions return the expediting query, with no ORDER BY, and empty sSql1
                    // and sSql2 for the caller.
                    if (ShowOldRevision)
                    {
                        sSql1 = "";
                        sSql2 = "";
                        rsSql = rsSql + sExpSelect;
                        lRet = 1;
                        return lRet;
                    }
                    // Clearing sExpSelect leaves the main query alone in rsSql.
                    sExpSelect = "";
                    // A wrapped query has to order by A.SLNO, and the text "A.*" is how the
                    // wrapper is detected; otherwise CUSTOMREPORTS_VIEW.SLNO is used.
                    if (!sSql.Contains("A.*"))
                    {
                        rsSql = rsSql + sSql + sExpSelect + "ORDER BY CUSTOMREPORTS_VIEW.SLNO";
                    }
                    else
                    {
                        rsSql = rsSql + sSql + sExpSelect + "ORDER BY A.SLNO";
                    }
                    // Success value for the main query path.
                    lRet = 1;
                }
            }


            catch (Exception ex)
            {
              
                // The message is shown to the user here and copied to sErr for the caller, and the
                // method then returns -1.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                lRet = -1;
                sErr = ex.Message;
            }
            return lRet;
        }



    }
}
