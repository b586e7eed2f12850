/*
 * Builds and shows a project report from one set of filter parameters. It reads the parameter rows
 * in oDs and turns them into a WHERE clause on ORDER_MASTER joined to customer, order-type, item
 * and user tables. It then looks up the custom characteristic columns mapped to the returned rows
 * and copies their values into new string columns on each matching row. Finally it trims the date
 * text, applies an optional sort, stamps view details on the first row, and either fills a grid or
 * passes the data to Excel template mapping. Every exception, including an empty result, ends as a
 * warning message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using Shared;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraNavBar;


namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        /// <summary>
        /// oDs holds one row per report parameter with PARM_ID and SELECTED_ID columns, plus
        /// VIEW_ID and optionally VIEW_NAME read from its first row. iTemplate_ID, together with
        /// the view's report category, decides between the grid and the template path. The method
        /// returns nothing; its result is what it displays.
        /// </summary>
        private void ShowProjectReport(DataSet oDs, int iTemplate_ID)
        {
            string sSelectedProjIDs = string.Empty;
            string sSelectedProjTypeIDs = string.Empty;
            // -1 means no status filter; only a value of zero or more from parameter 3 adds an
            // ORDER_STATUS condition to the query.
            int iStatus = -1;
            string sStartDateMin = string.Empty;
            string sStartDateMax = string.Empty;
            string sEndDateMin = string.Empty;
            string sEndDateMax = string.Empty;
            string sWhereProject = string.Empty;
            string sWhereStartDate = string.Empty;
            string sWhereEndDate = string.Empty;
            // strArrSql is reused for both the main project query and the later view-config query;
            // each holds a single statement.
            string[] strArrSql = new string[1];
            string[] strArrSqlProj = new string[1];
            // Two slots, so the two characteristic column lists (TABLE_ID 1 and TABLE_ID 2) can be
            // fetched as two statements in one GetData call.
            string[] strArrSqlPdx = new string[2];
            string sProjIds = string.Empty;
            string sProjTypeIds = string.Empty;
            string sOrdItemIds = string.Empty;
            string sProjGenoKeys = string.Empty;
            string[] strParsedColumnProjCn = null;
            string[] strParsedColumnProjCc = null;
            string[] strParsedColumnOrdCn = null;
            string[] strParsedColumnOrdCc = null;
            DataSet oReportDs = new DataSet();
            DataSet oProjectDs = new DataSet();
            DataSet oProjCharMappedDs = new DataSet();
            DataSet oPcd_Ds = new DataSet();
            DataSet oOrdCharMappedDs = new DataSet();
            DataSet oOcd_Ds = new DataSet(); 
            string sProjCn = string.Empty;
            string sProjCc = string.Empty;
            string sOrdCn = string.Empty;
            string sOrdCc = string.Empty;
            string sOrdCharNamesCn = string.Empty;
            string sOrdCharNamesCc = string.Empty;
            string sMsg = string.Empty;
            string sWhereBasic = string.Empty;
            string sOrderToBeSortedByColumn = string.Empty;
            // Characteristic display names for the OBJ_TYPE 5 mappings, kept in first-seen order
            // without duplicates; it later becomes strParsedColumnProjCc.
            List<string> sListOfcharacteristic = new List<string>();
            try
            {
                // With no parameter rows nothing at all happens: no query runs and no message is
                // shown.
                if ((oDs != null) && (oDs.Tables.Count > 0) && (oDs.Tables[0].Rows.Count > 0))
                {
                    // Each parameter row is matched against every known PARM_ID. If the same
                    // PARM_ID appears twice, the later row overwrites the earlier one. A PARM_ID
                    // that is not numeric throws a FormatException, which the catch at the end
                    // shows as a warning.
                    foreach (DataRow dataRowselectedid in oDs.Tables[0].Rows)
                    {
                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 1)
                        {
                            // The literal text "NULL" and an empty value both count as "no
                            // filter", so the variable keeps its empty default.
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                sSelectedProjIDs = ToIdList(dataRowselectedid["SELECTED_ID"].ToString());
                            }
                        }

                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 2)
                        {
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                sSelectedProjTypeIDs = ToIdList(dataRowselectedid["SELECTED_ID"].ToString());
                            }
                        }

                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 3)
                        {
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") &&
                                !dataRowselectedid["SELECTED_ID"].ToString().Equals(string.Empty) && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                // A non-numeric status value throws here and aborts the whole
                                // report through the catch block.
                                iStatus = System.Convert.ToInt32(dataRowselectedid["SELECTED_ID"].ToString());
                            }
                        }

                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 4)
                        {
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                sStartDateMin = dataRowselectedid["SELECTED_ID"].ToString();
                            }
                        }

                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 5)
                        {
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                sStartDateMax = dataRowselectedid["SELECTED_ID"].ToString();
                            }
                        }

                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 6)
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                sEndDateMin = dataRowselectedid["SELECTED_ID"].ToString();
                            }
                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 7)
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                sEndDateMax = dataRowselectedid["SELECTED_ID"].ToString();
                            }
                        if (System.Convert.ToInt32(dataRowselectedid["PARM_ID"].ToString()) == 120)
                            if (!dataRowselectedid["SELECTED_ID"].ToString().Equals("NULL") && dataRowselectedid["SELECTED_ID"].ToString().Length > 0)
                            {
                                // Parameter 120 holds the sort expression. It is later handed
                                // unchanged to DataView.Sort, so it must use that syntax, such as
                                // "COLUMN ASC".
                                sOrderToBeSortedByColumn = dataRowselectedid["SELECTED_ID"].ToString();
                                // Single quotes are stripped so that a quoted column name such as
                                // 'ORDER_NO' becomes a bare ORDER_NO that DataView.Sort accepts.
                                sOrderToBeSortedByColumn = sOrderToBeSortedByColumn.Replace("'", "");
                            }
                    }

                    // Loads every characteristic mapping for OBJ_TYPE 5 or 33 in one query, up
                    // front. The two later lookups then filter this table in memory with
                    // DataTable.Select instead of going back to the database.
                    strArrSqlProj[0] = "*,SELECT CCM.TABLE_ID,COTCL.OBJ_TYPE_ID, COTCL.OBJ_TYPE,COTCL.CLASS_ID, CCM.CHAR_NAME, COT.FIELD_NAME,CCCM.CHAR_ID FROM  CUSTOM_CHAR_MSTR CCM " +
                                          " LEFT OUTER JOIN CUSTOM_CLASS_CHAR_MSTR CCCM ON CCM.CHAR_ID = CCCM.CHAR_ID" +
                                          " LEFT OUTER JOIN CUSTOM_OBJ_TYPE_CLASS_LINK COTCL ON CCCM.CLASS_ID = COTCL.CLASS_ID" +
                                          " INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CCM.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = COTCL.FIELD_OBJECT_TYPE" +
                                          " WHERE (COTCL.OBJ_TYPE = 5)" + "or COTCL.OBJ_TYPE = 33";


                    // GetData signals failure with a negative return and leaves the reason in
                    // sMsg. Throwing here sends that text to the warning box in the catch.
                    if ((oTools.GetData(oTools.Native, strArrSqlProj, ref oProjCharMappedDs, ref sMsg)) < 0)
                    {
                        throw new Exception(sMsg);
                    }

                    // Because ORDER_TYPE is left-joined per item, a project with several item rows
                    // comes back once per item. Later steps therefore take distinct IDs and fill
                    // characteristic values into every duplicate row.
                    strArrSql[0] = "*,SELECT OM.ORDER_ID ,OM.ORDER_NO,OM.ORDER_DESCRIPTION,OM.ORDER_DESCRIPTION AS ORDER_NAME,OM.ORDER_SHORT_DESCRIPTION,OM.START_DATE,OM.GENO_KEY," +
                        " CONVERT(VARCHAR,OM.START_DATE,113) as START_DATE_DF , OM.END_DATE,CONVERT(VARCHAR,OM.END_DATE,113) as END_DATE_DF ,OM.PROJECT_MANAGER,OM.PROJECT_MANAGER AS PM_NAME,UM.INITIAL,CM.NAME CLIENT_NAME," +
                        " (case when  OM.ORDER_STATUS=0 then'Open'else 'Closed'end ) as STATUS, convert (nvarchar(20),(datename(MM,OM.START_DATE) )) as sMONTHYEAR,OLD.SITE_NAME,OTM.ORDER_TYPE_DESC ,OTM.ORDER_TYPE_ID,OLD.ORD_ITEM_ID,OLD.ITEM_NAME,OM.PERCENTAGE_COMPLETED_ORDER" +
                        " FROM ORDER_MASTER OM" +
                        " INNER jOIN CUSTOMER_MSTR CM on OM.CUSTOMER=CM.CUSTOMER_CODE" +
                        " LEFT OUTER JOIN ORDER_TYPE OLD on OLD.ORDER_ID=OM.ORDER_ID" +
                        " LEFT OUTER JOIN ORDER_TYPE_MSTR OTM on OTM.ORDER_TYPE_ID=OLD.ORDER_TYPE_ID "
                         + " LEFT OUTER JOIN USER_MSTR UM on UM.LOGIN_NAME=OM.PROJECT_MANAGER ";
                    // Explicitly chosen project IDs replace the per-user resource filter. The
                    // resource restriction applies only when no IDs were chosen.
                    if (!sSelectedProjIDs.Equals(String.Empty) && !sSelectedProjIDs.Equals("NULL"))
                    {
                        sWhereBasic = " WHERE OM.ORDER_ID IN (" + sSelectedProjIDs + ")";
                    }
                    else
                    {

                        WSecurity.CSecurity objWSecurity = new WSecurity.CSecurity(ref oTools);
                        string sProjectViewResourceSecurityBd = String.Empty;
                        string sProjectViewResourceSecurityBs = String.Empty;
                        // When ProjectSecurity is not 1 and no IDs were chosen, sWhereBasic stays
                        // empty and the next filter that is added starts its own WHERE.
                        if (oTools.ProjectSecurity == 1)
                        {
                            objWSecurity.ProjectViewResourcesSecurity(ref sProjectViewResourceSecurityBd, ref sProjectViewResourceSecurityBs, "LEFT JOIN", oTools.LoginName.ToString(), "OM");
                            // This fragment begins with a JOIN rather than WHERE, but it already
                            // contains a WHERE. That is why the later filters, seeing a non-empty
                            // string, append with " AND ". The login name has its quotes doubled
                            // before it goes inside the N'' literal.
                            sWhereBasic = "LEFT JOIN ORDER_RESOURCES RES ON OM.ORDER_ID=RES.ORDER_ID " + sProjectViewResourceSecurityBd + " WHERE OM.ORDER_ID <> -999 AND (RES.LOGIN_NAME= N'" + oTools.LoginName.ToString().Replace("'", "''") + "'" + sProjectViewResourceSecurityBs + ")";
                        }
                    }

                    // Every optional filter below follows the same rule: start with "WHERE " when
                    // nothing is there yet, otherwise append " AND ". The order of these blocks
                    // therefore only changes the text, not the result.
                    if (!sSelectedProjTypeIDs.Equals(string.Empty))
                    {
                        if (sWhereBasic.Equals(string.Empty))
                        {
                            sWhereBasic = " WHERE OTM.ORDER_TYPE_ID IN (" + sSelectedProjTypeIDs + ")";
                        }
                        else
                        {
                            sWhereBasic = sWhereBasic + " AND OTM.ORDER_TYPE_ID IN (" + sSelectedProjTypeIDs + ")";
                        }

                    }

                    // The date values are parsed with Convert.ToDateTime under the current culture
                    // and reformatted with an en-US culture. Both bounds give a BETWEEN, only a
                    // minimum gives >=, and only a maximum gives <=.
                    if (!sStartDateMin.Equals(string.Empty) && !sStartDateMax.Equals(string.Empty))
                    {
                        sWhereStartDate = "OM.START_DATE BETWEEN  N'" + Convert.ToDateTime(sStartDateMin).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' AND  " +
                           "N'" + Convert.ToDateTime(sStartDateMax).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    // For example, with a minimum start date and no maximum, only the ">=" branch
                    // matches. With both empty, sWhereStartDate stays empty and no start-date
                    // condition is added.
                    if (!sStartDateMin.Equals(string.Empty) && sStartDateMax.Equals(string.Empty))
                    {
                        sWhereStartDate = "OM.START_DATE >=  N'" + Convert.ToDateTime(sStartDateMin).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US"))
                           + "'";
                    }
                    if (sStartDateMin.Equals(string.Empty) && !sStartDateMax.Equals(string.Empty))
                    {
                        sWhereStartDate = "OM.START_DATE <= N'" +
                            Convert.ToDateTime(sStartDateMax).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    if (!sWhereStartDate.Equals(string.Empty))
                    {
                        if (sWhereBasic.Equals(string.Empty))
                        {
                            sWhereBasic = "WHERE " + sWhereStartDate;
                        }
                        else
                        {
                            sWhereBasic = sWhereBasic + " AND " + sWhereStartDate;
                        }
                    }

                    // End-date bounds are handled the same way as start dates, but against
                    // OM.END_DATE.
                    if (!sEndDateMin.Equals(string.Empty) && !sEndDateMax.Equals(string.Empty))
                    {
                        sWhereEndDate = "OM.END_DATE BETWEEN  N'" + Convert.ToDateTime(sEndDateMin).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "' AND " +
                            " N'" + Convert.ToDateTime(sEndDateMax).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + " '";
                    }
                    if (!sEndDateMin.Equals(string.Empty) && (sEndDateMax.Equals(string.Empty)))
                    {
                        sWhereEndDate = "OM.END_DATE >=N'" + Convert.ToDateTime(sEndDateMin).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    if ((sEndDateMin.Equals(string.Empty)) && !sEndDateMax.Equals(string.Empty))
                    {
                        sWhereEndDate =
                            "OM.END_DATE <=N'" + Convert.ToDateTime(sEndDateMax).ToString("yyyy-MM-dd HH:mm:sss", CultureInfo.CreateSpecificCulture("en-US")) + "'";
                    }
                    if (!sWhereEndDate.Equals(string.Empty))
                    {
                        if (sWhereBasic.Equals(string.Empty))
                        {
                            sWhereBasic = "WHERE " + sWhereEndDate;
                        }
                        else
                        {
                            sWhereBasic = sWhereBasic + " AND " + sWhereEndDate;
                        }
                    }
                    // This relies on the -1 default. Only an explicit status of 0 or higher
                    // filters on ORDER_STATUS.
                    if (iStatus >= 0)
                    {

                        sWhereProject = "OM.ORDER_STATUS=" + iStatus;
                        if (sWhereBasic.Equals(string.Empty))
                        {
                            sWhereBasic = "WHERE " + sWhereProject;
                        }
                        else
                        {
                            sWhereBasic = sWhereBasic + " AND " + sWhereProject;
                        }
                    }
                    // sWhereBasic is either empty or starts with a JOIN or WHERE clause. The base
                    // query ends with a space, so the two concatenate into valid text.
                    strArrSql[0] = strArrSql[0] + sWhereBasic;
                    if ((oTools.GetData(oTools.Native, strArrSql, ref oProjectDs, ref sMsg)) < 0)
                    {
                        throw new Exception(sMsg);
                    }


                    // An empty project result skips all enrichment and throws "Such data does not
                    // exist." in the else branch below.
                    if (oProjectDs != null && oProjectDs.Tables.Count > 0 && oProjectDs.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtProjIds = new DataTable();
                        DataTable dtProjTypeIds = new DataTable();
                        DataTable dtOrdItemIds = new DataTable();
                        DataTable dtProjGenoKeys = new DataTable();
                        Workflow.cWorkFlow objWorkFlow = new Workflow.cWorkFlow(ref oTools);
                        string[] colNames = new string[] { "ORDER_ID" };
                        string[] colNamesProjTypeId = new string[] { "ORDER_TYPE_ID" };
                        string[] colNamesOrdItemId = new string[] { "ORD_ITEM_ID" };
                        string[] colNameProjGenoKey = new string[] { "GENO_KEY" };

                        // SelectDistinct is applied to single columns of the joined result to
                        // collapse the duplicate rows that the item join produces. Each result is
                        // then turned into a comma-separated list for IN clauses.
                        dtProjIds = objWorkFlow.SelectDistinct(oProjectDs.Tables[0], colNames);
                        dtProjTypeIds = objWorkFlow.SelectDistinct(oProjectDs.Tables[0], colNamesProjTypeId);
                        dtOrdItemIds = objWorkFlow.SelectDistinct(oProjectDs.Tables[0], colNamesOrdItemId);
                        dtProjGenoKeys = objWorkFlow.SelectDistinct(oProjectDs.Tables[0], colNameProjGenoKey);
                        // Values are only added when CompileSQL returns non-empty text. Each is
                        // followed by a comma, and the final comma is trimmed after the loops, so
                        // "101," plus "102," becomes "101,102".
                        foreach (DataRow drByOrdNo in dtProjIds.Rows)
                        {
                            if (!oTools.CompileSQL(drByOrdNo["ORDER_ID"].ToString()).Equals(string.Empty))
                            {
                                sProjIds = sProjIds + oTools.CompileSQL(drByOrdNo["ORDER_ID"].ToString()) + ",";
                            }
                        }
                        foreach (DataRow drProjTypeTd in dtProjTypeIds.Rows)
                        {
                            if (!oTools.CompileSQL(drProjTypeTd["ORDER_TYPE_ID"].ToString()).Equals(string.Empty))
                            {
                                sProjTypeIds = sProjTypeIds + oTools.CompileSQL(drProjTypeTd["ORDER_TYPE_ID"].ToString()) + ",";
                            }
                        }
                        foreach (DataRow drOrdItemId in dtOrdItemIds.Rows)
                        {
                            if (!oTools.CompileSQL(drOrdItemId["ORD_ITEM_ID"].ToString()).Equals(string.Empty))
                            {
                                sOrdItemIds = sOrdItemIds + oTools.CompileSQL(drOrdItemId["ORD_ITEM_ID"].ToString()) + ",";
                            }
                        }
                        // GENO_KEY values are joined with a separator placed before each value
                        // after the first, so this list needs no trailing-comma trim like the
                        // three lists above.
                        foreach (DataRow drProjGenoKey in dtProjGenoKeys.Rows)
                        {
                            if (!oTools.CompileSQL(drProjGenoKey["GENO_KEY"].ToString()).Equals(string.Empty))
                            {
                                if (sProjGenoKeys.Length == 0)
                                    sProjGenoKeys = oTools.CompileSQL(drProjGenoKey["GENO_KEY"].ToString());
                                else
                                    sProjGenoKeys = sProjGenoKeys + "," + oTools.CompileSQL(drProjGenoKey["GENO_KEY"].ToString());
                            }
                        }
                        // This drops the single trailing comma left by the loops. For example,
                        // "5,7," becomes "5,7". An empty list is left as it is.
                        if (oTools.CompileSQL(sProjIds) != string.Empty)
                        {
                            sProjIds = sProjIds.Substring(0, sProjIds.Length - 1);
                        }

                        if (oTools.CompileSQL(sProjTypeIds) != string.Empty)
                        {
                            sProjTypeIds = sProjTypeIds.Substring(0, sProjTypeIds.Length - 1);
                        }

                        if (oTools.CompileSQL(sOrdItemIds) != string.Empty)
                        {
                            sOrdItemIds = sOrdItemIds.Substring(0, sOrdItemIds.Length - 1);
                        }

                        // Characteristic enrichment happens only when the mapping table loaded at
                        // the start has rows. Otherwise the project rows go to the report
                        // unchanged.
                        if (oProjCharMappedDs != null && oProjCharMappedDs.Tables.Count > 0 && oProjCharMappedDs.Tables[0].Rows.Count > 0)
                        {
                            if (!sProjIds.Equals(string.Empty))
                            {
                                // Mappings for OBJ_TYPE 5 are matched by OBJ_TYPE_ID against the
                                // projects' GENO_KEY values, not against ORDER_ID.
                                DataRow[] drCharactersMappedToObject = oProjCharMappedDs.Tables[0].Select("OBJ_TYPE_ID IN (" + sProjGenoKeys + ") AND OBJ_TYPE=5");
                                if (drCharactersMappedToObject.Length != 0)
                                {
                                    int i = 0;

                                    foreach (DataRow drCharMapped in drCharactersMappedToObject)
                                    {
                                        // TABLE_ID decides which of two column lists a field goes
                                        // into. Both lists are read from
                                        // CUSTOM_PROJECT_CHAR_DETAILS, but as separate statements.
                                        if (System.Convert.ToInt32(drCharMapped["TABLE_ID"]) == 1)
                                        {
                                            // Wrapping both sides in commas gives an exact-name
                                            // test. With sProjCn "A1,A10,", checking A1 searches
                                            // ",A1,A10," for ",A1," and finds it, while A0 is not
                                            // found. The leading comma lets the first entry match,
                                            // and the trailing comma stops A1 from matching inside
                                            // A10.
                                            if (!("," + sProjCn).Contains("," + drCharMapped["FIELD_NAME"].ToString() + ","))
                                            {
                                                sProjCn = sProjCn + drCharMapped["FIELD_NAME"] + ",";
                                            }
                                            // Character names go into a list, so this check is an
                                            // exact match per element rather than a substring
                                            // test.
                                            if (!sListOfcharacteristic.Contains(drCharMapped["CHAR_NAME"].ToString()))
                                            {
                                                sListOfcharacteristic.Add(drCharMapped["CHAR_NAME"].ToString());
                                            }
                                        }
                                        else if (System.Convert.ToInt32(drCharMapped["TABLE_ID"]) == 2)
                                        {
                                            // This does the same exact-name dedup for TABLE_ID 2
                                            // field names. Display names from both tables share
                                            // the one sListOfcharacteristic.
                                            if (!("," + sProjCc).Contains("," + drCharMapped["FIELD_NAME"].ToString() + ","))
                                            {
                                                sProjCc = sProjCc + drCharMapped["FIELD_NAME"] + ",";
                                            }
                                            if (!sListOfcharacteristic.Contains(drCharMapped["CHAR_NAME"].ToString()))
                                            {
                                                sListOfcharacteristic.Add(drCharMapped["CHAR_NAME"].ToString());
                                            }
                                        }
                                        i++;

                                    }
                                    // These drop the trailing comma from each finished column
                                    // list, so the lists can be placed directly in a SELECT
                                    // clause.
                                    if (oTools.CompileSQL(sProjCn) != string.Empty)
                                    {
                                        sProjCn = sProjCn.Substring(0, sProjCn.Length - 1);
                                    }
                                    if (oTools.CompileSQL(sProjCc) != string.Empty)
                                    {
                                        sProjCc = sProjCc.Substring(0, sProjCc.Length - 1);
                                    }
                                    if (oTools.CompileSQL(sOrdCn) != string.Empty)
                                    {
                                        sOrdCn = sOrdCn.Substring(0, sOrdCn.Length - 1);
                                    }
                                    if (oTools.CompileSQL(sOrdCc) != string.Empty)
                                    {
                                        sOrdCc = sOrdCc.Substring(0, sOrdCc.Length - 1);
                                    }

                                }
                            }
                            if (!sProjTypeIds.Equals(string.Empty))
                            {
                                // Mappings for OBJ_TYPE 33 are matched against the distinct
                                // ORDER_TYPE_ID values. Their columns are later read from
                                // CUSTOM_OBJECT_CHAR_DETAILS per item, not per project.
                                DataRow[] drCharactersMappedToObject = oProjCharMappedDs.Tables[0].Select("OBJ_TYPE_ID in(" + sProjTypeIds + ") AND OBJ_TYPE=33");
                                if (drCharactersMappedToObject.Length != 0)
                                {

                                    foreach (DataRow drCharMapped in drCharactersMappedToObject)
                                    {
                                        // TABLE_ID 1 fields and names collect into sOrdCn and
                                        // sOrdCharNamesCn, and TABLE_ID 2 into sOrdCc and
                                        // sOrdCharNamesCc. The field names use the same
                                        // comma-wrapped exact test as above.
                                        if (System.Convert.ToInt32(drCharMapped["TABLE_ID"]) == 1)
                                        {
                                            if (!("," + sOrdCn).Contains("," + drCharMapped["FIELD_NAME"].ToString() + ","))
                                            {
                                                sOrdCn = sOrdCn + drCharMapped["FIELD_NAME"] + ",";
                                            }
                                            // Unlike the field-name check, this is a plain
                                            // substring test on the comma-joined string.
                                            if (!sOrdCharNamesCn.Contains(drCharMapped["CHAR_NAME"].ToString()))
                                            {
                                                sOrdCharNamesCn = sOrdCharNamesCn + drCharMapped["CHAR_NAME"] + ",";
                                            }
                                        }
                                        if (System.Convert.ToInt32(drCharMapped["TABLE_ID"]) == 2)
                                        {
                                            if (!("," + sOrdCc).Contains("," + drCharMapped["FIELD_NAME"].ToString() + ","))
                                            {
                                                sOrdCc = sOrdCc + drCharMapped["FIELD_NAME"] + ",";
                                            }
                                            if (!sOrdCharNamesCc.Contains(drCharMapped["CHAR_NAME"].ToString()))
                                            {
                                                sOrdCharNamesCc = sOrdCharNamesCc + drCharMapped["CHAR_NAME"] + ",";
                                            }
                                        }
                                    }

                                    // The four order-side lists are trimmed of their trailing
                                    // comma only after the whole mapping loop has finished.
                                    if (oTools.CompileSQL(sOrdCn) != string.Empty)
                                    {
                                        sOrdCn = sOrdCn.Substring(0, sOrdCn.Length - 1);
                                    }
                                    if (oTools.CompileSQL(sOrdCc) != string.Empty)
                                    {
                                        sOrdCc = sOrdCc.Substring(0, sOrdCc.Length - 1);
                                    }
                                    if (oTools.CompileSQL(sOrdCharNamesCn) != string.Empty)
                                    {
                                        sOrdCharNamesCn = sOrdCharNamesCn.Substring(0, sOrdCharNamesCn.Length - 1);
                                    }
                                    if (oTools.CompileSQL(sOrdCharNamesCc) != string.Empty)
                                    {
                                        sOrdCharNamesCc = sOrdCharNamesCc.Substring(0, sOrdCharNamesCc.Length - 1);
                                    }
                                }
                            }

                            // Project characteristics are fetched only when at least one column
                            // was mapped and at least one project ID exists, so the IN clause is
                            // never empty.
                            if ((!sProjCn.Equals(string.Empty) || !sProjCc.Equals(string.Empty)) && !sProjIds.Equals(string.Empty))
                            {
                                if (!sProjCn.Equals(string.Empty))
                                {
                                    // Each statement selects OBJECT_ID plus one of the column
                                    // lists. OBJECT_ID is the key later matched against ORDER_ID.
                                    strArrSqlPdx[0] = "*,Select OBJECT_ID, " + sProjCn + " from CUSTOM_PROJECT_CHAR_DETAILS where " +
                                        " OBJECT_ID in (" + sProjIds + ") and OBJECT_TYPE=5";
                                }
                                if (!sProjCc.Equals(string.Empty))
                                {
                                    strArrSqlPdx[1] = "*,Select OBJECT_ID, " + sProjCc + " from CUSTOM_PROJECT_CHAR_DETAILS where  OBJECT_ID in (" + sProjIds + ") and OBJECT_TYPE=5";
                                }

                                // After the statements are built, the two field lists are joined
                                // into one. For example, "A1,A2" and "B1" give "A1,A2,B1", which
                                // names every column to copy onto the project rows.
                                if (sProjCc.StartsWith(","))
                                    sProjCc = sProjCc.Substring(1);

                                if (sProjCc != string.Empty)
                                    if (sProjCn == string.Empty)
                                        sProjCn = sProjCc;
                                    else
                                        sProjCn = sProjCn + "," + sProjCc;

                                if (sProjCn.StartsWith(","))
                                    sProjCn = sProjCn.Substring(1);




                                // Combine the two strings and split the resultant string by the delimiter ","


                                strParsedColumnProjCn = sProjCn.Split(',');
                                // strParsedColumnProjCn now holds field names. This array receives
                                // the characteristic display names, in the order the mapping loop
                                // first met them.
                                strParsedColumnProjCc = new string[sListOfcharacteristic.Count];

                                int k = 0;
                                foreach (string sStr in sListOfcharacteristic)
                                {
                                    strParsedColumnProjCc[k] = sStr;
                                    k++;
                                }
                                // A fresh DataSet ensures that only this call's tables are read as
                                // Tables[0] and Tables[1] below.
                                oOcd_Ds = new DataSet();

                                if ((oTools.GetData(oTools.Native, strArrSqlPdx, ref oOcd_Ds, ref sMsg)) < 0)
                                    throw new Exception(sMsg);

                                // The first result table is copied into oPcd_Ds. The second is
                                // then merged into it; with no primary key, DataTable.Merge
                                // appends its rows and adds its columns. Each merged row is filled
                                // only in its own statement's columns, and the rest are DBNull.
                                if (oOcd_Ds != null && oOcd_Ds.Tables.Count > 0)
                                {
                                    oPcd_Ds.Merge(oOcd_Ds.Tables[0]);
                                    if (oOcd_Ds.Tables.Count > 1)
                                    {
                                        oPcd_Ds.Tables[0].Merge(oOcd_Ds.Tables[1]);
                                    }
                                }
                                // For every project row, this scans every detail row, so the cost
                                // grows with rows times details. Duplicate project rows from the
                                // item join each get filled.
                                if (oPcd_Ds != null && oPcd_Ds.Tables.Count > 0 && oPcd_Ds.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow dfProject in oProjectDs.Tables[0].Rows)
                                    {
                                        foreach (DataRow drObjMapped in oPcd_Ds.Tables[0].Rows)
                                        {
                                            if ((dfProject["ORDER_ID"] != null) && (dfProject["ORDER_ID"] != DBNull.Value))
                                            {
                                                // A detail row belongs to a project when OBJECT_ID
                                                // equals ORDER_ID. A project row with a null
                                                // ORDER_ID is never filled.
                                                if (Convert.ToInt32(dfProject["ORDER_ID"]) == Convert.ToInt32(drObjMapped["OBJECT_ID"]))
                                                {
                                                    if (strParsedColumnProjCn.Length != 0)
                                                    {
                                                        for (int i = 0; i < strParsedColumnProjCn.Length; i++)
                                                        {
                                                            // A missing target column is added as a string, so
                                                            // the column exists for every row even when only
                                                            // some projects have values.
                                                            if (!oProjectDs.Tables[0].Columns.Contains(strParsedColumnProjCn[i].ToString()))
                                                            {
                                                                oProjectDs.Tables[0].Columns.Add(new DataColumn(strParsedColumnProjCn[i].ToString(), typeof(string)));
                                                            }
                                                            // Empty values, including DBNull from the merged
                                                            // half of a row, are skipped. For example, the
                                                            // TABLE_ID 2 detail row cannot blank out an A1 value
                                                            // already copied from the TABLE_ID 1 row.
                                                            if (drObjMapped[strParsedColumnProjCn[i].ToString()].ToString() != string.Empty)
                                                                dfProject[strParsedColumnProjCn[i].ToString()] = drObjMapped[strParsedColumnProjCn[i].ToString()];
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // This sets all project rows back to Unchanged once the
                                    // characteristic columns are filled.
                                    oProjectDs.AcceptChanges();
                                }
                            }

                            // The order-side enrichment runs after the project-side one and adds
                            // its columns to the same project table.
                            if ((!sOrdCn.Equals(string.Empty) || !sOrdCc.Equals(string.Empty)) && !sProjTypeIds.Equals(string.Empty))
                            {
                                // A new array clears any project statements from the step above,
                                // so GetData receives only the two order-item statements.
                                strArrSqlPdx = new string[2];
                                if (!sOrdCn.Equals(string.Empty))
                                {
                                    // These read from CUSTOM_OBJECT_CHAR_DETAILS with OBJECT_TYPE
                                    // 11 and are keyed by item ID. They are joined to rows through
                                    // ORD_ITEM_ID, not ORDER_ID.
                                    strArrSqlPdx[0] = "*,Select OBJECT_ID, " + sOrdCn + " from CUSTOM_OBJECT_CHAR_DETAILS where " +
                                        " OBJECT_ID in (" + sOrdItemIds + ") and OBJECT_TYPE=11";
                                }
                                if (!sOrdCc.Equals(string.Empty))
                                {
                                    strArrSqlPdx[1] = "*,Select OBJECT_ID, " + sOrdCc + " from CUSTOM_OBJECT_CHAR_DETAILS where  OBJECT_ID in (" + sOrdItemIds + ") and OBJECT_TYPE=11";
                                }

                                if (sOrdCc.StartsWith(","))
                                    sOrdCc = sOrdCc.Substring(1);

                                // As on the project side, the TABLE_ID 1 and TABLE_ID 2 field
                                // lists are joined into one list of columns to copy. The
                                // character-name lists are joined the same way just below.
                                if (sOrdCc != string.Empty)
                                    if (sOrdCn == string.Empty)
                                        sOrdCn = sOrdCc;
                                    else
                                        sOrdCn = sOrdCn + "," + sOrdCc;

                                if (sOrdCn.StartsWith(","))
                                    sOrdCn = sOrdCn.Substring(1);
                                if (sOrdCharNamesCc.StartsWith(","))
                                    sOrdCharNamesCc = sOrdCharNamesCc.Substring(1);

                                if (sOrdCharNamesCc != string.Empty)
                                    if (sOrdCharNamesCn == string.Empty)
                                        sOrdCharNamesCn = sOrdCharNamesCc;
                                    else
                                        sOrdCharNamesCn = sOrdCharNamesCn + "," + sOrdCharNamesCc;

                                if (sOrdCharNamesCn.StartsWith(","))
                                    sOrdCharNamesCn = sOrdCharNamesCn.Substring(1);




                                // Combine the two strings and split the resultant string by the delimiter ","



                                strParsedColumnOrdCn = sOrdCn.Split(',');
                                // strParsedColumnOrdCn names the columns copied onto the rows.
                                // This array holds only the TABLE_ID 2 character names, and both
                                // are passed on to ShowInGrid.
                                strParsedColumnOrdCc = sOrdCharNamesCc.Split(',');


                                // The DataSet is reset again so the tables from the project-side
                                // call are not read a second time.
                                oOcd_Ds = new DataSet();

                                if ((oTools.GetData(oTools.Native, strArrSqlPdx, ref oOcd_Ds, ref sMsg)) < 0)
                                    throw new Exception(sMsg);

                                // Merging works as on the project side: the second statement's
                                // rows are appended to the first table, each filled only in its
                                // own columns.
                                if (oOcd_Ds != null && oOcd_Ds.Tables.Count > 0)
                                {
                                    oOrdCharMappedDs.Merge(oOcd_Ds.Tables[0]);
                                    if (oOcd_Ds.Tables.Count > 1)
                                    {
                                        oOrdCharMappedDs.Tables[0].Merge(oOcd_Ds.Tables[1]);
                                    }
                                }
                                if (oOrdCharMappedDs != null && oOrdCharMappedDs.Tables.Count > 0 && oOrdCharMappedDs.Tables[0].Rows.Count > 0)
                                {
                                    foreach (DataRow dfProject in oProjectDs.Tables[0].Rows)
                                    {
                                        foreach (DataRow drObjMapped in oOrdCharMappedDs.Tables[0].Rows)
                                        {
                                            // Rows with no item (a null ORD_ITEM_ID from the left
                                            // join) are skipped. Rows that share an item all
                                            // receive the same values.
                                            if ((dfProject["ORD_ITEM_ID"] != null) && (dfProject["ORD_ITEM_ID"] != DBNull.Value))
                                            {
                                                if (Convert.ToInt32(dfProject["ORD_ITEM_ID"]) == Convert.ToInt32(drObjMapped["OBJECT_ID"]))
                                                {
                                                    if (strParsedColumnOrdCn.Length != 0)
                                                    {
                                                        for (int i = 0; i < strParsedColumnOrdCn.Length; i++)
                                                        {
                                                            if (!oProjectDs.Tables[0].Columns.Contains(strParsedColumnOrdCn[i].ToString()))
                                                            {
                                                                oProjectDs.Tables[0].Columns.Add(new DataColumn(strParsedColumnOrdCn[i].ToString(), typeof(string)));
                                                            }
                                                            // Only non-empty values are copied, so blanks from
                                                            // the other merged statement do not overwrite a
                                                            // filled column.
                                                            if (drObjMapped[strParsedColumnOrdCn[i].ToString()].ToString() != string.Empty)
                                                                dfProject[strParsedColumnOrdCn[i].ToString()] = drObjMapped[strParsedColumnOrdCn[i].ToString()];
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    oProjectDs.AcceptChanges();
                                }
                            }
                        }
                        // Copy duplicates schema and data, so the trimming, sorting and extra
                        // columns below change only the report copy.
                        oReportDs = oProjectDs.Copy();
                    }
                    else
                    {
                        // The catch shows this text as a warning, which is how an empty filter
                        // result reaches the user.
                        throw new Exception("Such data does not exist.");
                    }
                    if (oReportDs != null && oReportDs.Tables.Count > 0 && oReportDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in oReportDs.Tables[0].Rows)
                        {
                            // SQL Server CONVERT style 113 ends with ":mmm" milliseconds. Cutting
                            // the last four characters drops that part and keeps the time to the
                            // second.
                            if (dr["START_DATE_DF"] != DBNull.Value && dr["START_DATE_DF"].ToString().Length > 0)
                                dr["START_DATE_DF"] = dr["START_DATE_DF"].ToString().Substring(0, dr["START_DATE_DF"].ToString().Length - 4);
                            if (dr["END_DATE_DF"] != DBNull.Value && dr["END_DATE_DF"].ToString().Length > 0)
                                dr["END_DATE_DF"] = dr["END_DATE_DF"].ToString().Substring(0, dr["END_DATE_DF"].ToString().Length - 4);
                        }


                        if (sOrderToBeSortedByColumn.Length > 0)
                        {

                            // A DataView sort does not reorder the table's rows. ToTable copies
                            // the rows in sorted order, and the new DataSet holds that copy as
                            // Tables[0].
                            oReportDs.Tables[0].DefaultView.Sort = sOrderToBeSortedByColumn.ToString();
                            DataTable dt = oReportDs.Tables[0].DefaultView.ToTable();
                            oReportDs = new DataSet();
                            oReportDs.Tables.Add(dt);
                        }

                        string sCurrentDate = string.Empty;
                        string sReportPath = "";
                        // GetDate supplies the current date text into sCurrentDate, which is used
                        // for the report-as-on columns. A return of -1 aborts through the catch.
                        if (oTools.GetDate(ref sCurrentDate, ref sReportPath) == -1)
                            throw new Exception(sMsg);

                        // These four columns are added to every row, but only the first row
                        // receives values. Rows after it stay DBNull in these columns.
                        oReportDs.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
                        oReportDs.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
                        oReportDs.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof(System.DateTime)));
                        oReportDs.Tables[0].Columns.Add(new DataColumn("REPORT_AS_ON_DF", typeof(string)));
                        // The view details are copied only when the parameter table carries a
                        // VIEW_NAME column. Otherwise the new columns stay empty on every row.
                        if (oDs.Tables[0].Columns.Contains("VIEW_NAME"))
                        {
                            oReportDs.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                            oReportDs.Tables[0].Rows[0]["REPORT_TYPE"] = 0;
                            // The date text is converted to the column's DateTime type on
                            // assignment. The _DF column keeps the same moment as text in the
                            // local format from oTools.
                            oReportDs.Tables[0].Rows[0]["REPORT_AS_ON"] = sCurrentDate;
                            oReportDs.Tables[0].Rows[0]["REPORT_AS_ON_DF"] = Convert.ToDateTime(sCurrentDate.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
                        }

                        strArrSql = new string[1];
                        DataSet oDsConfigView = new DataSet();
                        int iViewID = 0;
                        // VIEW_ID comes from the first parameter row. If it is not numeric,
                        // TryParse leaves 0 and that value is queried.
                        int.TryParse(oDs.Tables[0].Rows[0]["VIEW_ID"].ToString(), out iViewID);
                        strArrSql[0] = "*,SELECT REPORT_CAT_ID,OUTPUT_FORMAT FROM REPORT_CONFIG_VIEW WHERE VIEW_ID=" + iViewID;
                        // Output happens only when GetData returns exactly 1. Any other return,
                        // including one that does not throw, ends the method with nothing shown.
                        if ((oTools.GetData(oTools.Native, strArrSql, ref oDsConfigView, ref sMsg)) == 1)
                        {
                            int iOutputFormat = 0;
                            // TryParse leaves 0 when the config column is empty or not numeric. A
                            // REPORT_CAT_ID of 0 then counts as "not 6" in the decision below.
                            int.TryParse(oDsConfigView.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString(), out iOutputFormat);
                            int iReportCatId = 0;
                            int.TryParse(oDsConfigView.Tables[0].Rows[0]["REPORT_CAT_ID"].ToString(), out iReportCatId);

                            // The grid is used only when there is no template (ID 0 or less) and
                            // the category is not 6. A template, or category 6, sends the data to
                            // Excel mapping instead. The parsed column and name arrays stay null
                            // for any enrichment block that was skipped.
                            if ((iTemplate_ID <= 0) && (iReportCatId != 6))
                            {
                                ShowInGrid(oReportDs, strParsedColumnProjCn, strParsedColumnOrdCn, strParsedColumnProjCc, strParsedColumnOrdCc);
                            }
                            else
                            {
                                // The class-level iComingFromOpenWith and bIsPdf flags are copied
                                // onto the exporter before it runs, since MappingToExecl reads
                                // them from its own instance.
                                CustomReport objKatarkyal = new CustomReport(ref oTools);
                                if (iComingFromOpenWith == 1)
                                {
                                    objKatarkyal.bIsOpenWith = true;
                                }
                                else objKatarkyal.bIsOpenWith = false;

                                objKatarkyal.bIsPdf = bIsPdf;
                                // The template ID is passed by ref, so MappingToExecl may change
                                // the caller's local value.
                                objKatarkyal.MappingToExecl(oReportDs, ref iTemplate_ID);

                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // All failures — query errors, bad parameter values, empty results — are shown as
                // one warning box titled with the application name. Nothing is rethrown to the
                // caller.
                System.Windows.Forms.MessageBox.Show(exc.Message, oTools.ApplicationName, MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
    }
}
