/*
 * Builds a project report from a table of chosen parameters and sends it to a grid or to a
 * spreadsheet template. ShowProjectReport reads the parameter rows and builds a WHERE clause on
 * ORDER_MASTER. ToIdList cleans the ID lists, and project security applies when no projects are
 * picked. It then loads the matching project rows and looks up characteristic definitions for
 * object types 5 and 33. Their detail values are merged into the project rows as extra string
 * columns. The result has its dates trimmed, may be sorted, and is stamped with view data; any
 * exception ends in one message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Globalization;
using System.Xml.Serialization;

using Shared;
using WSecurity;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

using SpreadsheetGear;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {

        /// <summary>
        /// oDs holds one row per report parameter, with PARM_ID saying which filter it is and
        /// SELECTED_ID holding the user's choice as text. VIEW_ID and VIEW_NAME are read from its
        /// first row. iTemplate_ID and the report category together decide between grid output and
        /// template output. sReportNames is overwritten with the configured view name before it is
        /// used. Failures are never passed to the caller; they are shown in a message box.
        /// </summary>
        private void ShowProjectReport(DataSet oDs, int iTemplate_ID, string sReportNames)
        {


			// Each filter value starts empty and stays empty when its parameter row is missing or
			// holds "NULL". The WHERE builder below treats an empty value as "no restriction".
			string oProjectNos = string.Empty;
			string oOrderTypeId = string.Empty;

            // -1 marks "no status chosen". Any value of 0 or more becomes an ORDER_STATUS filter.
            int oOrderStatus = -1;

            string oStartDateFrom = string.Empty;
            string oStartDateTo = string.Empty;

            string oEndDateFrom = string.Empty;
            string oEndDateTo = string.Empty;


            // Holds the sort expression given for the DataView, taken from parameter 120.
            string oCharValues = string.Empty;

            string sWhereClause = string.Empty;
            string sDateRange_StartDate = string.Empty;
            string sDateRange_EndDate = string.Empty;
            string sStatusClause = string.Empty;

            // GetData takes arrays of query strings. sOrToSQL has two slots so that both
            // characteristic queries for one object kind can run in one call.
            string[] sSQLS = new string[1];
            string[] sSQL = new string[1];
            string[] sOrToSQL = new string[2];

            string oOrderIds = string.Empty;
            string oOrdItemIds = string.Empty;
            string oOrderTypeIds = string.Empty;
            string oGenkeys = string.Empty;

            // The P lists collect database field names and the B lists collect display names
            // (CHAR_NAME), each as a comma-separated string. "Mandatory" lists come from
            // characteristics with TABLE_ID 1 and "Char" lists from TABLE_ID 2; the AS lists are
            // for order items.
            string oMandatory_B_Cols = string.Empty;
            string oMandatory_P_Cols = string.Empty;
            string oChar_B_Cols = string.Empty;
            string oChar_P_Cols = string.Empty;
            string oMandatory_AS_B_Cols = string.Empty;
            string oMandatory_AS_P_Cols = string.Empty;
            string oChar_AS_B_Cols = string.Empty;
            string oChar_AS_P_Cols = string.Empty;

            string[] arrBudgetChars = null;
            string[] arrProjChar = null;
            string[] arrBudgetCharNames = null;

            string[] sColumns = null;

            // Collects the distinct display names of project characteristics in the order they are
            // first seen. It becomes sColumns for the grid.
            List<string> oColumnsList = new List<string>();

            DataSet oDsResult = new DataSet();
            DataSet oDsMain = new DataSet();
            DataSet oDsOrderItem = new DataSet();
            DataSet oDsMst = new DataSet();
            DataSet oDsProjectTul = new DataSet();
            DataSet oDsBudgetTul = new DataSet();
            DataSet oDsCharMst = new DataSet();
          
            // Receives the message text from oTools calls. Each failed call is turned into an
            // exception with this message.
            string sGenKey = string.Empty;


            try
            {


                // With no parameter rows nothing is queried and nothing is shown, not even a
                // message.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    



                    // Rows are matched on PARM_ID, and the last row wins if two rows share a
                    // PARM_ID. Rows with other PARM_IDs are ignored. A PARM_ID that is not a
                    // number makes Convert.ToInt32 throw, which the catch at the end reports.
                    foreach (DataRow row in oDs.Tables[0].Rows)
                    {
                        // Parameter 1 is the list of chosen project (order) IDs. It is later
                        // passed through ToIdList, so it may contain quotes and spaces.
                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 1)
                        {
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && row["SELECTED_ID"].ToString().Length > 0)
                            {
                                oProjectNos = row["SELECTED_ID"].ToString();
                            }

                        }


                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 2)  //Project Type ID
                        {
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && row["SELECTED_ID"].ToString().Length > 0)
                            {
                                oOrderTypeId = row["SELECTED_ID"].ToString();
                            }
                        }

                        // Parameter 3 also rejects an empty string before the conversion, because
                        // Convert.ToInt32 on "" would throw.
                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 3)
                        {
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && !row["SELECTED_ID"].ToString().Equals(string.Empty) && row["SELECTED_ID"].ToString().Length > 0)
                            {
                                oOrderStatus = System.Convert.ToInt32(row["SELECTED_ID"].ToString());
                            }


                        }


                        //Start Date Range

                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 4)
                        {
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && row["SELECTED_ID"].ToString().Length > 0)
                            {
                                oStartDateFrom = row["SELECTED_ID"].ToString();
                            }

                        }
                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 5)
                        {
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && row["SELECTED_ID"].ToString().Length > 0)
                            {
                                oStartDateTo = row["SELECTED_ID"].ToString();
                            }
                        }

                        //End Date Range
                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 6)
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && row["SELECTED_ID"].ToString().Length > 0)
                            {
                                oEndDateFrom = row["SELECTED_ID"].ToString();
                            }
                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 7)
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && row["SELECTED_ID"].ToString().Length > 0)

                            {
                                oEndDateTo = row["SELECTED_ID"].ToString();
                            }

                        // Single quotes are stripped from the sort expression before it is used as
                        // DataView.Sort. For example "'ORDER_NO DESC'" becomes "ORDER_NO DESC".
                        if (System.Convert.ToInt32(row["PARM_ID"].ToString()) == 120) //Sort By
                            if (!row["SELECTED_ID"].ToString().Equals("NULL") && row["SELECTED_ID"].ToString().Length > 0)
                            {
                                oCharValues = row["SELECTED_ID"].ToString();
                                oCharValues = oCharValues.Replace("'", ""); ;

                            }

                    }


                    // Loads every characteristic definition linked to object type 5 or 33. Rows
                    // are later split by OBJ_TYPE with DataTable.Select, so this query runs once
                    // for both project and order item characteristics.
                    sSQLS[0] = @"*,SELECT CCM.TABLE_ID,COTCL.OBJ_TYPE_ID, COTCL.OBJ_TYPE,COTCL.CLASS_ID, CCM.CHAR_NAME, COT.FIELD_NAME,CCCM.CHAR_ID FROM  CUSTOM_CHAR_MSTR CCM  " +
                                           "LEFT OUTER JOIN CUSTOM_CLASS_CHAR_MSTR CCCM ON CCM.CHAR_ID = CCCM.CHAR_ID " +
                                           "LEFT OUTER JOIN CUSTOM_OBJ_TYPE_CLASS_LINK COTCL ON CCCM.CLASS_ID = COTCL.CLASS_ID " +
                                           "INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CCM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = COTCL.FIELD_OBJECT_TYPE " +
                                           "WHERE (COTCL.OBJ_TYPE = 5)" +
                                            "or COTCL.OBJ_TYPE = 33";

                    if (oTools.GetData(oTools.Native, sSQLS, ref oDsCharMst, ref sGenKey) < 0)
                    {
                        throw new Exception(sGenKey);
                    }


                    // The base query returns one row per ORDER_TYPE link of each project, so a
                    // project with three item rows appears three times. CONVERT style 113 gives
                    // text such as "dd mon yyyy hh:mi:ss:mmm"; the millisecond part is cut off
                    // later. The string ends with a space so a following "WHERE" or "LEFT JOIN"
                    // joins cleanly.
                    sSQL[0] = @"*,SELECT OM.ORDER_ID ,OM.ORDER_NO,OM.ORDER_DESCRIPTION,OM.ORDER_DESCRIPTION AS ORDER_NAME,OM.ORDER_SHORT_DESCRIPTION,OM.START_DATE,OM.GENO_KEY, " +
                              "CONVERT(VARCHAR,OM.START_DATE,113) as START_DATE_DF , OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113) as END_DATE_DF ," +
                              "OM.PROJECT_MANAGER,OM.PROJECT_MANAGER AS PM_NAME,UM.INITIAL,CM.NAME CLIENT_NAME, (case when  OM.ORDER_STATUS=0 then'Open'else 'Closed'end ) as STATUS, " +
                              "convert (nvarchar(20),(datename(MM,OM.START_DATE) )) as sMONTHYEAR,OLD.SITE_NAME,OTM.ORDER_TYPE_DESC ," +
                              "OTM.ORDER_TYPE_ID,OLD.ORD_ITEM_ID,OLD.ITEM_NAME,OM.PERCENTAGE_COMPLETED_ORDER " +
                              "FROM ORDER_MASTER OM " +
                              "INNER jOIN CUSTOMER_MSTR CM on OM.CUSTOMER=CM.CUSTOMER_CODE " +
                               "LEFT OUTER JOIN ORDER_TYPE OLD on OLD.ORDER_ID=OM.ORDER_ID " +
                              "LEFT OUTER JOIN ORDER_TYPE_MSTR OTM on OTM.ORDER_TYPE_ID=OLD.ORDER_TYPE_ID " +
                              " LEFT OUTER JOIN USER_MSTR UM on UM.LOGIN_NAME=OM.PROJECT_MANAGER ";

                    // Explicit project IDs replace the security filter entirely. ToIdList keeps
                    // only integers, so "'12', 7" becomes "12,7".
                    if (!oProjectNos.Equals(string.Empty) && !oProjectNos.Equals("NULL"))
                    {
                        sWhereClause = " WHERE OM.ORDER_ID IN (" + ToIdList(oProjectNos) + ")";
                    }
                    else
                    {
                        // Only when no projects are picked and ProjectSecurity is 1 are rows
                        // limited to projects where the user is a resource, or where the condition
                        // returned in sSecSQL holds. In that case sWhereClause begins with join
                        // text, so it goes in after the FROM joins and before its own WHERE. Later
                        // filters are added with " AND".
                        CSecurity oSecurity = new CSecurity(ref this.oTools);

                        String sSecSQL = String.Empty;
                        String sInnerJoin = String.Empty;


                        if (oTools.ProjectSecurity == 1)
                        {
                            oSecurity.ProjectViewResourcesSecurity(ref sInnerJoin, ref sSecSQL, "LEFT JOIN", oTools.LoginName.ToString(), "OM");
                            sWhereClause = "LEFT JOIN ORDER_RESOURCES RES ON OM.ORDER_ID=RES.ORDER_ID " + sInnerJoin + " WHERE OM.ORDER_ID <> -999 " + " AND (RES.LOGIN_NAME= N'" + oTools.LoginName.ToString().Replace("'", "''") + "'" + sSecSQL + ")";
                        }



                    }



                    // Each filter below follows the same pattern: it starts the clause with WHERE
                    // if nothing is there yet, and otherwise adds " AND" to it.
                    if (!oOrderTypeId.Equals(string.Empty))
                    {
                        if (sWhereClause.Equals(string.Empty))
                        {
                            sWhereClause = " WHERE OTM.ORDER_TYPE_ID IN (" + ToIdList(oOrderTypeId) + ")";
                        }
                        else
                        {
                            sWhereClause = sWhereClause + " AND OTM.ORDER_TYPE_ID IN (" + ToIdList(oOrderTypeId) + ")";
                        }
                    }

                    // The three cases cover both ends, only "from" and only "to" of the start date
                    // range. Both strings empty leaves sDateRange_StartDate empty, so no start
                    // date condition is added. Dates are parsed with Convert.ToDateTime and
                    // written with a fixed pattern under the en-US culture.
                    if (!oStartDateFrom.Equals(string.Empty) && !oStartDateTo.Equals(string.Empty))
                    {
                        sDateRange_StartDate = "OM.START_DATE BETWEEN " +
                        " N'" + System.Convert.ToDateTime(oStartDateFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' " +
                        "AND " +
                        " N'" + System.Convert.ToDateTime(oStartDateTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";

                    }

                    if (!oStartDateFrom.Equals(string.Empty) && oStartDateTo.Equals(string.Empty))
                    {
                        sDateRange_StartDate = "OM.START_DATE >= " +
                         " N'" + System.Convert.ToDateTime(oStartDateFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";

                    }

                    if (oStartDateFrom.Equals(string.Empty) && !oStartDateTo.Equals(string.Empty))
                    {
                        sDateRange_StartDate = "OM.START_DATE <= " +
                       "N'" + System.Convert.ToDateTime(oStartDateTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";

                    }

                    if (!sDateRange_StartDate.Equals(string.Empty))
                    {
                        if (sWhereClause.Equals(string.Empty))
                        {
                            sWhereClause = "WHERE " + sDateRange_StartDate;
                        }
                        else
                        {
                            sWhereClause = sWhereClause + " AND " + sDateRange_StartDate;
                        }
                    }


                    // Same three cases as the start date range, applied to OM.END_DATE with
                    // parameters 6 and 7.
                    if (!oEndDateFrom.Equals(string.Empty) && !oEndDateTo.Equals(string.Empty))
                    {
                        sDateRange_EndDate = "OM.END_DATE BETWEEN " +
                        " N'" + System.Convert.ToDateTime(oEndDateFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' " +
                        "AND " +
                        " N'" + System.Convert.ToDateTime(oEndDateTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + " '";

                    }
                    if (!oEndDateFrom.Equals(string.Empty) && oEndDateTo.Equals(string.Empty))
                    {
                        sDateRange_EndDate = "OM.END_DATE >=" +
                         " N'" + System.Convert.ToDateTime(oEndDateFrom).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";

                    }

                    if (oEndDateFrom.Equals(string.Empty) && !oEndDateTo.Equals(string.Empty))
                    {
                        sDateRange_EndDate = "OM.END_DATE <=" +
                       " N'" + System.Convert.ToDateTime(oEndDateTo).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";

                    }

                    if (!sDateRange_EndDate.Equals(string.Empty))
                    {
                        if (sWhereClause.Equals(string.Empty))
                        {
                            sWhereClause = "WHERE " + sDateRange_EndDate;
                        }
                        else
                        {
                            sWhereClause = sWhereClause + " AND " + sDateRange_EndDate;
                        }
                    }


                    // Status 0 is the value the query's CASE labels 'Open'. Any other non-negative
                    // value is still compared exactly.
                    if (!(oOrderStatus < 0))
                    {
                        sStatusClause = "OM.ORDER_STATUS=" + oOrderStatus;
                        if (sWhereClause.Equals(string.Empty))
                        {
                            sWhereClause = "WHERE " + sStatusClause;
                        }

                        else
                        {
                            sWhereClause = sWhereClause + " AND " + sStatusClause;
                        }
                    }




                    // The whole filter is appended once, after every condition has been collected
                    // in order: project or security, type, start dates, end dates, status.
                    sSQL[0] = sSQL[0] + sWhereClause;

                    if (oTools.GetData(oTools.Native, sSQL, ref oDsMst,  ref sGenKey) < 0)
                    {
                        throw new Exception(sGenKey);
                    }



                    // Everything below works on oDsMst, whose first table gains extra columns for
                    // characteristic values. When no rows match, the exception at the end of this
                    // branch carries the message shown to the user.
                    if (oDsMst != null && oDsMst.Tables.Count > 0 && oDsMst.Tables[0].Rows.Count > 0)
                    {

                        DataTable oUniqueOrderIds = new DataTable();
                        DataTable oUniqueOrderTypeIds = new DataTable();
                        DataTable oUniqueOrderitemIds = new DataTable();
                        DataTable oUniqueGenokeys = new DataTable();

                        // SelectDistinct is called once per key column so that each ID appears
                        // once in the IN lists built next, even though the master rows repeat per
                        // order item.
                        Workflow.cWorkFlow oWorkFlow = new Workflow.cWorkFlow(ref this.oTools);
                        string[] columnNames = { "ORDER_ID" }; // Column names against which we have to select distinct values
                        string[] columnNames1 = { "ORDER_TYPE_ID" }; // Column names against which we have to select distinct values
                        string[] columnNames2 = { "ORD_ITEM_ID" }; // Column names against which we have to select distinct values
                        string[] columnNames3 = { "GENO_KEY" }; // Column names against which we have to select distinct values
                        oUniqueOrderIds = oWorkFlow.SelectDistinct(oDsMst.Tables[0], columnNames);
                        oUniqueOrderTypeIds = oWorkFlow.SelectDistinct(oDsMst.Tables[0], columnNames1);
                        oUniqueOrderitemIds = oWorkFlow.SelectDistinct(oDsMst.Tables[0], columnNames2);
                        oUniqueGenokeys = oWorkFlow.SelectDistinct(oDsMst.Tables[0], columnNames3);


                        // IDs are collected with a trailing comma, for example "5,9,", and the
                        // comma is removed after the loops. GENO_KEY values are joined without a
                        // trailing comma because they go straight into a Select filter.
                        foreach (DataRow drWipData in oUniqueOrderIds.Rows)
                        {
                            if (!oTools.CompileSQL(drWipData["ORDER_ID"].ToString()).Equals(string.Empty))
                            { oOrderIds = oOrderIds + oTools.CompileSQL(drWipData["ORDER_ID"].ToString()) + ","; }



                        }

                        foreach (DataRow drWipData in oUniqueOrderTypeIds.Rows)
                        {
                            if (!oTools.CompileSQL(drWipData["ORDER_TYPE_ID"].ToString()).Equals(string.Empty))
                            { oOrderTypeIds = oOrderTypeIds + oTools.CompileSQL(drWipData["ORDER_TYPE_ID"].ToString()) + ","; }



                        }

                        foreach (DataRow drWipData in oUniqueOrderitemIds.Rows)
                        {
                            if (!oTools.CompileSQL(drWipData["ORD_ITEM_ID"].ToString()).Equals(string.Empty))
                            { oOrdItemIds = oOrdItemIds + oTools.CompileSQL(drWipData["ORD_ITEM_ID"].ToString()) + ","; }



                        }

                        foreach (DataRow drWipData in oUniqueGenokeys.Rows)
                        {
                            if (!oTools.CompileSQL(drWipData["GENO_KEY"].ToString()).Equals(string.Empty))
                            {
                                if (oGenkeys.Length == 0)
                                    oGenkeys = oTools.CompileSQL(drWipData["GENO_KEY"].ToString());
                                else
                                    oGenkeys = oGenkeys + "," + oTools.CompileSQL(drWipData["GENO_KEY"].ToString());
                            }



                        }

                        // Removes the trailing comma: "5,9," becomes "5,9". An empty list is left
                        // as it is.
                        if (oTools.CompileSQL(oOrderIds) != string.Empty)
                        {

                            oOrderIds = oOrderIds.Substring(0, oOrderIds.Length - 1);
                        }

                        if (oTools.CompileSQL(oOrderTypeIds) != string.Empty)
                        {
                            oOrderTypeIds = oOrderTypeIds.Substring(0, oOrderTypeIds.Length - 1);
                        }

                        if (oTools.CompileSQL(oOrdItemIds) != string.Empty)
                        {
                            oOrdItemIds = oOrdItemIds.Substring(0, oOrdItemIds.Length - 1);
                        }


                        // Without characteristic definitions the master rows are returned as
                        // loaded, with no extra columns.
                        if (oDsCharMst != null && oDsCharMst.Tables.Count > 0 && oDsCharMst.Tables[0].Rows.Count > 0)
                        {
                            // Project characteristics are those with OBJ_TYPE 5 whose OBJ_TYPE_ID
                            // is among the projects' GENO_KEY values. Each FIELD_NAME is added
                            // once to the list for its TABLE_ID.
                            if (!oOrderIds.Equals(string.Empty))
                            {
                                //Project Info Characters

                                DataRow[] drCharMst = oDsCharMst.Tables[0].Select("OBJ_TYPE_ID IN (" + oGenkeys + ") AND OBJ_TYPE=5");
                                if (drCharMst.Length != 0)
                                {
                                    foreach (DataRow row2 in drCharMst)
                                    {
                                        if (System.Convert.ToInt32(row2["TABLE_ID"]) == 1)
                                        {
                                            // A comma is put in front of the list and after the
                                            // name so that only whole names match. For "A,B," the
                                            // test looks for ",B," in ",A,B,", which is found, so
                                            // B is not added again; a name "AB" would not match
                                            // "B".
                                            if (!("," + oMandatory_P_Cols).Contains("," + row2["FIELD_NAME"].ToString() + ","))
                                            {
                                                oMandatory_P_Cols = oMandatory_P_Cols + row2["FIELD_NAME"] + ",";
                                            }
                                            if (!oColumnsList.Contains(row2["CHAR_NAME"].ToString()))
                                            {
                                                oColumnsList.Add(row2["CHAR_NAME"].ToString());
                                            }
                                        }
                                        else if (System.Convert.ToInt32(row2["TABLE_ID"]) == 2)
                                        {
                                            if (!("," + oChar_P_Cols).Contains("," + row2["FIELD_NAME"].ToString() + ","))
                                            {
                                                oChar_P_Cols = oChar_P_Cols + row2["FIELD_NAME"] + ",";
                                            }
                                            if (!oColumnsList.Contains(row2["CHAR_NAME"].ToString()))
                                            {
                                                oColumnsList.Add(row2["CHAR_NAME"].ToString());
                                            }
                                        }


                                    }



                                    // Trailing commas are removed so the lists can go straight
                                    // into a SELECT column list.
                                    if (oTools.CompileSQL(oMandatory_P_Cols) != string.Empty)
                                    {
                                        oMandatory_P_Cols = oMandatory_P_Cols.Substring(0, oMandatory_P_Cols.Length - 1);
                                    }

                                    if (oTools.CompileSQL(oChar_P_Cols) != string.Empty)
                                    {
                                        oChar_P_Cols = oChar_P_Cols.Substring(0, oChar_P_Cols.Length - 1);
                                    }

                                    if (oTools.CompileSQL(oMandatory_B_Cols) != string.Empty)
                                    {
                                        oMandatory_B_Cols = oMandatory_B_Cols.Substring(0, oMandatory_B_Cols.Length - 1);
                                    }

                                    if (oTools.CompileSQL(oChar_B_Cols) != string.Empty)
                                    {
                                        oChar_B_Cols = oChar_B_Cols.Substring(0, oChar_B_Cols.Length - 1);
                                    }


                                }
                            }

                            //Order Item Characters

                            if (!oOrderTypeIds.Equals(string.Empty))
                            {

                                // Order item characteristics are those with OBJ_TYPE 33 whose
                                // OBJ_TYPE_ID is one of the distinct ORDER_TYPE_ID values. Field
                                // names go to the AS_P lists and display names to the AS_B lists,
                                // again split by TABLE_ID.
                                DataRow[] drCharMst = oDsCharMst.Tables[0].Select("OBJ_TYPE_ID in(" + oOrderTypeIds + ") AND OBJ_TYPE=33");
                                if (drCharMst.Length != 0)
                                {
                                    foreach (DataRow row2 in drCharMst)
                                    {
                                        if (System.Convert.ToInt32(row2["TABLE_ID"]) == 1)
                                        {
                                            if (!("," + oMandatory_AS_P_Cols).Contains("," + row2["FIELD_NAME"].ToString() + ","))
                                            {
                                                oMandatory_AS_P_Cols = oMandatory_AS_P_Cols + row2["FIELD_NAME"] + ",";
                                            }

                                            // The display name lists are checked with a plain
                                            // substring test instead of the comma-bounded test
                                            // used for field names.
                                            if (!oMandatory_AS_B_Cols.Contains(row2["CHAR_NAME"].ToString()))
                                            {
                                                oMandatory_AS_B_Cols = oMandatory_AS_B_Cols + row2["CHAR_NAME"] + ",";
                                            }

                                        }

                                        if (System.Convert.ToInt32(row2["TABLE_ID"]) == 2)
                                        {

                                            if (!("," + oChar_AS_P_Cols).Contains("," + row2["FIELD_NAME"].ToString() + ","))
                                            {
                                                oChar_AS_P_Cols = oChar_AS_P_Cols + row2["FIELD_NAME"] + ",";
                                            }

                                            if (!oChar_AS_B_Cols.Contains(row2["CHAR_NAME"].ToString()))
                                            {
                                                oChar_AS_B_Cols = oChar_AS_B_Cols + row2["CHAR_NAME"] + ",";
                                            }

                                        }


                                    }
                                    if (oTools.CompileSQL(oMandatory_AS_P_Cols) != string.Empty)
                                    {
                                        oMandatory_AS_P_Cols = oMandatory_AS_P_Cols.Substring(0, oMandatory_AS_P_Cols.Length - 1);
                                    }
                                    if (oTools.CompileSQL(oChar_AS_P_Cols) != string.Empty)
                                    {
                                        oChar_AS_P_Cols = oChar_AS_P_Cols.Substring(0, oChar_AS_P_Cols.Length - 1);
                                    }

                                    if (oTools.CompileSQL(oMandatory_AS_B_Cols) != string.Empty)
                                    {
                                        oMandatory_AS_B_Cols = oMandatory_AS_B_Cols.Substring(0, oMandatory_AS_B_Cols.Length - 1);
                                    }
                                    if (oTools.CompileSQL(oChar_AS_B_Cols) != string.Empty)
                                    {
                                        oChar_AS_B_Cols = oChar_AS_B_Cols.Substring(0, oChar_AS_B_Cols.Length - 1);
                                    }

                                }
                            }

                            //Project Info Characters
                            if ((!oMandatory_P_Cols.Equals(string.Empty) || !oChar_P_Cols.Equals(string.Empty)) && !oOrderIds.Equals(string.Empty))
                            {
                                if (!oMandatory_P_Cols.Equals(string.Empty))
                                {
                                    sOrToSQL[0] = "*,Select OBJECT_ID, " + oMandatory_P_Cols + " from CUSTOM_PROJECT_CHAR_DETAILS where  OBJECT_ID in (" + oOrderIds + ") and OBJECT_TYPE=5";
                                }
                                if (!oChar_P_Cols.Equals(string.Empty))
                                {
                                    sOrToSQL[1] = "*,Select OBJECT_ID, " + oChar_P_Cols + " from CUSTOM_PROJECT_CHAR_DETAILS where  OBJECT_ID in (" + oOrderIds + ") and OBJECT_TYPE=5";
                                }

                                // After the queries are built, both field lists are joined into
                                // one list. That way arrProjChar names every column that either
                                // query can return, for example "F1,F2" and "F3" become F1, F2,
                                // F3.
                                if (oChar_P_Cols.StartsWith(","))
                                    oChar_P_Cols = oChar_P_Cols.Substring(1);

                                if (oChar_P_Cols != string.Empty)
                                    if (oMandatory_P_Cols == string.Empty)
                                        oMandatory_P_Cols = oChar_P_Cols;
                                    else
                                        oMandatory_P_Cols = oMandatory_P_Cols + "," + oChar_P_Cols;

                                if (oMandatory_P_Cols.StartsWith(","))
                                    oMandatory_P_Cols = oMandatory_P_Cols.Substring(1);
                                arrProjChar = oMandatory_P_Cols.Split(',');

                                // Copies the collected display names into an array for ShowInGrid,
                                // keeping their first-seen order.
                                sColumns = new string[oColumnsList.Count];
                                int ColumnCount = 0;

                                foreach (string column in oColumnsList)
                                {
                                    sColumns[ColumnCount] = column;
                                    ColumnCount++;

                                }


                                oDsProjectTul = new DataSet();
                                if (oTools.GetData(oTools.Native, sOrToSQL, ref oDsProjectTul, ref sGenKey) < 0)
                                    throw new Exception(sGenKey);


                                if (oDsProjectTul != null && oDsProjectTul.Tables.Count > 0)
                                {
                                     

                                    // The first result table is merged into oDsMain, and the
                                    // second is merged into that same table. The merged table
                                    // therefore has the columns of both queries, and a row that
                                    // came from one query has empty cells for the other query's
                                    // fields.
                                    oDsMain.Merge(oDsProjectTul.Tables[0]);
                                    if (oDsProjectTul.Tables.Count > 1)
                                    {
                                        oDsMain.Tables[0].Merge(oDsProjectTul.Tables[1]);
                                    }
                                }


                                if (oDsMain != null && oDsMain.Tables.Count > 0 && oDsMain.Tables[0].Rows.Count > 0)
                                {
                                    // Every master row is compared with every detail row on
                                    // ORDER_ID = OBJECT_ID, so each repeated row of a project
                                    // receives the same values. A missing column is added as a
                                    // string column before the first copy. Empty detail cells are
                                    // skipped, so a row from one query does not clear a value
                                    // already copied from the other.
                                    foreach (DataRow oWipData in oDsMst.Tables[0].Rows)
                                    {
                                        foreach (DataRow oWorkOrderData in oDsMain.Tables[0].Rows)
                                        {
                                            if (oWipData["ORDER_ID"] != null && !(oWipData["ORDER_ID"] == DBNull.Value))
                                            {
                                                if (System.Convert.ToInt32(oWipData["ORDER_ID"]) == System.Convert.ToInt32(oWorkOrderData["OBJECT_ID"]))
                                                {

                                                    if (arrProjChar.Length != 0)
                                                    {
                                                        for (int Count = 0; Count < arrProjChar.Length; Count++)
                                                        {
                                                            if (!oDsMst.Tables[0].Columns.Contains(arrProjChar[Count].ToString()))
                                                            {
                                                                //Add Columns to Data Table if Column is not Present

                                                                oDsMst.Tables[0].Columns.Add(new DataColumn(arrProjChar[Count].ToString(), typeof(System.String)));
                                                            }

                                                            if (oWorkOrderData[arrProjChar[Count].ToString()].ToString() != string.Empty)
                                                                oWipData[arrProjChar[Count].ToString()] = oWorkOrderData[arrProjChar[Count].ToString()];
                                                        }
                                                    }


                                                }
                                            }

                                        }

                                    }
                                    // Marks the added values as unchanged so the table carries no
                                    // pending edits into the copy and the output.
                                    oDsMst.AcceptChanges();
                                }
                            }


                            //Order Item Characters

                            if ((!oMandatory_AS_P_Cols.Equals(string.Empty) || !oChar_AS_P_Cols.Equals(string.Empty)) && !oOrderTypeIds.Equals(string.Empty))
                            {
                                // A new array keeps the project queries from the step above from
                                // being sent again in this call.
                                sOrToSQL = new string[2];


                                if (!oMandatory_AS_P_Cols.Equals(string.Empty))
                                {
                                    sOrToSQL[0] = "*,Select OBJECT_ID, " + oMandatory_AS_P_Cols + " from CUSTOM_OBJECT_CHAR_DETAILS where  OBJECT_ID in (" + oOrdItemIds + ") and OBJECT_TYPE=11";
                                }
                                if (!oChar_AS_P_Cols.Equals(string.Empty))
                                {
                                    sOrToSQL[1] = "*,Select OBJECT_ID, " + oChar_AS_P_Cols + " from CUSTOM_OBJECT_CHAR_DETAILS where  OBJECT_ID in (" + oOrdItemIds + ") and OBJECT_TYPE=11";
                                }

                                if (oChar_AS_P_Cols.StartsWith(","))
                                    oChar_AS_P_Cols = oChar_AS_P_Cols.Substring(1);

                                if (oChar_AS_P_Cols != string.Empty)
                                    if (oMandatory_AS_P_Cols == string.Empty)
                                        oMandatory_AS_P_Cols = oChar_AS_P_Cols;
                                    else
                                        oMandatory_AS_P_Cols = oMandatory_AS_P_Cols + "," + oChar_AS_P_Cols;

                                if (oMandatory_AS_P_Cols.StartsWith(","))
                                    oMandatory_AS_P_Cols = oMandatory_AS_P_Cols.Substring(1);


                                // The display name lists are joined in the same order as the field
                                // lists. arrBudgetCharNames is taken from the TABLE_ID 2 names
                                // only, while arrBudgetChars takes every field name.
                                if (oChar_AS_B_Cols.StartsWith(","))
                                    oChar_AS_B_Cols = oChar_AS_B_Cols.Substring(1);

                                if (oChar_AS_B_Cols != string.Empty)
                                    if (oMandatory_AS_B_Cols == string.Empty)
                                        oMandatory_AS_B_Cols = oChar_AS_B_Cols;
                                    else
                                        oMandatory_AS_B_Cols = oMandatory_AS_B_Cols + "," + oChar_AS_B_Cols;

                                if (oMandatory_AS_B_Cols.StartsWith(","))
                                    oMandatory_AS_B_Cols = oMandatory_AS_B_Cols.Substring(1);



                                arrBudgetChars = oMandatory_AS_P_Cols.Split(',');
                                arrBudgetCharNames = oChar_AS_B_Cols.Split(',');

                                oDsBudgetTul = new DataSet();
                                if (oTools.GetData(oTools.Native, sOrToSQL, ref oDsBudgetTul, ref sGenKey) < 0)
                                    throw new Exception(sGenKey);


                                if (oDsBudgetTul != null && oDsBudgetTul.Tables.Count > 0)
                                {
                                    oDsOrderItem.Merge(oDsBudgetTul.Tables[0]);
                                    if (oDsBudgetTul.Tables.Count > 1)
                                    {
                                        oDsOrderItem.Tables[0].Merge(oDsBudgetTul.Tables[1]);
                                    }
                                }


                                if (oDsOrderItem != null && oDsOrderItem.Tables.Count > 0 && oDsOrderItem.Tables[0].Rows.Count > 0)
                                {
                                    // Same merge as for projects. Because the master table has one
                                    // row per order item, each row gets only its own item's
                                    // values. Rows whose ORD_ITEM_ID is null (projects without
                                    // items) are skipped.
                                    foreach (DataRow oWipData in oDsMst.Tables[0].Rows)
                                    {
                                        foreach (DataRow oOrderItemData in oDsOrderItem.Tables[0].Rows)
                                        {
                                            if (oWipData["ORD_ITEM_ID"] != null && !(oWipData["ORD_ITEM_ID"] == DBNull.Value))
                                            {
                                                if (System.Convert.ToInt32(oWipData["ORD_ITEM_ID"]) == System.Convert.ToInt32(oOrderItemData["OBJECT_ID"]))
                                                {
                                                    if (arrBudgetChars.Length != 0)
                                                    {
                                                        for (int Count = 0; Count < arrBudgetChars.Length; Count++)
                                                        {
                                                            if (!oDsMst.Tables[0].Columns.Contains(arrBudgetChars[Count].ToString()))
                                                            {
                                                                //Add Columns to Data Table if Column is not Present

                                                                oDsMst.Tables[0].Columns.Add(new DataColumn(arrBudgetChars[Count].ToString(), typeof(System.String)));
                                                            }

                                                            if (oOrderItemData[arrBudgetChars[Count].ToString()].ToString() != string.Empty)
                                                                oWipData[arrBudgetChars[Count].ToString()] = oOrderItemData[arrBudgetChars[Count].ToString()];
                                                        }
                                                    }


                                                }
                                            }

                                        }

                                    }
                                    oDsMst.AcceptChanges();
                                }
                            }


                        }

                        // Later steps (date trimming, sorting, added report columns) work on this
                        // copy and not on oDsMst.
                        oDsResult = oDsMst.Copy();

                    }
                    else
                    {
                        throw new Exception("Such data does not exist.");
                    }



                    if (oDsResult != null && oDsResult.Tables.Count > 0 && oDsResult.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow oDataRow in oDsResult.Tables[0].Rows)
                        {




                            // Removes the last four characters of the style 113 text, which are
                            // the ":mmm" millisecond part. "hh:mi:ss:mmm" ends as "hh:mi:ss".
                            if (oDataRow["START_DATE_DF"] != DBNull.Value && oDataRow["START_DATE_DF"].ToString().Length > 0)

                                oDataRow["START_DATE_DF"] = oDataRow["START_DATE_DF"].ToString().Substring(0, oDataRow["START_DATE_DF"].ToString().Length - 4);




                            if (oDataRow["END_DATE_DF"] != DBNull.Value && oDataRow["END_DATE_DF"].ToString().Length > 0)

                                oDataRow["END_DATE_DF"] = oDataRow["END_DATE_DF"].ToString().Substring(0, oDataRow["END_DATE_DF"].ToString().Length - 4);

                        }



                        // DefaultView.ToTable returns the rows in sorted order as a new table. It
                        // is put in a fresh DataSet, which then replaces the old result.
                        if (oCharValues.Length > 0)
                        {

                            //Sorting dataset columnwise
                            oDsResult.Tables[0].DefaultView.Sort = oCharValues.ToString();

                            DataTable dt = oDsResult.Tables[0].DefaultView.ToTable();

                            oDsResult = new DataSet();
                            oDsResult.Tables.Add(dt);

                        }

                        string sSerDate = string.Empty;
                        string sSerTime = "";
                        // Server date and time are read once and used to stamp the report.
                        if (oTools.GetDate(ref sSerDate, ref sSerTime) == -1)
                            throw new Exception(sGenKey);


                        // The four report columns are added to every row but filled only in the
                        // first row, and only when the parameter table has a VIEW_NAME column.
                        // REPORT_AS_ON_DF holds the server date formatted with
                        // oTools.sLocalDateTimeFormat.
                        oDsResult.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(System.String)));
                        oDsResult.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(Int32)));
                        oDsResult.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(DateTime)));
                        oDsResult.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(System.String)));


                        if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                        {
                            oDsResult.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                            oDsResult.Tables[0].Rows[0]["REPORT_TYPE"] = 0;
                            oDsResult.Tables[0].Rows[0]["REPORT_AS_ON"] = sSerDate;
                            oDsResult.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = System.Convert.ToDateTime(sSerDate.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));

                        }

                        sSQL = new string[1];
                        DataSet oDsReport = new DataSet();
                        int iViewId = 0;
                        // VIEW_ID is read from the first parameter row. If it cannot be parsed it
                        // stays 0 and the lookup uses VIEW_ID=0.
                        int.TryParse(oDs.Tables[0].Rows[0]["VIEW_ID"].ToString(), out iViewId);
                        sSQL[0] = "*,SELECT VIEW_NAME,REPORT_CAT_ID,OUTPUT_FORMAT FROM REPORT_CONFIG_VIEW WHERE VIEW_ID=" + iViewId;
                        // Output goes ahead only when GetData returns exactly 1. Any other result
                        // ends the method without output and without a message.
                        if (oTools.GetData(oTools.Native, sSQL, ref oDsReport, ref sGenKey) == 1)
                        {
                            int iOutPutFormat = 0;
                            int.TryParse(oDsReport.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString(), out iOutPutFormat);
                            int iReportCat = 0;
                            int.TryParse(oDsReport.Tables[0].Rows[0]["REPORT_CAT_ID"].ToString(), out iReportCat);
                            sReportNames = oDsReport.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                            // A template ID of 0 or less with a report category other than 6 shows
                            // the data in a grid, along with the characteristic column lists.
                            // Otherwise the data is mapped into the spreadsheet template, and
                            // iTemplate_ID is passed by reference to MappingToExecl.
                            if (iTemplate_ID <= 0 && iReportCat != 6)
                            {
                                ShowInGrid(oDsResult, arrProjChar, arrBudgetChars, sColumns, arrBudgetCharNames, sReportNames);
                            }
                            else
                            {
                                CustomReport oCusRprt = new CustomReport(ref this.oTools);
                                // bIsOpenWith is set from the iComingFromOpenWith field, and
                                // bIsPdf is copied from this instance before the mapping runs.
                                if (iComingFromOpenWith == 1)
                                {
                                    oCusRprt.bIsOpenWith = true;
                                }
                                else oCusRprt.bIsOpenWith = false;
                                oCusRprt.bIsPdf = this.bIsPdf;
                                oCusRprt.MappingToExecl(oDsResult, ref iTemplate_ID);
                            }
                        }




                    }



                }


            }
            catch (Exception oExp)
            {
                // Every failure in the method ends here, including database errors whose text came
                // through sGenKey and the "no data" case. The user sees the message, and the
                // method returns without output.
                MessageBox.Show(oExp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Turns a comma-separated ID string into a list the SQL IN clause can use. Quotes and
        /// spaces around each item are removed, empty items are dropped, and every remaining item
        /// must parse as a 64-bit integer. For example " '12', 7 ," becomes "12,7", while "12,x"
        /// throws FormatException, which the caller's catch shows.
        /// </summary>
        private static string ToIdList(string sIds)
        {
            List<string> oIds = new List<string>();
            foreach (string sId in sIds.Split(','))
            {
                string sValue = sId.Trim().Trim('\'').Trim();
                if (sValue.Length == 0)
                    continue;
                long lId;
                if (!long.TryParse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out lId))
                    throw new FormatException("Invalid ID list.");
                oIds.Add(lId.ToString(CultureInfo.InvariantCulture));
            }
            // If every item is empty the result is an empty string, and the caller's IN clause is
            // then empty.
            return string.Join(",", oIds);
        }
    }
    }
