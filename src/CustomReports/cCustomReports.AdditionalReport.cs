/*
 * Turns the search criteria chosen for a planning report into the inputs for either a count report
 * or a date report. It first reads each criteria row of the first table of oDs, matched on
 * PARM_ID, into local filter values, and a project must be among them. Two queries then run as one
 * batch: the level definitions, and the rule-of-credit stages of the selected projects, optionally
 * narrowed to chosen rule descriptions. If the display-count option is 1, the joined level field
 * names and the filters go to CountReport. Otherwise each stage row gets a unique label, five
 * column names are built per stage, and everything is handed to DateReport. Any failure ends as a
 * message box, and the cursor is reset on every path.
 */
using System;
using System.Data;
namespace Reports.CustomReports
{
    /// <summary>
    /// This class contains the Reports functionality.
    /// Use this class to retrieve the necessary values for generating reports.
    /// </summary>
    public partial class cCustomReports
    {
        #region AdditionalReport
        /// <summary>
        /// Functionality to prepare condition for extended report related to Planning
        /// </summary>
        /// <param name="oDs"></param>
        /// <param name="iTemplate_ID">Template for the Report</param>
        private void AdditionalReport(System.Data.DataSet oDs, int iTemplate_ID)
        {
            // Receives the error text from the oTools calls below, and the text of any thrown
            // Exception built from it.
            string sErrMsg = string.Empty; //error message from GetData

            // Both queries are joined with "; " and run as one batch, so dsAP gets the level
            // definitions in table 0 and the stage rules in table 1; the code below depends on
            // that table order.
            string[] asDbQry = new string[2];
            // InList fills this with the parameter values for the rule-description filter, and the
            // same dictionary goes with the batch to QueryWithParameters.
            System.Collections.Generic.Dictionary<string, object> oParameters = new System.Collections.Generic.Dictionary<string, object>(); // the rule descriptions of asDbQry[1]
            // Holds the single custom-property query for object type 1, run only on the
            // date-report path.
            string[] asFltQry = new string[1]; // custom property filter
            string sOrderBy = string.Empty;
            string sProjectID = string.Empty;
            string subsec_uid_level = string.Empty;
            string sDiscipline = string.Empty;
            string strNatureOfWork = string.Empty;
            string comp_uid_level = string.Empty;
            // Stays 0 for "Horizontal" and for any unrecognised layout value; only "Vertical" sets
            // 1.
            int iLayoutType = 0;
            DataSet dsAP = new DataSet();
            DataSet dsAttr = new DataSet();

            string sProductLevel = string.Empty;
            string sSectionLevel = string.Empty;

            DataRow[] productDrs = null, objectDrs = null;
            string sEnquiryId = string.Empty;

            Workflow.cWorkFlow oWF = new Workflow.cWorkFlow(ref oTools);
            //Variable to denote shows the count report or a normal report
            bool blnCount = false;

            string sColumnList = string.Empty;
            string sxCategory = string.Empty;
            string sWorkActivityCtg = string.Empty;
            DataRow[] drs = null;

            // These numeric filters stay 0 when no criteria row supplies them.
            int iBottomLocLevNo = 0;
            int imaxmins = 0;
            int iTopLocLevNo = 0;
            int iDisplayCount = 0;
            int temp_NO_OF_WEEKS = 0;

            string pObjChkBox = string.Empty;
            int iPBSReal = 0;
            string prod_level = string.Empty;
            string pbs_uid_level = string.Empty;
            string sTagNo = string.Empty;
            string sLocation = string.Empty;

            // oFormatter is a class field and is replaced with a new formatter on every call.
            oFormatter = new Shared.CDateTimeFormatter();

            try
            {
                // With no criteria rows at all, the else branch at the end throws, and the catch
                // shows that as a message.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Every row is tested against every parameter code. If two rows carry the same
                    // PARM_ID, the later row's value overwrites the earlier one.
                    foreach (DataRow dr1 in oDs.Tables[0].Rows)  //Loop checks for a event where PARM_ID==1 i.e., In search Criteria user selects a Project.
                    {
                        // Rows with an empty PARM_ID are skipped. A non-numeric PARM_ID makes
                        // Convert.ToInt32 throw, which ends the whole method in the catch message
                        // box.
                        if (dr1["PARM_ID"].ToString() != string.Empty)
                        {
                            //Check for PARM_ID the search parameter selected.
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_PROJECT)
                            {
                                // The literal text "NULL" counts as no selection, the same as an
                                // empty value, so the filter keeps its empty default.
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                     sProjectID = dr1["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_COMPLETION_STATUS)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    strNatureOfWork = dr1["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_BEBOS)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    comp_uid_level = dr1["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_INDEV)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    subsec_uid_level = dr1["SELECTED_ID"].ToString();
                                }

                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_DISCIPLINE)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    sDiscipline = dr1["SELECTED_ID"].ToString();
                                }
                            }
                            // A supplied as-on date is parsed with the current culture and
                            // rewritten in en-US form as "yyyy/MM/dd HH:mm:ss tt", so the hour
                            // appears in 24-hour form followed by AM or PM.
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_AS_ON_DATE)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && !(dr1["SELECTED_ID"].ToString().Equals(string.Empty)))
                                {
                                    string val = dr1["SELECTED_ID"].ToString();
                                    if (!(val.Equals("NULL")) && !(val.Equals(string.Empty)))
                                    {
                                        sEnquiryId = Convert.ToDateTime(dr1["SELECTED_ID"].ToString()).ToString("yyyy/MM/dd HH:mm:ss tt", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                                else
                                {
                                    // An empty or "NULL" as-on value falls back to the current
                                    // date returned by oTools.GetDate.
                                    string sToday = string.Empty;
                                    oTools.GetDate(ref sToday, ref sErrMsg);
                                    sEnquiryId = sToday;
                                }
                            }

                            // The numeric criteria below use Convert.ToInt32, so non-numeric text
                            // throws and the report stops with a message.
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_NO_OF_WEEKS)
                            {
                                if (dr1["SELECTED_ID"].ToString().Length > 0 && !(dr1["SELECTED_ID"].ToString().Equals("NULL")))
                                {
                                    temp_NO_OF_WEEKS = Convert.ToInt32(dr1["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_BOTTOM_LOCATION_LEVEL)
                            {
                                if (dr1["SELECTED_ID"].ToString().Length > 0 && !(dr1["SELECTED_ID"].ToString().Equals("NULL")))
                                {
                                    iBottomLocLevNo = Convert.ToInt32(dr1["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_MAX_MINUTES)
                            {
                                if (dr1["SELECTED_ID"].ToString().Length > 0 && !(dr1["SELECTED_ID"].ToString().Equals("NULL")))
                                {
                                    imaxmins = Convert.ToInt32(dr1["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_TOP_LOCATION_LEVEL)
                            {
                                if (dr1["SELECTED_ID"].ToString().Length > 0 && !(dr1["SELECTED_ID"].ToString().Equals("NULL")))
                                {
                                    iTopLocLevNo = Convert.ToInt32(dr1["SELECTED_ID"].ToString());
                                }
                            }
                            //Radio button switch to display count
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_DISPLAY_COUNT)
                            {
                                if (dr1["SELECTED_ID"].ToString().Length > 0 && !(dr1["SELECTED_ID"].ToString().Equals("NULL")))
                                {
                                    iDisplayCount = Convert.ToInt32(dr1["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_PBS_REAL)
                            {
                                if (dr1["SELECTED_ID"].ToString().Length > 0 && !(dr1["SELECTED_ID"].ToString().Equals("NULL")))
                                {
                                    iPBSReal = Convert.ToInt32(dr1["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_OBJECT_CHECK)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    pObjChkBox = dr1["SELECTED_ID"].ToString();
                                    // Single quotes are stripped from the object check selection
                                    // before it is passed to DateReport.
                                    pObjChkBox = pObjChkBox.Replace("'", "");
                                }
                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_PRODUCT)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    prod_level = dr1["SELECTED_ID"].ToString();
                                }
                            }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_SPEC_NAME)
                            {
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    pbs_uid_level = dr1["SELECTED_ID"].ToString();
                                }
                            }
                            // This if and the next two have no braces, so each inner if and its
                            // block belong to the outer PARM_ID test alone.
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_TAG_NO)
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    // Handle single quote for Tag No
                                    sTagNo = dr1["SELECTED_ID"].ToString();
                                    sTagNo = sTagNo.Replace("'", "");
                                }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_COMP_LOCATION)
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    sLocation = dr1["SELECTED_ID"].ToString();
                                }
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_WORK_ACTIVITY_CATEGORY)
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")) && (dr1["SELECTED_ID"].ToString().Length > 0))
                                {
                                    sWorkActivityCtg = dr1["SELECTED_ID"].ToString();
                                }
                            // Unlike the other criteria, there is no length test here, so an empty
                            // layout value also reaches the comparison and leaves iLayoutType at
                            // 0.
                            if (Convert.ToInt32(dr1["PARM_ID"].ToString()) == (Int32)Constants.Search_ParameterCode.SEARCH_LAYOUT_TYPE)
                                if (!(dr1["SELECTED_ID"].ToString().Equals("NULL")))
                                {
                                    if (dr1["SELECTED_ID"].ToString() == "Horizontal")
                                        iLayoutType = 0;
                                    else if (dr1["SELECTED_ID"].ToString() == "Vertical")
                                        iLayoutType = 1;
                                    else
                                        iLayoutType = 0;
                                }
                        }
                    }
                    // A project is mandatory. This throw is caught below and shown as a message,
                    // so the method returns without building any report.
                    if (sProjectID.Equals(string.Empty))
                    {
                        throw new Exception("Please select a project");
                    }
                    // Making Query or extracting Project list 
                    asDbQry[0] = "SELECT OBJECT,LEVEL_NUMBER,LEVEL_NAME,LEVEL_FIELD_NAME FROM LEVEL_MASTER WHERE OBJECT IN (1,0)" +
                                 "AND LEVEL_NUMBER>-1";
                    // Returns one distinct row per stage of the rule sets of the selected orders,
                    // limited to ATTRIBUTE_ID 2. A TOP 1 subquery takes the stage type from the
                    // planning template rows that have the same stage name and serial number.
                    asDbQry[1] = "SELECT DISTINCT ORD.ATTRIBUTE_VALUE AS STAGE_NAME,SL_NO,ORS.RULE_ID,ORS.RULE_DESCRIPTION," +
                                 "COMPLETION_PERCENTAGE_RULE,(SELECT TOP 1 STAGE_TYPE " +
                                 " FROM vPlanningTemplate VP INNER JOIN  WBS_DETAILS WD ON VP.TASK_ID = WD.TASK_ID" +
                                 " INNER JOIN WBS_HEADER WH ON  WH.WBS_ID = WD.WBS_ID WHERE WH.ORDER_ID = ORSM.ORDER_ID AND VP.STAGE_TYPE IS NOT NULL " +
                                 " AND VP.STAGE_NAME = ORD.ATTRIBUTE_VALUE AND ORD.ATTRIBUTE_ID =2" +
                                 " AND ORS.SL_NO = VP.SL_NO) STAGE_TYPE " +
                                 " FROM ORDER_RULE_SET_MSTR ORSM LEFT JOIN ORDER_RULE ORS ON ORSM .RULE_SET_ID =ORS.RULE_SET_ID " +
                                 " LEFT JOIN ORDER_RULE_DTLS ORD ON ORD.RULE_ID =ORS .RULE_ID " +
                                 " WHERE ORSM.ORDER_ID in (" + ToIdList(sProjectID) + ") AND ORD.ATTRIBUTE_ID =2 ";

                    // The rule-description filter is added only when descriptions were selected.
                    // Its values go into oParameters under the "rule" prefix rather than into the
                    // query text.
                    if (!comp_uid_level.Equals(string.Empty))
                    {
                        asDbQry[1] += "AND ORS.RULE_DESCRIPTION IN (" + global::Search.SelectionList.InList(comp_uid_level, "rule", oParameters, true) + ") ";
                    }

                    // Sorting by SL_NO fixes the stage order, and the column lists built at the
                    // end follow the rows of table 1 in this order.
                    asDbQry[1] += " ORDER BY SL_NO";


                    // Only a negative return counts as a failure, and its error text is rethrown
                    // into the catch.
                    if (oTools.QueryWithParameters(string.Join("; ", asDbQry), oParameters, ref dsAP, ref sErrMsg) < 0)
                        throw new Exception(sErrMsg);
                    // When no stage rows are found, a notice is shown and the method returns
                    // before either report; the finally block still resets the cursor.
                    if (!(dsAP != null && dsAP.Tables.Count > 1) || dsAP.Tables[1].Rows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("\u00A0Rule of credit not defined for the project.",
                            oTools.ApplicationName,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (dsAP != null && dsAP.Tables.Count > 0 && dsAP.Tables[0].Rows.Count > 0)
                    {
                        // Table 0 rows are split by their OBJECT value, 0 or 1, into two level
                        // lists.
                        productDrs = dsAP.Tables[0].Select("OBJECT=0");  // Level of Project
                        objectDrs = dsAP.Tables[0].Select("OBJECT=1");   // Level of Product
                    }

                    foreach (DataRow row in productDrs)
                    {
                        // Each LEVEL_FIELD_NAME is passed through CompileSQL and followed by a
                        // comma. The trailing comma is trimmed below, so fields "A" and "B" give
                        // "A,B", and no rows give an empty string.
                        sProductLevel += oTools.CompileSQL(row["LEVEL_FIELD_NAME"].ToString()) + ",";
                    }
                    foreach (DataRow row in objectDrs)
                    {

                        sSectionLevel += oTools.CompileSQL(row["LEVEL_FIELD_NAME"].ToString()) + ",";
                    }
                    if (!sProductLevel.Equals(string.Empty))
                    {
                        sProductLevel = sProductLevel.Substring(0, sProductLevel.Length - 1);
                    }
                    if (!sSectionLevel.Equals(string.Empty))
                    {
                        sSectionLevel = sSectionLevel.Substring(0, sSectionLevel.Length - 1);
                    }

                    // Only the value 1 selects the count report; the default 0 or any other value
                    // continues to the date report.
                    if (iDisplayCount == 1)
                    {
                        blnCount = true;
                    }
                    else
                    {
                        blnCount = false;
                    }

                    if (blnCount)
                    {
                        // CountReport receives these values by position, shows its own output or
                        // error message, and this method returns straight after it.
                        CountReport(sProductLevel, sSectionLevel, sProjectID, comp_uid_level, sEnquiryId, strNatureOfWork,
                            sDiscipline, subsec_uid_level, ref oDs, iTemplate_ID, sTagNo, iTopLocLevNo, iBottomLocLevNo,
                            imaxmins, pbs_uid_level, prod_level, sLocation, sWorkActivityCtg, sOrderBy);
                        return;
                    }

                    asFltQry[0] = "*,Select * from VCustomProperty WHERE OBJ_TYPE=1";
                    // A status of 0 or less is a failure, and its error text is thrown.
                    int status = oTools.GetData(oTools.Native, asFltQry, ref dsAttr, ref sErrMsg);
                    if (status <= 0)
                    {
                        //Throwing an exception if not able to read the attributes from the database.
                        throw new Exception(sErrMsg);
                    }

                    #region Rule Of Credit
                    // One rule description can cover several stage rows, and each needs a distinct
                    // label in STAGE_NAME_LIST before column names can be built.
                    if (dsAP != null && dsAP.Tables.Count > 1 && dsAP.Tables[1].Rows.Count > 0)
                    {
                        string strPrevRuleDesc = string.Empty;
                        // The label column is added only once, so the table keeps a single
                        // STAGE_NAME_LIST column.
                        if (!dsAP.Tables[1].Columns.Contains("STAGE_NAME_LIST"))
                            dsAP.Tables[1].Columns.Add(new DataColumn("STAGE_NAME_LIST", typeof(string)));

                        // The sorted copy dtRD is only used to visit the descriptions group by
                        // group. The labels are written to the rows of dsAP.Tables[1] that Select
                        // finds.
                        dsAP.Tables[1].DefaultView.Sort = "RULE_DESCRIPTION";
                        DataTable dtRD = dsAP.Tables[1].DefaultView.ToTable();

                        int cnt = 0, iCList = 0;
                        foreach (DataRow dtRow in dtRD.Rows)
                        {
                            // Only the first row of each description group does the labelling.
                            // Later rows with the same description match strPrevRuleDesc and are
                            // passed over.
                            if (strPrevRuleDesc != dtRow["RULE_DESCRIPTION"].ToString())
                            {
                                cnt = 0;
                                iCList = 0;

                                strPrevRuleDesc = dtRow["RULE_DESCRIPTION"].ToString();

                                //To find out for selected Rule of Description list
                                drs = dsAP.Tables[1].Select("RULE_DESCRIPTION='" + oTools.CompileSQL(strPrevRuleDesc) + "'");
                                // Within a group, the first row keeps the plain description and
                                // the others get a numeric suffix. For three "Design" rows this
                                // gives "Design", "Design_1" and "Design_2", because cnt is 1 by
                                // the time the second row is reached.
                                if (drs.Length > 1)
                                {
                                    foreach (DataRow dr2 in drs)
                                    {
                                        if (iCList == 0)
                                        {
                                            dr2["STAGE_NAME_LIST"] = dr2["RULE_DESCRIPTION"];
                                        }
                                        else
                                        {
                                            dr2["STAGE_NAME_LIST"] = dr2["RULE_DESCRIPTION"] + "_" + cnt.ToString();
                                        }
                                        iCList++;
                                        cnt++;
                                    }
                                }
                                else if (drs.Length > 0)
                                {
                                    // A description found on just one row keeps its plain text as
                                    // the label.
                                    drs[0]["STAGE_NAME_LIST"] = drs[0]["RULE_DESCRIPTION"];
                                }
                            }
                        }
                        dtRD = null;
                        // Commits the new labels before they are read back in table order.
                        dsAP.AcceptChanges();

                        foreach (DataRow row in dsAP.Tables[1].Rows)
                        {
                            // Each stage adds five entries. For a label "Design" that CompileSQL
                            // leaves as it is, sxCategory gets
                            // "Design(PLANNED),OVERDUE-Design,Design(ACTUAL),Design(FORECAST),Design(ScheduledPercentage),"
                            // while sColumnList gets the same entries except that the overdue
                            // entry is "OVERDUE_DESIGN", upper-cased and joined with an
                            // underscore.
                            sxCategory += oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(PLANNED),OVERDUE-" +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "," +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(ACTUAL)," +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(FORECAST)," +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(ScheduledPercentage),";

                            sColumnList += oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(PLANNED),OVERDUE_" +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString().ToUpper()) + "," +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(ACTUAL)," +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(FORECAST)," +
                            oTools.CompileSQL(row["STAGE_NAME_LIST"].ToString()) + "(ScheduledPercentage),";
                        }
                    }
                    if (!sColumnList.Equals(string.Empty))
                    {
                        // Drops the trailing comma. The list stays empty when there were no stage
                        // rows.
                        sColumnList = sColumnList.Substring(0, sColumnList.Length - 1);
                    }
                    if (!sxCategory.Equals(string.Empty))
                    {
                        sxCategory = sxCategory.Substring(0, sxCategory.Length - 1);
                    }
                    #endregion

                    // DateReport receives the two column lists, the filters and dsAP with its
                    // labelled stage rows.
                    DateReport(ref oDs, iTemplate_ID, sColumnList, sxCategory, sLocation, iTopLocLevNo, iBottomLocLevNo, imaxmins, sEnquiryId,
                        strNatureOfWork, subsec_uid_level, sDiscipline, sProjectID, pObjChkBox, sWorkActivityCtg, comp_uid_level,
                        prod_level, pbs_uid_level, iLayoutType, dsAP);
                    return;
                }
                else
                { throw new Exception("Error while collecting Search criteria"); }
            }
            catch (Exception ex)
            {
                // Every exception from the steps above, including the validation throws, ends here
                // as a message box, and the method returns normally.
                System.Windows.Forms.MessageBox.Show(ex.Message,
                    oTools.ApplicationName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Resets the wait cursor on every path, including the early returns.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion
    }
}
