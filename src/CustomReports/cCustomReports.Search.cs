/*
 * Builds the SQL text for a custom document report from a table of chosen filter values, and hands
 * the text back through ref strings without running it. Search first copies each recognised
 * PARM_ID row into a local value. It then either passes control to another report routine or goes
 * on: it resolves the chosen projects to WBS ids, reads a comma-separated flag list into instance
 * fields, and assembles a main query plus several parallel queries over other views. Each filter
 * is added as an AND clause to every query that carries it, so those queries stay in step. The
 * revision flags decide which query ends up in rsSql. Errors are shown in a message box and
 * reported as -1.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using Lanvavia.Tools;
using DevExpress.XtraEditors;
namespace Reports.CustomReports
{ 
    public partial class cCustomReports
    {

        /// <summary>
        /// rsSql receives the finished query. sSql1 and sSql2 receive queries that select only
        /// IDOC_ID and carry most of the same filters. sQueryOldRevision receives an all-revisions
        /// expediting query that is filtered by WBS only. rsDRegSortOrder receives parameter 120
        /// with its quotes removed. The method returns 1 when a query was built, and also when oDs
        /// is null or empty, in which case rsSql stays "". It returns -1 when another report
        /// routine took over or when an exception was caught.
        /// </summary>
        int Search(ref string rsSql, ref string sSql1, ref string sSql2, ref string sQueryOldRevision, ref string sErr, DataSet oDs, int iTempalte_ID, ref string rsDRegSortOrder)
        {
            // Also receives the result of the WBS lookup below. The success path overwrites it
            // with 1 before returning, so a failed lookup shows up only as a missing WBS filter.
            int iRetVal = 1;
            String sGeno_Key_Doc;
            String sOrd_Sys_Id;
            String sOrd_Area_Id;
            String sApr_Req_Code;
            String sApp_Stat_Code;
            String sFrom_Date;
            String sTo_Date;
            String sFrom_Date1;
            String sTo_Date1;
            String sLinkType;
            String sDocinTask;
            // sProject holds the comma-separated project ids from parameter 1. They go unquoted
            // into the IN list of the WBS lookup, and the method refuses to go on without them.
            String sProject = "";
            String sTaskID = "";
            String sSql = "";

            // These are three parallel buffers for the pending-document conditions built near the
            // end. sisCustSch targets CUSTOMREPORTS_VIEW, strnd targets DOCUMENT_ALL_REV and str
            // targets ExpeditingView. Before that point strnd holds the forecast-finish date from
            // parameter 28.
            string sisCustSch = string.Empty;
            string str = string.Empty;
            string strnd = string.Empty;

            // Despite its name, strProject holds the forecast-start date from parameter 26. It is
            // parsed with Convert.ToDateTime only when the forecast filter is added.
            string strProject = string.Empty;

            string sCriteria = string.Empty;
            string stat = string.Empty;
            // strProject1 later holds the current date from oTools.GetDate, which the delay filter
            // uses. sProject1 holds the document-task choice from parameter 19, which is compared
            // with "0", "1" and "2".
            string strProject1 = string.Empty;
            string sProject1 = string.Empty;
            string sProcess = string.Empty;
            string strSubmission = string.Empty;

            string strApscode = string.Empty;

            rsSql = "";
            // Comes from parameter 119 and picks the route. 1 hands off to SquadCheckReport and 2
            // hands off to VendorDocumentReport, both returning -1 with no query. 0 adds the
            // custom-property step. Any other value skips both the handoffs and that step.
            int isPMC = 0;
            // Comma-separated origin codes produced from parameter 22 by the token mapping in the
            // loop. When not empty they filter DOC_ORGIN_CODE.
            string sIs_Exportable = string.Empty;
            // sFrom_Date0 and sTo_Date0 are the ageing range taken from entries 10 and 12 of the
            // flag list when the ageing flag is set. They are placed into the SQL as given,
            // without reformatting.
            string sFrom_Date0 = string.Empty;
            string sTo_Date0 = string.Empty;
            // Filled by Collect_SubLevel_TaskIds alongside the task list. Nothing later in this
            // method reads it.
            string sRev_Req_Internal = string.Empty;

            // Parameter 35 lands here and is passed to SquadCheckReport. The same parameter also
            // feeds sTaskID further down.
            string sReciveBack = string.Empty;
            string[] Split;
            // Parameter 21 text. It is added straight after "AND" and inside vPlanningTemplate
            // subqueries, so it must already be a complete SQL predicate rather than a bare id.
            string sCheckListID = string.Empty;

            // Raw parameter 22 text before it is mapped to origin codes.
            string sTask_Chargrpid = string.Empty;

            // strWFProcess and strwf are the workflow id and display value from parameter 138.
            // They are passed only to GenerateCustomePropertyDetails.
            string strWFProcess = string.Empty;
            string strwf = string.Empty;

            // sVendorDoc is parameter 25 as one single-quoted literal for the vendor report
            // handoff. sVendorDocType is the raw parameter 39 list.
            string sVendorDoc = string.Empty;
            string sVendorDocType = string.Empty;
            string[] sVendorDoctypearr;
            // Quoted, comma-separated list built from parameter 39. When it is set, it restricts
            // the workflow stage joins and the WHERE clause to those stage names.
            string sVendor_Doc = string.Empty;
            string sCustomer_Doc = string.Empty;
            // Forecast receipt date bounds from parameters 126 and 127. They are kept as raw text
            // and parsed only when the EXT_AGENCY_TRN_RCPT_DATE filter is built.
            string sForcastStartdate = string.Empty;
            string sForcastFinishedate = string.Empty;
            // Parameter 120 without its single quotes. It is passed back through rsDRegSortOrder
            // and handed to both report routines.
            string strRegSortOrder = string.Empty;
            // Parameter 123, used unquoted as an IDOC_ID IN list.
            string strRSRCResponisbleBy = string.Empty;
            // Parameter 8 login list. It is applied only when workflow details are on, because the
            // aliases it filters exist only then.
            string sLoginName = string.Empty;
            // Parameter 135. Only the exact texts "Yes" and "No" add an IS_CUST_SCH filter.
            string sCustSch = string.Empty;
            // Built from the WBS lookup as quoted ids joined by commas. The WHERE keyword of the
            // main queries depends on it being non-empty.
            string sWBS_No = string.Empty;

            // Filled by NumberOfLevels. sSplit is spliced into the select list of the main,
            // expediting and old-revision queries, and sSplit4 only into the main query.
            string sSplit = string.Empty;
            string sSplit4 = string.Empty;
            string sJoin_Query_DCSetRows = string.Empty;
            // Filled by CustomReport.GetSearchString on the custom-property path. The join goes
            // after the query body, and the condition is added to the main and all-revisions
            // queries.
            string sCustomJoin = string.Empty;
            string sCustomCondition = string.Empty;
            string sCustomColumns = string.Empty;

            // Fragments of the main query: the leading select columns, the workflow history
            // columns and joins, the stage joins, the planning columns and join, the body text,
            // the expediting query and the delay clause.
            string sAction = string.Empty;
            string sJoinQueryWorkflow = string.Empty;
            string sExpGrid = string.Empty;
            string sExpGrid1 = string.Empty;
            string sSREJoin = string.Empty;
            string sSREJoin1 = string.Empty;
            string sAction_Planning = string.Empty;
            string sJoin_Planing = string.Empty;
            string sQueryBody = string.Empty;
            string sExpeditingViewQuery = string.Empty;
            // Holds the delay clause so that the same text can be added to the main query and to
            // both IDOC_ID queries.
            string sDelay = string.Empty;
            
            sGeno_Key_Doc = "";
            sOrd_Sys_Id = "";
            sOrd_Area_Id = "";
            sApr_Req_Code = "";
            sApp_Stat_Code = "";
            sFrom_Date = "";
            sTo_Date = "";
            sFrom_Date1 = "";
            sTo_Date1 = "";
            sLinkType = "";
            sDocinTask = "";
            // Everything below runs inside this try. Failed conversions, failed index reads and
            // the deliberate validation exceptions all end in the catch at the bottom.
            try
            {
                // With no parameter rows nothing is built, and the method returns the initial 1
                // with rsSql empty.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                { 
                    // A copy of the parameters is stored in the oDsTemp field before the loop. The
                    // copy, not oDs, is what the custom-property routines later receive by ref.
                    oDsTemp = oDs.Copy();
                    // Each row is one filter: PARM_ID names it and SELECTED_ID carries its value.
                    // The tests are independent ifs, so a row matching none of them is ignored. A
                    // later row with the same PARM_ID replaces the earlier value, except for
                    // parameters 22 and 39, whose lists keep growing.
                    foreach (System.Data.DataRow dr in oDs.Tables[0].Rows)
                    { 
                        // Rows with a blank PARM_ID are skipped. A non-numeric PARM_ID makes
                        // Convert.ToInt32 throw, which ends the whole search in the catch.
                        if (dr["PARM_ID"].ToString() != string.Empty)
                        {
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 1)
                            {
                                // The literal text NULL and the empty string both mean "no
                                // selection". Nearly every branch below uses the same test, so
                                // such rows leave the default empty value in place.
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sProject = (dr["SELECTED_ID"].ToString());
                                }
                            }
                            // Parameter 14 is kept as raw text. It filters GENO_KEY_TASK and is
                            // also passed to the custom-property and vendor report routines.
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 14)
                            {
                                //Process
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sProcess = (dr["SELECTED_ID"].ToString());
                                }
                            } 
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 138)
                            {
                                //WorkFlow
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Both the id and the display value are taken from the same
                                    // row.
                                    strWFProcess = (dr["SELECTED_ID"].ToString());
                                    strwf = (dr["SELECTED_VALUE"].ToString());
                                }
                            } 
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 10)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 10 is used unquoted as a GENO_KEY_DOC IN list and
                                    // is also passed to the vendor report.
                                    sGeno_Key_Doc = (dr["SELECTED_ID"].ToString());
                                }
                            }

                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 16)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 16 is the comma-separated list of on/off flags
                                    // that is split into sSubmission after the loop. Entry
                                    // positions, not names, give each flag its meaning.
                                    strSubmission = (dr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 12)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 12 filters ORD_AREA_ID in all the filtered
                                    // queries.
                                    sOrd_Area_Id = (dr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 17)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 17 filters ORD_SYS_ID in most queries, but
                                    // STRUCTURE_ID in the expediting query.
                                    sOrd_Sys_Id = (dr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 18)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Note the pairing: parameter 18 stored here filters the
                                    // STATUS column, while parameter 24 stored in stat filters
                                    // APP_STAT_CODE.
                                    sApp_Stat_Code = (dr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 19)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 19: "1" keeps document tasks only, "0" keeps the
                                    // others, and "2" adds no filter.
                                    sProject1 = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 20)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 20 chooses the LINK_TYPE filter near the end. The
                                    // values "-1", "0", "1" and "2" are recognised.
                                    sCriteria = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 21)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 21 decides both the query shape, with planning
                                    // columns instead of the workflow action columns, and an extra
                                    // predicate.
                                    sCheckListID =(dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 22)
                            {
                                // Unlike the other branches, parameter 22 is read without the NULL
                                // test. Only the length check guards it.
                                sTask_Chargrpid = dr["SELECTED_ID"].ToString();
                                if (sTask_Chargrpid.Length > 0)
                                {
                                    // Each piece must match a token exactly. For example "'V','O'"
                                    // splits into "'V'" and "'O'", giving "1,2," and then "1,2"
                                    // after the trim below. A space after a comma stops a piece
                                    // from matching.
                                    Split = sTask_Chargrpid.Split(',');
                                    if (Split.Length > 0)
                                    {
                                        foreach (string strsplt in Split)
                                        {
                                            if (strsplt.ToString() == "'V'" || strsplt.ToString() == "1")
                                                sIs_Exportable += "1,";
                                            
                                            else if (strsplt.ToString() == "'C'" || strsplt.ToString() == "0")
                                                sIs_Exportable += "0,";
                                            
                                            else if (strsplt.ToString() == "'I'" || strsplt.ToString() == "3")
                                                sIs_Exportable += "3,";
                                            
                                            else if (strsplt.ToString() == "'O'" || strsplt.ToString() == "2")
                                                sIs_Exportable += "2,";
                                        }

                                        // Drops the trailing comma. At least one piece must match
                                        // a token; otherwise the string is empty, Substring gets a
                                        // length of -1 and throws, and the catch reports it.
                                        sIs_Exportable = sIs_Exportable.Substring(0, sIs_Exportable.Length - 1);
                                    }
                                }
                            }

                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 23)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 23 filters APR_REQ_CODE_DOC.
                                    sApr_Req_Code = (dr["SELECTED_ID"].ToString());
                                } 
                            } 

                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 24)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 24 filters APP_STAT_CODE.
                                    stat = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 25)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // The whole selection goes through oTools.CompileSQL and is
                                    // wrapped as one quoted literal. It is used only by the vendor
                                    // report handoff.
                                    sVendorDoc = ("'" + oTools.CompileSQL(dr["SELECTED_ID"].ToString()) + "'");
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 26)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    strProject = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 28)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 28 is the forecast-finish bound. strnd is cleared
                                    // and reused as the all-revisions condition buffer once the
                                    // forecast filter has been added.
                                    strnd = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 30)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 30 is the released-on start date.
                                    sFrom_Date = (dr["SELECTED_ID"].ToString());
                                    if (sFrom_Date.Length > 0)
                                    {
                                        // Parsed with the current culture by Convert.ToDateTime,
                                        // then written out in a fixed year-month-day pattern under
                                        // en-US. This keeps the SQL literal the same whatever the
                                        // machine's culture. An unparseable value throws into the
                                        // catch.
                                        sFrom_Date = Convert.ToDateTime(sFrom_Date).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 32)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 32 is the released-on end date. It gets the same
                                    // reformatting as the start date.
                                    sTo_Date = (dr["SELECTED_ID"].ToString());
                                    if (sTo_Date.Length > 0)
                                    {
                                        sTo_Date = Convert.ToDateTime(sTo_Date).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                } 
                            } 
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 33)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameters 33 and 34 are the received-back range. They are
                                    // reformatted in the same way as the released-on dates.
                                    sFrom_Date1 = (dr["SELECTED_ID"].ToString());
                                    if (sFrom_Date1.Length > 0)
                                    {
                                        sFrom_Date1 = Convert.ToDateTime(sFrom_Date1).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 34)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sTo_Date1 = (dr["SELECTED_ID"].ToString());
                                    if (sTo_Date1.Length > 0)
                                    {
                                        sTo_Date1 = Convert.ToDateTime(sTo_Date1).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 35)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // First use of parameter 35; the second read further down puts
                                    // the same value into sTaskID.
                                    sReciveBack = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 39)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sVendorDocType = (dr["SELECTED_ID"].ToString());
                                    if (sVendorDocType.Length > 0)
                                    {
                                        // For example "A,B" becomes "'A','B',". Each piece passes
                                        // through oTools.CompileSQL, and the trailing comma is
                                        // removed below.
                                        sVendorDoctypearr = sVendorDocType.Split(',');
                                        if (sVendorDoctypearr.Length > 0)
                                        {
                                            foreach (string strsplt in sVendorDoctypearr)
                                            {
                                                sVendor_Doc += "'" + oTools.CompileSQL(strsplt.ToString()) + "',";
                                            }
                                            if (sVendor_Doc.Length > 0)
                                            {
                                                sVendor_Doc = sVendor_Doc.Substring(0, sVendor_Doc.Length - 1);
                                            }
                                        }
                                    }
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 45)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 45 as one quoted literal. The ORGIN_NAME_CODE
                                    // filter uses it only when an origin-code list is also
                                    // present.
                                    sCustomer_Doc = ("'" + oTools.CompileSQL(dr["SELECTED_ID"].ToString()) + "'");
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 119)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // A non-numeric value throws here and aborts the search.
                                    isPMC = Convert.ToInt32(dr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 126)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameters 126 and 127 stay as text and are parsed when the
                                    // receipt-date filter is added.
                                    sForcastStartdate = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 127)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sForcastFinishedate = (dr["SELECTED_ID"].ToString());
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 120)
                            {
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // For example "'DOC_NO'" becomes "DOC_NO". The cleaned value
                                    // goes back to the caller at once, even if a handoff later
                                    // returns -1.
                                    strRegSortOrder = (dr["SELECTED_ID"].ToString());
                                    strRegSortOrder = strRegSortOrder.Replace("'", "");
                                    rsDRegSortOrder = strRegSortOrder;
                                } 
                            }
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 123)
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 123: IDOC_ID values used unquoted in an IN list.
                                    strRSRCResponisbleBy = (dr["SELECTED_ID"].ToString());
                                } 
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 8)
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 8: login names that go into LOGIN_NAME IN lists,
                                    // so each must already be a quoted SQL literal.
                                    sLoginName = (dr["SELECTED_ID"].ToString());
                                } 
                            // Parameter 35 is read a second time. The same selection that fed
                            // sReciveBack becomes the task list here.
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 35) 
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sTaskID = dr["SELECTED_ID"].ToString();
                                    if (sTaskID.Length > 0)
                                    {
                                        // sTaskID is passed by ref, so whatever
                                        // Collect_SubLevel_TaskIds leaves in it becomes the
                                        // TASK_ID IN list, whether or not the call returns 1.
                                        if (Collect_SubLevel_TaskIds(ref sTaskID, ref sRev_Req_Internal) == 1)
                                        {
                                            sTaskID = (sTaskID);
                                        }
                                    }
                                } 
                            if (Convert.ToInt32(dr["PARM_ID"].ToString()) == 135)
                                if (!dr["SELECTED_ID"].ToString().Equals("NULL") && dr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Parameter 135 is compared later with "Yes" and "No" exactly.
                                    sCustSch = dr["SELECTED_ID"].ToString();
                                }
                            }
                    }
                    // Route 1: the squad check report gets the receive-back value, the original
                    // parameters, the template id and the sort order. No SQL is built, and rsSql
                    // stays "".
                    if (isPMC == 1)
                    {
                        SquadCheckReport(sReciveBack, oDs, iTempalte_ID, strRegSortOrder);
                        return -1;
                    }
                    // Route 0 adds custom-property columns. GetSearchString runs only when
                    // GenerateCustomePropertyDetails reports a positive length and oDsTemp still
                    // holds rows; otherwise the three custom fragments stay empty.
                    if (isPMC == 0)
                    { 
                        // The helper is built on the same oTools instance by ref, so it shares
                        // this class's tools object.
                        CustomReport objCustomReport = new CustomReport(ref oTools);
                        int length = objCustomReport.GenerateCustomePropertyDetails(1, sProcess, strWFProcess, strwf, ref oDsTemp);
                        if (length > 0)
                        {
                            if (oDsTemp != null && oDsTemp.Tables.Count > 0 && oDsTemp.Tables[0].Rows.Count > 0)
                                objCustomReport.GetSearchString(1, ref oDsTemp, ref sCustomJoin, ref sCustomCondition, ref sCustomColumns, ref sErr);
                        }
                    }
                    // A project selection is required. Without one the exception below is caught
                    // and its message is shown to the user.
                    if (!sProject.Equals(string.Empty) && !sProject.Equals("NULL"))
                    {
                        string[] oParam = new string[1];
                        // Selects the WBS_ID of each chosen project, ordered by order number. The
                        // text goes to oTools.GetData as a one-element array, and the rows land in
                        // the oDsWBS field.
                        oParam[0] = "*,select 0 AS ICHK, OM.ORDER_ID,OM.ORDER_DESCRIPTION,OM.ORDER_NO, OM.ORDER_DESCRIPTION AS WBS_NAME,OM.ORDER_NO AS WBS_REF_NO,WBS_HEADER.WBS_ID  from ORDER_MASTER as OM " +
                        " right outer join WBS_HEADER on " +
                        " OM.ORDER_ID=WBS_HEADER.ORDER_ID where OM.ORDER_ID in(" + sProject + ")" +
                        "  ORDER BY OM.ORDER_NO";
                        // A result of -1 leaves sWBS_No empty, so the WBS WHERE clause below is
                        // not added.
                        iRetVal = oTools.GetData(oTools.Native, oParam, ref oDsWBS, ref sErr);
                        if (iRetVal != -1)
                        {
                            if (oDsWBS != null && oDsWBS.Tables.Count > 0 && oDsWBS.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in oDsWBS.Tables[0].Rows)
                                {
                                    // Each id is quoted and given a trailing comma. For example,
                                    // ids 7 and 9 give "'7','9',", and the trim below makes it
                                    // "'7','9'".
                                    sWBS_No = sWBS_No + "'" + oTools.CompileSQL(dr["WBS_ID"].ToString()) + "',";
                                }
                                if (oTools.CompileSQL(sWBS_No) != "")
                                {
                                    sWBS_No = sWBS_No.Substring(0, sWBS_No.Length - 1);
                                }
                            } 
                        } 
                    }
                    else 
                    {
                        throw new Exception("Please select at least one project");
                    }
                    
                    // sSubmission is an instance field. An empty parameter 16 splits into a single
                    // "" entry: CustomerSch becomes false and every other flag field keeps
                    // whatever value it already had.
                    sSubmission = strSubmission.Split(',');
                    if (sSubmission[0].ToString().Equals("1"))
                    {
                        CustomerSch = true;
                    }
                    else
                    {
                        CustomerSch = false;
                    }
                    // Once a second entry exists, entries 1 to 9 are read without further length
                    // checks. The list must therefore hold at least ten entries, or an index error
                    // ends in the catch.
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
                        // Entry 2 adds the resubmission condition to the pending-document buffers.
                        if (sSubmission[2].ToString().Equals("1"))
                        {
                            DocPendingForReSub = true;
                        }
                        else
                        {
                            DocPendingForReSub = false;
                        }
                        // Entry 3 wraps the main query in a planning derived table near the end
                        // and picks the shorter planning column list.
                        if (sSubmission[3].ToString().Equals("1"))
                        {
                            chkDocNDBS = true;
                        }
                        else
                        {
                            chkDocNDBS = false;
                        }
                        // Entry 4 adds the delay clause based on the current date.
                        if (sSubmission[4].ToString().Equals("1"))
                        {
                            IsDelayed =true;
                        }
                        else
                         {
                            IsDelayed = false;
                         }
                        // Entry 5 sets CustomProperty; this method does not read it again.
                        if (sSubmission[5].ToString().Equals("1"))
                        {
                            CustomProperty = true;
                        }
                        else
                        {
                            CustomProperty = false;
                        }
                        // Entry 6 is the main switch between the workflow-history query shape and
                        // the planning shape.
                        if (sSubmission[6].ToString().Equals("1"))
                        {
                            WFDetails = true;
                        }
                        else
                        {
                            WFDetails = false;
                        }
                        // Entry 7 makes the expediting query the result when neither all-revision
                        // flag is set.
                        if (sSubmission[7].ToString().Equals("1"))
                        {
                            ShowOldRevision = true;
                        }
                        else
                        {
                            ShowOldRevision = false;
                        }
                        // Entry 8 makes the all-revisions query the result, and it takes
                        // precedence over every other result flag.
                        if (sSubmission[8].ToString().Equals("1"))
                        {
                            ShowAllRev = true;
                        }
                        else
                        {
                            ShowAllRev = false;
                        }
                        // Entry 9 turns on ageing. It also changes what entry 10 means, as shown
                        // below.
                        if (sSubmission[9].ToString().Equals("1"))
                        {
                            AgeingDays = true;
                        }
                        else
                        {
                            AgeingDays = false;
                        }
                        // Entries 11 and 15 both write ShowAllPrevTransRevisions. Entry 15 is read
                        // later, so it wins when the list has sixteen or more entries.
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
                        // Entries 16, 17 and 19 only set instance fields that this method does not
                        // read again. Each is read only if the list is long enough.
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
                        // Entry 20 enables the days-after-release option, and only then is entry
                        // 21 read as the day count.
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
                        // For example, a list whose entry 20 is "1" and entry 21 is "30" stores
                        // "30" in sNoofDaysAftrRelease.
                        if (ShowBasedonNoofDaysAfterRelease)
                        {
                            if (sSubmission.Length > 21)
                            {
                                sNoofDaysAftrRelease = sSubmission[21].ToString();
                            }
                        }
                        // With ageing on, entries 10 and 12 are the ageing from and to dates and
                        // entry 14 is the transmittal-created-on flag. With ageing off, entry 10
                        // itself is that flag.
                        if (AgeingDays)
                        {
                            sFrom_Date0 = sSubmission[10].ToString();
                            sTo_Date0 = sSubmission[12].ToString();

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
                        // For example, with ageing off, entry 10 of "1" sets
                        // bDPRBasedOnTransCreatedOn.
                        if (AgeingDays == false)
                        {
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
                        }
                        // Entry 23 sets bShowSquadChechPending when the list has at least 24
                        // entries.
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

                    // Route 2 runs after the WBS lookup and flag parsing, so ShowAllRev passed
                    // here already reflects entry 8. It returns -1 without building a query.
                    if (isPMC == 2)
                    {
                        VendorDocumentReport(sVendorDoc, sCustomer_Doc, sOrd_Sys_Id, sProject, ShowAllRev, oDs, sGeno_Key_Doc, sProcess, iTempalte_ID, strRegSortOrder, sTaskID);
                        return -1;
                    }
                    // NumberOfLevels must run before any fragment that splices in sSplit or
                    // sSplit4. It also fills the level count fields.
                    NumberOfLevels(ref sSplit, ref sSplit4, ref sJoin_Query_DCSetRows, ref iTskLevelCount, ref iDocLevelCount, ref sErr);
                    // Without workflow details, STUFF((SELECT ',' + name ... FOR XML
                    // PATH('')),1,1,'') joins the open assignees into one comma list and drops the
                    // leading comma; for example ",A,B" becomes "A,B". The same list appears as
                    // USER_NAME and WF_RES. WRRH_T is joined only in the non-checklist,
                    // non-workflow body, and the checklist path clears this fragment.
                    if(!WFDetails)
                        sAction = " CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END  AS STAGE_NAME, CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED, CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, Stuff((SELECT ',' + UMT.user_name FROM   wf_run_routing_history RH INNER JOIN user_mstr UMT ON UMT.login_name = RH.sent_to AND RH.status = 0 OR RH.sequence IS NOT NULL AND RH.status = 0 AND RH.route_sub_type = 2 WHERE  RH.run_id = WR_T.run_id  AND RH.ROUTING_ID= WRRH_T.ROUTING_ID and rh.SENT_TO_STAGE_ID= WRRH_T.SENT_TO_STAGE_ID FOR xml path('')), 1, 1, '') AS USER_NAME,Stuff((SELECT ',' + UMT.user_name FROM   wf_run_routing_history RH INNER JOIN user_mstr UMT ON UMT.login_name = RH.sent_to AND RH.status = 0 OR RH.sequence IS NOT NULL AND RH.status = 0 AND RH.route_sub_type = 2 WHERE  RH.run_id = WR_T.run_id  AND RH.ROUTING_ID= WRRH_T.ROUTING_ID and rh.SENT_TO_STAGE_ID= WRRH_T.SENT_TO_STAGE_ID FOR xml path('')), 1, 1, '') AS WF_RES,WR_T.run_id,";
                    else
                        sAction = " CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END  AS STAGE_NAME, CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED, CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, ";
                    // Workflow details set bShowWorkflowDetails and add a history column block
                    // that goes in front of CUSTOMREPORTS_VIEW.*. Its trailing comma lets the view
                    // columns follow it directly.
                    if (WFDetails )
                    {
                        bShowWorkflowDetails = true;
                        // RANK numbers the history rows of each document and task pair by document
                        // stage sequence, then task stage sequence. Many CASE columns test
                        // WR_T.RUN_ID: with no task run, ISNULL gives -1 and the document-run
                        // history WRHD is used; otherwise the task-run history WRHT is used.
                        sJoinQueryWorkflow = " RANK()OVER(PARTITION BY CUSTOMREPORTS_VIEW.IDOC_ID,WBS_DETAILS.TASK_ID ORDER BY WRSD.SEQUENCE,WRST.SEQUENCE) SEQCNT," +
                            "  CASE ISNULL(WRD.STAGE_TYPE,-1)  WHEN -1 THEN CASE WRD_T.APPROVAL_OF_STAGE WHEN 0 THEN 'No'WHEN 1 THEN 'Yes'ELSE  'No' END" +
                            "  ELSE CASE WRD.STAGE_TYPE WHEN 0 THEN 'No'WHEN 1 THEN 'Yes'ELSE  'No' END END AS APPROVAL_OF_STAGE," +
                            " CASE WHEN CUSTOMREPORTS_VIEW.LINK_TYPE =1 THEN(CASE  WHEN ((WRHT.SENT_TO<> '' OR WRHT.SENT_TO is not null)  AND (WRHT.SENT_TO <>'' or  WRHT.SENT_TO is not null))" +
                            "  THEN WRHT.SENT_TO END) ELSE (CASE ISNULL(WRHT.SENT_TO,'')  WHEN '' THEN WRHT.SENT_TO\tELSE WRHT.SENT_TO END ) END AS LOGIN_NAME," +
                            "ISNULL(MCM.MESSAGE_CONTENT,WRHT.ROUTING_COMMENTS) ROUTING_COMMENTS,WRHT.REQUEST," +
                            " CASE WHEN CUSTOMREPORTS_VIEW.LINK_TYPE =1 THEN(CASE  WHEN ((WRHT.ROUTE_SUB_TYPE<> '' OR WRHT.ROUTE_SUB_TYPE is not null)  AND (WRHD.ROUTE_SUB_TYPE <>'' or  WRHD.ROUTE_SUB_TYPE is not null))" +
                            "  THEN DBO.TRANSELATOR(1,WRHT.ROUTE_SUB_TYPE) END) ELSE (CASE ISNULL(WRHD.ROUTE_SUB_TYPE,'')   WHEN '' THEN DBO.TRANSELATOR(1,WRHT.ROUTE_SUB_TYPE)\tELSE DBO.TRANSELATOR(1,WRHD.ROUTE_SUB_TYPE) END ) END AS OPERATION," +
                            " CASE WHEN CUSTOMREPORTS_VIEW.LINK_TYPE =1 THEN( CASE  WHEN ((UMD.USER_NAME<> '' or UMD.USER_NAME is not null)  and (UMT.USER_NAME <>'' or UMT.USER_NAME is not null) )" +
                            "  THEN UMT.USER_NAME END) ELSE (CASE ISNULL(UMD.USER_NAME,'')   WHEN '' THEN UMT.USER_NAME\tELSE UMD.USER_NAME\tEND )  END AS USER_NAME ," +
                            " CASE WHEN CUSTOMREPORTS_VIEW.LINK_TYPE =1 THEN( CASE  WHEN ((UMD.USER_NAME<> '' or UMD.USER_NAME is not null)  and (UMT.USER_NAME <>'' or UMT.USER_NAME is not null) )" +
                            "  THEN UMT.USER_NAME END) ELSE (CASE ISNULL(UMD.USER_NAME,'')   WHEN '' THEN UMT.USER_NAME\tELSE UMD.USER_NAME\tEND )  END AS WF_RES ," +
                            " CASE ISNULL(UMD.INITIAL,'')   WHEN '' THEN UMT.INITIAL\tELSE UMD.INITIAL\tEND AS INITIAL, " +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1 THEN WRSD.SEQUENCE\t\tELSE WRHT.SEQUENCE\t\tEND AS SEQUENCE," +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.SENT_DATE\tELSE WRHT.SENT_DATE \tEND AS WF_RECEIVED_ON," +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.PLAN_DATE\tELSE WRHT.PLAN_DATE \tEND AS PLAN_DATE," +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CONVERT(VARCHAR, WRHD.SENT_DATE,113) ELSE  CONVERT(VARCHAR, WRHT.SENT_DATE,113 )\tEND AS  WF_RECEIVED_ON_DF , " +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.LAST_EDITED_ON\tELSE WRHT.LAST_EDITED_ON \tEND AS CLOSED_ON_DATE, " +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.LAST_EDITED_BY\tELSE WRHT.LAST_EDITED_BY \tEND AS LAST_EDITED_BY, " +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  WRHD.STATUS\tELSE WRHT.STATUS \tEND AS WF_STATUS_SEQ," +
                            " CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CASE WRHD.STATUS\t    WHEN 0 THEN 'Open'WHEN 1 THEN 'Closed' ELSE  'Open' END" +
                            " ELSE CASE WRHT.STATUS WHEN 0 THEN 'Open'WHEN 1 THEN 'Closed'ELSE  'Open' END\tEND AS WF_STATUS,";
                        // WS_ACTIVE_DATE is the last-edited date, in style 113, of the closed
                        // history row whose sequence is one below the current row's.
                        sJoinQueryWorkflow += " (SELECT top 1 convert(varchar,LAST_EDITED_ON,113) FROM WF_RUN_ROUTING_HISTORY WRRHL WHERE  (WRRHL.RUN_ID = WR.RUN_ID OR WRRHL.RUN_ID = WR_T.RUN_ID)  AND (WRRHL.ROUTING_ID = WRHD.ROUTING_ID OR WRRHL.ROUTING_ID = WRHT.ROUTING_ID)  AND (WRRHL.SEQUENCE = WRHD.SEQUENCE - 1 OR WRRHL.SEQUENCE = WRHT.SEQUENCE - 1) AND WRRHL.STATUS =1 order by WRRHL.SEQUENCE ) WS_ACTIVE_DATE, ";
                      
                        // These joins define the aliases WRSD, WRST, CC, WRHD, WRHT, MCM, UMD and
                        // UMT that the column block, the WHERE clause and the login filter use.
                        // They reference WRD and WRD_T, so they must come after the stage joins.
                        sExpGrid = " LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRSD ON WRSD.RUN_ID=WR.RUN_ID AND WRD.STAGE_ID=WRSD.STAGE_ID" +
                        " LEFT OUTER JOIN WF_RUN_STAGE_RES_LIST WRST ON WRST.RUN_ID=WR_T.RUN_ID AND WRD_T.STAGE_ID=WRST.STAGE_ID" +
                        " lEFT OUTER JOIN wf_run_stage_cc_res_list CC ON CC.RUN_ID=WR_T.RUN_ID AND WRD_T.STAGE_ID=CC.STAGE_ID " +
                        " LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHD ON WRHD.RUN_ID=WR.RUN_ID AND WRHD.SENT_TO_STAGE_ID=WRSD.STAGE_ID" +
                        " AND WRS.ROUTING_ID=WRHD.ROUTING_ID AND WRHD.SENT_TO=WRSD.LOGIN_NAME and WRHD.STATUS =0" +
                        " LEFT OUTER JOIN WF_RUN_ROUTING_HISTORY WRHT ON WRHT.RUN_ID=WR_T.RUN_ID and WRHT.STATUS =0" +
                        " OUTER APPLY(SELECT MESSAGE_CONTENT FROM MESSAGE_CONTENT_MASTER  WHERE MESSAGE_CONTENT_ID=WRHT.ROUTING_COMMENTS_ID\t)MCM " +
                        " LEFT OUTER JOIN USER_MSTR UMD ON UMD.LOGIN_NAME=WRHD.SENT_TO " +
                        " LEFT OUTER JOIN USER_MSTR UMT ON UMT.LOGIN_NAME =WRHT.SENT_TO ";

                        
                        // When vendor document types are chosen, the stage detail joins match only
                        // those stage names. The same list is repeated in the WHERE clause below.
                        if (sVendor_Doc.Length > 0)
                        {
                            sSREJoin = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID AND  WRD.STAGE_NAME IN (" + sVendor_Doc + "))";
                            sSREJoin1 = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID AND WRD_T.STAGE_NAME IN (" + sVendor_Doc + "))";
                        }
                        else
                        {
                            sSREJoin = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)";
                            sSREJoin1 = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)";
                        }
                    }
                    else
                    {
                        // Without workflow details, the planning column lists differ only in
                        // whether WR.GUIDED_UNGUIDED is included.
                        if (chkDocNDBS)
                        {
                            sAction_Planning = " ,vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";
                        }
                        else
                        {
                            sAction_Planning = " ,WR.GUIDED_UNGUIDED,vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";
                        }
                    // Matches planning rows of stage type 2 to the task's current stage type. This
                    // join text is used only when a checklist predicate is present.
                    sJoin_Planing = " LEFT OUTER JOIN vPlanningTemplate on CUSTOMREPORTS_VIEW.TASK_ID= vPlanningTemplate.TASK_ID AND vPlanningTemplate.STAGE_TYPE=2 AND WRD_T.STAGE_TYPE=vPlanningTemplate.STAGE_TYPE ";
                       
                        // The task-side stage join also adds an OUTER APPLY named RH with a
                        // routing history send date. The non-workflow body formats that date into
                        // WF_RECEIVED_ON and WF_RECEIVED_ON_DF.
                        sSREJoin = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)";
                        sSREJoin1 = " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID) " +
                            "OUTER APPLY(SELECT TOP 1 W.SENT_DATE FROM WF_RUN_ROUTING_HISTORY W WHERE W.RUN_ID =WR_T.RUN_ID)RH ";
                        
                    } 
                    // A checklist predicate replaces the action columns. The planning list carries
                    // the stage columns itself: resolved from either run when workflow details are
                    // on, and an empty STAGE_NAME otherwise.
                    if (sCheckListID.Length > 0)
                    {
                        sAction = string.Empty;
                        if (WFDetails)
                            sAction_Planning = " ,WR.GUIDED_UNGUIDED,CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME,  CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID, CASE isnull(WRD.STAGE_TYPE,-1)  when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";
                        else
                            sAction_Planning = " ,WR.GUIDED_UNGUIDED,'' as STAGE_NAME,WRD.STAGE_ID,WRD.STAGE_TYPE, vPlanningTemplate.FORECAST_FINISH_DATE AS PLAN_DATE,vPlanningTemplate.PLAN_DATE_DF,vPlanningTemplate.ACT_FINISH_DATE AS COMP_DATE,vPlanningTemplate.COMP_DATE_DF,vPlanningTemplate.STAGE_TYPE as INTRIM_STAGE_TYPE, vPlanningTemplate.STAGE_NAME as INTRIM_STAGE_NAME,vPlanningTemplate.RULE_DESCRIPTION as  INTRIM_STAGE_DESCRIPTION,vPlanningTemplate.SL_NO as INTRIM_SL_NO ";
                        // With a checklist, planning rows are joined for every stage type of the
                        // task, not only stage type 2.
                        sJoin_Planing = " LEFT OUTER JOIN vPlanningTemplate on CUSTOMREPORTS_VIEW.TASK_ID= vPlanningTemplate.TASK_ID ";
                    }
                    // DISTINCT is needed because the history and planning joins can repeat a view
                    // row.
                    sSql = " SELECT DISTINCT  ";
                    if (sCheckListID.Length > 0)
                    {
                        // The checklist body has no elapsed-day columns. Its select list is the
                        // workflow block, the view columns, the level columns and the planning
                        // columns.
                        sQueryBody = sJoinQueryWorkflow + " CUSTOMREPORTS_VIEW.* " + sSplit + sSplit4 + sAction_Planning + " FROM  CUSTOMREPORTS_VIEW" +
                        " LEFT OUTER JOIN DOC_INFO on DOC_INFO.IDOC_ID=CUSTOMREPORTS_VIEW.IDOC_ID" +
                        " LEFT JOIN GENEALOGY ON DOC_INFO.GENO_KEY = GENEALOGY.GENO_KEY" +
                        " LEFT OUTER JOIN WBS_DETAILS on WBS_DETAILS.TASK_ID=CUSTOMREPORTS_VIEW.TASK_ID" +
                        " LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE" +
                        " LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE" +
                        " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +
                        " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0";
                    }
                    else
                    {
                        if (!WFDetails)
                        {
                            // Elapsed_days counts days since the day before release, less
                            // AGING_DAYS, with a floor of 0. Released ten days ago, DATEDIFF gives
                            // 11; with AGING_DAYS 14 the result is 0, and with 5 it is 6.
                            // NoOf_days_After_Release is the plain day count since release. The
                            // WRRH_T join serves the assignee lists in sAction.
                            sQueryBody = sJoinQueryWorkflow + " CUSTOMREPORTS_VIEW.*,CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CONVERT(VARCHAR, RH.SENT_DATE,113) ELSE  CONVERT(VARCHAR,   RH.SENT_DATE,113 )\tEND AS  WF_RECEIVED_ON_DF  ," +
                            "CASE ISNULL(WR_T.RUN_ID,-1)\tWHEN -1  THEN  CONVERT(VARCHAR, RH.SENT_DATE,113) ELSE  CONVERT(VARCHAR,   RH.SENT_DATE,113 )\tEND AS  WF_RECEIVED_ON " + sSplit + sSplit4 +
                            " ,CASE WHEN (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS)< 0 THEN 0" +
                            " ELSE (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS) END AS Elapsed_days, " +
                            " DATEDIFF(DAY,RELEASED_ON_TRANS,GETDATE()) NoOf_days_After_Release " +
                            " FROM  CUSTOMREPORTS_VIEW" +
                            " LEFT OUTER JOIN DOC_INFO on DOC_INFO.IDOC_ID=CUSTOMREPORTS_VIEW.IDOC_ID" +
                            " LEFT JOIN GENEALOGY ON DOC_INFO.GENO_KEY = GENEALOGY.GENO_KEY" +
                            " LEFT OUTER JOIN WBS_DETAILS on WBS_DETAILS.TASK_ID=CUSTOMREPORTS_VIEW.TASK_ID" +
                            " LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE" +
                            " LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE" +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0" +
                            " LEFT JOIN WF_RUN_ROUTING_HISTORY WRRH_T\tON WR_T.RUN_ID= WRRH_T.RUN_ID" +
                            " AND WRRH_T.status = 0 AND WRRH_T.route_sub_type = 2 and WRRH_T.SENT_TO_STAGE_ID= WRS_T.STAGE_ID";
                        }
                        else
                        {
                            // The workflow body has no RH or WRRH_T columns, because its routing
                            // data comes from the history column block and the sExpGrid joins.
                            sQueryBody = sJoinQueryWorkflow + " CUSTOMREPORTS_VIEW.* " + sSplit + sSplit4 +
                            " ,CASE WHEN (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS)< 0 THEN 0" +
                            " ELSE (DATEDIFF(DAY,RELEASED_ON_TRANS-1,GETDATE())- AGING_DAYS) END AS Elapsed_days, " +
                            " DATEDIFF(DAY,RELEASED_ON_TRANS,GETDATE()) NoOf_days_After_Release " +
                            " FROM  CUSTOMREPORTS_VIEW" +
                            " LEFT OUTER JOIN DOC_INFO on DOC_INFO.IDOC_ID=CUSTOMREPORTS_VIEW.IDOC_ID" +
                            " LEFT OUTER JOIN GENEALOGY ON DOC_INFO.GENO_KEY = GENEALOGY.GENO_KEY" +
                            " LEFT OUTER JOIN WBS_DETAILS on WBS_DETAILS.TASK_ID=CUSTOMREPORTS_VIEW.TASK_ID" +
                            " LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE" +
                            " LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE" +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0" +
                            " LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0";
                        }
                    }
                    // Order matters. Each column fragment ends in a comma, so sAction goes before
                    // the body. The custom join and stage joins follow the body's FROM, and
                    // sExpGrid comes last because it references the stage aliases.
                    if (sCheckListID.Length > 0)
                        sSql = sSql + sQueryBody + sCustomJoin + sJoin_Planing + sSREJoin + sSREJoin1 + sExpGrid;
                    else
                        sSql = sSql + sAction + sQueryBody + sCustomJoin + sSREJoin + sSREJoin1 + sExpGrid;

                    // The expediting query starts with a WHERE on IDOC_ID, so every filter added
                    // to it can begin with AND.
                    sExpeditingViewQuery = "SELECT ExpeditingView .*,WBS_DETAILS.TASK_CAT_ID,WBS_DETAILS.TASK_TYPE_ID,WBS_DETAILS.FORCAST_DATE,WBS_DETAILS.MEETING_DATE, WBS_DETAILS.PRIORITY,WBS_DETAILS.STATUS_UPDATE_METHOD,WBS_DETAILS.IS_EXPORTABLE,WBS_DETAILS.IS_SUMMARY,WBS_DETAILS.KEY_TASK_ID,WBS_DETAILS.BASELINE_START_DATE,WBS_DETAILS.BASELINE_FINISH_DATE,WBS_DETAILS.BASELINE_DURATION,WBS_DETAILS.CHECKLIST_ID,WBS_DETAILS.CATE_CODE,WBS_DETAILS.DOC_TYPE_CODE,WBS_DETAILS.APR_REQ_CODE,WBS_DETAILS.TASK_CHAR_GROUP_ID,WBS_DETAILS.SYSTEM_ID,WBS_DETAILS.REV_REQ,WBS_DETAILS.CLIENT_REF,WBS_DETAILS.LAST_EDITED_BY,WBS_DETAILS.LAST_EDITED_ON,WBS_DETAILS.APPROVED_BY ,WBS_DETAILS.CLOSED_BY,WBS_DETAILS.CLOSED_ON,WBS_DETAILS.TASK_CODE,WBS_DETAILS.DOC_GENO_KEY,WBS_DETAILS.NEXT_MAND_DATE,WBS_DETAILS.CLIENT_DOC_NO,WBS_DETAILS.VENDOR_DOC_NO,WBS_DETAILS.CONSTRAINT_CREATED_BY,WBS_DETAILS.DOC_CREATED_ON,WBS_DETAILS.PRED_DETAILS,WBS_DETAILS.ACT_FINISH_DATE_MANUAL,WBS_DETAILS.PART_GENO_KEY,WBS_DETAILS.PLANNED_PERCENT,WBS_DETAILS.EXTERNAL_APPLINK_ID,WBS_DETAILS.MSP_TASK_ID,WBS_DETAILS.FORECAST_PERCENT,WBS_DETAILS.INT_STATUS_CODE,WBS_DETAILS.REV_REQ_INTERNAL " + sSplit +
                        " FROM ExpeditingView  LEFT OUTER JOIN WBS_DETAILS ON WBS_DETAILS.TASK_ID = ExpeditingView.task_id  where ExpeditingView.IDOC_ID IS NOT NULL";
                    // The old-revision query gets only the WBS filter below. The method returns it
                    // through the ref parameter, never through rsSql.
                    sQueryOldRevision = "SELECT EXPEDITING_VIEW_ALL.*,WBS_DETAILS.TASK_CAT_ID, WBS_DETAILS.TASK_TYPE_ID,WBS_DETAILS.FORCAST_DATE, WBS_DETAILS.MEETING_DATE,    WBS_DETAILS.PRIORITY, WBS_DETAILS.STATUS_UPDATE_METHOD,WBS_DETAILS.IS_MILESTONE, WBS_DETAILS.IS_EXPORTABLE,  WBS_DETAILS.IS_SUMMARY,    WBS_DETAILS.KEY_TASK_ID, WBS_DETAILS.BASELINE_START_DATE, WBS_DETAILS.BASELINE_FINISH_DATE, WBS_DETAILS.BASELINE_DURATION, WBS_DETAILS.CHECKLIST_ID, WBS_DETAILS.CATE_CODE, WBS_DETAILS.DOC_TYPE_CODE,  WBS_DETAILS.DOC_NO, WBS_DETAILS.TASK_CHAR_GROUP_ID, WBS_DETAILS.SYSTEM_ID, WBS_DETAILS.REV_REQ, WBS_DETAILS.CLIENT_REF, WBS_DETAILS.LAST_EDITED_BY, WBS_DETAILS.LAST_EDITED_ON, WBS_DETAILS.APPROVED_BY,  WBS_DETAILS.CLOSED_BY, WBS_DETAILS.CLOSED_ON,  WBS_DETAILS.TASK_LEVEL,     WBS_DETAILS.GENO_KEY,   WBS_DETAILS.LEVEL_1_0,WBS_DETAILS.NEXT_MAND_DATE,WBS_DETAILS.CLIENT_DOC_NO, WBS_DETAILS.VENDOR_DOC_NO, WBS_DETAILS.CONSTRAINT_START, WBS_DETAILS.CONSTRAINT_FINISH, WBS_DETAILS.CONSTRAINT_CREATED_BY,    WBS_DETAILS.DOC_CREATED_ON,  WBS_DETAILS.PREDECESSORS, WBS_DETAILS.PRED_TASK_IDS, WBS_DETAILS.PRED_DETAILS, WBS_DETAILS.PLANNED_PERCENT, WBS_DETAILS.ACT_START_DATE_MANUAL, WBS_DETAILS.ACT_FINISH_DATE_MANUAL, WBS_DETAILS.PART_GENO_KEY, WBS_DETAILS.FORECAST_PERCENT, WBS_DETAILS.EXTERNAL_APPLINK_ID, WBS_DETAILS.MSP_TASK_ID, WBS_DETAILS.INT_STATUS_CODE, WBS_DETAILS.REV_REQ_INTERNAL, WBS_DETAILS.AUTO_SCH_OPTION, WBS_DETAILS.NO_OF_DAYS, WBS_DETAILS.AUTO_SCHEDULED_By " + sSplit + " ,CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME, CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED,  CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE  FROM EXPEDITING_VIEW_ALL  LEFT OUTER JOIN WBS_DETAILS ON WBS_DETAILS.TASK_ID = EXPEDITING_VIEW_ALL.task_id  LEFT OUTER JOIN WF_RUN WR   ON EXPEDITING_VIEW_ALL.IDOC_ID = WR.OBJECT_ID AND EXPEDITING_VIEW_ALL.OBJECT_TYPE_DOC = WR.OBJECT_TYPE  LEFT OUTER JOIN WF_RUN WR_T ON EXPEDITING_VIEW_ALL.TASK_ID = WR_T.OBJECT_ID AND  EXPEDITING_VIEW_ALL.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS  ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON  WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON  (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID)  LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON  (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)  where EXPEDITING_VIEW_ALL.IDOC_ID IS NOT NULL";
                    // The all-revisions query over DOCUMENT_ALL_REV has no WHERE of its own yet.
                    // It gets one only with the WBS filter.
                    sExpGrid1 = "SELECT CASE isnull(WRD.STAGE_NAME,'') when '' then WRD_T.STAGE_NAME else WRD.STAGE_NAME END AS STAGE_NAME,RH.SENT_TO, CASE isnull(WRD.STAGE_ID,0) when 0 then WRD_T.STAGE_ID else WRD.STAGE_ID END AS STAGE_ID,WR.GUIDED_UNGUIDED, CASE isnull(WRD.STAGE_TYPE,-1) when -1 then WRD_T.STAGE_TYPE else WRD.STAGE_TYPE end as STAGE_TYPE, DOCUMENT_ALL_REV.*  from DOCUMENT_ALL_REV  LEFT OUTER JOIN WF_RUN WR ON DOCUMENT_ALL_REV.IDOC_ID = WR.OBJECT_ID AND DOCUMENT_ALL_REV.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN WR_T ON DOCUMENT_ALL_REV.TASK_ID = WR_T.OBJECT_ID AND DOCUMENT_ALL_REV.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID) LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)  left  outer join WF_RUN_ROUTING_HISTORY RH on RH.RUN_ID=WR_T.RUN_ID and RH.STATUS=0 and RH.ROUTE_SUB_TYPE = 2 ";
                    // sSql1 and sSql2 return document ids only. sSql2 also joins open routing
                    // history rows with PROGRESS_MODE 0.
                    sSql1 = "SELECT IDOC_ID FROM  CUSTOMREPORTS_VIEW LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON  (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID) LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND  CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID)";

                    sSql2 = "SELECT IDOC_ID FROM  CUSTOMREPORTS_VIEW LEFT OUTER JOIN WF_RUN WR ON CUSTOMREPORTS_VIEW.IDOC_ID = WR.OBJECT_ID AND CUSTOMREPORTS_VIEW.OBJECT_TYPE_DOC = WR.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON  (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID) LEFT OUTER JOIN WF_RUN WR_T ON CUSTOMREPORTS_VIEW.TASK_ID = WR_T.OBJECT_ID AND  CUSTOMREPORTS_VIEW.OBJECT_TYPE = WR_T.OBJECT_TYPE LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID) left  outer join WF_RUN_ROUTING_HISTORY RH on RH.RUN_ID=WR_T.RUN_ID and RH.STATUS=0  and RH.PROGRESS_MODE=0 ";
                     
                    // This WHERE is the only one added to the main, ID and all-revisions queries.
                    // Every later filter starts with AND, so those filters rely on the lookup
                    // having yielded at least one WBS_ID.
                    if (!sWBS_No.Equals("NULL") && !sWBS_No.Equals(string.Empty))
                    {
                        // With workflow details, the main query also requires a workflow team and
                        // an open routing row on the document or task run. With vendor types
                        // chosen, it also requires a matching stage name.
                        if (WFDetails)
                        {
                            if (sVendor_Doc.Length > 0)
                            {
                                sSql = sSql + " WHERE ( CUSTOMREPORTS_VIEW.WF_TEAM_ID IS NOT NULL ) AND (WRHD.STATUS=0 or WRHT.STATUS=0 or WRHT.SEQUENCE is not null  ) and  (WRD.STAGE_NAME IN (" + sVendor_Doc + ") or WRD_T.STAGE_NAME IN (" + sVendor_Doc + ")) and  CUSTOMREPORTS_VIEW.WBS_ID IN (" + sWBS_No + ")";
                                sExpGrid1 = sExpGrid1 + " WHERE (WRHD.STATUS=0 or WRHT.STATUS=0 or WRHT.SEQUENCE is not null ) and  (WRD.STAGE_NAME IN (" + sVendor_Doc + ") or WRD_T.STAGE_NAME IN (" + sVendor_Doc + ")) and DOCUMENT_ALL_REV.WBS_ID IN (" + sWBS_No + ")";
                            }
                            else
                            {
                                
                                sSql = sSql + " WHERE (CUSTOMREPORTS_VIEW.WF_TEAM_ID IS NOT NULL ) AND ( WRHD.STATUS=0 or WRHT.STATUS=0  ) and CUSTOMREPORTS_VIEW.WBS_ID IN (" + sWBS_No + ")";
                                sExpGrid1 = sExpGrid1 + " WHERE (WRHD.STATUS=0 or WRHT.STATUS=0 or WRHT.SEQUENCE is not null ) and DOCUMENT_ALL_REV.WBS_ID IN (" + sWBS_No + ")";
                            }
                        }
                        else
                        {
                            // Without workflow details, only the WBS list restricts the main and
                            // all-revisions queries at this point.
                            sSql = sSql + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + sWBS_No + ")";
                            sExpGrid1 = sExpGrid1 + " WHERE DOCUMENT_ALL_REV.WBS_ID IN (" + sWBS_No + ")";

                        }
                        // The ID queries and the expediting queries get the WBS filter whatever
                        // the workflow setting.
                        sSql1 = sSql1 + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + sWBS_No + ")";
                        sSql2 = sSql2 + " WHERE CUSTOMREPORTS_VIEW.WBS_ID IN (" + sWBS_No + ")";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.WBS_ID IN (" + sWBS_No + ")";
                        sQueryOldRevision = sQueryOldRevision + " AND EXPEDITING_VIEW_ALL.WBS_ID IN (" + sWBS_No + ")";
                    }
                     // The IDOC_ID list goes into every query except the old-revision one.
                     if (!strRSRCResponisbleBy.Equals("NULL") && !strRSRCResponisbleBy.Equals(string.Empty))
                     {
                         sSql = sSql + " AND CUSTOMREPORTS_VIEW.IDOC_ID IN (" + strRSRCResponisbleBy + ")";
                         sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.IDOC_ID IN (" + strRSRCResponisbleBy + ")";
                         sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.IDOC_ID IN (" + strRSRCResponisbleBy + ")";
                         sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.IDOC_ID IN (" + strRSRCResponisbleBy + ")";
                         sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.IDOC_ID IN (" + strRSRCResponisbleBy + ")";
                     }
                     // The custom condition is added exactly as GetSearchString produced it, with
                     // no connector added here, and only to the main and all-revisions queries.
                     if (!sCustomCondition.Equals(string.Empty))
                     {
                         sSql += sCustomCondition;
                         sExpGrid1 += sCustomCondition;
                     }
                     // Receipt-date bounds apply to the main, all-revisions and expediting
                     // queries. Only a start date gives >=, only a finish date gives <=, and both
                     // give an inclusive BETWEEN.
                     if (!sForcastStartdate.Trim().Equals("") || !sForcastFinishedate.Trim().Equals(""))
                     {
                         if (!sForcastStartdate.Trim().Equals("") && sForcastFinishedate.Trim().Equals(""))
                         {
                             sSql = sSql + " AND CUSTOMREPORTS_VIEW.EXT_AGENCY_TRN_RCPT_DATE >= N'" + Convert.ToDateTime(sForcastStartdate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                             sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.EXT_AGENCY_TRN_RCPT_DATE >= N'" + Convert.ToDateTime(sForcastStartdate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                             sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.EXT_AGENCY_TRN_RCPT_DATE >= N'" + Convert.ToDateTime(sForcastStartdate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                         }
                         else if (sForcastStartdate.Trim().Equals("") && !sForcastFinishedate.Trim().Equals(""))
                         {
                             sSql = sSql + " AND CUSTOMREPORTS_VIEW.EXT_AGENCY_TRN_RCPT_DATE <=  N'" + Convert.ToDateTime(sForcastFinishedate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                             sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.EXT_AGENCY_TRN_RCPT_DATE <= N'" + Convert.ToDateTime(sForcastFinishedate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                             sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.EXT_AGENCY_TRN_RCPT_DATE <= N'" + Convert.ToDateTime(sForcastFinishedate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                         }
                         else if (!sForcastStartdate.Trim().Equals("") && !sForcastFinishedate.Trim().Equals(""))
                         {
                             sSql = sSql + " AND CUSTOMREPORTS_VIEW.EXT_AGENCY_TRN_RCPT_DATE between  N'" + Convert.ToDateTime(sForcastStartdate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' and  N'" + Convert.ToDateTime(sForcastFinishedate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                             sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.EXT_AGENCY_TRN_RCPT_DATE between  N'" + Convert.ToDateTime(sForcastStartdate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' and  N'" + Convert.ToDateTime(sForcastFinishedate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                             sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.EXT_AGENCY_TRN_RCPT_DATE between  N'" + Convert.ToDateTime(sForcastStartdate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' and  N'" + Convert.ToDateTime(sForcastFinishedate).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' ";
                         }
                     }
                     // The TASK_ID list from parameter 35 goes into every query except the
                     // old-revision one.
                     if (!sTaskID.Equals("NULL") && !sTaskID.Equals(string.Empty))
                     {
                         sSql = sSql + " AND CUSTOMREPORTS_VIEW.TASK_ID IN (" + sTaskID + ")";
                         sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.TASK_ID IN (" + sTaskID + ")";
                         sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW. TASK_ID  IN (" + sTaskID + ")";
                         sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW. TASK_ID IN (" + sTaskID + ")";
                         sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.TASK_ID IN (" + sTaskID + ")";
                     }
                     //Responsible by Filter
                     if (WFDetails && !sLoginName.Equals("NULL") && !sLoginName.Equals(string.Empty))
                     {
                         // Only the main query gets this filter, because UMD and UMT are joined
                         // only in the workflow-detail shape.
                         sSql = sSql + " and (UMD.LOGIN_NAME in(" + sLoginName + ") OR UMT.LOGIN_NAME in(" + sLoginName + "))";
                     }
                    // Origin codes filter DOC_ORGIN_CODE. The customer document literal is added
                    // only inside this branch, so it has no effect without an origin-code list.
                    if (!sIs_Exportable.Equals("NULL") && !sIs_Exportable.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + sIs_Exportable + ")";
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.DOC_ORGIN_CODE IN (" + sIs_Exportable + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + sIs_Exportable + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.DOC_ORGIN_CODE IN (" + sIs_Exportable + ")";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.DOC_ORGIN_CODE IN (" + sIs_Exportable + ")";
                        if (!sCustomer_Doc.Equals("NULL") && !sCustomer_Doc.Equals(string.Empty))
                        {
                            sSql = sSql + " AND CUSTOMREPORTS_VIEW.ORGIN_NAME_CODE IN (" + sCustomer_Doc + ")";
                            sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.ORGIN_NAME_CODE IN (" + sCustomer_Doc + ")";
                            sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.ORGIN_NAME_CODE IN (" + sCustomer_Doc + ")";
                            sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.ORGIN_NAME_CODE IN (" + sCustomer_Doc + ")";
                            sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.ORGIN_NAME_CODE IN (" + sCustomer_Doc + ")";
                        }
                    }
                    // Process keys filter GENO_KEY_TASK in all five queries.
                    if (!sProcess.Equals("NULL") && !sProcess.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + sProcess + ")";
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.GENO_KEY_TASK IN (" + sProcess + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + sProcess + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_TASK IN (" + sProcess + ")";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.GENO_KEY_TASK IN (" + sProcess + ")";
                    }
                    // Document genealogy keys filter GENO_KEY_DOC in all five queries.
                    if (!sGeno_Key_Doc.Equals("NULL") && !sGeno_Key_Doc.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + sGeno_Key_Doc + ")";
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.GENO_KEY_DOC IN (" + sGeno_Key_Doc + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + sGeno_Key_Doc + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.GENO_KEY_DOC IN (" + sGeno_Key_Doc + ")";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.GENO_KEY_DOC IN (" + sGeno_Key_Doc + ")";
                    }
                    // Approval requirement codes filter APR_REQ_CODE_DOC.
                    if (!sApr_Req_Code.Equals("NULL") && !sApr_Req_Code.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + sApr_Req_Code + ") ";
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.APR_REQ_CODE_DOC IN (" + sApr_Req_Code + ") ";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + sApr_Req_Code + ") ";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.APR_REQ_CODE_DOC IN (" + sApr_Req_Code + ") ";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.APR_REQ_CODE_DOC IN (" + sApr_Req_Code + ") ";
                    }
                    // Parameter 24 filters APP_STAT_CODE.
                    if (!stat.Equals("NULL") && !stat.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + stat + ") ";
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.APP_STAT_CODE IN (" + stat + ") ";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + stat + ") ";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IN (" + stat + ") ";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.APP_STAT_CODE IN (" + stat + ") ";
                    }
                    if (!sOrd_Sys_Id.Equals("NULL") && !sOrd_Sys_Id.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.ORD_SYS_ID IN (" + sOrd_Sys_Id + ")";
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.ORD_SYS_ID IN (" + sOrd_Sys_Id + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.ORD_SYS_ID IN (" + sOrd_Sys_Id + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.ORD_SYS_ID IN (" + sOrd_Sys_Id + ")";
                        // The expediting view is filtered on STRUCTURE_ID with the same id list.
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND  ExpeditingView.STRUCTURE_ID IN (" + sOrd_Sys_Id + ")";
                    }
                    // Area ids filter ORD_AREA_ID in all five queries.
                    if (!sOrd_Area_Id.Equals("NULL") && !sOrd_Area_Id.Equals(string.Empty))
                    {
                        sSql = sSql + " AND CUSTOMREPORTS_VIEW.ORD_AREA_ID IN (" + sOrd_Area_Id + ")";
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.ORD_AREA_ID IN (" + sOrd_Area_Id + ")";
                        sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.ORD_AREA_ID IN (" + sOrd_Area_Id + ")";
                        sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.ORD_AREA_ID IN (" + sOrd_Area_Id + ")";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND  ExpeditingView.ORD_AREA_ID IN (" + sOrd_Area_Id + ")";
                    }
                     // Parameter 18 filters the STATUS column.
                     if (!sApp_Stat_Code.Equals("NULL") && !sApp_Stat_Code.Equals(string.Empty))
                     {
                         sSql = sSql + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + sApp_Stat_Code + ") ";
                         sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.STATUS IN (" + sApp_Stat_Code + ") ";
                         sSql1 = sSql1 + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + sApp_Stat_Code + ") ";
                         sSql2 = sSql2 + " AND CUSTOMREPORTS_VIEW.STATUS IN (" + sApp_Stat_Code + ") ";
                         sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.STATUS IN (" + sApp_Stat_Code + ") ";
                     }
                     //Customer Sch  

                    if (!sCustSch.Equals("NULL") && !sCustSch.Equals(string.Empty))
                    {
                        // "Yes" keeps customer-schedule rows and "No" keeps the rest. Any other
                        // text adds nothing.
                        if (sCustSch == "Yes")
                        {
                            sSql +=" AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1 ";
                            sExpGrid1 +=" AND DOCUMENT_ALL_REV.IS_CUST_SCH = 1 ";
                            sSql1 = sSql1 +" AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1  ";
                            sSql2 = sSql2 +" AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1 ";
                            sExpeditingViewQuery += " AND ExpeditingView.IS_CUST_SCH = 1";
                        }
                        else if (sCustSch == "No")
                        {
                            sSql +=" AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 0 ";
                            sExpGrid1 +=" AND DOCUMENT_ALL_REV.IS_CUST_SCH = 0 ";
                            sSql1 = sSql1 +" AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 0  ";
                            sSql2 = sSql2 +" AND CUSTOMREPORTS_VIEW.IS_CUST_SCH = 0 ";
                            sExpeditingViewQuery += " AND ExpeditingView.IS_CUST_SCH = 0 ";
                        }
                    }
                    // Forecast bounds: only a start date gives FORECAST_START_DATE >=, only a
                    // finish date gives FORECAST_FINISH_DATE <=, and both give both comparisons.
                    if (!strProject.Equals("NULL") && !strProject.Equals(string.Empty) && (strnd.Equals("NULL") || strnd.Equals(string.Empty)))
                    {
                        sSql = sSql + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpGrid1 = sExpGrid1 + "AND DOCUMENT_ALL_REV.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpeditingViewQuery = sExpeditingViewQuery + "AND ExpeditingView.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    else if (!strnd.Equals("NULL") && !strnd.Equals(string.Empty) && (strProject.Equals("NULL") || strProject.Equals(string.Empty)))
                    {
                        // Finish bound alone. The text starts with "AND" with no leading space, so
                        // the fragment before it must end in a space or quote.
                        sSql = sSql + "AND  CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpGrid1 = sExpGrid1 + "AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql1 = sSql1 + "AND  CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql2 = sSql2 + "AND  CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpeditingViewQuery = sExpeditingViewQuery + "AND  ExpeditingView.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    else if (!strProject.Equals("NULL") && !strProject.Equals(string.Empty) && !strnd.Equals("NULL") && !strnd.Equals(string.Empty))
                    {
                        // Both bounds together, with the same formatting as the single-bound
                        // cases.
                        sSql = sSql + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpGrid1 = sExpGrid1 + "AND DOCUMENT_ALL_REV.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                        sExpeditingViewQuery = sExpeditingViewQuery + "AND ExpeditingView.FORECAST_START_DATE >= N'" + Convert.ToDateTime(strProject).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'AND ExpeditingView.FORECAST_FINISH_DATE <= N'" + Convert.ToDateTime(strnd).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                     //  REleased ON
                    if (!sFrom_Date.Equals("NULL") && !sFrom_Date.Equals(string.Empty) && !sTo_Date.Equals("NULL") && !sTo_Date.Equals(string.Empty))
                    {
                        // Both released-on dates must be present. A single bound adds nothing, and
                        // a start after the end throws a message looked up by oTools.GetMessage.
                        if (Convert.ToDateTime(sFrom_Date) <= Convert.ToDateTime(sTo_Date))
                        {
                            sSql = sSql + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + sFrom_Date + "'AND N'" + sTo_Date + "'";
                            sExpGrid1 = sExpGrid1 + "AND DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN N'" + sFrom_Date + "'AND N'" + sTo_Date + "'";
                            sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + sFrom_Date + "'AND N'" + sTo_Date + "'";
                            sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN N'" + sFrom_Date + "'AND N'" + sTo_Date + "'";
                            sExpeditingViewQuery = sExpeditingViewQuery + "AND ExpeditingView.RELEASED_ON_DOC BETWEEN N'" + sFrom_Date + "'AND N'" + sTo_Date + "'";
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage("Released On : From Date must be less than Released On : To Date", 210007, false));
                        }
                    }
                    if (!sFrom_Date1.Equals("NULL") && !sFrom_Date1.Equals(string.Empty) && !sTo_Date1.Equals("NULL") && !sTo_Date1.Equals(string.Empty))
                    {
                        // The received-back range follows the same rules as the released-on range.
                        if (Convert.ToDateTime(sFrom_Date1) <= Convert.ToDateTime(sTo_Date1))
                        {
                            sSql = sSql + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + sFrom_Date1 + "'AND N'" + sTo_Date1 + "'";
                            sExpGrid1 = sExpGrid1 + "AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC BETWEEN N'" + sFrom_Date1 + "'AND N'" + sTo_Date1 + "'";
                            sSql1 = sSql1 + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + sFrom_Date1 + "'AND N'" + sTo_Date1 + "'";
                            sSql2 = sSql2 + "AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC BETWEEN N'" + sFrom_Date1 + "'AND N'" + sTo_Date1 + "'";
                            sExpeditingViewQuery = sExpeditingViewQuery + "AND ExpeditingView.RECIVE_BACK_ON_DOC BETWEEN N'" + sFrom_Date1 + "'AND N'" + sTo_Date1 + "'";
                        }
                        else
                        {
                            throw new Exception(oTools.GetMessage(" Received Back : From Date must be less than Received Back : To Date", 210007, false));
                        }
                    }

                    //isInCustomerSch,Pending Customer Approvals,RePending Confirmation, old Document Pending
                    sisCustSch = string.Empty;
                    // All three buffers start empty. This discards the forecast-finish date strnd
                    // held until now.
                    str = string.Empty;
                    strnd = string.Empty;
                    // str opens "ExpeditingView.idoc_id in (select idoc_id from customreports_view
                    // where" and leaves it open. The closing parenthesis is added when str is
                    // applied.
                    if (CustomerSch == true)
                    {
                        strnd = " (DOCUMENT_ALL_REV.IS_CUST_SCH = 1 AND DOCUMENT_ALL_REV.STATUS = 2 AND DOCUMENT_ALL_REV.APP_STAT_CODE IS NULL) ";
                        sisCustSch = " (CUSTOMREPORTS_VIEW.IS_CUST_SCH = 1 AND CUSTOMREPORTS_VIEW.STATUS = 2 AND CUSTOMREPORTS_VIEW.APP_STAT_CODE IS NULL) ";
                        str = " IS_CUST_SCH = 1 AND STATUS = 2 AND APP_STAT_CODE IS NULL ";
                        // Whichever selected condition comes first opens the subquery. Later
                        // conditions join it with OR inside the same subquery.
                        str = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + str;
                    }
                    // Pending customer approval: the document is issued (DOC_STATUS 1) and not
                    // received back. The view and all-revisions forms also require transmittal
                    // category 2.
                    if (PendCustApp == true)
                    {
                        if (strnd != string.Empty)
                            strnd += " OR (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NULL AND DOCUMENT_ALL_REV.TRANS_CATEGORY=2)";
                        else
                            strnd = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND DOCUMENT_ALL_REV.RECIVE_BACK_ON_DOC IS NULL AND DOCUMENT_ALL_REV.TRANS_CATEGORY=2)";
                        if (sisCustSch != string.Empty)
                            sisCustSch += " OR (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NULL AND CUSTOMREPORTS_VIEW.TRANS_CATEGORY=2)";
                        else
                            sisCustSch = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC IS NULL AND CUSTOMREPORTS_VIEW.TRANS_CATEGORY=2)";
                        if (str != string.Empty)
                            str += " OR (DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL)";
                        else
                        {
                            str = " DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL";
                            str = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + str;
                        }
                    }
                    // Pending resubmission: internal revision above 0, DOC_STATUS 0, and the
                    // document appears on a transmittal whose category is above 1.
                    if (DocPendingForReSub == true)
                    {
                        if (strnd != string.Empty)
                            strnd += " OR (DOCUMENT_ALL_REV.INT_REV_NO > 0 AND DOCUMENT_ALL_REV.DOC_STATUS = 0 AND DOCUMENT_ALL_REV.IDOC_ID IN " +
                                                "(SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  ) )";
                        else
                            strnd = " (DOCUMENT_ALL_REV.INT_REV_NO > 0 AND DOCUMENT_ALL_REV.DOC_STATUS = 0 AND " +
                                            " DOCUMENT_ALL_REV.IDOC_ID IN " +
                                        " (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  ) )";
                        if (sisCustSch != string.Empty)
                            sisCustSch += " OR (CUSTOMREPORTS_VIEW.INT_REV_NO > 0 AND CUSTOMREPORTS_VIEW.DOC_STATUS = 0  AND CUSTOMREPORTS_VIEW.IDOC_ID IN " +
                                            " (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1 ))";
                        else
                            sisCustSch = " (CUSTOMREPORTS_VIEW.INT_REV_NO > 0 AND CUSTOMREPORTS_VIEW.DOC_STATUS = 0 AND " +
                                            "CUSTOMREPORTS_VIEW.IDOC_ID IN " +
                                    " (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1 ) )";
                        if (str != string.Empty)
                            str += " OR (INT_REV_NO > 0 AND DOC_STATUS = 0 AND " +
                                " IDOC_ID IN " +
                            " (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN  TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  ))";
                        else
                        {
                            str = " INT_REV_NO > 0 AND DOC_STATUS = 0 AND " +
                        " DI.IDOC_ID IN " +
                        " (SELECT IDOC_ID FROM TRANS_DOC_DET TDD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TDD.TRANS_ID=TM.TRANS_ID WHERE TM.TRANS_CATEGORY >1  )";
                            str = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + str;
                        }
                    }
                    // Ageing conditions are joined with AND, not OR. They narrow the pending
                    // conditions to issued documents not received back, within the release-date
                    // bound from entries 10 and 12.
                    if (AgeingDays == true)
                    {
                        if (!(sFrom_Date0.Equals("NULL") || sFrom_Date0.Equals(string.Empty) || !sTo_Date0.Equals("NULL")) || sTo_Date0.Equals(string.Empty))
                        {
                            if (strnd != string.Empty)
                                strnd = strnd + " AND (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC >=  N'" + sFrom_Date0 + "') )";
                            else
                                strnd = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC >=  N'" + sFrom_Date0 + "') )";
                            if (sisCustSch != string.Empty)
                                sisCustSch = sisCustSch + " AND (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC >=  N'" + sFrom_Date0 + "') )";
                            else
                                sisCustSch = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC >=  N'" + sFrom_Date0 + "') )";
                            if (str != string.Empty)
                                str = str + " AND (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC >=  N'" + sFrom_Date0 + "') )";
                            else
                            {
                                str = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC >=  N'" + sFrom_Date0 + "') ";
                                str = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + str;
                            }
                        }
                        else if (sFrom_Date0.Equals("NULL") || sFrom_Date0.Equals(string.Empty) && !sTo_Date0.Equals("NULL") && !sTo_Date0.Equals(string.Empty))
                        {
                            if (strnd != string.Empty)
                                strnd = strnd + " AND (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC <=  N'" + sTo_Date0 + "') )";
                            else
                                strnd = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC <=  N'" + sTo_Date0 + "') )";
                            if (sisCustSch != string.Empty)
                                sisCustSch = sisCustSch + " AND (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC <=  N'" + sTo_Date0 + "') )";
                            else
                                sisCustSch = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC <=  N'" + sTo_Date0 + "') )";
                            if (str != string.Empty)
                                str = str + " AND (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC <=  N'" + sTo_Date0 + "') )";
                            else
                            {
                                str = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC <=  N'" + sTo_Date0 + "')";
                                str = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + str;
                            }
                        }
                        else if (!sFrom_Date0.Equals("NULL") && !sFrom_Date0.Equals(string.Empty) && !sTo_Date0.Equals("NULL") && !sTo_Date0.Equals(string.Empty))
                        {
                            // With both ageing dates present, a start after the end throws.
                            // Otherwise both bounds are used with BETWEEN.
                            if (Convert.ToDateTime(sFrom_Date0) <= Convert.ToDateTime(sTo_Date0))
                            {
                                if (strnd != string.Empty)
                                    strnd = strnd + " AND (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + sFrom_Date0 + "' AND  N'" + sTo_Date0 + "') )";
                                else
                                    strnd = " (DOCUMENT_ALL_REV.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (DOCUMENT_ALL_REV.RELEASED_ON_DOC BETWEEN  N'" + sFrom_Date0 + "' AND  N'" + sTo_Date0 + "') )";
                                if (sisCustSch != string.Empty)
                                    sisCustSch = sisCustSch + " AND (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + sFrom_Date0 + "' AND  N'" + sTo_Date0 + "') )";
                                else
                                    sisCustSch = " (CUSTOMREPORTS_VIEW.DOC_STATUS = 1 AND RECIVE_BACK_ON_DOC IS NULL  AND (CUSTOMREPORTS_VIEW.RELEASED_ON_DOC BETWEEN  N'" + sFrom_Date0 + "' AND  N'" + sTo_Date0 + "') )";
                                if (str != string.Empty)
                                    str = str + " AND (DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + sFrom_Date0 + "' AND  N'" + sTo_Date0 + "') )";
                                else
                                {
                                    str = " DOC_STATUS = 1  AND RECIVE_BACK_ON_DOC IS NULL AND (RELEASED_ON_DOC BETWEEN  N'" + sFrom_Date0 + "' AND  N'" + sTo_Date0 + "')";
                                    str = " ExpeditingView.idoc_id in (select idoc_id from customreports_view where" + str;
                                }
                            }
                            else
                            {
                                throw new Exception(oTools.GetMessage(" Ageing Days Form Date must be less than Ageing Days To Date", 210007, false));
                            }
                        }
                    }
                    // The all-revisions condition applies only when one of the two all-revision
                    // flags is set. It is wrapped in parentheses so its ORs stay grouped after the
                    // AND.
                    if (ShowAllRev == true)
                    {
                        if (strnd != string.Empty)
                        {
                            strnd = "(" + strnd + ")";
                            sExpGrid1 = sExpGrid1 + " AND " + strnd;
                        }
                    }
                    if (ShowAllPrevTransRevisions == true)
                    {
                        if (strnd != string.Empty)
                        {
                            strnd = "(" + strnd + ")";
                            sExpGrid1 = sExpGrid1 + " AND " + strnd;
                        }
                    }
                    // The view form goes into the main and both ID queries, wrapped so its ORs
                    // cannot escape the earlier ANDs.
                    if (sisCustSch != string.Empty)
                    {
                        sisCustSch = "(" + sisCustSch + ")";
                        sSql = sSql + " AND " + sisCustSch;
                        sSql1 = sSql1 + " AND " + sisCustSch;
                        sSql2 = sSql2 + " AND " + sisCustSch;
                    }

                    if (str != string.Empty)
                    {
                        // The second closing parenthesis closes the subquery. For example
                        // "ExpeditingView.idoc_id in (select idoc_id from customreports_view where
                        // IS_CUST_SCH = 1 ..." becomes "(ExpeditingView.idoc_id in (select ...
                        // where ...))".
                        str = "(" + str + "))";
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND " + str;
                    }
                    strProject1 = "";
                    // The current date comes from oTools.GetDate as text and is reformatted like
                    // the other date literals. The delay clause compares against it.
                    oTools.GetDate(ref strProject1, ref sErr);
                    strProject1 = Convert.ToDateTime(strProject1).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"));
                    
                    if (IsDelayed)
                    {
                        // A row counts as delayed in three cases: status 0 with a forecast start
                        // before today; status 4 with a forecast finish before its actual finish;
                        // or any other status with a forecast finish before today. For example,
                        // status 2 with a forecast finish of yesterday is delayed.
                        sDelay = "AND (((CUSTOMREPORTS_VIEW.STATUS  = 0 AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE IS NOT NULL AND CUSTOMREPORTS_VIEW.FORECAST_START_DATE < N'" + strProject1 + "' )" +
                                "OR (CUSTOMREPORTS_VIEW.STATUS =  4 AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE < CUSTOMREPORTS_VIEW. ACT_FINISH_DATE)" +
                                "OR (CUSTOMREPORTS_VIEW.STATUS <>  4 AND CUSTOMREPORTS_VIEW.FORECAST_FINISH_DATE < N'" + strProject1 + "')))";
                        sSql = sSql + sDelay;
                        sExpGrid1 = sExpGrid1 + "AND (((DOCUMENT_ALL_REV.STATUS  = 0 AND DOCUMENT_ALL_REV.FORECAST_START_DATE IS NOT NULL AND DOCUMENT_ALL_REV.FORECAST_START_DATE < N'" + strProject1 + "' )" +
                                "OR (DOCUMENT_ALL_REV.STATUS =  4 AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE <DOCUMENT_ALL_REV. ACT_FINISH_DATE)" +
                                "OR (DOCUMENT_ALL_REV.STATUS <>  4 AND DOCUMENT_ALL_REV.FORECAST_FINISH_DATE < N'" + strProject1 + "')))";
                        sSql1 = sSql1 + sDelay;
                        sSql2 = sSql2 + sDelay;
                        sExpeditingViewQuery = sExpeditingViewQuery + "AND (((ExpeditingView.STATUS  = 0 AND ExpeditingView.FORECAST_START_DATE IS NOT NULL AND ExpeditingView.FORECAST_START_DATE < N'" + strProject1 + "' )" +
                                "OR (ExpeditingView.STATUS =  4 AND ExpeditingView.FORECAST_FINISH_DATE < ExpeditingView. ACT_FINISH_DATE)" +
                                "OR (ExpeditingView.STATUS <>  4 AND ExpeditingView.FORECAST_FINISH_DATE < N'" + strProject1 + "')))";
                    }
                    // "-1" keeps LINK_TYPE 0 or NULL. "0" keeps only 0 in the main and ID queries,
                    // but its all-revisions and expediting clauses match the "-1" ones.
                    if (sCriteria.Equals("-1"))
                    { 
                        sLinkType = " AND (CUSTOMREPORTS_VIEW.LINK_TYPE=0 OR CUSTOMREPORTS_VIEW.LINK_TYPE IS NULL)   ";
                        sSql = sSql + sLinkType;
                        sExpGrid1 = sExpGrid1 + " AND (DOCUMENT_ALL_REV.LINK_TYPE=0 OR DOCUMENT_ALL_REV.LINK_TYPE IS NULL AND DOCUMENT_ALL_REV.DOC_NO_TSK IS NOT NULL)  ";
                        sSql1 = sSql1 + sLinkType;
                        sSql2 = sSql2 + sLinkType;
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND (ExpeditingView.LINK_TYPE=0 OR ExpeditingView.LINK_TYPE IS NULL ) ";
                    }
                    if (sCriteria.Equals("0"))
                    {
                        sLinkType = " AND (CUSTOMREPORTS_VIEW.LINK_TYPE=0)   ";
                        sSql = sSql + sLinkType;
                        sExpGrid1 = sExpGrid1 + " AND (DOCUMENT_ALL_REV.LINK_TYPE=0 OR DOCUMENT_ALL_REV.LINK_TYPE IS NULL AND DOCUMENT_ALL_REV.DOC_NO_TSK IS NOT NULL)  ";
                        sSql1 = sSql1 + sLinkType;
                        sSql2 = sSql2 + sLinkType;
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND (ExpeditingView.LINK_TYPE=0 OR ExpeditingView.LINK_TYPE IS NULL ) ";
                    }
                    // "1" keeps only rows whose LINK_TYPE is 1 in all five queries.
                    if (sCriteria.Equals("1"))
                    {
                        sDocinTask = " AND CUSTOMREPORTS_VIEW.LINK_TYPE=1";
                        sSql = sSql + sDocinTask;
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.LINK_TYPE=1";
                        sSql1 = sSql1 + sDocinTask;
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.LINK_TYPE=1";
                        sSql2 = sSql2 + sDocinTask;
                    }
                    // "2" means no link-type filter. The null-coalescing assignments leave
                    // non-null strings as they are.
                    if (sCriteria.Equals("2"))
                    {
                        sSql = sSql ?? "";
                        sExpGrid1 = sExpGrid1 ?? "";
                        sSql1 = sSql1 ?? "";
                        sExpeditingViewQuery = sExpeditingViewQuery ?? "";
                        sSql2 = sSql2 ?? "";
                    }


                    string sDocumentTask = string.Empty;
                    // Parameter 19 "1" and "0" restrict IS_DOCUMENTTASK. "2" leaves the queries as
                    // they are.
                    if (sProject1.Equals("1"))
                    {
                        sDocumentTask = " AND CUSTOMREPORTS_VIEW.IS_DOCUMENTTASK = 1 ";
                        sSql = sSql + sDocumentTask;
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.IS_DOCUMENTTASK = 1 ";
                        sSql1 = sSql1 + sDocumentTask;
                        sSql2 = sSql2 + sDocumentTask;
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.IS_DOCUMENTTASK = 1 ";
                    }
                    if (sProject1.Equals("0"))
                    {
                        sDocumentTask = " AND CUSTOMREPORTS_VIEW.IS_DOCUMENTTASK = 0 ";
                        sSql = sSql + sDocumentTask;
                        sExpGrid1 = sExpGrid1 + " AND DOCUMENT_ALL_REV.IS_DOCUMENTTASK = 0 ";
                        sSql1 = sSql1 + sDocumentTask;
                        sSql2 = sSql2 + sDocumentTask;
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.IS_DOCUMENTTASK = 0 ";
                    }
                    if (sProject1.Equals("2"))
                    {
                        sSql = sSql ?? "";
                        sExpGrid1 = sExpGrid1 ?? "";
                        sSql1 = sSql1 ?? "";
                        sExpeditingViewQuery = sExpeditingViewQuery ?? "";
                        sSql2 = sSql2 ?? "";
                    }
                    

                    // The planning flag wraps the finished main query as a derived table. The
                    // fragment opens with ")A WHERE", which closes the "SELECT A.* FROM (" placed
                    // in front of it.
                    if (chkDocNDBS == true)
                    {
                        if (!sSql.Equals(string.Empty))
                        {
                            // Keeps stage type 3 rows of tasks whose stage 2 planning row finished
                            // before its forecast. The IN subquery is left open so a checklist
                            // predicate can join it.
                            strApscode = ")A WHERE A.STAGE_TYPE=3 AND TASK_ID IN " +
                                                    " (SELECT TASK_ID FROM vPlanningTemplate WHERE STAGE_TYPE=2 AND ACT_FINISH_DATE<FORECAST_FINISH_DATE ";
                        }
                    }

                    // With both the planning flag and a checklist, the predicate goes inside the
                    // planning subquery, and ")" closes the IN.
                    if (!sCheckListID.Equals(string.Empty) && !strApscode.Equals(string.Empty))
                    {
                        strApscode = strApscode + " AND " + sCheckListID + ")";
                        // For example, the result reads "SELECT A.* FROM ( SELECT DISTINCT ... )A
                        // WHERE A.STAGE_TYPE=3 AND TASK_ID IN (SELECT TASK_ID FROM
                        // vPlanningTemplate WHERE ... AND <checklist>)".
                        sSql = "SELECT A.* FROM (" + sSql + strApscode;
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.TASK_ID IN" +
                                   "(SELECT TASK_ID FROM vPlanningTemplate WHERE " +
                                   " STAGE_TYPE=2 AND ACT_FINISH_DATE < FORECAST_FINISH_DATE" +
                                   " AND " + sCheckListID + " ) ";
                    }
                    else if (strApscode.Equals(string.Empty) && !sCheckListID.Equals(string.Empty))
                    {
                        // A checklist alone is added to the main query directly. The expediting
                        // query gets it through a vPlanningTemplate task subquery.
                        sSql = sSql + " AND " + sCheckListID;
                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.TASK_ID IN" +
                                  "(SELECT TASK_ID FROM vPlanningTemplate WHERE " + sCheckListID + ")";
                    }
                    else if (!strApscode.Equals(string.Empty) && sCheckListID.Equals(string.Empty))
                    {
                        // The planning flag alone closes the IN subquery with ")" and adds no
                        // checklist predicate.
                        sSql = " SELECT A.* FROM (" + sSql + strApscode + ")";

                        sExpeditingViewQuery = sExpeditingViewQuery + " AND ExpeditingView.TASK_ID IN" +
                                  "(SELECT TASK_ID FROM vPlanningTemplate WHERE STAGE_TYPE=2 AND ACT_FINISH_DATE<FORECAST_FINISH_DATE ) ";
                    }
                   
                    // Results take precedence in this order: all revisions, previous-transmittal
                    // revisions, old revisions, then the main query. Both all-revision flags
                    // return the DOCUMENT_ALL_REV query ordered by SLNO.
                    if (ShowAllRev == true)
                    {
                       
                        rsSql = rsSql + sExpGrid1 + "ORDER BY SLNO";
                        iRetVal = 1;
                        return iRetVal;
                    }
                    if (ShowAllPrevTransRevisions == true)
                    {
                        
                        rsSql = rsSql + sExpGrid1 + "ORDER BY SLNO";
                        iRetVal = 1;
                        return iRetVal;
                    }
                    // The expediting query becomes the result. Clearing sSql1 and sSql2 gives the
                    // caller empty ID queries on this path.
                    if (ShowOldRevision == true)
                    {
                        sSql1 = "";
                        sSql2 = "";
                        rsSql = rsSql + sExpeditingViewQuery;
                        iRetVal = 1;
                        return iRetVal;
                    }
                    // Cleared so that the default result holds only the main query.
                    sExpeditingViewQuery = "";
                    // A wrapped query exposes its columns under A, so the ORDER BY must name
                    // A.SLNO instead of CUSTOMREPORTS_VIEW.SLNO. The "A.*" text marks the wrapped
                    // form.
                    if (!sSql.Contains("A.*"))
                       rsSql = rsSql + sSql + sExpeditingViewQuery + "ORDER BY CUSTOMREPORTS_VIEW.SLNO";
                    else
                       rsSql = rsSql + sSql + sExpeditingViewQuery + "ORDER BY A.SLNO";
                    iRetVal = 1;
                }
            }
            catch (Exception Ex)
            {
                // The user sees the message in a warning box titled with oTools.ApplicationName.
                // The caller gets -1 and the same text in sErr, including the project and
                // date-range messages raised above.
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                iRetVal = -1;
                sErr = Ex.Message;
            }
            // Reached on success, on empty input and after a caught exception. The two handoff
            // routes return earlier.
            return iRetVal;
        }
    }
}
