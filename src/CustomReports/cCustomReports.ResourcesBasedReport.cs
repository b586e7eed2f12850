/*
 * Builds the resources-based custom report from the criteria a user picked. The project list, the
 * user list and an optional sort column are read from the parameter DataSet, turned into SQL text
 * and fetched through oTools.GetData as resource rows plus role rows. With projects chosen, rows
 * are merged per login and order. With only users chosen, each login gets one summary row plus one
 * row per further order. Both paths fill ROLES, trim date strings, stamp the report date on the
 * first row, and go to ShowInGrid or CustomReport.MappingToExecl.
 */
using System;
using System.Data;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Windows.Forms;

namespace Reports.CustomReports
{
	/// <summary>
	/// Class to get the data related to custom report 
	/// </summary>
	public partial class cCustomReports
	{

		#region "Methods"

        /// <summary>
        /// This method is used to get the data related to Resource based reports
        /// </summary>
        /// <param name="oDs">DataSet containing the selected parameters</param>
        /// <param name="iTemplate_ID">Template which selected</param>
        private void ResourcesBasedReport(DataSet oDs, int iTemplate_ID)
        {
            // sProject and sUser hold the raw SELECTED_ID text of parameters 1 and 8 and are
            // pasted straight into IN (...) lists, so the SQL only parses if they already hold
            // comma-separated values in SQL form; an empty string means that criterion was not
            // chosen.
            string sProject = string.Empty;
            string sUser = string.Empty;
            // sTables has two slots: the first carries the main resource query and the second the
            // group-role query, and the code afterwards reads resource rows from oResDs.Tables[0]
            // and role rows from oResDs.Tables[1].
            string[] sTables = new string[2];
            DataSet oResDs = new DataSet();
            // iRslt receives the status returned by oTools.GetData; only 1 is treated as success.
            int iRslt = -1;
            String sSql = string.Empty;
            String sSql1 = string.Empty;
            String sMsg = string.Empty;
            String sMsg1 = string.Empty;
            DataTable dtList = new DataTable();
            Workflow.cWorkFlow oWorkflow = new Workflow.cWorkFlow(ref oTools);
            string[] sTables1 = new string[2];
            DataSet dsStewards = new DataSet();
            // sCurrdate receives the date text returned by oTools.GetDate and later becomes
            // REPORT_AS_ON on the first output row.
            String sCurrdate = string.Empty;
            DataSet oGrpDs = new DataSet();
            // sOrderId lives at method scope and, together with a local login string, remembers
            // the last login and order whose ROLES were filled, so a run of result rows with the
            // same pair triggers only one role lookup.
            string sOrderId = string.Empty;
            string sDisciplinename = string.Empty;
            // sColumn is the sort expression from parameter 120, applied to DataView.Sort near the
            // end of either path; an empty value keeps the current row order.
            string sColumn = string.Empty;
            try
            {
                // Without a parameter table holding at least one row nothing happens at all: no
                // query, no message and no report.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Each parameter row is identified by PARM_ID: 1 gives the project list, 8 the
                    // user list and 120 the sort column. If the same PARM_ID appears twice, the
                    // later non-empty row wins. A SELECTED_ID that is empty or the text "NULL"
                    // leaves the value unchanged.
                    foreach (DataRow oRow in oDs.Tables[0].Rows)
                    {
                        if (oRow["PARM_ID"].ToString() != string.Empty)
                        {
                            // PARM_ID must be a whole number here; any other non-empty text makes
                            // Convert.ToInt32 throw, and the catch block turns that into a warning
                            // box.
                            if (Convert.ToInt32(oRow["PARM_ID"].ToString()) == 1)
                            {
                                if (!oRow["SELECTED_ID"].ToString().Equals("NULL") && oRow["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sProject = oRow["SELECTED_ID"].ToString();
                                }
                            }
                            if (Convert.ToInt32(oRow["PARM_ID"].ToString()) == 8)
                            {
                                if (!oRow["SELECTED_ID"].ToString().Equals("NULL") && oRow["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sUser = oRow["SELECTED_ID"].ToString();
                                }
                            }
                            if (Convert.ToInt32(oRow["PARM_ID"].ToString()) == 120)
                                if (!oRow["SELECTED_ID"].ToString().Equals("NULL") && oRow["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sColumn = oRow["SELECTED_ID"].ToString();
                                    // Single quotes are removed so that a quoted name such as
                                    // 'USER_NAME' becomes USER_NAME before it is used as a
                                    // DataView.Sort expression.
                                    sColumn = sColumn.Replace("'", "");

                                }
                        }
                    }
                    // At least one of project or user must be chosen; otherwise the thrown message
                    // is shown by the catch block and the method ends.
                    if (sProject.Equals(string.Empty) && sUser.Equals(string.Empty))
                    {
                        sMsg = "No parameters are selected. Please select a criteria and then try again.";
                        throw new Exception(sMsg);
                    }
                    // The project path runs whenever a project is chosen, with or without users;
                    // the user path further down runs only when users are chosen without projects.
                    if (!sProject.Equals(string.Empty))
                    {
                        // First query: resources assigned to the chosen orders, with order, user,
                        // the user's own discipline, group and position. The *_DF columns use
                        // CONVERT style 113, text shaped like "dd mon yyyy hh:mi:ss:mmm", trimmed
                        // later. The TS subquery sums logged DURATION values per order and login,
                        // reading the part after the dot as minutes. For "1.30" and "2.45" the
                        // hours add up to 3 and the minutes to 75. That gives 3 + 75/60 = 4 and 75
                        // % 60 = 15, so ACT_DURATION is "4.15".
                        sSql = "*,SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION,OM.START_DATE,CONVERT(VARCHAR,OM.START_DATE,113)as START_DATE_DF, OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113)as END_DATE_DF,UM.USER_NAME,UM.LOGIN_NAME, UM.VALID_FROM,CONVERT(VARCHAR,UM.VALID_FROM,113)as VALID_FROM_DF, UM.VALID_TO,CONVERT(VARCHAR,UM.VALID_TO,113)as VALID_TO_DF,UM.STAFF_CODE, DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC,OM.ORDER_ID, ORS.POSITION_CODE,PP.POSITION_NAME,UM.INITIAL,ORS.BUDGETED_DURATION,TS.ACT_DURATION " +
                               " FROM ORDER_RESOURCES ORS" +
                               " LEFT OUTER JOIN " +
                               " ORDER_MASTER OM ON OM.ORDER_ID= ORS.ORDER_ID" +
                               " LEFT OUTER JOIN " +
                               " USER_MSTR UM ON UM.LOGIN_NAME= ORS.LOGIN_NAME" +
                               " LEFT OUTER JOIN " +
                               " DISCIPLINE_MSTR  DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" +
                               " LEFT OUTER JOIN " +
                               " USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=ORS.LOGIN_NAME" +
                               " LEFT OUTER JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE=UIG.GROUP_CODE" +
                               " LEFT OUTER JOIN PROJECT_POSITION PP ON PP.POSITION_CODE=ORS.POSITION_CODE" +
                               " LEFT OUTER JOIN " +
                               " (SELECT ORDER_ID, LOGIN_NAME, " +
                               " (CONVERT(VARCHAR(20), SUM(CONVERT(INT,PARSENAME(DURATION,2))) + " +
                               " SUM(CONVERT(INT,PARSENAME(DURATION,1)))/60 )+" +
                               " '.'+ CONVERT(VARCHAR(20),SUM(CONVERT(INT,PARSENAME(DURATION,1)))%60)) " +
                               " ACT_DURATION FROM TSHT_TIME_LOGS WHERE ISNULL(DURATION,0) <>0" +
                               " GROUP BY ORDER_ID, LOGIN_NAME )TS ON TS.ORDER_ID = OM.ORDER_ID AND TS.LOGIN_NAME =ORS.LOGIN_NAME "+
                               " WHERE ORS.ORDER_ID in( " + sProject + ")";
                        // Second query returns the same column list so UNION ALL can stack the
                        // two. It takes the discipline from ORDER_RES_DISCIPLINE instead of the
                        // user master. Its inner join to DISCIPLINE_MSTR drops rows whose
                        // discipline code has no match.
                        sSql1 = " SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION,OM.START_DATE,CONVERT(VARCHAR,OM.START_DATE,113)as START_DATE_DF, OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113)as END_DATE_DF,UM.USER_NAME,UM.LOGIN_NAME, UM.VALID_FROM,CONVERT(VARCHAR,UM.VALID_FROM,113)as VALID_FROM_DF, UM.VALID_TO,CONVERT(VARCHAR,UM.VALID_TO,113)as VALID_TO_DF,UM.STAFF_CODE, DM.DISPLN_NAME ,UIG.GROUP_CODE,UGM.GROUP_DESC,OM.ORDER_ID, ORS.POSITION_CODE,PP.POSITION_NAME,UM.INITIAL,ORS.BUDGETED_DURATION,TS.ACT_DURATION " +
                               " FROM ORDER_RES_DISCIPLINE PRS" +
                               " LEFT OUTER JOIN " +
                               " ORDER_RESOURCES ORS on ORS.ORDER_ID= PRS.ORDER_ID" +
                               " INNER JOIN " +
                               " DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=PRS.DISCIPLINE_CODE " +
                               " LEFT OUTER JOIN " +
                               " ORDER_MASTER OM ON OM.ORDER_ID= ORS.ORDER_ID" +
                               " LEFT OUTER JOIN " +
                               " USER_MSTR UM ON UM.LOGIN_NAME= ORS.LOGIN_NAME" +
                               " LEFT OUTER JOIN " +
                               " USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=ORS.LOGIN_NAME" +
                               " LEFT OUTER JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE=UIG.GROUP_CODE" +
                               " LEFT OUTER JOIN PROJECT_POSITION PP ON PP.POSITION_CODE=ORS.POSITION_CODE" +
                               " LEFT OUTER JOIN " +
                               " (SELECT ORDER_ID, LOGIN_NAME, " +
                               " (CONVERT(VARCHAR(20), SUM(CONVERT(INT,PARSENAME(DURATION,2))) + " +

                               " SUM(CONVERT(INT,PARSENAME(DURATION,1)))/60 )+" +
                               " '.'+ CONVERT(VARCHAR(20),SUM(CONVERT(INT,PARSENAME(DURATION,1)))%60)) " +
                               " ACT_DURATION FROM TSHT_TIME_LOGS WHERE ISNULL(DURATION,0) <>0" +
                               " GROUP BY ORDER_ID, LOGIN_NAME )TS ON TS.ORDER_ID = OM.ORDER_ID AND TS.LOGIN_NAME =ORS.LOGIN_NAME " ;
                        if (!sProject.Equals(string.Empty))
                        {
                            // The second query's text ends without a WHERE, so one is added here;
                            // it ties the discipline row to the same login as the resource row and
                            // limits it to the chosen orders.
                            sSql1 = sSql1 + " WHERE PRS.LOGIN_NAME=ORS.LOGIN_NAME and ORS.ORDER_ID in( " + sProject  + ")";
                        }

                        // Both queries already end in a WHERE, so the user list is appended with
                        // AND; only rows whose login is in the user list and whose order is in the
                        // project list remain.
                        if (!sUser.Equals(string.Empty))
                        {
                            sSql = sSql + " AND ORS.LOGIN_NAME IN(" + sUser + ")";
                            sSql1 = sSql1 + " AND ORS.LOGIN_NAME IN (" + sUser + ")";
                        }

                        // UNION ALL keeps duplicates, so the same login and order can come back
                        // from both queries; Step 1 merges them. The ORDER BY applies to the
                        // combined result. The role query in the second slot lists, per order and
                        // login, each group the login belongs to.
                        sTables[0] = sSql + " UNION ALL " + sSql1 + "ORDER by OM.ORDER_ID ";
                        sTables[1] = "*, SELECT DISTINCT UGM.GROUP_DESC, UGM.GROUP_CODE,OG.BUDGETED_DURATION ,OG.ORDER_ID , OG.LOGIN_NAME " +
                                     " FROM   ORDER_RES_GROUP OG" +
                                     " INNER JOIN " +
                                     " USERS_IN_GROUP UIG ON OG.LOGIN_NAME = UIG.LOGIN_NAME " +
                                     " AND" +
                                     " OG.USER_GROUP_ID=UIG.GROUP_CODE" +
                                     " INNER JOIN " +
                                      " USER_GROUP_MSTR UGM ON UIG.GROUP_CODE = UGM.GROUP_CODE " +
                                      " WHERE OG.ORDER_ID in( " + sProject + ")";

                        // A status other than 1 only shows the message; processing goes on with
                        // whatever oResDs holds, and an empty or missing result table then ends in
                        // the "Such data does not exist." exception below.
                        iRslt = oTools.GetData(oTools.Native, sTables, ref oResDs, ref sMsg);
                        if (iRslt != 1)
                        {
                            MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // The date is fetched before any merging, so a failure here aborts the
                        // report before output is built.
                        if (oTools.GetDate(ref sCurrdate, ref sMsg) == -1)
                            throw new Exception(sMsg);

                        #region "Step 1"

                        if (oResDs != null && oResDs.Tables.Count > 0 && oResDs.Tables[0].Rows.Count > 0)
                        {
                            // ROLES is added before the Clone below so that the empty result table
                            // copies this column and can hold the role list filled later.
                            oResDs.Tables[0].Columns.Add(new DataColumn("ROLES", typeof(string)));
                        }

                        DataSet oResultDS = new DataSet();
                        String slogin_name = string.Empty;
                        string sgroup_name = string.Empty;
                        string sgroup_des = string.Empty;
                        string sdispname = string.Empty;
                        string sdispdesc = string.Empty;
                        int i_ORDER_ID = -1;
                        DataRow dRow = null;
                        DataTable dt1 = null;
                        DataTable dtRole = null;
                        DataTable dtDisp = null;

                        if (oResDs != null && oResDs.Tables.Count > 0 && oResDs.Tables[0].Rows.Count > 0)
                        {

                            // Clone copies only the schema, so oResultDS starts empty and receives
                            // imported rows, one per login and order.
                            oResultDS = oResDs.Clone();
                            // Sorting by LOGIN_NAME and copying to a separate table gives a fixed
                            // loop source; the RowFilter later set on the same view does not
                            // change the rows being walked.
                            oResDs.Tables[0].DefaultView.Sort = "LOGIN_NAME";
                            DataTable dtSublogin_name = oResDs.Tables[0].DefaultView.ToTable();
                            foreach (DataRow oSubRow in dtSublogin_name.Rows)
                            {
                                // A change of login starts a new output row. For logins L1, L1, L2
                                // the first L1 row and the L2 row are imported here; the second L1
                                // row goes to the else branch and is imported only if its ORDER_ID
                                // differs from the last order handled.
                                if (slogin_name != oSubRow["LOGIN_NAME"].ToString())
                                {

                                    slogin_name = oSubRow["LOGIN_NAME"].ToString();
                                    oResultDS.Tables[0].ImportRow(oSubRow);
                                    // The filter narrows the source rows to this login and order,
                                    // so the group and discipline lists describe just that pair;
                                    // the login passes through oTools.CompileSQL before being
                                    // placed inside quotes.
                                    oResDs.Tables[0].DefaultView.RowFilter = "LOGIN_NAME='" + oTools.CompileSQL(slogin_name) + "' and ORDER_ID= " + Convert.ToInt32(oSubRow["ORDER_ID"].ToString());
                                    DataTable dtdisp = oResDs.Tables[0].DefaultView.ToTable();
                                    // Two sorted copies are made from the filtered rows, one by
                                    // GROUP_DESC and one by DISPLN_NAME, so equal values sit next
                                    // to each other for the loops below.
                                    dtdisp.DefaultView.Sort = "GROUP_DESC";
                                    dtRole = dtdisp.DefaultView.ToTable();
                                    dtdisp.DefaultView.Sort = "DISPLN_NAME";
                                    dtDisp = dtdisp.DefaultView.ToTable();
                                    if (dtRole != null && dtRole.Rows.Count > 0)
                                    {
                                        foreach (DataRow oChRow in dtRole.Rows)
                                        {
                                            // A group is appended only when it differs from the
                                            // previous one, so the sorted groups A, A, B yield
                                            // "A,B"; this relies on the sort made just above.
                                            if (!oChRow["GROUP_DESC"].ToString().Equals(sgroup_des.ToString()))
                                            {
                                                if (sgroup_name == string.Empty) sgroup_name = oChRow["GROUP_DESC"].ToString(); else sgroup_name = sgroup_name + "," + oChRow["GROUP_DESC"].ToString();
                                                sgroup_des = oChRow["GROUP_DESC"].ToString();
                                            }
                                        }

                                        // Same adjacent-duplicate rule for disciplines; since the
                                        // union mixes the user's discipline with the order
                                        // discipline, one login and order can end up with two
                                        // names, such as "Civil,Mech".
                                        foreach (DataRow oChRow in dtDisp.Rows)
                                        {
                                            if (!oChRow["DISPLN_NAME"].ToString().Equals(sdispdesc.ToString()))
                                            {
                                                if (sdispname == string.Empty) sdispname = oChRow["DISPLN_NAME"].ToString(); else sdispname = sdispname + "," + oChRow["DISPLN_NAME"].ToString();
                                                sdispdesc = oChRow["DISPLN_NAME"].ToString();
                                            }
                                        }
                                    }
                                    // Only the login is matched here; as this is the first row
                                    // imported for that login, element 0 is the row just imported,
                                    // and its GROUP_DESC and DISPLN_NAME are overwritten with the
                                    // joined lists.
                                    DataRow[] dRowsdisp = oResultDS.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(slogin_name) + "'");
                                    dRowsdisp[0]["GROUP_DESC"] = sgroup_name;
                                    dRowsdisp[0]["DISPLN_NAME"] = sdispname;

                                    // The trackers are cleared so the next login or order starts
                                    // fresh; sgroup_name is cleared separately at the end of every
                                    // loop pass.
                                    sdispname = string.Empty;
                                    sgroup_des = string.Empty;
                                    sdispdesc = string.Empty;
                                    oResultDS.AcceptChanges();
                                    // i_ORDER_ID records the order just merged so the else branch
                                    // can tell when the same login moves on to another order.
                                    i_ORDER_ID = Convert.ToInt32(oSubRow["ORDER_ID"].ToString());

                                }
                                else
                                {
                                    // Same login, new order: the steps mirror the branch above,
                                    // except that the lookup below matches login and order,
                                    // because earlier rows for this login are already in the
                                    // result.
                                    if (!(i_ORDER_ID == Convert.ToInt32(oSubRow["ORDER_ID"].ToString())))
                                    {
                                        oResultDS.Tables[0].ImportRow(oSubRow);
                                        i_ORDER_ID = Convert.ToInt32(oSubRow["ORDER_ID"].ToString());
                                        oResDs.Tables[0].DefaultView.RowFilter = "LOGIN_NAME='" + oTools.CompileSQL(oSubRow["LOGIN_NAME"].ToString()) + "' and ORDER_ID= " + Convert.ToInt32(oSubRow["ORDER_ID"].ToString());
                                        DataTable dtdisp = oResDs.Tables[0].DefaultView.ToTable();
                                        dtdisp.DefaultView.Sort = "GROUP_DESC";
                                        dtRole = dtdisp.DefaultView.ToTable();
                                        dtdisp.DefaultView.Sort = "DISPLN_NAME";
                                        dtDisp = dtdisp.DefaultView.ToTable();
                                        if (dtRole != null && dtRole.Rows.Count > 0)
                                        {
                                            foreach (DataRow oChRow in dtRole.Rows)
                                            {
                                                if (!oChRow["GROUP_DESC"].ToString().Equals(sgroup_des.ToString()))
                                                {
                                                    if (sgroup_name == string.Empty) sgroup_name = oChRow["GROUP_DESC"].ToString(); else sgroup_name = sgroup_name + "," + oChRow["GROUP_DESC"].ToString();
                                                    sgroup_des = oChRow["GROUP_DESC"].ToString();
                                                }
                                            }

                                            foreach (DataRow oChRow in dtDisp.Rows)
                                            {
                                                if (!oChRow["DISPLN_NAME"].ToString().Equals(sdispdesc.ToString()))
                                                {
                                                    if (sdispname == string.Empty) sdispname = oChRow["DISPLN_NAME"].ToString(); else sdispname = sdispname + "," + oChRow["DISPLN_NAME"].ToString();
                                                    sdispdesc = oChRow["DISPLN_NAME"].ToString();
                                                }
                                            }
                                        }
                                        // ORDER_ID is part of the match so the lists land on the
                                        // row imported for this order and not on the login's first
                                        // row.
                                        DataRow[] dRowsdisp = oResultDS.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(oSubRow["LOGIN_NAME"].ToString()) + "' and ORDER_ID=" + i_ORDER_ID);
                                        dRowsdisp[0]["GROUP_DESC"] = sgroup_name;
                                        dRowsdisp[0]["DISPLN_NAME"] = sdispname;

                                        sdispname = string.Empty;
                                        sgroup_des = string.Empty;
                                        sdispdesc = string.Empty;
                                        oResultDS.AcceptChanges();
                                        i_ORDER_ID = Convert.ToInt32(oSubRow["ORDER_ID"].ToString());
                                    }									
								}
                                // Cleared after every source row, whether or not a row was
                                // imported, so a group list never carries over to the next row.
                                sgroup_name = string.Empty;
                            }
                        }
                        else
                        {
                            // No resource rows, or no table at all after a failed fetch, ends the
                            // report with this message through the catch block.
                            throw new Exception("Such data does not exist.");
                        }						
						if (oResultDS != null && oResultDS.Tables.Count > 0)
                        {
                            string sGrpDes = string.Empty;
                            string sLogin = string.Empty;
                            string sOrder_id = string.Empty;
                            if (oResultDS.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow oRow in oResultDS.Tables[0].Rows)
                                {
                                    // Roles are looked up only when the login or order differs
                                    // from the previous result row; ROLES becomes the comma-joined
                                    // GROUP_DESC values of matching role rows, for example
                                    // "Lead,Reviewer", and stays empty when none match.
                                    if (oResDs.Tables.Count > 1 && (!sLogin.Equals(oRow["LOGIN_NAME"].ToString()) || !sOrderId.Equals(oRow["ORDER_ID"].ToString())))
                                    {
                                        DataRow[] dRows = oResDs.Tables[1].Select("LOGIN_NAME='" + oTools.CompileSQL(oRow["LOGIN_NAME"].ToString()) + "' AND ORDER_ID='" + oRow["ORDER_ID"].ToString() + "'");
                                        if (dRows != null)
                                        {
                                            if (dRows.Length > 0)
                                            {
                                                foreach (DataRow dr in dRows)
                                                {
                                                    sGrpDes = sGrpDes + dr["GROUP_DESC"].ToString() + ",";
                                                }
                                                if (sGrpDes.Length > 0)
                                                {
                                                    // Drops the trailing comma left by the loop, so
                                                    // "Lead,Reviewer," becomes "Lead,Reviewer".
                                                    sGrpDes = sGrpDes.Substring(0, sGrpDes.Length - 1);
                                                    oRow["ROLES"] = sGrpDes.ToString();
                                                    sGrpDes = string.Empty;
                                                }
                                            }
                                        }
                                        sLogin = oRow["LOGIN_NAME"].ToString();
                                        sOrderId = oRow["ORDER_ID"].ToString();
                                    }
                                    // Style 113 text ends in ":mmm" milliseconds; cutting the last
                                    // four characters turns "dd mon yyyy hh:mi:ss:mmm" into "dd
                                    // mon yyyy hh:mi:ss". Null and empty values are left alone.
                                    if (oRow["VALID_FROM_DF"] != System.DBNull.Value && oRow["VALID_FROM_DF"].ToString().Length > 0)
                                        oRow["VALID_FROM_DF"] = oRow["VALID_FROM_DF"].ToString().Substring(0, oRow["VALID_FROM_DF"].ToString().Length - 4);
                                    if (oRow["VALID_TO_DF"] != System.DBNull.Value && oRow["VALID_TO_DF"].ToString().Length > 0)
                                        oRow["VALID_TO_DF"] = oRow["VALID_TO_DF"].ToString().Substring(0, oRow["VALID_TO_DF"].ToString().Length - 4);
                                    if (oRow["END_DATE_DF"] != System.DBNull.Value && oRow["END_DATE_DF"].ToString().Length > 0)
                                        oRow["END_DATE_DF"] = oRow["END_DATE_DF"].ToString().Substring(0, oRow["END_DATE_DF"].ToString().Length - 4);
                                    if (oRow["START_DATE_DF"] != System.DBNull.Value && oRow["START_DATE_DF"].ToString().Length > 0)
                                        oRow["START_DATE_DF"] = oRow["START_DATE_DF"].ToString().Substring(0, oRow["START_DATE_DF"].ToString().Length - 4);
                                }
                                oResultDS.AcceptChanges();
                            }
                            //To dispaly data in the selected order
                            if (sColumn.Length > 0)
                            {
                                // The sorted copy replaces the whole DataSet, so from here on
                                // oResultDS holds a single table.
                                oResultDS.Tables[0].DefaultView.Sort = sColumn.ToString();
                                DataTable dt = oResultDS.Tables[0].DefaultView.ToTable();
                                oResultDS = new DataSet();
                                oResultDS.Tables.Add(dt);
                            }

                            if (oResultDS.Tables[0].Rows.Count > 0)
                            {
                                // The report date is stored only on the first row, once as a
                                // DateTime and once as text formatted with
                                // oTools.sLocalDateTimeFormat under the en-US culture.
                                oResultDS.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                                oResultDS.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(string)));
                                oResultDS.Tables[0].Rows[0]["REPORT_AS_ON"] = sCurrdate;
                                oResultDS.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sCurrdate.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));;
                            }
                            // VIEW_NAME and REPORT_TYPE are always added but filled only on the
                            // first row, and only when the parameter table has a VIEW_NAME column;
                            // the name comes from the first parameter row and REPORT_TYPE is set
                            // to 3.
                            oResultDS.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                            oResultDS.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                            if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                            {
                                oResultDS.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                                oResultDS.Tables[0].Rows[0]["REPORT_TYPE"] = 3;
                            }
                            // A template id of zero or less shows the rows in a grid; a positive
                            // id hands them, with that id, to CustomReport.MappingToExecl.
                            if (!(iTemplate_ID > 0))
                            {
                                ShowInGrid(oResultDS);
                            }
                            else
                            {
                                CustomReport oCustomReport = new CustomReport(ref oTools);
                                // Only when iComingFromOpenWith is 1 is bIsOpenWith set and bIsPdf
                                // copied from this class; otherwise the CustomReport object keeps
                                // its own values for both.
                                if (iComingFromOpenWith == 1)
                                {
                                    oCustomReport.bIsOpenWith = true;
                                    if (!bIsPdf)
                                    {
                                        oCustomReport.bIsPdf = false;
                                    }
                                    else
                                        oCustomReport.bIsPdf = true;
                                }
                                 oCustomReport.MappingToExecl(oResultDS, ref iTemplate_ID);

                            }
                        }
                        #endregion "Step 1"
                    }
                        #region "no project has been selected but, user has been selected"
                    else if (!sUser.Equals(string.Empty))
                    {
                        // The query starts from USER_MSTR, so a chosen user appears even without
                        // an order, and then has null order fields. Group text comes back as
                        // GP_DESC. A column named GROUP_DESC is added later, and Columns.Add
                        // rejects a duplicate name. ACT_DURATION uses the same hours-and-minutes
                        // sum as the project query.
                        sTables[0] = "*,SELECT UM.USER_NAME,UM.LOGIN_NAME,UM.VALID_FROM,CONVERT(VARCHAR,UM.VALID_FROM,113)as VALID_FROM_DF, UM.VALID_TO,CONVERT(VARCHAR,UM.VALID_TO,113) as VALID_TO_DF,UM.STAFF_CODE,OM.START_DATE,CONVERT(VARCHAR,OM.START_DATE,113)as START_DATE_DF, OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113)as END_DATE_DF,OG.BUDGETED_DURATION as BUDGETED_DURATION,DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC as GP_DESC,OG.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION, PP.POSITION_NAME,TS.ACT_DURATION ,UM.INITIAL" +
                                     " FROM" +
                                     " USER_MSTR UM " +
                                     " LEFT OUTER JOIN " +
                                     " DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE" +
                                     " LEFT OUTER JOIN " +
                                     " USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=UM.LOGIN_NAME" +
                                     " LEFT OUTER JOIN" +
                                     " user_group_mstr UGM ON UIG.GROUP_CODE=UGM.GROUP_CODE" +
                                     " LEFT OUTER JOIN " +
                                     " ORDER_RESOURCES OG ON OG.LOGIN_NAME=UM.LOGIN_NAME" +
                                     " LEFT OUTER JOIN" +
                                     " ORDER_MASTER OM ON OM.ORDER_ID=OG.ORDER_ID" +
                                     " LEFT OUTER JOIN PROJECT_POSITION PP ON OG.POSITION_CODE=PP.POSITION_CODE"+
                                     " LEFT OUTER JOIN " +
                                     " (SELECT ORDER_ID, LOGIN_NAME, " +
                                     " (CONVERT(VARCHAR(20), SUM(CONVERT(INT,PARSENAME(DURATION,2))) + " +
                                     " SUM(CONVERT(INT,PARSENAME(DURATION,1)))/60 )+ " +
                                     "  '.'+ CONVERT(VARCHAR(20),SUM(CONVERT(INT,PARSENAME(DURATION,1)))%60)) " +
                                     " ACT_DURATION FROM TSHT_TIME_LOGS WHERE ISNULL(DURATION,'') <>''" +
                                     " GROUP BY ORDER_ID, LOGIN_NAME )TS ON TS.ORDER_ID = OM.ORDER_ID AND TS.LOGIN_NAME =OG.LOGIN_NAME ";
                        if (!sUser.Equals(string.Empty))
                        {
                            // This appends the only WHERE clause, with the user list pasted into
                            // IN (...) as given.
                            sTables[0] = sTables[0] + " WHERE UM.LOGIN_NAME IN (" + sUser + ")";
                        }
                        if (!sProject.Equals(string.Empty))
                        {
                            sTables[0] = sTables[0] + " AND OG.ORDER_ID IN (" + sProject + ")";
                        }

                        // The role query for this path lists each group a chosen user holds on an
                        // order, keyed by ORDER_ID and LOGIN_NAME like the role query of the
                        // project path.
                        sTables[1] = "*,SELECT ORDER_RES_GROUP.ORDER_ID, ORDER_RES_GROUP.USER_GROUP_ID,USER_MSTR.ORIGIN_CODE, USER_GROUP_MSTR.GROUP_DESC, ORDER_RES_GROUP.LOGIN_NAME " +
                                     "  FROM ORDER_RES_GROUP " +
                                     " INNER JOIN " +
                                     " USER_GROUP_MSTR ON ORDER_RES_GROUP.USER_GROUP_ID = USER_GROUP_MSTR.GROUP_CODE " +
                                     " LEFT JOIN " +
                                     " USER_MSTR ON USER_MSTR.LOGIN_NAME = ORDER_RES_GROUP.LOGIN_NAME " +
                                     " WHERE USER_MSTR.LOGIN_NAME IN (" + sUser + ")";
                        // Here a failed fetch shows the message and then skips all report
                        // building, because everything below requires a status of 1.
                        iRslt = oTools.GetData(oTools.Native, sTables, ref oResDs, ref sMsg);
                        if (iRslt != 1)
                        {
                            MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        if (iRslt == 1)
                        {
                            // A successful fetch that returns no rows ends with this message
                            // through the catch block.
                            if (!(oResDs.Tables[0].Rows.Count > 0))
                            {
                                throw new Exception("\u00A0Such data does not exist.");
                            }
                            if (oResDs != null && oResDs.Tables.Count > 0 && oResDs.Tables[0].Rows.Count > 0)
                            {
					   
                                if (!oResDs.Tables[0].Columns.Contains("ROLES"))
                                    oResDs.Tables[0].Columns.Add(new DataColumn("ROLES", typeof(string)));
                            }

                            string sLogin = string.Empty;
                            string sGrpName = string.Empty;
                            string sGrpDes = string.Empty;
                            DataSet oResultDs = new DataSet();
                            DataSet oSubResultDs = new DataSet();
                            string sDisp = string.Empty;
                            string sDisp1 = string.Empty;
                            List<string> lstDisp = new List<string>();
                            #region "step2"
                            // GROUP_DESC will hold the comma-joined GP_DESC values of a login; it
                            // is added before the Copy and Clone below so both carry the column.
                            oResDs.Tables[0].Columns.Add(new DataColumn("GROUP_DESC", typeof(string)));

                            // oResultDs is a full copy used as the lookup source, while
                            // oSubResultDs has the same columns but no rows and becomes the report
                            // output.
                            oResultDs = oResDs.Copy();

                            oSubResultDs = oResDs.Clone();
                            DataRow dRow = null;
                            DataTable dt = null;
                            string sorder_no = string.Empty;

                            // The login-sorted copy only drives the loop; each login is handled
                            // once, on its first row, and its remaining rows are skipped.
                            oResultDs.Tables[0].DefaultView.Sort = "LOGIN_NAME";
                            DataTable dtSublogin_name = oResultDs.Tables[0].DefaultView.ToTable();
                            foreach (DataRow oSubRow in dtSublogin_name.Rows)
                            {
                                if (sLogin != oSubRow["LOGIN_NAME"].ToString())
                                {
                                    sLogin = oSubRow["LOGIN_NAME"].ToString();
                                    // Re-sorting by GROUP_CODE before selecting the login's rows
                                    // places equal groups side by side, so only a change from the
                                    // previous GP_DESC is appended: A, A, B gives "A,B".
                                    oResultDs.Tables[0].DefaultView.Sort = "GROUP_CODE";
                                    dt = oResultDs.Tables[0].DefaultView.ToTable();
                                    DataRow[] dRows = dt.Select("LOGIN_NAME='" + oTools.CompileSQL(sLogin) + "'");

                                    foreach (DataRow dr in dRows)
                                    {

                                        if (!dr["GP_DESC"].ToString().Equals(sGrpDes.ToString()))
                                        {
                                            if (sGrpName == string.Empty) sGrpName = sGrpName + dr["GP_DESC"]; else sGrpName = sGrpName + "," + dr["GP_DESC"];
                                            sGrpDes = dr["GP_DESC"].ToString();
                                        }

                                        if (!dr["DISPLN_NAME"].ToString().Equals(sDisp.ToString()))
                                        {
                                            sDisp = dr["DISPLN_NAME"].ToString();
                                            if (!lstDisp.Contains(sDisp))
                                            {
                                                if (!sDisp.Equals(string.Empty))
                                                    lstDisp.Add(sDisp);
                                            }
                                        }

                                    }
                                    dt = null;
                                    dRows = null;
                                    // A second pass over the same login's rows, now ordered by
                                    // ORDER_NO, builds the output rows.
                                    oResultDs.Tables[0].DefaultView.Sort = "ORDER_NO";
                                    dt = oResultDs.Tables[0].DefaultView.ToTable();
                                    dRows = dt.Select("LOGIN_NAME='" + oTools.CompileSQL(sLogin) + "'");
                                    if (dRows.Length > 0)
                                    {
                                        // The login's first row becomes its summary row: it keeps
                                        // the validity dates, GROUP_CODE and GP_DESC and takes
                                        // GROUP_DESC from the joined list; its ORDER_NO is
                                        // remembered so the loop below skips that order.
                                        dRow = oSubResultDs.Tables[0].NewRow();
                                        sorder_no = dRows[0]["ORDER_NO"].ToString();

                                        dRow["USER_NAME"] = dRows[0]["USER_NAME"].ToString();
                                        dRow["LOGIN_NAME"] = dRows[0]["LOGIN_NAME"].ToString();
                                        dRow["VALID_FROM_DF"] = dRows[0]["VALID_FROM_DF"];
                                        dRow["VALID_TO_DF"] = dRows[0]["VALID_TO_DF"];
                                        dRow["END_DATE_DF"] = dRows[0]["END_DATE_DF"];
                                        dRow["START_DATE_DF"] = dRows[0]["START_DATE_DF"];
                                        dRow["STAFF_CODE"] = dRows[0]["STAFF_CODE"];
                                        dRow["BUDGETED_DURATION"] = dRows[0]["BUDGETED_DURATION"];
                                        dRow["ACT_DURATION"] = dRows[0]["ACT_DURATION"];
                                        dRow["DISPLN_NAME"] = dRows[0]["DISPLN_NAME"];
                                        dRow["GROUP_CODE"] = dRows[0]["GROUP_CODE"];
                                        dRow["GP_DESC"] = dRows[0]["GP_DESC"];
                                        dRow["ORDER_ID"] = dRows[0]["ORDER_ID"];
                                        dRow["ORDER_NO"] = dRows[0]["ORDER_NO"];
                                        dRow["ORDER_DESCRIPTION"] = dRows[0]["ORDER_DESCRIPTION"];
                                        dRow["POSITION_NAME"] = dRows[0]["POSITION_NAME"];
                                        dRow["GROUP_DESC"] = sGrpName;
                                        dRow["INITIAL"] = dRows[0]["INITIAL"];
                                        oSubResultDs.Tables[0].Rows.Add(dRow);
                                        // The group list is cleared here, so the extra order rows
                                        // built below receive an empty GP_DESC.
                                        sGrpName = string.Empty;
                                        sGrpDes = string.Empty;
                                        oSubResultDs.AcceptChanges();
                                    }
                                    // Each further order of the login adds one row, with
                                    // VALID_FROM_DF, VALID_TO_DF and GROUP_CODE left null. As rows
                                    // are sorted by ORDER_NO, repeats of one order are adjacent
                                    // and skipped: orders P1, P1, P2 give the P1 summary row plus
                                    // one P2 row.
                                    foreach (DataRow dr in dRows)
                                    {
                                        if (!dr["ORDER_NO"].ToString().Equals(sorder_no.ToString()))
                                        {
                                            dRow = oSubResultDs.Tables[0].NewRow();
                                            sorder_no = dr["ORDER_NO"].ToString();
                                            dRow["USER_NAME"] = dr["USER_NAME"];
                                            dRow["LOGIN_NAME"] = dr["LOGIN_NAME"];
                                            dRow["VALID_FROM_DF"] = System.DBNull.Value;
                                            dRow["VALID_TO_DF"] = System.DBNull.Value;
                                            dRow["END_DATE_DF"] = dr["END_DATE_DF"];
                                            dRow["START_DATE_DF"] = dr["START_DATE_DF"];
                                            dRow["BUDGETED_DURATION"] = dr["BUDGETED_DURATION"];
                                            dRow["ACT_DURATION"] = dr["ACT_DURATION"];
                                            dRow["STAFF_CODE"] = dr["STAFF_CODE"];
                                            dRow["DISPLN_NAME"] = dr["DISPLN_NAME"];
                                            dRow["GROUP_CODE"] = System.DBNull.Value;
                                            dRow["GP_DESC"] = sGrpName;
                                            dRow["ORDER_ID"] = dr["ORDER_ID"];
                                            dRow["ORDER_NO"] = dr["ORDER_NO"];
                                            dRow["ORDER_DESCRIPTION"] = dr["ORDER_DESCRIPTION"];
                                            dRow["POSITION_NAME"] = dr["POSITION_NAME"];
                                            dRow["INITIAL"] = dr["INITIAL"];
                                            oSubResultDs.Tables[0].Rows.Add(dRow);
                                            oSubResultDs.AcceptChanges();
                                        }
                                    }

                                }
                            }
                            #endregion "step2"
                            #region "step3"

                            // The date is fetched before the final steps, so a failure here aborts
                            // the report before output.
                            if (oTools.GetDate(ref sCurrdate, ref sMsg) == -1)
                                throw new Exception(sMsg);



                            if (oSubResultDs != null && oSubResultDs.Tables.Count > 0 && oSubResultDs.Tables[0].Rows.Count > 0)
                            {

                                foreach (DataRow oRow in oSubResultDs.Tables[0].Rows)
                                {
                                    // Same millisecond trim as in the project path; extra order
                                    // rows carry null validity dates and are left alone.
                                    if (oRow["VALID_FROM_DF"] != System.DBNull.Value && oRow["VALID_FROM_DF"].ToString().Length > 0)
                                        oRow["VALID_FROM_DF"] = oRow["VALID_FROM_DF"].ToString().Substring(0, oRow["VALID_FROM_DF"].ToString().Length - 4);
                                    if (oRow["VALID_TO_DF"] != System.DBNull.Value && oRow["VALID_TO_DF"].ToString().Length > 0)
                                        oRow["VALID_TO_DF"] = oRow["VALID_TO_DF"].ToString().Substring(0, oRow["VALID_TO_DF"].ToString().Length - 4);
                                    if (oRow["END_DATE_DF"] != System.DBNull.Value && oRow["END_DATE_DF"].ToString().Length > 0)
                                        oRow["END_DATE_DF"] = oRow["END_DATE_DF"].ToString().Substring(0, oRow["END_DATE_DF"].ToString().Length - 4);
                                    if (oRow["START_DATE_DF"] != System.DBNull.Value && oRow["START_DATE_DF"].ToString().Length > 0)
                                        oRow["START_DATE_DF"] = oRow["START_DATE_DF"].ToString().Substring(0, oRow["START_DATE_DF"].ToString().Length - 4);

                                }
                            }
                            if (oSubResultDs != null && oSubResultDs.Tables.Count > 0)
                            {
                                string sGrpDsc = string.Empty;
                                string sLog_Name = string.Empty;
                                string sOrge_id = string.Empty;
                                // ROLES are filled only if the role query returned rows, with one
                                // lookup per change of login or order between consecutive output
                                // rows.
                                if (oResDs.Tables.Count > 1 && oResDs.Tables[1].Rows.Count > 0)
                                {
                                    foreach (DataRow oRows in oSubResultDs.Tables[0].Rows)
                                    {
                                        if (!sLog_Name.Equals(oRows["LOGIN_NAME"].ToString()) || !sOrge_id.Equals(oRows["ORDER_ID"].ToString()))
                                        {
                                            DataRow[] dRows = null;
                                            // A row without ORDER_ID belongs to a user with no
                                            // order; no lookup is made and its ROLES stays empty.
                                            if (oRows["ORDER_ID"].ToString().Trim().Length != 0)
                                            {
                                                dRows = oResDs.Tables[1].Select("LOGIN_NAME='" + oTools.CompileSQL(oRows["LOGIN_NAME"].ToString()) + "' AND ORDER_ID='" + oRows["ORDER_ID"].ToString() + "'");
                                            }
                                            if (dRows != null)
                                            {
                                                if (dRows.Length > 0)
                                                {
                                                    foreach (DataRow dr in dRows)
                                                    {
                                                        sGrpDsc = sGrpDsc +  dr["GROUP_DESC"].ToString() + ",";
                                                    }
                                                    if (sGrpDsc.Length > 0)
                                                    {
                                                        sGrpDsc = sGrpDsc.Substring(0, sGrpDsc.Length - 1);
                                                        oRows["ROLES"] = sGrpDsc.ToString();
                                                        sGrpDsc = string.Empty;
                                                    }
                                                }
                                            }
                                            sLog_Name = oRows["LOGIN_NAME"].ToString();
                                            sOrge_id = oRows["ORDER_ID"].ToString();
                                        }
                                    }
                                }
                            }

                            //To dispaly data in the selected order
                            if (sColumn.Length > 0)
                            {
                                // As in the project path, the sorted copy replaces the whole
                                // DataSet, leaving a single table.
                                oSubResultDs.Tables[0].DefaultView.Sort = sColumn.ToString();
                                DataTable dt1 = oSubResultDs.Tables[0].DefaultView.ToTable();
                                oSubResultDs = new DataSet();
                                oSubResultDs.Tables.Add(dt1);
                            }
                            if (oSubResultDs != null && oSubResultDs.Tables.Count > 0 && oSubResultDs.Tables[0].Rows.Count > 0)
                            {
                                // The report date goes only on the first row, as a DateTime and as
                                // en-US text in oTools.sLocalDateTimeFormat.
                                oSubResultDs.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                                oSubResultDs.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(string)));
                                oSubResultDs.Tables[0].Rows[0]["REPORT_AS_ON"] = sCurrdate;
                                oSubResultDs.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sCurrdate.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));;
                            }
                            #endregion "step3"
                            if (oSubResultDs != null && oSubResultDs.Tables.Count > 0)
                            {
                                oSubResultDs.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                                oSubResultDs.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                                // VIEW_NAME and REPORT_TYPE 3 are written only on the first row
                                // and only when the parameter table carries a VIEW_NAME column.
                                if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                                {
                                    oSubResultDs.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                                    oSubResultDs.Tables[0].Rows[0]["REPORT_TYPE"] = 3;
                                }
                                // A template id of zero or less shows the grid; a positive id goes
                                // to CustomReport.MappingToExecl, with the same flag handling as
                                // in the project path.
                                if (!(iTemplate_ID > 0))
                                {
                                    ShowInGrid(oSubResultDs);
                                }
                                else
                                {
                                    CustomReport oCustomReport = new CustomReport(ref oTools);
                                    if (iComingFromOpenWith == 1)
                                    {
                                        oCustomReport.bIsOpenWith = true;
                                        if (!bIsPdf)
                                        {
                                            oCustomReport.bIsPdf = false;
                                        }
                                        else
                                            oCustomReport.bIsPdf = true;
                                    }
                                     oCustomReport.MappingToExecl(oSubResultDs, ref iTemplate_ID);
                                }
                            }
                        }
                    }
                        #endregion  "no project has been selected but, user has been selected"
                }
            }
            catch (Exception exp)
            {
                // Any exception from parsing, querying or output ends here as a warning box; the
                // caller is not told of the failure.
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                sTables = null;
            }
        }
		#endregion "Methods"
	}
}
