/*
 * Builds a resource report: it reads the chosen orders, users and sort expression from the
 * parameter rows, then queries resource, user, discipline, group, position and time-log data. It
 * collapses the result to one row per login and order, with comma-joined groups, disciplines and
 * roles, and sends it to an Excel template mapping or to a grid. Chosen orders drive one path,
 * which unions order resources with order discipline assignments and can be narrowed by users.
 * Chosen users alone drive the other path, which starts from the user master and gives one row per
 * user per order number. Both paths then trim milliseconds from the formatted dates, optionally
 * re-sort, and stamp the report date, view name and report type on the first row. Any failure is
 * shown in a warning box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using WMsg;
using WSecurity;
using Workflow;

namespace Reports.CustomReports
{
    /// <summary>
    /// Summary description for cCustomReports.
    /// </summary>
    public partial class cCustomReports
    {

        /// <summary>
        /// Purpose: Open User based custom xls report using provided template. 
        /// </summary>
        /// <param name="oDs">Dataset</param>
        /// <param name="iTemplate_ID">Template Id</param>
        /// <param name="sReportNames">Report Names</param>
        private void ResourcesBasedReport(DataSet oDs, int iTemplate_ID, string sReportNames)
        {
            // sOrders and sUsers hold the SELECTED_ID text of parameters 1 and 8 exactly as
            // stored. That text is pasted unchanged between the parentheses of SQL IN (...)
            // clauses, so it must already be a comma-separated list of values the SQL can read. An
            // empty string means the parameter was not chosen.
            string sOrders = string.Empty;
            string sUsers = string.Empty;
            // sParameterName carries two query strings to oTools.GetData. The code then reads the
            // first query's rows from Tables[0] of oRetDs and the second query's role rows from
            // Tables[1].
            string[] sParameterName = new string[2];
            DataSet oRetDs = new DataSet();
            int iRetValue = -1;
            string sCurrentDate = string.Empty;
            string sRefreshedDate = string.Empty;
            string sMessage = string.Empty;
            DataTable dtOrder = new DataTable();
            cWorkFlow oCworkFlow = new cWorkFlow(ref oTools);
            string[] sParameterNamesPrjp = new string[2];
            DataSet oRetValuePrjp = new DataSet();
            string sCurrent_Date = string.Empty;
            DataSet oRetValuePrjp1 = new DataSet();
            string sSqlQuery = string.Empty;
            string sReportName = string.Empty;
            // strViewName holds parameter 120 with single quotes removed and is later used
            // directly as a DataView sort expression.
            string strViewName = string.Empty;

            // Everything below ends in the catch block at the bottom, which shows the message and
            // returns normally. This includes the deliberate exceptions for missing parameters or
            // missing data.
            try
            {
                // With a null dataset, no tables or no parameter rows, the method does nothing: no
                // query, no message and no output.
                if (null != oDs && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Each parameter row is identified by PARM_ID. If several rows share one ID,
                    // the last non-empty one wins, because each match overwrites the variable.
                    foreach (DataRow oDataRow in oDs.Tables[0].Rows)
                    {
                        // An empty PARM_ID skips the row. A non-numeric one makes Convert.ToInt32
                        // throw, which lands in the catch block and is shown as a warning.
                        if (oDataRow["PARM_ID"].ToString() != string.Empty)
                        {
                            if (Convert.ToInt32(oDataRow["PARM_ID"].ToString()) == 1)
                            {
                                // The literal text NULL and an empty string both count as not
                                // selected, so the variable keeps its previous value.
                                if (!oDataRow["SELECTED_ID"].ToString().Equals("NULL") && oDataRow["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sOrders = oDataRow["SELECTED_ID"].ToString();
                                }
                            }
                            if (Convert.ToInt32(oDataRow["PARM_ID"].ToString()) == 8)
                            {
                                if (!oDataRow["SELECTED_ID"].ToString().Equals("NULL") && oDataRow["SELECTED_ID"].ToString().Length > 0)
                                {
                                    sUsers = oDataRow["SELECTED_ID"].ToString();
                                }
                            }
                            // Parameter 120 is the sort expression applied to the final table.
                            // Quotes are stripped so that a quoted column list becomes a bare one,
                            // which DataView.Sort accepts.
                            if (Convert.ToInt32(oDataRow["PARM_ID"].ToString()) == 120) 
                                if (!oDataRow["SELECTED_ID"].ToString().Equals("NULL") && oDataRow["SELECTED_ID"].ToString().Length > 0)
                                {
                                    strViewName = oDataRow["SELECTED_ID"].ToString();
                                    strViewName = strViewName.Replace("'", "");
                                }
                        }
                    }

                    // At least one of orders or users is required. When both are missing, the
                    // exception carries the user-facing text to the catch block.
                    if (sOrders.Equals(string.Empty) && sUsers.Equals(string.Empty))
                    {
                        sMessage = "No parameters are selected. Please select a criteria and then try again.";
                        throw (new Exception(sMessage));
                    }

                    // If orders are chosen, the order-driven path runs and users, if any, only
                    // narrow its result. Otherwise the users-only path in the else branch runs.
                    if (!sOrders.Equals(string.Empty))
                    {

                        //Getting Data From Database As on Selected Date
                        sSqlQuery = "*,SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION,OM.START_DATE,CONVERT(VARCHAR,OM.START_DATE,113)as START_DATE_DF, OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113)as END_DATE_DF,UM.USER_NAME,UM.LOGIN_NAME, UM.VALID_FROM,CONVERT(VARCHAR,UM.VALID_FROM,113)as VALID_FROM_DF, UM.VALID_TO,CONVERT(VARCHAR,UM.VALID_TO,113)as VALID_TO_DF,UM.STAFF_CODE, DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC,OM.ORDER_ID, ORS.POSITION_CODE,PP.POSITION_NAME,UM.INITIAL,ORS.BUDGETED_DURATION,TS.ACT_DURATION " +
                                    " FROM ORDER_RESOURCES ORS LEFT OUTER JOIN " +
                                    " ORDER_MASTER OM ON OM.ORDER_ID= ORS.ORDER_ID LEFT OUTER JOIN " +
                                    " USER_MSTR UM ON UM.LOGIN_NAME= ORS.LOGIN_NAME LEFT OUTER JOIN " +
                                    " DISCIPLINE_MSTR  DM ON DM.DISPLN_CODE=UM.DISPLN_CODE LEFT OUTER JOIN " +
                                    " USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=ORS.LOGIN_NAME LEFT OUTER JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE=UIG.GROUP_CODE LEFT OUTER JOIN PROJECT_POSITION PP ON PP.POSITION_CODE=ORS.POSITION_CODE LEFT OUTER JOIN " +
                                    " (SELECT ORDER_ID, LOGIN_NAME, " +
                                    " (CONVERT(VARCHAR(20), SUM(CONVERT(INT,PARSENAME(DURATION,2))) + " + // to make more than 60 minutes cumulative
                                    " SUM(CONVERT(INT,PARSENAME(DURATION,1)))/60 )+ " +
                                    " '.'+ CONVERT(VARCHAR(20),SUM(CONVERT(INT,PARSENAME(DURATION,1)))%60)) " +
                                    " ACT_DURATION FROM TSHT_TIME_LOGS WHERE ISNULL(DURATION,0) <>0 GROUP BY ORDER_ID, LOGIN_NAME " +
                                    ")TS ON TS.ORDER_ID = OM.ORDER_ID AND TS.LOGIN_NAME =ORS.LOGIN_NAME " +
                                    " WHERE ORS.ORDER_ID in( " + sOrders + ")";

                        // This second SELECT lists the same columns in the same order as
                        // sSqlQuery, which UNION ALL requires. Its TS subquery totals logged time
                        // per order and login, reading each DURATION as hours.minutes. PARSENAME
                        // part 2 is the hours and part 1 the minutes; the minute total divided by
                        // 60 is carried into the hours and the remainder is kept. Example: 1.45
                        // and 2.30 give hours 3 and minutes 75, so 3 + 75/60 = 4 and 75 % 60 = 15,
                        // producing the text 4.15. Rows with a null or zero duration are left out.
                        sCurrent_Date =
                                   " SELECT OM.ORDER_NO,OM.ORDER_DESCRIPTION,OM.START_DATE,CONVERT(VARCHAR,OM.START_DATE,113)as START_DATE_DF, OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113)as END_DATE_DF,UM.USER_NAME,UM.LOGIN_NAME, UM.VALID_FROM,CONVERT(VARCHAR,UM.VALID_FROM,113)as VALID_FROM_DF, UM.VALID_TO,CONVERT(VARCHAR,UM.VALID_TO,113)as VALID_TO_DF,UM.STAFF_CODE, DM.DISPLN_NAME ,UIG.GROUP_CODE,UGM.GROUP_DESC,OM.ORDER_ID, ORS.POSITION_CODE,PP.POSITION_NAME,UM.INITIAL,ORS.BUDGETED_DURATION,TS.ACT_DURATION " +
                                   " FROM ORDER_RES_DISCIPLINE PRS LEFT OUTER JOIN " +
                                   " ORDER_RESOURCES ORS on ORS.ORDER_ID= PRS.ORDER_ID INNER JOIN " +
                                   " DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=PRS.DISCIPLINE_CODE  LEFT OUTER JOIN " +
                                   " ORDER_MASTER OM ON OM.ORDER_ID= ORS.ORDER_ID  LEFT OUTER JOIN " +
                                   " USER_MSTR UM ON UM.LOGIN_NAME= ORS.LOGIN_NAME  LEFT OUTER JOIN " +
                                   " USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=ORS.LOGIN_NAME LEFT OUTER JOIN USER_GROUP_MSTR UGM ON UGM.GROUP_CODE=UIG.GROUP_CODE LEFT OUTER JOIN PROJECT_POSITION PP ON PP.POSITION_CODE=ORS.POSITION_CODE LEFT OUTER JOIN " +
                                   " (SELECT ORDER_ID, LOGIN_NAME, " +
                                   " (CONVERT(VARCHAR(20), SUM(CONVERT(INT,PARSENAME(DURATION,2))) + " + // to make more than 60 minutes cumulative
                                   " SUM(CONVERT(INT,PARSENAME(DURATION,1)))/60 )+ " +
                                   " '.'+ CONVERT(VARCHAR(20),SUM(CONVERT(INT,PARSENAME(DURATION,1)))%60)) " +
                                   " ACT_DURATION FROM TSHT_TIME_LOGS WHERE ISNULL(DURATION,0) <>0 GROUP BY ORDER_ID, LOGIN_NAME " +
                                   ")TS ON TS.ORDER_ID = OM.ORDER_ID AND TS.LOGIN_NAME =ORS.LOGIN_NAME ";


                        // The discipline query gets its WHERE here. It pairs each discipline row
                        // with the resource row of the same login and keeps only the chosen
                        // orders, so the AND clauses that follow attach to an existing WHERE in
                        // both strings.
                        if (!sOrders.Equals(string.Empty))
                        {
                            sCurrent_Date += " WHERE PRS.LOGIN_NAME=ORS.LOGIN_NAME and ORS.ORDER_ID in( " + sOrders + ")";
                        }
                        if (!sUsers.Equals(string.Empty))
                        {
                            // sSqlQuery already ends in a WHERE clause, so the user filter is
                            // appended with AND. Both halves of the union are thus restricted to
                            // the same logins.
                            sSqlQuery = sSqlQuery + " AND ORS.LOGIN_NAME IN(" + sUsers + ")";
                            sCurrent_Date += " AND ORS.LOGIN_NAME IN (" + sUsers + ")";
                        }
                        // UNION ALL keeps every row from both halves. Because of the group joins,
                        // one login and order can appear many times, once per combination of group
                        // and discipline. The ORDER BY applies to the whole union, and the
                        // duplicates are merged in memory below.
                        sParameterName[0] =
                                        sSqlQuery
                                        + " UNION ALL " + sCurrent_Date + "ORDER by OM.ORDER_ID ";
                        // The second query returns roles: the group descriptions each login holds
                        // on each chosen order, matched on both login and group code. They are
                        // read later by login and order to fill the ROLES column.
                        sParameterName[1] =
                                        "*, SELECT DISTINCT UGM.GROUP_DESC, UGM.GROUP_CODE,OG.BUDGETED_DURATION ,OG.ORDER_ID , OG.LOGIN_NAME " +
                                        "FROM   ORDER_RES_GROUP OG INNER JOIN USERS_IN_GROUP UIG ON OG.LOGIN_NAME = UIG.LOGIN_NAME  AND  OG.USER_GROUP_ID=UIG.GROUP_CODE " +
                                        " INNER JOIN USER_GROUP_MSTR UGM ON UIG.GROUP_CODE = UGM.GROUP_CODE " +
                                        " WHERE OG.ORDER_ID in( " + sOrders + ")";
                        // Any return value other than 1 is treated as failure. The message is
                        // shown but execution continues, and an empty or missing result then
                        // reaches the no-data exception below, so the user can see two warnings.
                        iRetValue = oTools.GetData(oTools.Native, sParameterName, ref oRetDs, ref sMessage);
                        if (iRetValue != 1)
                        {
                            MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // GetDate fills sCurrentDate with the value used for the report-as-on
                        // stamp. A return of -1 aborts the report through the catch block.
                        if (oTools.GetDate(ref sCurrentDate, ref sMessage) == -1) throw new Exception(sMessage);

                        if (null != oRetDs && oRetDs.Tables.Count > 0
                           && oRetDs.Tables[0].Rows.Count > 0)
                        {
                            // ROLES is added to the source table before it is cloned below. The
                            // filtered copy therefore inherits the column and the role loop can
                            // write into it.
                            oRetDs.Tables[0].Columns.Add(new DataColumn("ROLES", typeof(string)));
                        }

                        // oFilteredDataSet receives one row per login and order, with GROUP_DESC
                        // and DISPLN_NAME replaced by comma-joined lists. strUser_ID collects
                        // group names, strGroup and sDisciplin_Temp remember the last value
                        // appended, and iOrder_ID holds the order of the last row added.
                        DataSet oFilteredDataSet = new DataSet();
                        string strLoginName = string.Empty;
                        string strUser_ID = string.Empty;
                        string strGroup = string.Empty;
                        string strDisciplines = string.Empty;
                        string sDisciplin_Temp = string.Empty;
                        int iOrder_ID = -1;

                        DataRow oCurrentRow = null;
                        DataTable dtTempUnique = null;
                        DataTable dtTempDistinct = null;
                        DataTable dtTempDiscipliners = null;

                        if (null != oRetDs && oRetDs.Tables.Count > 0
                            && oRetDs.Tables[0].Rows.Count > 0)
                        {
                            // Clone copies only the schema (tables and columns, no rows), so the
                            // output gets its rows solely through ImportRow below.
                            oFilteredDataSet = oRetDs.Clone();

                            // Sorting by LOGIN_NAME keeps each login's rows together. A change of
                            // login while walking the sorted copy therefore marks the first row of
                            // a new login.
                            oRetDs.Tables[0].DefaultView.Sort = "LOGIN_NAME";
                            DataTable dtTempFiltered = oRetDs.Tables[0].DefaultView.ToTable();

                            foreach (DataRow oRow in dtTempFiltered.Rows)
                            {

                                // For the first row of a new login, the row is copied as the
                                // output row for that login and its order. Then every source row
                                // for that login and order is gathered to build the group and
                                // discipline lists.
                                if (strLoginName != oRow["LOGIN_NAME"].ToString())
                                {
                                    strLoginName = oRow["LOGIN_NAME"].ToString();
                                    oFilteredDataSet.Tables[0].ImportRow(oRow);

                                    // The row filter selects every source row of this login and
                                    // order, from both halves of the union. Sorting the result by
                                    // GROUP_DESC, and separately by DISPLN_NAME, puts equal values
                                    // next to each other for the de-duplication loops.
                                    oRetDs.Tables[0].DefaultView.RowFilter = "LOGIN_NAME='" + oTools.CompileSQL(strLoginName) + "' and ORDER_ID= " + Convert.ToInt32(oRow["ORDER_ID"].ToString());
                                    DataTable dtTemp1 = oRetDs.Tables[0].DefaultView.ToTable();
                                    dtTemp1.DefaultView.Sort = "GROUP_DESC";
                                    dtTempUnique = dtTemp1.DefaultView.ToTable();
                                    dtTemp1.DefaultView.Sort = "DISPLN_NAME";  //For DISCIPLINE
                                    dtTempDistinct = dtTemp1.DefaultView.ToTable();  //For DISCIPLINE

                                    if (dtTempUnique != null && dtTempUnique.Rows.Count > 0)
                                    {
                                        // Builds a comma list of distinct group names by appending
                                        // a value only when it differs from the previous one,
                                        // which works because the rows are sorted. Example: sorted
                                        // A, A, B gives A,B. Because strGroup starts empty, empty
                                        // or null values, which sort first, are never appended.
                                        foreach (DataRow oRowUnique in dtTempUnique.Rows)
                                        {
                                            if (!oRowUnique["GROUP_DESC"].ToString().Equals(strGroup.ToString()))
                                            {
                                                if (strUser_ID == string.Empty)
                                                    strUser_ID = oRowUnique["GROUP_DESC"].ToString();
                                                else
                                                    strUser_ID = strUser_ID + "," + oRowUnique["GROUP_DESC"].ToString();
                                                strGroup = oRowUnique["GROUP_DESC"].ToString();
                                            }
                                        }
                                    }

                                    if (dtTempDistinct != null && dtTempDistinct.Rows.Count > 0) //For DISCIPLINE
                                    {
                                        // Uses the same technique for disciplines, with
                                        // sDisciplin_Temp as the last appended name; sorted X, X,
                                        // Y becomes X,Y.
                                        foreach (DataRow oRowUnique1 in dtTempDistinct.Rows)
                                        {
                                            if (!oRowUnique1["DISPLN_NAME"].ToString().Equals(sDisciplin_Temp.ToString()))
                                            {
                                                if (strDisciplines == string.Empty)
                                                    strDisciplines = oRowUnique1["DISPLN_NAME"].ToString();
                                                else
                                                    strDisciplines = strDisciplines + "," + oRowUnique1["DISPLN_NAME"].ToString();
                                                sDisciplin_Temp = oRowUnique1["DISPLN_NAME"].ToString();
                                            }
                                        }
                                    }

                                    // At this point the output table holds only one row for this
                                    // login, the one just imported, so the first match is that
                                    // row. Its GROUP_DESC and DISPLN_NAME are overwritten with the
                                    // joined lists.
                                    DataRow[] oRowUp = oFilteredDataSet.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(strLoginName) + "'");
                                    oRowUp[0]["GROUP_DESC"] = strUser_ID;
                                    oRowUp[0]["DISPLN_NAME"] = strDisciplines; //For DISCIPLINE
                                    // The trackers are reset so the next login or order starts
                                    // with empty lists. strUser_ID is reset at the end of each
                                    // loop pass instead.
                                    strDisciplines = string.Empty;//For DISCIPLINE
                                    strGroup = string.Empty;
                                    sDisciplin_Temp = string.Empty;
                                    oFilteredDataSet.AcceptChanges();
                                    // Remembers the order just handled, so later rows of the same
                                    // login are processed only when their order ID changes.
                                    iOrder_ID = Convert.ToInt32(oRow["ORDER_ID"].ToString());

                                }
                                else
                                {
                                    // Same login but a different order from the last one handled:
                                    // another output row is added for this login and order, built
                                    // the same way as in the first-row case. A row with the same
                                    // login and order as the last one is skipped, because its
                                    // values are already in the joined lists.
                                    if (iOrder_ID != Convert.ToInt32(oRow["ORDER_ID"].ToString()))
                                    {
                                        oFilteredDataSet.Tables[0].ImportRow(oRow);
                                        iOrder_ID = Convert.ToInt32(oRow["ORDER_ID"].ToString());
                                        oRetDs.Tables[0].DefaultView.RowFilter = "LOGIN_NAME='" + oTools.CompileSQL(oRow["LOGIN_NAME"].ToString()) + "' and ORDER_ID= " + Convert.ToInt32(oRow["ORDER_ID"].ToString());
                                        DataTable dtTemp1 = oRetDs.Tables[0].DefaultView.ToTable();
                                        dtTemp1.DefaultView.Sort = "GROUP_DESC";
                                        dtTempUnique = dtTemp1.DefaultView.ToTable();
                                        dtTemp1.DefaultView.Sort = "DISPLN_NAME";  //For DISCIPLINE
                                        dtTempDistinct = dtTemp1.DefaultView.ToTable();  //For DISCIPLINE

                                        if (dtTempUnique != null && dtTempUnique.Rows.Count > 0)
                                        {
                                            foreach (DataRow oRowUnique in dtTempUnique.Rows)
                                            {
                                                if (!oRowUnique["GROUP_DESC"].ToString().Equals(strGroup.ToString()))
                                                {
                                                    if (strUser_ID == string.Empty)
                                                        strUser_ID = oRowUnique["GROUP_DESC"].ToString();
                                                    else
                                                        strUser_ID = strUser_ID + "," + oRowUnique["GROUP_DESC"].ToString();
                                                    strGroup = oRowUnique["GROUP_DESC"].ToString();
                                                }
                                            }
                                        }

                                        if (dtTempDistinct != null && dtTempDistinct.Rows.Count > 0) //For DISCIPLINE
                                        {
                                            foreach (DataRow oRowUnique1 in dtTempDistinct.Rows)
                                            {
                                                if (!oRowUnique1["DISPLN_NAME"].ToString().Equals(sDisciplin_Temp.ToString()))
                                                {
                                                    if (strDisciplines == string.Empty)
                                                        strDisciplines = oRowUnique1["DISPLN_NAME"].ToString();
                                                    else
                                                        strDisciplines = strDisciplines + "," + oRowUnique1["DISPLN_NAME"].ToString();
                                                    sDisciplin_Temp = oRowUnique1["DISPLN_NAME"].ToString();
                                                }
                                            }
                                        }


                                        // The lookup must include ORDER_ID here, because the login
                                        // already has a row for an earlier order. Matching both
                                        // login and order picks the row just imported.
                                        DataRow[] oRowUp = oFilteredDataSet.Tables[0].Select("LOGIN_NAME='" + oTools.CompileSQL(oRow["LOGIN_NAME"].ToString()) + "' and ORDER_ID=" + iOrder_ID);
                                        oRowUp[0]["GROUP_DESC"] = strUser_ID;
                                        oRowUp[0]["DISPLN_NAME"] = strDisciplines;//For DISCIPLINE
                                        strDisciplines = string.Empty;//For DISCIPLINE
                                        strGroup = string.Empty;
                                        sDisciplin_Temp = string.Empty;
                                        oFilteredDataSet.AcceptChanges();
                                        iOrder_ID = Convert.ToInt32(oRow["ORDER_ID"].ToString());
                                    }
                                }
                                // Cleared after every source row, whether or not it produced
                                // output, so a group list never carries over into the next login
                                // or order.
                                strUser_ID = string.Empty;
                            }//Foreach loop for distinct data
                        }
                        else
                        {
                            // If the main query returned no rows, including after a failed
                            // GetData, the report ends here with this message.
                            throw (new Exception("Such data does not exist."));
                        }

                        if (null != oFilteredDataSet && oFilteredDataSet.Tables.Count > 0)
                        {
                            string strComma = string.Empty;
                            string strLoginNameTemp = string.Empty;
                            string strOrderIdTemp = string.Empty;

                            // to incorporate the date format
                            if (oFilteredDataSet.Tables[0].Rows.Count > 0)
                            {
                                //for Roles
                                foreach (DataRow oRow in oFilteredDataSet.Tables[0].Rows)
                                {
                                    // Roles are looked up only when the role query produced a
                                    // table, and only when the login and order pair differs from
                                    // the previous output row. A pair with no role rows leaves
                                    // ROLES null.
                                    if (oRetDs.Tables.Count > 1 && (strLoginNameTemp != oRow["LOGIN_NAME"].ToString() || strOrderIdTemp != oRow["ORDER_ID"].ToString()))
                                    {
                                        DataRow[] dr = oRetDs.Tables[1].Select("LOGIN_NAME='" + oTools.CompileSQL(oRow["LOGIN_NAME"].ToString()) + "' AND " +
                                                                                "ORDER_ID='" + oRow["ORDER_ID"].ToString() + "'");

                                        if (dr != null)
                                        {
                                            if (dr.Length != 0)
                                            {
                                                foreach (DataRow orw in dr)
                                                {
                                                    strComma = strComma + orw["GROUP_DESC"].ToString() + ",";
                                                }
                                                if (strComma.Length > 0)
                                                {
                                                    // Each role was appended with a trailing comma,
                                                    // which is cut off here before storing. Roles Lead
                                                    // and Reviewer give Lead,Reviewer.
                                                    strComma = strComma.Substring(0, strComma.Length - 1);
                                                    oRow["ROLES"] = strComma.ToString();
                                                    strComma = string.Empty;
                                                }
                                            }
                                        }
                                        strLoginNameTemp = oRow["LOGIN_NAME"].ToString();
                                        strOrderIdTemp = oRow["ORDER_ID"].ToString();
                                    }

                                    // The _DF columns come from SQL CONVERT style 113, which ends
                                    // in a colon and three millisecond digits. Removing the last
                                    // four characters drops that part and leaves the time to the
                                    // second. Null or empty values are left unchanged.
                                    if (oRow["VALID_FROM_DF"] != System.DBNull.Value && oRow["VALID_FROM_DF"].ToString().Length > 0)
                                        oRow["VALID_FROM_DF"] = oRow["VALID_FROM_DF"].ToString().Substring(0, oRow["VALID_FROM_DF"].ToString().Length - 4);

                                    if (oRow["VALID_TO_DF"] != System.DBNull.Value && oRow["VALID_TO_DF"].ToString().Length > 0)
                                        oRow["VALID_TO_DF"] = oRow["VALID_TO_DF"].ToString().Substring(0, oRow["VALID_TO_DF"].ToString().Length - 4);


                                    if (oRow["END_DATE_DF"] != System.DBNull.Value && oRow["END_DATE_DF"].ToString().Length > 0)
                                        oRow["END_DATE_DF"] = oRow["END_DATE_DF"].ToString().Substring(0, oRow["END_DATE_DF"].ToString().Length - 4);

                                    if (oRow["START_DATE_DF"] != System.DBNull.Value && oRow["START_DATE_DF"].ToString().Length > 0)
                                        oRow["START_DATE_DF"] = oRow["START_DATE_DF"].ToString().Substring(0, oRow["START_DATE_DF"].ToString().Length - 4);

                                }
                                // Commits the ROLES and trimmed date edits made in the loop.
                                oFilteredDataSet.AcceptChanges();
                            }
                            // The view parameter becomes a DataView sort expression, and the
                            // sorted copy replaces the dataset. It must name existing columns, or
                            // the sort throws and the report stops in the catch block. ToTable
                            // creates a new table, so the columns added below go onto the sorted
                            // table.
                            if (strViewName.Length > 0)
                            {
                                oFilteredDataSet.Tables[0].DefaultView.Sort = strViewName.ToString();
                                DataTable dt = oFilteredDataSet.Tables[0].DefaultView.ToTable();
                                oFilteredDataSet = new DataSet();
                                oFilteredDataSet.Tables.Add(dt);
                            }
                            // The report date is written only on the first row. REPORT_AS_ON holds
                            // the GetDate value, and REPORT_AS_ON_DF holds the same instant
                            // formatted with oTools.sLocalDateTimeFormat. Culture-dependent parts
                            // of that pattern, such as month names, follow en-US.
                            if (oFilteredDataSet.Tables[0].Rows.Count > 0)
                            {
                                oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                                oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(string)));
                                oFilteredDataSet.Tables[0].Rows[0]["REPORT_AS_ON"] = sCurrentDate;
                                oFilteredDataSet.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sCurrentDate.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
                            }

                            // to save view name
                            oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                            // VIEW_NAME and REPORT_TYPE are always added, but they are filled only
                            // on the first row and only when the parameter table has a VIEW_NAME
                            // column. REPORT_TYPE is then set to 3; otherwise both stay null.
                            oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                            if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                            {
                                oFilteredDataSet.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                                oFilteredDataSet.Tables[0].Rows[0]["REPORT_TYPE"] = 3;
                            }

                            // A positive template ID sends the table to
                            // CustomReport.MappingToExecl for that template. Zero or a negative ID
                            // shows the table in the grid under sReportNames instead.
                            if (iTemplate_ID > 0)
                            {
                                CustomReport oCustomReport = new CustomReport(ref oTools);
                                // The open-with and PDF flags are passed on only when
                                // iComingFromOpenWith is 1, with bIsPdf copied as is. Otherwise
                                // CustomReport keeps its own settings for them.
                                if (this.iComingFromOpenWith == 1)
                                {
                                    oCustomReport.bIsOpenWith = true;
                                    if (!this.bIsPdf)
                                    {

                                        oCustomReport.bIsPdf = false;
                                    }
                                    else
                                        oCustomReport.bIsPdf = true;
                                }
                                oCustomReport.MappingToExecl(oFilteredDataSet, ref iTemplate_ID);
                            }
                            else
                            {
                                ShowInGrid(oFilteredDataSet, sReportNames);
                            }
                        }
                    }
                    else
                    {
                        // The users-only path runs with sOrders empty. It starts from USER_MSTR
                        // and joins every other table with LEFT OUTER JOIN, so chosen users appear
                        // even without any order assignment.
                        if (!sUsers.Equals(string.Empty))
                        {
                            // The group description is aliased as GP_DESC so that a separate
                            // GROUP_DESC column can later hold the comma-joined group list. Here
                            // the time-log subquery skips null or empty DURATION values; hours and
                            // minutes are totalled as in the order path.
                            sParameterName[0] =
                                            "*,SELECT UM.USER_NAME,UM.LOGIN_NAME,UM.VALID_FROM,CONVERT(VARCHAR,UM.VALID_FROM,113)as VALID_FROM_DF, UM.VALID_TO,CONVERT(VARCHAR,UM.VALID_TO,113) as VALID_TO_DF,UM.STAFF_CODE,OM.START_DATE,CONVERT(VARCHAR,OM.START_DATE,113)as START_DATE_DF, OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113)as END_DATE_DF,OG.BUDGETED_DURATION as BUDGETED_DURATION,DM.DISPLN_NAME,UIG.GROUP_CODE,UGM.GROUP_DESC as GP_DESC,OG.ORDER_ID,OM.ORDER_NO,OM.ORDER_DESCRIPTION, PP.POSITION_NAME,TS.ACT_DURATION ,UM.INITIAL " +
                                            "FROM USER_MSTR UM LEFT OUTER JOIN DISCIPLINE_MSTR DM ON DM.DISPLN_CODE=UM.DISPLN_CODE LEFT OUTER JOIN USERS_IN_GROUP UIG ON UIG.LOGIN_NAME=UM.LOGIN_NAME LEFT OUTER JOIN user_group_mstr UGM ON UIG.GROUP_CODE=UGM.GROUP_CODE LEFT OUTER JOIN ORDER_RESOURCES OG ON OG.LOGIN_NAME=UM.LOGIN_NAME LEFT OUTER JOIN ORDER_MASTER OM ON OM.ORDER_ID=OG.ORDER_ID LEFT OUTER JOIN PROJECT_POSITION PP ON OG.POSITION_CODE=PP.POSITION_CODE " +
                                            "LEFT OUTER JOIN " +
                                            " (SELECT ORDER_ID, LOGIN_NAME, " +
                                            " (CONVERT(VARCHAR(20), SUM(CONVERT(INT,PARSENAME(DURATION,2))) + " + // to make more than 60 minutes cumulative
                                            " SUM(CONVERT(INT,PARSENAME(DURATION,1)))/60 )+ " +
                                            "  '.'+ CONVERT(VARCHAR(20),SUM(CONVERT(INT,PARSENAME(DURATION,1)))%60)) " +
                                            " ACT_DURATION FROM TSHT_TIME_LOGS WHERE ISNULL(DURATION,'') <>'' GROUP BY ORDER_ID, LOGIN_NAME " +
                                            ")TS ON TS.ORDER_ID = OM.ORDER_ID AND TS.LOGIN_NAME =OG.LOGIN_NAME ";
                            if (!sUsers.Equals(string.Empty))
                            {
                                // Restricts the result to the chosen logins.
                                sParameterName[0] = sParameterName[0] + " WHERE UM.LOGIN_NAME IN (" + sUsers + ")";
                            }
                            if (!sOrders.Equals(string.Empty))
                            {
                                sParameterName[0] = sParameterName[0] + " AND OG.ORDER_ID IN (" + sOrders + ")";
                            }

                            // The role query covers the chosen users across all their orders. Its
                            // rows are read later by login and order to fill ROLES.
                            sParameterName[1] = "*,SELECT ORDER_RES_GROUP.ORDER_ID, ORDER_RES_GROUP.USER_GROUP_ID,USER_MSTR.ORIGIN_CODE, " +
                                                "USER_GROUP_MSTR.GROUP_DESC, ORDER_RES_GROUP.LOGIN_NAME " +
                                                "  FROM ORDER_RES_GROUP " +
                                                " INNER JOIN  USER_GROUP_MSTR ON ORDER_RES_GROUP.USER_GROUP_ID = USER_GROUP_MSTR.GROUP_CODE " +
                                                " LEFT JOIN  USER_MSTR ON USER_MSTR.LOGIN_NAME = ORDER_RES_GROUP.LOGIN_NAME " +
                                                " WHERE USER_MSTR.LOGIN_NAME IN (" + sUsers + ")";

                            iRetValue = oTools.GetData(oTools.Native, sParameterName, ref oRetDs, ref sMessage);
                            if (iRetValue != 1)
                            {
                                MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // Unlike the order path, nothing more runs after a failed GetData;
                            // only the warning above is shown. An empty result aborts through the
                            // catch block with the no-data message.
                            if (iRetValue == 1)
                            {
                                if (!(oRetDs.Tables[0].Rows.Count > 0))
                                {
                                    throw (new Exception("Such data does not exist."));
                                }
                                if (null != oRetDs && oRetDs.Tables.Count > 0
                                   && oRetDs.Tables[0].Rows.Count > 0)
                                {
                                    // ROLES is added before cloning so the output table has it.
                                    // The Contains check avoids adding a duplicate column.
                                    if (!oRetDs.Tables[0].Columns.Contains("ROLES"))
                                        oRetDs.Tables[0].Columns.Add(new DataColumn("ROLES", typeof(string)));
                                }

                                string strLoginName = string.Empty;
                                string strUser_ID = string.Empty;
                                string strGroup = string.Empty;
                                string strDiscipline = string.Empty;

                                DataSet oFilteredDataSet = new DataSet();
                                DataSet oFilteredDataSetTemp = new DataSet();
                                string strOrderId = string.Empty;

                                List<string> sDisciplines = new List<string>();
                                            
                                // GROUP_DESC is added before Clone and Copy, so both the empty
                                // output table and the working copy carry it. oFilteredDataSet
                                // gets only the schema, while oFilteredDataSetTemp is a full copy
                                // used for sorting and selecting.
                                oRetDs.Tables[0].Columns.Add(new DataColumn("GROUP_DESC", typeof(string)));
                                oFilteredDataSet = oRetDs.Clone();
                                oFilteredDataSetTemp = oRetDs.Copy();
                                DataRow oRowTemp = null;

                                DataTable dtTempUnique = null;
                                string sOrderNo = string.Empty;

                                // The copy is walked sorted by LOGIN_NAME, and work happens only
                                // on the first row of each login. The remaining rows of that login
                                // are skipped because strLoginName already matches.
                                oFilteredDataSetTemp.Tables[0].DefaultView.Sort = "LOGIN_NAME";
                                DataTable dtTemp2 = oFilteredDataSetTemp.Tables[0].DefaultView.ToTable();

                                foreach (DataRow oRow in dtTemp2.Rows)
                                {
                                    if (strLoginName != oRow["LOGIN_NAME"].ToString())
                                    {
                                        strLoginName = oRow["LOGIN_NAME"].ToString();

                                        // The whole copy is sorted by GROUP_CODE before the
                                        // login's rows are selected, so repeated group
                                        // descriptions sit next to each other. A description is
                                        // appended to strUser_ID only when it differs from the
                                        // last one; A, A, B yields A,B.
                                        oFilteredDataSetTemp.Tables[0].DefaultView.Sort = "GROUP_CODE";
                                        dtTempUnique = oFilteredDataSetTemp.Tables[0].DefaultView.ToTable();

                                        DataRow[] dr = dtTempUnique.Select("LOGIN_NAME='" + oTools.CompileSQL(strLoginName) + "'");
                                        foreach (DataRow orw in dr)
                                        {
                                            if (!orw["GP_DESC"].ToString().Equals(strGroup.ToString()))
                                            {
                                                if (strUser_ID == string.Empty)
                                                    strUser_ID += orw["GP_DESC"];
                                                else
                                                    strUser_ID += "," + orw["GP_DESC"];
                                                strGroup = orw["GP_DESC"].ToString();
                                            }
                                            if (!orw["DISPLN_NAME"].ToString().Equals(strDiscipline.ToString()))
                                            {
                                                strDiscipline = orw["DISPLN_NAME"].ToString();

                                                if (!sDisciplines.Contains(strDiscipline))
                                                {
                                                    if (!strDiscipline.Equals(string.Empty))
                                                        sDisciplines.Add(strDiscipline);
                                                }
                                            }
                                        }

                                        dtTempUnique = null;

                                        // Re-sorting by ORDER_NO makes the selected rows arrive in
                                        // order-number order, so each change of ORDER_NO marks a
                                        // new order for this login.
                                        oFilteredDataSetTemp.Tables[0].DefaultView.Sort = "ORDER_NO";
                                        dtTempUnique = oFilteredDataSetTemp.Tables[0].DefaultView.ToTable();

                                        dr= dtTempUnique.Select("LOGIN_NAME='" + oTools.CompileSQL(strLoginName) + "'");

                                        // The login's first row becomes its main output row. It
                                        // carries the copied fields, the formatted validity dates
                                        // and the joined groups in GROUP_DESC. strUser_ID and
                                        // strGroup are then cleared.
                                        if (dr.Length != 0)
                                        {
                                            oRowTemp = oFilteredDataSet.Tables[0].NewRow();

                                            sOrderNo = dr[0]["ORDER_NO"].ToString();
                                            oRowTemp["USER_NAME"] = dr[0]["USER_NAME"].ToString();
                                            oRowTemp["LOGIN_NAME"] = dr[0]["LOGIN_NAME"].ToString();
                                            oRowTemp["VALID_FROM_DF"] = dr[0]["VALID_FROM_DF"];
                                            oRowTemp["VALID_TO_DF"] = dr[0]["VALID_TO_DF"];
                                            oRowTemp["END_DATE_DF"] = dr[0]["END_DATE_DF"];
                                            oRowTemp["START_DATE_DF"] = dr[0]["START_DATE_DF"];
                                            oRowTemp["STAFF_CODE"] = dr[0]["STAFF_CODE"];
                                            oRowTemp["BUDGETED_DURATION"] = dr[0]["BUDGETED_DURATION"];
                                            oRowTemp["ACT_DURATION"] = dr[0]["ACT_DURATION"];
                                            oRowTemp["DISPLN_NAME"] = dr[0]["DISPLN_NAME"];
                                            oRowTemp["GROUP_CODE"] = dr[0]["GROUP_CODE"];
                                            oRowTemp["GP_DESC"] = dr[0]["GP_DESC"];
                                            oRowTemp["ORDER_ID"] = dr[0]["ORDER_ID"];
                                            oRowTemp["ORDER_NO"] = dr[0]["ORDER_NO"];
                                            oRowTemp["ORDER_DESCRIPTION"] = dr[0]["ORDER_DESCRIPTION"];
                                            oRowTemp["POSITION_NAME"] = dr[0]["POSITION_NAME"];
                                            oRowTemp["GROUP_DESC"] = strUser_ID;
                                            oRowTemp["INITIAL"] = dr[0]["INITIAL"];
                                            oFilteredDataSet.Tables[0].Rows.Add(oRowTemp);
                                            strUser_ID = string.Empty;
                                            strGroup = string.Empty;
                                            oFilteredDataSet.AcceptChanges();

                                        }

                                        // One extra row is added for each further order number.
                                        // Example: order numbers P1, P1, P2 give the main row for
                                        // P1 plus one row for P2. These extra rows leave the
                                        // validity dates and GROUP_CODE null, and GP_DESC receives
                                        // strUser_ID, which was cleared above and so holds an
                                        // empty string.
                                        foreach (DataRow orw in dr)
                                        {
                                            if (!orw["ORDER_NO"].ToString().Equals(sOrderNo.ToString()))
                                            {
                                                oRowTemp = oFilteredDataSet.Tables[0].NewRow();
                                                sOrderNo = orw["ORDER_NO"].ToString();
                                                oRowTemp["USER_NAME"] = orw["USER_NAME"];
                                                oRowTemp["LOGIN_NAME"] = orw["LOGIN_NAME"];
                                                oRowTemp["VALID_FROM_DF"] = System.DBNull.Value;
                                                oRowTemp["VALID_TO_DF"] = System.DBNull.Value;
                                                oRowTemp["END_DATE_DF"] = orw["END_DATE_DF"];
                                                oRowTemp["START_DATE_DF"] = orw["START_DATE_DF"];
                                                oRowTemp["BUDGETED_DURATION"] = orw["BUDGETED_DURATION"];
                                                oRowTemp["ACT_DURATION"] = orw["ACT_DURATION"];
                                                oRowTemp["STAFF_CODE"] = orw["STAFF_CODE"];
                                                oRowTemp["DISPLN_NAME"] = orw["DISPLN_NAME"];
                                                oRowTemp["GROUP_CODE"] = System.DBNull.Value;
                                                oRowTemp["GP_DESC"] = strUser_ID;
                                                oRowTemp["ORDER_ID"] = orw["ORDER_ID"];
                                                oRowTemp["ORDER_NO"] = orw["ORDER_NO"];
                                                oRowTemp["ORDER_DESCRIPTION"] = orw["ORDER_DESCRIPTION"];
                                                oRowTemp["POSITION_NAME"] = orw["POSITION_NAME"];
                                                oRowTemp["INITIAL"] = orw["INITIAL"];
                                                oFilteredDataSet.Tables[0].Rows.Add(oRowTemp);
                                                oFilteredDataSet.AcceptChanges();
                                            }
                                        }
                                    }
                                }

                                // GetDate fills sCurrentDate for the report stamp. A return of -1
                                // aborts through the catch block.
                                if (oTools.GetDate(ref sCurrentDate, ref sMessage) == -1) throw new Exception(sMessage);

                                if (null != oFilteredDataSet && oFilteredDataSet.Tables.Count > 0
                                   && oFilteredDataSet.Tables[0].Rows.Count > 0)
                                {
                                    // Applies the same millisecond trim as the order path. The
                                    // null validity dates of the extra order rows are skipped by
                                    // the DBNull check.
                                    foreach (DataRow oRow in oFilteredDataSet.Tables[0].Rows)
                                    {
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
                                if (null != oFilteredDataSet && oFilteredDataSet.Tables.Count > 0)
                                {
                                    string strComma = string.Empty;
                                    string strLoginNameTemp = string.Empty;
                                    string strOrderIdTemp = string.Empty;
                                    // Roles are filled only when the role query returned rows.
                                    // Within that, a lookup happens only when the login and order
                                    // pair changes from the previous row.
                                    if (oRetDs.Tables.Count > 1 && oRetDs.Tables[1].Rows.Count > 0)
                                    {
                                        foreach (DataRow oRow in oFilteredDataSet.Tables[0].Rows)
                                        {
                                            if (strLoginNameTemp != oRow["LOGIN_NAME"].ToString() || strOrderIdTemp != oRow["ORDER_ID"].ToString())
                                            {
                                                DataRow[] dr = null;

                                                // A user without any order has a blank ORDER_ID from
                                                // the outer join. No lookup is made for such a row,
                                                // so dr stays null and ROLES stays empty.
                                                if (oRow["ORDER_ID"].ToString().Trim().Length != 0)
                                                {
                                                    dr = oRetDs.Tables[1].Select("LOGIN_NAME='" + oTools.CompileSQL(oRow["LOGIN_NAME"].ToString()) + "' AND " +
                                                                                     "ORDER_ID='" + oRow["ORDER_ID"].ToString() + "'");
                                                }
                                                if (dr != null)
                                                {
                                                    if (dr.Length != 0)
                                                    {
                                                        foreach (DataRow orw in dr)
                                                        {
                                                            strComma = strComma + orw["GROUP_DESC"].ToString() + ",";
                                                        }
                                                        if (strComma.Length > 0)
                                                        {
                                                            // The trailing comma is removed before storing, as
                                                            // in the order path.
                                                            strComma = strComma.Substring(0, strComma.Length - 1);
                                                            oRow["ROLES"] = strComma.ToString();
                                                            strComma = string.Empty;
                                                        }
                                                    }
                                                }
                                                strLoginNameTemp = oRow["LOGIN_NAME"].ToString();
                                                strOrderIdTemp = oRow["ORDER_ID"].ToString();
                                            }
                                        }

                                    }
                                }

                                // Applies the same optional re-sort by the view parameter; the
                                // sorted copy replaces the dataset.
                                if (strViewName.Length > 0)
                                {
                                    oFilteredDataSet.Tables[0].DefaultView.Sort = strViewName.ToString();
                                    DataTable dt = oFilteredDataSet.Tables[0].DefaultView.ToTable();
                                    oFilteredDataSet = new DataSet();
                                    oFilteredDataSet.Tables.Add(dt);
                                }

                                if (null != oFilteredDataSet && oFilteredDataSet.Tables.Count > 0
                                    && oFilteredDataSet.Tables[0].Rows.Count > 0)
                                {
                                    // Applies the same first-row report-date stamp as the order
                                    // path, with the en-US formatted copy in REPORT_AS_ON_DF.
                                    oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                                    oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(string)));
                                    oFilteredDataSet.Tables[0].Rows[0]["REPORT_AS_ON"] = sCurrentDate;
                                    oFilteredDataSet.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sCurrentDate.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
                                }

                                if (null != oFilteredDataSet && oFilteredDataSet.Tables.Count > 0)
                                {
                                    // to save view name
                                    oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                                    // VIEW_NAME and REPORT_TYPE are handled as in the order path:
                                    // filled on the first row only when the parameter table has a
                                    // VIEW_NAME column.
                                    oFilteredDataSet.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                                    if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                                    {
                                        oFilteredDataSet.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                                        oFilteredDataSet.Tables[0].Rows[0]["REPORT_TYPE"] = 3;
                                    }

                                    // Output is chosen as in the order path. A positive template
                                    // ID goes to MappingToExecl with the open-with and PDF flags;
                                    // otherwise the table is shown in the grid.
                                    if (iTemplate_ID > 0)
                                    {
                                        CustomReport oCustomReport = new CustomReport(ref oTools);
                                        if (this.iComingFromOpenWith == 1)
                                        {
                                            oCustomReport.bIsOpenWith = true;
                                            if (!this.bIsPdf)
                                            {

                                                oCustomReport.bIsPdf = false;
                                            }
                                            else
                                                oCustomReport.bIsPdf = true;
                                        }
                                        oCustomReport.MappingToExecl(oFilteredDataSet, ref iTemplate_ID);
                                    }
                                    else
                                    {
                                        ShowInGrid(oFilteredDataSet, sReportNames);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception raised above, including the deliberate parameter and no-data
                // messages, ends here as a warning box titled with the application name. The
                // method does not rethrow, so callers are not told that the report failed.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The query array is released whether or not the report succeeded.
                sParameterName = null;
            }
        }
    }
}
