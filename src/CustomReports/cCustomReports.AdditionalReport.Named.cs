/*
 * Builds the inputs for a custom stage report from a table of selected search parameters, then
 * hands off to one of two report builders. AdditionalReport first scans the parameter rows and
 * copies each recognised PARM_ID into a local. It then runs one batched query for the level field
 * names and the project's credit rules. If FlagGreenMark is 1 it calls CountReport; otherwise it
 * gives each rule a unique column label, builds the stage column lists and calls DateReport. Every
 * exception it raises or meets, including a missing project, ends as a message box instead of
 * propagating.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using System.Text;
using Microsoft.Reporting.WinForms;
using System.Linq;

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {

        /// <summary>
        /// Reads oDs.Tables[0] as rows of PARM_ID, SELECTED_ID and SELECTED_VALUE, and uses no
        /// other table of oDs directly. Both CountReport and DateReport receive oDs by reference
        /// together with iTemplate_ID, so the report that is finally shown comes from one of those
        /// two calls and never from this method.
        /// </summary>
        private void AdditionalReport(DataSet oDs, int iTemplate_ID, string sReportNames)
        {
            string sError = string.Empty;
            string[] str = new string[2];
            System.Collections.Generic.Dictionary<string, object> oParameters = new System.Collections.Generic.Dictionary<string, object>(); // the rule descriptions of str[1]
            string[] saOut2 = new string[1];
            string CountryName = string.Empty;
            string lsProjectId = string.Empty, lsDisciplineId = string.Empty, lsDocTypeId = string.Empty, lsWFTeamId = string.Empty, lsStageName = string.Empty, lblStageName = string.Empty;
            int orientationRpt = 0;
            DataSet ds = new DataSet();
            DataSet ds1 = new DataSet();
            DataSet ds3 = new DataSet();
            string lsSelectiveColumnsLayout = string.Empty, lsSelectiveColumns = string.Empty;
            DataRow[] Row = null;
            DataRow[] row = null;
            string lblToDate = string.Empty;
            string[] sa, sa1, sa2, sa3;
            // Built with the shared oTools passed by reference, so it works against the same tools
            // instance as the rest of this method.
            Workflow.cWorkFlow ogen = new Workflow.cWorkFlow(ref oTools);
            bool IsMail = false;
            string[] saOut1 = null;
            string strStageColumns = string.Empty;
            string test2 = string.Empty;
            string lblPkgNo = string.Empty;
            DataRow[] rowPKG = null;
            DataRow[] rowDOCTYPE = null;
            int FlagO = 0;
            int FlagRedMark = 0;
            int FlagYellowMark = 0;
            int FlagGreenMark = 0;
            int FlagX = 0;
            string[] saCustomProperty = new string[1];
            DataSet dsCustomProperty = new DataSet();
            string lsProjectNo = string.Empty;
            int FlagY = 0;
            string lsDocturnoTypeId = string.Empty, lsCTRId = string.Empty, lsPkgId = string.Empty, lsPkgName = string.Empty, lblCountryID = string.Empty;
            string lsLastColumnName = string.Empty, lsTargettedQualityRule = string.Empty, lsObjectiveQualityRule = string.Empty;
            // A new formatter is assigned to the oFormatter field on every call, before any report
            // method runs.
            oFormatter = new Shared.CDateTimeFormatter();


            try
            {
                // A null oDs, a DataSet with no tables, or an empty first table all fall to the
                // else branch, which throws and ends in the catch message box.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // Each row is checked against every PARM_ID case in turn. When two rows share
                    // a PARM_ID, the later row overwrites the value taken from the earlier one.
                    foreach (DataRow oDr in oDs.Tables[0].Rows)
                    {
                        // Rows with an empty PARM_ID are skipped. A non-numeric PARM_ID makes
                        // Convert.ToInt32 throw a FormatException, which the catch below shows as
                        // a message.
                        if (oDr["PARM_ID"].ToString() != string.Empty)
                        {
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 1)
                            {
                                // The literal text "NULL" counts as no selection, the same as an
                                // empty string, so the default stays in place.
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsProjectId = oDr["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 12)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsWFTeamId = oDr["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 13)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    // Only this case reads SELECTED_VALUE as well as SELECTED_ID.
                                    // lblStageName is later rebuilt from the rule descriptions
                                    // whenever the rule table has rows.
                                    lsStageName = oDr["SELECTED_ID"].ToString();
                                    lblStageName = oDr["SELECTED_VALUE"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 14)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsDisciplineId = oDr["SELECTED_ID"].ToString();
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 10)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsDocTypeId = oDr["SELECTED_ID"].ToString();
                                }
                            }


                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 15)
                            {
                                // A "NULL" or empty value does not leave the date blank: the else
                                // branch asks oTools.GetDate for one instead. If no PARM_ID 15 row
                                // exists at all, lblToDate stays empty.
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && !oDr["SELECTED_ID"].ToString().Equals(string.Empty))
                                {
                                    string lsdt = oDr["SELECTED_ID"].ToString();
                                    if (!lsdt.Equals("NULL") && !lsdt.Equals(string.Empty))
                                    {
                                        // SELECTED_ID is parsed with the current culture but
                                        // written back with the en-US culture and the pattern
                                        // yyyy/MM/dd HH:mm:ss tt, so the text passed on has a
                                        // fixed shape whatever the user's locale.
                                        lblToDate = Convert.ToDateTime(oDr["SELECTED_ID"].ToString()).ToString("yyyy/MM/dd HH:mm:ss tt", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                }
                                else
                                {
                                    string tmpDate1 = string.Empty;
                                    oTools.GetDate(ref tmpDate1, ref sError);
                                    lblToDate = tmpDate1;
                                }
                            }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 121)
                            {
                                // The flag values are parsed with Convert.ToInt32, so non-numeric
                                // text throws and stops the whole report through the catch.
                                if (oDr["SELECTED_ID"].ToString().Length > 0 && !oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    FlagX = Convert.ToInt32(oDr["SELECTED_ID"].ToString());
                                }
                            }


                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 40)
                            {
                                if (oDr["SELECTED_ID"].ToString().Length > 0 && !oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    FlagO = Convert.ToInt32(oDr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 41)
                            {
                                if (oDr["SELECTED_ID"].ToString().Length > 0 && !oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    FlagRedMark = Convert.ToInt32(oDr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 42)
                            {
                                if (oDr["SELECTED_ID"].ToString().Length > 0 && !oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    FlagYellowMark = Convert.ToInt32(oDr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 43)
                            {
                                if (oDr["SELECTED_ID"].ToString().Length > 0 && !oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    FlagGreenMark = Convert.ToInt32(oDr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 125)
                            {
                                if (oDr["SELECTED_ID"].ToString().Length > 0 && !oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    FlagY = Convert.ToInt32(oDr["SELECTED_ID"].ToString());
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 23)
                            {
                                if (oDr["SELECTED_ID"].ToString().Length > 0 && !oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    lsDocturnoTypeId = oDr["SELECTED_ID"].ToString();
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 120)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsProjectNo = oDr["SELECTED_ID"].ToString();
                                    // Single quotes are stripped from the project number. The
                                    // package name at 200 is treated the same way.
                                    lsProjectNo = lsProjectNo.Replace("'", "");
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 22)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsCTRId = oDr["SELECTED_ID"].ToString();

                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 45)
                            {
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsPkgId = oDr["SELECTED_ID"].ToString();
                                }
                            }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 132)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lsPkgName = oDr["SELECTED_ID"].ToString();
                                    lsPkgName = lsPkgName.Replace("'", "");
                                }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 133)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lblCountryID = oDr["SELECTED_ID"].ToString();
                                }

                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 134)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL") && oDr["SELECTED_ID"].ToString().Length > 0)
                                {
                                    lblPkgNo = oDr["SELECTED_ID"].ToString();
                                }
                            if (Convert.ToInt32(oDr["PARM_ID"].ToString()) == 136)
                                if (!oDr["SELECTED_ID"].ToString().Equals("NULL"))
                                {
                                    if (oDr["SELECTED_ID"].ToString() == "Horizontal")
                                        orientationRpt = 0;
                                    else if (oDr["SELECTED_ID"].ToString() == "Vertical")
                                        orientationRpt = 1;
                                    else
                                        orientationRpt = 0;


                                }

                        }
                    }

                    StringBuilder sb = new StringBuilder();

                    // A project is the one selection this method requires. Without it the
                    // exception message is shown to the user by the catch below.
                    if (lsProjectId.Equals(string.Empty))
                    {
                        throw new Exception("Please select a project");

                    }
                    // This becomes the first statement of the batch, so its result is
                    // ds.Tables[0]. Rows with OBJECT 0 and OBJECT 1 are split apart later.
                    str[0] = "SELECT OBJECT,LEVEL_NUMBER,LEVEL_NAME,LEVEL_FIELD_NAME FROM LEVEL_MASTER WHERE OBJECT IN (1,0)" +
                        "" +
                         "AND LEVEL_NUMBER>-1";

                    // This becomes the second statement, so its result is ds.Tables[1]: distinct
                    // rows of task, stage name, rule number, rule description and stage type for
                    // the chosen project ids. lsProjectId is placed inside IN as it stands. The
                    // WHERE clause on C.STAGE_TYPE keeps only rules whose stage name matched a
                    // stage of the task's WF team.
                    sb.Append(@"SELECT 
                        DISTINCT wd.task_id,	ORD.ATTRIBUTE_VALUE AS STAGE_NAME,
	ORS.SL_NO,
	ORS.RULE_ID,
	ORS.RULE_DESCRIPTION,
	COMPLETION_PERCENTAGE_RULE,
	C.STAGE_TYPE
	FROM ORDER_RULE_SET_MSTR ORSM 
	                        LEFT JOIN ORDER_RULE ORS ON ORSM .RULE_SET_ID =ORS.RULE_SET_ID  
	                        LEFT JOIN ORDER_RULE_DTLS ORD ON ORD.RULE_ID =ORS .RULE_ID  
	                        LEFT JOIN WBS_HEADER WH ON WH.ORDER_ID=ORSM.ORDER_ID
	                        LEFT JOIN WBS_DETAILS WD ON WH.WBS_ID=WD.WBS_ID 
	                        LEFT JOIN WF_TEAM_STAGE_DET C ON RTRIM(LTRIM(C.STAGE_NAME)) = LTRIM(RTRIM(ORD.ATTRIBUTE_VALUE ))  
	                        AND WD.WF_TEAM_ID =C.WF_TEAM_ID AND ORD.ATTRIBUTE_ID =2  
	                        LEFT JOIN WBS_TASK_RULES A ON WD.TASK_ID =A.TASK_ID AND ORS.SL_NO = A.SL_NO 
	                        WHERE ORSM.ORDER_ID IN (" + lsProjectId + ") AND ORD.ATTRIBUTE_ID =2 and C.STAGE_TYPE is not null ");

                    str[1] = sb.ToString();

                    if (!lsStageName.Equals(string.Empty))
                    {
                        // Applied only when stages were chosen. SelectionList.InList builds the IN
                        // list from lsStageName with oParameters passed along, and that dictionary
                        // goes to QueryWithParameters with the batch.
                        str[1] += "AND ORS.RULE_DESCRIPTION IN (" + global::Search.SelectionList.InList(lsStageName, "rule", oParameters, true) + ") ";
                    }

                    // Appended after the optional filter so that ORDER BY stays the last clause of
                    // the statement.
                    str[1] += " ORDER BY SL_NO";

                    // The two statements are joined with "; " and run as one batch. Table indexes
                    // 0 and 1 used below depend on the order of str. A negative return is turned
                    // into an exception carrying sError.
                    if (oTools.QueryWithParameters(string.Join("; ", str), oParameters, ref ds, ref sError) < 0)
                        throw new Exception(sError);

                    // No credit rules means no report: the user is told and the method returns
                    // early, and the finally block still runs.
                    if (!(ds != null && ds.Tables.Count > 1) || ds.Tables[1].Rows.Count == 0)
                    {
                        MessageBox.Show("\u00A0Rule of credit not defined for the project.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // OBJECT=0 rows supply the layout column list and OBJECT=1 rows the
                        // selective column list. Each field name goes through oTools.CompileSQL
                        // before it is appended.
                        Row = ds.Tables[0].Select("OBJECT=0");
                        row = ds.Tables[0].Select("OBJECT=1");
                    }


                    foreach (DataRow drColumn in Row)
                    {
                        lsSelectiveColumnsLayout += oTools.CompileSQL(drColumn["LEVEL_FIELD_NAME"].ToString()) + ",";
                    }

                    foreach (DataRow drColumn in row)
                    {
                        lsSelectiveColumns += oTools.CompileSQL(drColumn["LEVEL_FIELD_NAME"].ToString()) + ",";
                    }

                    if (!lsSelectiveColumnsLayout.Equals(string.Empty))
                    {
                        // Drops the trailing comma left by the loop, so "A,B," becomes "A,B". An
                        // empty list is left untouched.
                        lsSelectiveColumnsLayout = lsSelectiveColumnsLayout.Substring(0, lsSelectiveColumnsLayout.Length - 1);
                    }

                    if (!lsSelectiveColumns.Equals(string.Empty))
                    {
                        lsSelectiveColumns = lsSelectiveColumns.Substring(0, lsSelectiveColumns.Length - 1);
                    }

                    // A green-mark value of 1 switches to the count report path. CountReport
                    // receives the collected criteria and the method returns without building the
                    // stage column lists.
                    if (FlagGreenMark == 1)
                    {
                        IsMail = true;
                    }
                    else
                    {
                        IsMail = false;

                    }
                    if (IsMail == true)
                    {

                        CountReport(lsSelectiveColumnsLayout, lsSelectiveColumns, lsProjectId, lsStageName, lblToDate, lsWFTeamId, lsDocTypeId, lsDisciplineId, ref oDs, iTemplate_ID, lsPkgName, FlagYellowMark, FlagO, FlagRedMark, lsPkgId, lsCTRId, lblCountryID, lblPkgNo, CountryName);
                        return;
                    }

                    // Custom property rows are loaded before the date report is built. Any result
                    // that is not positive, including zero rows, is treated as an error and thrown
                    // with sError.
                    saCustomProperty[0] = "*,Select * from VCustomProperty WHERE OBJ_TYPE=1";
                    if (!(oTools.GetData(oTools.Native, saCustomProperty, ref dsCustomProperty, ref sError) > 0))
                    {
                        throw new Exception(sError);
                    }

                    if (ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    {
                        string tmpValue = string.Empty;
                        // The label column is added only once, so a rerun against the same table
                        // does not fail on a duplicate column.
                        if (!ds.Tables[1].Columns.Contains("STAGE_NAME_LIST"))
                            ds.Tables[1].Columns.Add(new DataColumn("STAGE_NAME_LIST", typeof(string)));
                        ds.Tables[1].DefaultView.Sort = "RULE_DESCRIPTION";
                        // dt is a copy sorted by RULE_DESCRIPTION, so equal descriptions sit
                        // together and each group is handled once, when tmpValue changes. The
                        // labels are written to the rows of ds.Tables[1] found by Select, not to
                        // dt.
                        DataTable dt = ds.Tables[1].DefaultView.ToTable();
                        int i = 0;
                        foreach (DataRow tblrow in dt.Rows)
                        {

                            if (tmpValue != tblrow["RULE_DESCRIPTION"].ToString())
                            {
                                // The suffix counter restarts for every new description.
                                i = 0;

                                tmpValue = tblrow["RULE_DESCRIPTION"].ToString();
                                // The description is passed through oTools.CompileSQL before it is
                                // placed inside single quotes in the DataTable filter expression.
                                DataRow[] myRow = ds.Tables[1].Select("RULE_DESCRIPTION='" + oTools.CompileSQL(tmpValue) + "'");

                                // Repeated descriptions get numbered labels. For three rows
                                // described "IFR", the labels become "IFR", "IFR_1" and "IFR_2",
                                // in the order Select returns the rows. A single row keeps its
                                // description unchanged.
                                if (myRow.Length > 1)
                                {
                                    foreach (DataRow myRow1 in myRow)
                                    {
                                        if (i == 0)
                                        {
                                            myRow1["STAGE_NAME_LIST"] = myRow1["RULE_DESCRIPTION"];
                                        }
                                        else
                                        {
                                            myRow1["STAGE_NAME_LIST"] = myRow1["RULE_DESCRIPTION"] + "_" + i.ToString();
                                        }

                                        i++;
                                    }
                                }
                                else if (myRow.Length == 1)
                                {
                                    myRow[0]["STAGE_NAME_LIST"] = myRow[0]["RULE_DESCRIPTION"];
                                }

                            }

                        }
                        dt = null;
                        // Commits the new STAGE_NAME_LIST values so the table passed to DateReport
                        // holds no pending changes.
                        ds.AcceptChanges();

                        sa = ds.Tables[1].AsEnumerable().Select(dr => dr.Field<string>("STAGE_NAME_LIST")).ToArray();
                        // Field<int> throws if SL_NO or STAGE_TYPE holds DBNull. STAGE_TYPE cannot
                        // be null here because of the filter in the rules query.
                        sa1 = ds.Tables[1].AsEnumerable().Where(dr => dr.Field<int>("SL_NO") == 1).Select(dr => dr.Field<string>("STAGE_NAME_LIST")).ToArray();
                        sa2 = ds.Tables[1].AsEnumerable().Where(dr => dr.Field<int>("STAGE_TYPE") == 2).Select(dr => dr.Field<string>("STAGE_NAME_LIST")).ToArray();
                        // The match on STAGE_NAME is exact and case-sensitive, so a name with
                        // different spacing or case is not picked up.
                        sa3 = ds.Tables[1].AsEnumerable().Where(dr => dr.Field<string>("STAGE_NAME") == "DCC FINAL ISSUE").Select(dr => dr.Field<string>("STAGE_NAME_LIST")).ToArray();


                        // Replaces the stage label taken from PARM_ID 13 with the comma-joined
                        // descriptions of every rule row, duplicates included.
                        lblStageName = string.Join(",", ds.Tables[1].AsEnumerable().Select(dr => dr.Field<string>("RULE_DESCRIPTION")).ToArray());
                        // Each rule label expands to five column names. For "IFR" that gives
                        // IFR(PLANNED),OVERDUE-IFR,IFR(ACTUAL),IFR(FORECAST),IFR(ScheduledPercentage),
                        // and the groups for all rows are joined with commas. test2 and
                        // strStageColumns are built from the same expression.
                        test2 = string.Join(",", ds.Tables[1].AsEnumerable().Select(dr => dr.Field<string>("STAGE_NAME_LIST") + "(PLANNED),OVERDUE-" + dr.Field<string>("STAGE_NAME_LIST") + "," + dr.Field<string>("STAGE_NAME_LIST") + "(ACTUAL),"
                        + dr.Field<string>("STAGE_NAME_LIST") + "(FORECAST)," + dr.Field<string>("STAGE_NAME_LIST") + "(ScheduledPercentage)").ToArray());
                        strStageColumns = string.Join(",", ds.Tables[1].AsEnumerable().Select(dr => dr.Field<string>("STAGE_NAME_LIST") + "(PLANNED),OVERDUE-" + dr.Field<string>("STAGE_NAME_LIST") + "," + dr.Field<string>("STAGE_NAME_LIST") + "(ACTUAL),"
                        + dr.Field<string>("STAGE_NAME_LIST") + "(FORECAST)," + dr.Field<string>("STAGE_NAME_LIST") + "(ScheduledPercentage)").ToArray());

                        // lsLastColumnName takes the last label with SL_NO 1,
                        // lsTargettedQualityRule the first label with STAGE_TYPE 2, and
                        // lsObjectiveQualityRule the last matching final-issue label. Each stays
                        // empty when nothing matches.
                        if (sa1.Length != 0)
                            lsLastColumnName = sa1[sa1.Length - 1].ToString();

                        if (sa2.Length != 0)
                            lsTargettedQualityRule = sa2[0].ToString();

                        if (sa3.Length != 0)
                            lsObjectiveQualityRule = sa3[sa3.Length - 1].ToString();
                    }

                    if (!lblStageName.Equals(string.Empty))
                    {
                        lblStageName = lblStageName.Substring(0, lblStageName.Length - 1);
                    }
                    if (!strStageColumns.Equals(string.Empty))
                    {
                        // TrimEnd removes any trailing commas and leaves the string unchanged when
                        // there are none.
                        strStageColumns = strStageColumns.TrimEnd(',');
                    }
                    if (!test2.Equals(string.Empty))
                    {
                        test2 = test2.TrimEnd(',');
                    }

                    // The rules DataSet ds is passed whole, so DateReport gets the labelled
                    // ds.Tables[1] together with the stage column lists and the collected filters.
                    DateReport(ref oDs, iTemplate_ID, strStageColumns, test2, lblCountryID, FlagYellowMark, FlagO, FlagRedMark, lblToDate, lsWFTeamId,
                        lsDisciplineId, lsDocTypeId, lsProjectId, lsProjectNo, lblPkgNo, lsStageName, lsCTRId, lsPkgId, orientationRpt, ds);
                }
                else
                {
                    throw new Exception("Error while collecting Search criteria");
                }
            }
            catch (Exception ex)
            {
                // Every error, whether thrown here or raised by a query, ends as an exclamation
                // message box with the exception text, and nothing is rethrown to the caller.
                System.Windows.Forms.MessageBox.Show(ex.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {

                // The finally block runs on every exit, including the early returns after the
                // rules check and after CountReport.
                if (saOut2 != null)
                    saOut2 = null;
                if (str != null)
                    str = null;
                if (ds != null)
                    ds = null;
                if (ds3 != null)
                    ds3 = null;
                if (ds1 != null)
                    ds1 = null;
                if (Row != null)
                    Row = null;
                if (row != null)
                    row = null;
                if (saOut1 != null)
                    saOut1 = null;
                if (rowPKG != null)
                    rowPKG = null;
                if (rowDOCTYPE != null)
                    rowDOCTYPE = null;

                // Resets the cursor after the report work, whether it succeeded, failed or
                // returned early.
                Cursor.Current = Cursors.Default;
            }

        }
    }
}
