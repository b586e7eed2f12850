/*
 * Produces the date report. A stored procedure, chosen by the template's field mapping, returns
 * the rows. They are then enriched with each document's latest transmittal, given
 * scheduled-percentage columns from the level rules, and filtered by comparing actual dates with
 * planned or forecast dates and the report date. Custom-property columns are added through a fixed
 * sequence: this login's task ids are bulk-copied into REPORT_TEMP_IDS, CollectCustomProperty
 * runs, and the same login's ids are deleted. The table is then sorted and shown either in the
 * search-results dialog or through CustomReport's Excel template mapping, with the sReport field
 * carrying the report date into the filters.
 */
#region ;NameSpaces

using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using WSecurity;
using Microsoft.Reporting.WinForms;
using Utilities;
using RevisionManagement;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using DevExpress.XtraEditors;
using System.Linq;
#endregion

namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        #region Custom Report

        /// <summary>
        /// API for the Custom Report.
        /// </summary>
        /// <returns>-1 = Search Failed, 1 = Search Success</returns>
        private int DateReport(ref DataSet oDs , int iTemplate_ID , string sStageNameForMapping , string sPlanCriteria ,
                              string sCriteria , int iOrdinaryStage , int iTransmittalSatge , int iReleaseStage , string sReportOn , string sAreaCodeID , string sTaskGeno ,
                              string sDocGeno , string sPrjoectID , string sSortOrder , string sPlanForecDate , string sPlanStageName , string sDocOrigin ,
                              string sOriginName, int iIsVertical, DataSet oDsLevels)
        {
            #region local Variables
            // GetData and ExecuteSQL take an array of statements. Every query in this method uses
            // this single slot, which is overwritten before each call.
            string[] sSQL = new string[1];
            string sMessage = string.Empty;
            string sCustReportQuery = string.Empty;
            // Holds the template-mapping lookup first. Through the same ref argument it then holds
            // the procedure result, whose Tables[0] is enriched, filtered and displayed.
            DataSet oDsRepQuery = new DataSet();
            // Starts false and is only set by the output-format lookup further down, so the
            // scheduled-percentage step reads it while it is still false.
            bool bIsVertical = false;
            // Filled from REPORT_CONFIG_VIEW and passed by ref to the search-results form.
            string sViewName = string.Empty;
            // Holds return codes from oTools calls; the checks below treat a negative value,
            // exactly -1, or anything but 1 as failure, depending on the call.
            int iRetValue = -1;
            string sQueryForCustomProp = string.Empty;
            // Takes VIEW_NAME from the first row of the caller's oDs; while it is empty, the
            // output-format lookup is skipped.
            string sViewNameTemp = string.Empty;
            DataSet dsTransId = new DataSet();


            // These values are placed between N'…' quotes in the EXEC text without going through
            // oTools.CompileSQL, so any apostrophe is removed here instead; for example AB'12
            // becomes AB12.
            sDocGeno = sDocGeno.Replace("'", "");
            sPlanStageName = sPlanStageName.Replace("'", "");
            sDocOrigin = sDocOrigin.Replace("'", "");
            sOriginName = sOriginName.Replace("'", "");

            // The task filter gets the same treatment, because it is also inserted as-is into both
            // EXEC forms below.
            sTaskGeno = sTaskGeno.Replace("'", "");
            // An empty plan/forecast choice falls back to PLANNED. The filter section matches only
            // the exact texts PLANNED and FORECAST, so an empty value would otherwise run no
            // filter branch at all.
            if (sPlanForecDate.ToString() == string.Empty || sPlanForecDate.Length < 0)
            {
                sPlanForecDate = "PLANNED";
            }


            #endregion

            // Looks for a FLD_PLAN_DEATILS mapping on this template. Any returned row selects
            // DATE_REPORT_EDDR instead of DATE_REPORT.
            sSQL[0] = "*,SELECT * FROM  REPORT_TEMPLATE_MAPPING WHERE TEMPLATE_ID = " + Convert.ToString(iTemplate_ID) + " AND FIELD_NAME= 'FLD_PLAN_DEATILS'";
            // A negative GetData result becomes an exception carrying the database message, so the
            // caller sees the error rather than a return code.
            if (oTools.GetData(oTools.Native , sSQL , ref oDsRepQuery , ref sMessage) < 0) throw new Exception(sMessage);
            // The mapping lookup only decides which procedure runs; its rows are discarded when
            // the procedure result is loaded into the same dataset.
            if (oDsRepQuery.Tables[0].Rows.Count > 0)
            {
                // DATE_REPORT_EDDR takes the layout flag iIsVertical as its last argument and
                // receives neither the planned/forecast choice nor the planned stage name. Text
                // arguments are wrapped as N'…' Unicode literals; integers are appended unquoted.
                sSQL[0] = "*,EXEC DATE_REPORT_EDDR  N'" + oTools.CompileSQL(sCriteria) + "'," +
                                      iOrdinaryStage + "," +
                                      iTransmittalSatge + "," +
                                      iReleaseStage + ", N'" +
                                      oTools.CompileSQL(sReportOn) + "', N'" +
                                      oTools.CompileSQL(sAreaCodeID) + "', N'" +
                                      sTaskGeno + "', N'" +
                                      sDocGeno + "', N'" +
                                      oTools.CompileSQL(sSortOrder) + "', N'" +
                                      oTools.CompileSQL(sPrjoectID) + "', N'" +
                                      sDocOrigin + "', N'" +
                                      sOriginName + "'," + 
                                      iIsVertical;
            }
            else
            {
                // DATE_REPORT receives the same leading arguments plus the planned/forecast choice
                // and the planned stage name, but no layout flag. The values are positional, so
                // their order must match the procedure's parameter list.
                sSQL[0] = "*,EXEC DATE_REPORT  N'" + oTools.CompileSQL(sCriteria) + "'," +
                                      iOrdinaryStage + "," +
                                      iTransmittalSatge + "," +
                                      iReleaseStage + ", N'" +
                                      oTools.CompileSQL(sReportOn) + "', N'" +
                                      oTools.CompileSQL(sAreaCodeID) + "', N'" +
                                      sTaskGeno + "', N'" +
                                      sDocGeno + "', N'" +
                                      oTools.CompileSQL(sSortOrder) + "', N'" +
                                      oTools.CompileSQL(sPrjoectID) + "', N'" +
                                      oTools.CompileSQL(sPlanForecDate) + "', N'" +
                                      sPlanStageName + "', N'" +
                                      sDocOrigin + "', N'" +
                                      sOriginName + "'";
            }
            // Kept in the class field so the filter branches can parse it as the report date.
            // sReportOn therefore has to be date text in the current culture whenever a filter
            // branch compares against it.
            sReport = sReportOn;
            // The procedure result replaces the mapping lookup in oDsRepQuery; its first table is
            // the working report table for the rest of the method.
            if (oTools.GetData(oTools.Native , sSQL , ref oDsRepQuery , ref sMessage) < 0) throw new Exception(sMessage);

            
            // Separate statement array and message for the transmittal lookup, so the main sSQL
            // slot is left as it is.
            string[] sSQL1 = new string[1];
            string sMessage1 = string.Empty;
            // Receives the transmittal lookup; later in the method this variable is pointed at the
            // report dataset itself.
            DataSet oDs3 = new DataSet();
            DataSet oDsReport = oDsRepQuery.Clone();

            // Transmittal enrichment runs only when the result exposes both TASK_IDW and DOC_NO.
            if (oDsRepQuery.Tables[0].Columns.Contains("TASK_IDW") && oDsRepQuery.Tables[0].Columns.Contains("DOC_NO"))
            {


                // For every DOC_INFO record, CROSS APPLY with TOP 1 ordered by TRANS_ID descending
                // picks the highest-numbered transmittal that contains that document; documents
                // never transmitted produce no row. The outer query exposes the document's own
                // CLIENT_REF again as RES_TRANS_NO_CLIENT_REF and its APP_STAT_CODE as
                // APP_STATUS_CODE.
                sSQL1[0] = "*,SELECT D.*,DI.CLIENT_REF RES_TRANS_NO_CLIENT_REF,di.APP_STATUS_CODE FROM (SELECT IDOC_ID,INT_REV_NO,DOC_NO,CLIENT_REF,APP_STAT_CODE APP_STATUS_CODE from DOC_INFO) di " +
                                " CROSS APPLY (SELECT TOP 1  DI.IDOC_ID,DI.INT_REV_NO,TM.TRANS_REF_NO,di.CLIENT_REF,TM.TRANS_ID,DI.DOC_NO" +
                                " FROM TRANS_DOC_DET  TDD INNER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID = TDD.TRANS_ID WHERE " +
                                " DI.IDOC_ID = TDD.IDOC_ID " +
                                " ORDER BY TM.TRANS_ID DESC ) AS D ";
                // The whole lookup is read once and matched in memory against the report rows,
                // instead of running one query per row.
                iRetValue = oTools.GetData(oTools.Native , sSQL1 , ref oDs3 , ref sMessage1);
                if (iRetValue < 0) throw new Exception(sMessage1);

                // Each report row is matched to the lookup by document number only.
                foreach (DataRow dr in oDsRepQuery.Tables[0].Rows)
                {
                    // A DBNull DOC_NO converts to an empty string, so such rows fail the check
                    // below and keep their values as returned.
                    string docNo = dr["DOC_NO"].ToString();
                    if (docNo.Length > 0 && docNo != "")
                    {
                        // The document number goes through oTools.CompileSQL before it is placed
                        // between quotes in the DataTable filter expression. Several DOC_INFO
                        // revisions can share one DOC_NO, and only the first row Select returns is
                        // used.
                        DataRow[] dr3 = oDs3.Tables[0].Select("DOC_NO='" + oTools.CompileSQL(docNo) + "'");
                        {
                            // Documents with no transmittal have no lookup row, so their report
                            // values stay untouched.
                            if (dr3.Length > 0)
                            {
                                // Each target column is written only if the procedure output
                                // contains it, so layouts that lack some of these columns are
                                // still enriched where possible.
                                if (oDsRepQuery.Tables[0].Columns.Contains("TRANS_REF_NO"))
                                {
                                    dr["TRANS_REF_NO"] = dr3[0]["TRANS_REF_NO"];
                                }
                                if (oDsRepQuery.Tables[0].Columns.Contains("APP_STATUS_CODE"))
                                {
                                    // APP_STATUS_CODE comes from the DOC_INFO approval status
                                    // carried through the lookup.
                                    dr["APP_STATUS_CODE"] = dr3[0]["APP_STATUS_CODE"];
                                }
                                if (oDsRepQuery.Tables[0].Columns.Contains("CLIENT_REF"))
                                {
                                    // The report's CLIENT_REF is taken from
                                    // RES_TRANS_NO_CLIENT_REF, which is the DOC_INFO client
                                    // reference and not a transmittal field.
                                    dr["CLIENT_REF"] = dr3[0]["RES_TRANS_NO_CLIENT_REF"];
                                }
                                // Commits the copied values so the row carries no pending edits.
                                oDsRepQuery.AcceptChanges();
                            }
                        }
                        oDsRepQuery.AcceptChanges();
                    }
                }
            }
            // Emptiness is checked only after enrichment. A result with no rows shows the message
            // fetched with id 1100343 and returns -1 before any columns or output are built.
            if ( oDsRepQuery == null || oDsRepQuery.Tables.Count == 0 || oDsRepQuery.Tables[0].Rows.Count == 0 )
            {
                MessageBox.Show(oTools.GetMessage("Such data does not exist.", 1100343, false),  oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // -1 tells the caller that nothing was found, as the summary's return values
                // state.
                return -1;
            }

            #region Customize Report
            if (oDsRepQuery != null && oDsRepQuery.Tables.Count > 0)
            {
                if (oDsRepQuery.Tables[0].Rows.Count > 0)
                {
                    // oDsLevels carries the level rules in its second table. Each rule row
                    // supplies RULE_ID, RULE_DESCRIPTION, STAGE_NAME and
                    // COMPLETION_PERCENTAGE_RULE.
                    if (oDsLevels != null && oDsLevels.Tables.Count > 0 )
                    {
                        foreach (DataRow dr in oDsLevels.Tables[1].Rows)
                        {
                            // Adds one string column per distinct rule description, named after
                            // the description plus (ScheduledPercentage); a rule described as X
                            // gets the column X(ScheduledPercentage). A description that repeats
                            // adds nothing the second time.
                            if (!oDsRepQuery.Tables[0].Columns.Contains(dr["RULE_DESCRIPTION"].ToString() + "(ScheduledPercentage)"))
                            {
                                oDsRepQuery.Tables[0].Columns.Add(new DataColumn(dr["RULE_DESCRIPTION"].ToString() + "(ScheduledPercentage)", typeof(System.String)));
                                if (!bIsVertical)
                                {
                                    if (!oDsRepQuery.Tables[0].Columns.Contains(dr["STAGE_NAME"].ToString() + "(ScheduledPercentage)"))
                                    {
                                        // The stage-named column is an expression column that
                                        // reads the rule column, so it always shows the same value
                                        // and fills itself once the rule column is set below. It
                                        // is added only together with a new rule column, and only
                                        // if no column of that name exists yet.
                                        oDsRepQuery.Tables[0].Columns.Add(new DataColumn(dr["STAGE_NAME"].ToString() + "(ScheduledPercentage)", typeof(System.String), "[" + dr["RULE_DESCRIPTION"].ToString() + "(ScheduledPercentage)]"));
                                    }
                                }
                            }
                        }                       
                    }
                }
            }
            // A second pass over the same rules writes each rule's completion percentage into its
            // column on every report row whose RULE_ID equals the rule's id.
            for (int m = 0; m < oDsLevels.Tables[1].Rows.Count; m++)
            {
                DataRow dr = null;
                DataRow[] drgeno = null;
                int iruleid = -1;
                dr = oDsLevels.Tables[1].Rows[m];


                // A RULE_ID that is not an integer leaves iruleid at 0 after TryParse, so the
                // Select then matches report rows whose RULE_ID is 0.
                int.TryParse(dr["RULE_ID"].ToString(), out iruleid);
                // The filter expression needs a RULE_ID column in the report table.
                drgeno = oDsRepQuery.Tables[0].Select("RULE_ID =" + iruleid);
                for (int stageOrder = 0; stageOrder < drgeno.Length ; stageOrder++)
                {
                    // The percentage is stored as text, matching the string type given to these
                    // columns above.
                    drgeno[stageOrder][(oDsLevels.Tables[1].Rows[m]["RULE_DESCRIPTION"].ToString() + "(ScheduledPercentage)")] =
                        oDsLevels.Tables[1].Rows[m]["COMPLETION_PERCENTAGE_RULE"].ToString();
                }
                // Commits after each rule so the assignments are not left as pending edits.
                oDsRepQuery.Tables[0].AcceptChanges();                
            }
            // The criterion and the plan/forecast choice pick one of six filter branches by exact,
            // case-sensitive text; any other combination keeps every row. Each branch works on its
            // own actual/target column pair. A first pass drops rows without a target date, rows
            // finished on or before the target, and late rows finished before the report date. A
            // second pass then drops any survivor whose actual date is earlier than the report
            // date.
            if (sCriteria == "PLANNED START" && sPlanForecDate == "PLANNED")
            {
                int iRowIndex = 0;
                int iRow = 0;
                string sStartActualTemp = string.Empty;
                DateTime dStartActual = new DateTime();
                string sStartPlanedTemp = string.Empty;
                DateTime dStartPlaned = new DateTime();
                DateTime dReportDate = new DateTime();
                // The loop bound is reread from Rows.Count at the end of every iteration, so it
                // follows the table while rows are being deleted.
                int iDeleteRow = oDsRepQuery.Tables[0].Rows.Count;
                // Nothing is filtered unless both start columns exist in the procedure output.
                if (oDsRepQuery.Tables[0].Columns.Contains("Start(ACTUAL)") && oDsRepQuery.Tables[0].Columns.Contains("Start(PLANNED)"))
                {
                    for (int i = 0; i < iDeleteRow; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];

                        // Reset for each row; it is set to 1 when the planned start is missing.
                        iRowIndex = 0;

                        if (dr["Start(ACTUAL)"].ToString() != null && dr["Start(ACTUAL)"] != DBNull.Value && dr["Start(ACTUAL)"].ToString().Length > 0)
                        {
                            // The cell text is parsed, reformatted as yyyy/MM/dd HH:mm:ss with
                            // en-US formatting, and parsed again, which drops fractions of a
                            // second. The non-empty text also serves as the flag that this row has
                            // an actual start.
                            sStartActualTemp = System.Convert.ToDateTime(dr["Start(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dStartActual = System.Convert.ToDateTime(sStartActualTemp);
                        }

                        // A missing planned start marks the row for deletion, because there is no
                        // target to compare against.
                        if (dr["Start(PLANNED)"].ToString() != null && dr["Start(PLANNED)"] != DBNull.Value && dr["Start(PLANNED)"].ToString().Length > 0)
                        {
                            sStartPlanedTemp = System.Convert.ToDateTime(dr["Start(PLANNED)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dStartPlaned = System.Convert.ToDateTime(sStartPlanedTemp);
                        }
                        else
                        {
                            iRowIndex = 1;
                        }

                        if (iRowIndex == 1)
                        {
                            DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                            dtrw.Delete();

                        }
                        // When the actual start is missing, dStartActual is still
                        // DateTime.MinValue and compares as not later. The length check below
                        // prevents that from deleting the row, so unstarted items that have a plan
                        // stay in the report. Example: planned day 10 and actual day 8 give a
                        // Compare result of at most 0, and the row is dropped as on time.
                        if (DateTime.Compare(dStartActual, dStartPlaned) <= 0)
                        {

                            if (sStartActualTemp.Length > 0 && sStartPlanedTemp.Length > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }

                        }
                        else
                        {
                            // Late starts survive only when they are on or after the report date.
                            // Example: planned day 10, actual day 12; with report date day 15 the
                            // row is dropped, and with report date day 11 it is kept.
                            dReportDate = System.Convert.ToDateTime(sReport);
                            if (sStartActualTemp != string.Empty && sStartActualTemp.Length > 0 )
                            {
                                if (DateTime.Compare(dReportDate, dStartActual) > 0)
                                {
                                    DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                    dtrw.Delete();
                                }
                            }
 
                        }

                        // Clearing the temporaries matters because their text lengths act as
                        // presence flags. Without the reset, a previous row's dates would apply to
                        // a row with empty cells.
                        iDeleteRow = oDsRepQuery.Tables[0].Rows.Count;
                        sStartActualTemp = string.Empty;
                        dStartActual = new DateTime();
                        sStartPlanedTemp = string.Empty;
                        dStartPlaned = new DateTime();

                    }
                    // AcceptChanges removes the rows marked as deleted, so the second pass indexes
                    // only the survivors.
                    oDsRepQuery.Tables[0].AcceptChanges();

                    int iRowCount = 0;  
                    int iDeleteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                    sStartPlanedTemp = string.Empty;
                    dStartActual = new DateTime();
                    iRowIndex = 0;
                    sStartActualTemp = string.Empty;
                    dStartPlaned = new DateTime();
                    // sReport is parsed before the loop, so it must be valid date text here even
                    // if no row has an actual start.
                    dReportDate = System.Convert.ToDateTime(sReport);

                    // Second pass: any remaining row whose actual start is earlier than the report
                    // date is dropped. Rows without an actual start always survive this pass.
                    for (int i = 0; i < iDeleteRowCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];
                        if (dr["Start(ACTUAL)"].ToString() != null && dr["Start(ACTUAL)"] != DBNull.Value && dr["Start(ACTUAL)"].ToString().Length > 0)
                        {
                            sStartActualTemp = System.Convert.ToDateTime(dr["Start(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dStartActual = System.Convert.ToDateTime(sStartActualTemp);
                        }

                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sStartActualTemp != string.Empty && sStartActualTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dStartActual) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }

                        // The bound is refreshed and the actual-start temporaries are cleared for
                        // the same reasons as in the first pass.
                        iDeleteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                        sStartActualTemp = string.Empty;
                        dStartActual = new DateTime();

                    }
                    // Commits the second pass's deletions.
                    oDsRepQuery.Tables[0].AcceptChanges();
                }
            }
            else if (sCriteria == "PLANNED START" && sPlanForecDate == "FORECAST")
            {
                #region Planned Start Forecast
                int iRowIndex = 0;
                int iRow = 0;
                string sStartActualTemp = string.Empty;
                DateTime dStartActual = new DateTime();
                string sStartForecastTemp = string.Empty;
                DateTime dStartForecast = new DateTime();
                DateTime dReportDate = new DateTime();
                // The same two-pass filtering as the planned branch, but the target date is
                // Start(FORECAST) instead of Start(PLANNED).
                int iDeleteRow = oDsRepQuery.Tables[0].Rows.Count;
                if (oDsRepQuery.Tables[0].Columns.Contains("Start(ACTUAL)") && oDsRepQuery.Tables[0].Columns.Contains("Start(FORECAST)"))
                {
                    for (int i = 0; i < iDeleteRow; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];


                        iRowIndex = 0;
                        if (dr["Start(ACTUAL)"].ToString() != null && dr["Start(ACTUAL)"] != DBNull.Value && dr["Start(ACTUAL)"].ToString().Length > 0)
                        {
                            sStartActualTemp = System.Convert.ToDateTime(dr["Start(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dStartActual = System.Convert.ToDateTime(sStartActualTemp);
                        }
                        // A missing forecast start marks the row for removal, in the same way a
                        // missing planned start does above.
                        if (dr["Start(FORECAST)"].ToString() != null && dr["Start(FORECAST)"] != DBNull.Value && dr["Start(FORECAST)"].ToString().Length > 0)
                        {
                            sStartForecastTemp = System.Convert.ToDateTime(dr["Start(FORECAST)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dStartForecast = System.Convert.ToDateTime(sStartForecastTemp);
                        }
                        else
                        {
                            iRowIndex = 1;
                        }
                        if (iRowIndex == 1)
                        {
                            DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                            dtrw.Delete();

                        }
                        // Rows that started on or before the forecast are dropped when both dates
                        // are present. Example: forecast day 20 and actual day 19 remove the row.
                        if ( DateTime.Compare(dStartActual , dStartForecast ) <= 0)
                        {
                            if ( sStartActualTemp.Length > 0 && sStartForecastTemp.Length > 0 )
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }
                        else
                        {
                            // An actual start later than the forecast is kept only if the report
                            // date is not later than it.
                            dReportDate = System.Convert.ToDateTime(sReport);
                            if (sStartActualTemp != string.Empty && sStartActualTemp.Length > 0)
                            {
                                if (DateTime.Compare(dReportDate, dStartActual) > 0)
                                {
                                    DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                    dtrw.Delete();
                                }
                            }
                        }

                        // Repeats the report-date test for every row with an actual start,
                        // whichever arm of the comparison ran.
                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sStartActualTemp != string.Empty && sStartActualTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dStartActual) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }

                        iDeleteRow = oDsRepQuery.Tables[0].Rows.Count;
                        sStartActualTemp = string.Empty;
                        dStartActual = new DateTime();
                        sStartForecastTemp = string.Empty;
                        dStartForecast = new DateTime();
                    }
                    // Drops the deleted rows before the second pass, which again removes actual
                    // starts earlier than the report date.
                    oDsRepQuery.Tables[0].AcceptChanges();


                    int iRowCount = 0;
                    int iDeleteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                    sStartForecastTemp = string.Empty;
                    dStartActual = new DateTime();

                    iRowIndex = 0;
                    sStartActualTemp = string.Empty;
                    dStartForecast = new DateTime();
                    dReportDate = System.Convert.ToDateTime(sReport);

                    // The second pass is identical to the planned branch's second pass; rows
                    // without an actual start are kept.
                    for (int i = 0; i < iDeleteRowCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];

                        if (dr["Start(ACTUAL)"].ToString() != null && dr["Start(ACTUAL)"] != DBNull.Value && dr["Start(ACTUAL)"].ToString().Length > 0)
                        {
                            sStartActualTemp = System.Convert.ToDateTime(dr["Start(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dStartActual = System.Convert.ToDateTime(sStartActualTemp);
                        }

                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sStartActualTemp != string.Empty && sStartActualTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dStartActual) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }

                        iDeleteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                        sStartActualTemp = string.Empty;
                        dStartActual = new DateTime();

                    }
                    oDsRepQuery.Tables[0].AcceptChanges();
                }
                #endregion
            }
            else if (sCriteria == "PLANNED FIRST ISSUE" && sPlanForecDate == "FORECAST")
            {
                #region Planed First Issue Forecast
                int iRowIndex = 0;
                int iRow = 0;
                int iRow1 = 0;
                string sIFRActualTemp = string.Empty;
                DateTime dIFRActual = new DateTime();
                string sIFRForecastTemp = string.Empty;
                DateTime dIFRForecast = new DateTime();
                DataSet dsProcursorOutPut = new DataSet();
                dsProcursorOutPut.Tables.Add();
                DateTime dReportDate = new DateTime();
                // Filters on the IFR(ACTUAL) and IFR(FORECAST) pair with the same rules, using the
                // first-issue dates instead of the start dates.
                int iDeleteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                if (oDsRepQuery.Tables[0].Columns.Contains("IFR(ACTUAL)") && oDsRepQuery.Tables[0].Columns.Contains("IFR(FORECAST)"))
                {
                    for (int i = 0; i < iDeleteRowCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];
                        // Each fetched row is checked for null before its cells are read; the
                        // counters iRow and iRow1 are reset per row.
                        if (dr != null)
                        {
                            iRow1 = 0;
                            iRow = 0;

                            if (dr["IFR(ACTUAL)"].ToString() != null && dr["IFR(ACTUAL)"] != DBNull.Value && dr["IFR(ACTUAL)"].ToString().Length > 0)
                            {
                                // The actual first-issue date is normalised through the same
                                // format-and-parse step, and its text marks that the row has one.
                                sIFRActualTemp = System.Convert.ToDateTime(dr["IFR(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                                dIFRActual = System.Convert.ToDateTime(sIFRActualTemp);
                            }

                            if (dr["IFR(FORECAST)"].ToString() != null && dr["IFR(FORECAST)"] != DBNull.Value && dr["IFR(FORECAST)"].ToString().Length > 0)
                            {
                                sIFRForecastTemp = System.Convert.ToDateTime(dr["IFR(FORECAST)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                                dIFRForecast = System.Convert.ToDateTime(sIFRForecastTemp);
                            }
                            else
                            {
                                // A missing IFR forecast marks the row for removal.
                                iRow = 1;
                            }

                            if (iRow == 1)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();

                            }

                            // Example: forecast day 20 and actual day 18 give a non-positive
                            // Compare, and the row is dropped as issued on time. Actual day 22
                            // with report date day 21 keeps the row; with report date day 25 it is
                            // dropped.
                            if (DateTime.Compare(dIFRActual, dIFRForecast) <= 0)
                            {
                                if (sIFRActualTemp.Length > 0 && sIFRForecastTemp.Length > 0)
                                {
                                    DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                    dtrw.Delete();
                                }

                            }
                            else
                            {
                                dReportDate = System.Convert.ToDateTime(sReport);
                                if (sIFRActualTemp != string.Empty && sIFRActualTemp.Length > 0)
                                {
                                    if (DateTime.Compare(dReportDate, dIFRActual) > 0)
                                    {
                                        DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                        dtrw.Delete();
                                    }
                                }

                            }
                        }
                        
                        // The bound and temporaries are reset after each row, whether or not it
                        // was deleted.
                        iDeleteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                        sIFRActualTemp = string.Empty;
                        dIFRActual = new DateTime();
                        sIFRForecastTemp = string.Empty;
                        dIFRForecast = new DateTime();

                    }
                    // Removes the deleted rows so the second pass sees only survivors.
                    oDsRepQuery.Tables[0].AcceptChanges();

                    int iRowCount = 0;
                    int iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;
                    sIFRForecastTemp = string.Empty;
                    dIFRActual = new DateTime();
                    iRowIndex = 0;
                    sIFRActualTemp = string.Empty;
                    dIFRForecast = new DateTime();
                    dReportDate = System.Convert.ToDateTime(sReport);

                    // Second pass: drops remaining rows whose actual first issue is earlier than
                    // the report date.
                    for (int i = 0; i < iDeleteCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];

                        if (dr["IFR(ACTUAL)"].ToString() != null && dr["IFR(ACTUAL)"] != DBNull.Value && dr["IFR(ACTUAL)"].ToString().Length > 0)
                        {
                            sIFRActualTemp = System.Convert.ToDateTime(dr["IFR(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFRActual = System.Convert.ToDateTime(sIFRActualTemp);
                        }

                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sIFRActualTemp != string.Empty && sIFRActualTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dIFRActual) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }

                        iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;
                        sIFRActualTemp = string.Empty;
                        dIFRActual = new DateTime();

                    }
                    oDsRepQuery.Tables[0].AcceptChanges();
                }
                #endregion
            }
            else if (sCriteria == "PLANNED FIRST ISSUE" && sPlanForecDate == "PLANNED")
            {
                #region Planned First Issue Planned
                int iRowIndex = 0;
                int iRow = 0;
                string sIFRActualTemp = string.Empty;
                DateTime dIFRActual = new DateTime();
                string sIFRPlannedTemp = string.Empty;
                DateTime dIFRPlanned = new DateTime();
                DataSet dsProcursorOutPut = new DataSet();
                DateTime dReportDate = new DateTime();
                // Uses the IFR(ACTUAL)/IFR(PLANNED) pair. In this branch the report-date test
                // appears in both arms of the comparison and once more after it.
                int iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;
                if (oDsRepQuery.Tables[0].Columns.Contains("IFR(ACTUAL)") && oDsRepQuery.Tables[0].Columns.Contains("IFR(PLANNED)"))
                {
                    for (int i = 0; i < iDeleteCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];


                        iRow = 0;
                        if (dr["IFR(ACTUAL)"].ToString() != null && dr["IFR(ACTUAL)"] != DBNull.Value && dr["IFR(ACTUAL)"].ToString().Length > 0)
                        {
                            sIFRActualTemp = System.Convert.ToDateTime(dr["IFR(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFRActual = System.Convert.ToDateTime(sIFRActualTemp);
                        }
                        // A missing IFR planned date marks the row for removal.
                        if (dr["IFR(PLANNED)"].ToString() != null && dr["IFR(PLANNED)"] != DBNull.Value && dr["IFR(PLANNED)"].ToString().Length > 0)
                        {
                            sIFRPlannedTemp = System.Convert.ToDateTime(dr["IFR(PLANNED)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFRPlanned = System.Convert.ToDateTime(sIFRPlannedTemp);
                        }
                        else
                        {
                            iRow = 1;
                        }

                        if (iRow == 1)
                        {
                            DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                            dtrw.Delete();

                        }
                        // An issue on or before the plan is dropped when both dates exist. The
                        // report-date test that follows in this arm then applies to rows that have
                        // an actual date.
                        if (DateTime.Compare(dIFRActual, dIFRPlanned) <= 0)
                        {
                            if (sIFRActualTemp.Length > 0 && sIFRPlannedTemp.Length > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                            dReportDate = System.Convert.ToDateTime(sReport);
                            if (sIFRActualTemp != string.Empty && sIFRActualTemp.Length > 0)
                            {
                                if (DateTime.Compare(dReportDate, dIFRActual) > 0)
                                {
                                    DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                    dtrw.Delete();
                                }
                            }
                        }
                        else
                        {
                            // An issue later than the plan stays only if the report date does not
                            // come after the actual date.
                            dReportDate = System.Convert.ToDateTime(sReport);
                            if (sIFRActualTemp != string.Empty && sIFRActualTemp.Length > 0)
                            {
                                if (DateTime.Compare(dReportDate, dIFRActual) > 0)
                                {
                                    DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                    dtrw.Delete();
                                }
                            }

                        }

                        // A third report-date test for every row that has an actual first issue.
                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sIFRActualTemp != string.Empty && sIFRActualTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dIFRActual) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }

                        iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;
                        sIFRActualTemp = string.Empty;
                        dIFRActual = new DateTime();
                        sIFRPlannedTemp = string.Empty;
                        dIFRPlanned = new DateTime();

                    }
                    // Removes the deleted rows before the second pass.
                    oDsRepQuery.Tables[0].AcceptChanges();


                    int iRowCount = 0;
                    int iDeleteCount1 = oDsRepQuery.Tables[0].Rows.Count;
                    sIFRPlannedTemp = string.Empty;
                    dIFRActual = new DateTime();

                    iRowIndex = 0;
                    sIFRActualTemp = string.Empty;
                    dIFRPlanned = new DateTime();
                    dReportDate = System.Convert.ToDateTime(sReport);

                    // The second pass repeats the report-date rule on the survivors, using its own
                    // bound variable iDeleteCount1.
                    for (int i = 0; i < iDeleteCount1; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];

                        if (dr["IFR(ACTUAL)"].ToString() != null && dr["IFR(ACTUAL)"] != DBNull.Value && dr["IFR(ACTUAL)"].ToString().Length > 0)
                        {
                            sIFRActualTemp = System.Convert.ToDateTime(dr["IFR(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFRActual = System.Convert.ToDateTime(sIFRActualTemp);
                        }

                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sIFRActualTemp != string.Empty && sIFRActualTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dIFRActual) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }


                        iDeleteCount1 = oDsRepQuery.Tables[0].Rows.Count;
                        sIFRActualTemp = string.Empty;
                        dIFRActual = new DateTime();

                    }
                    oDsRepQuery.Tables[0].AcceptChanges();
                }
                #endregion
            }
            else if (sCriteria == "PLANNED FINAL ISSUE" && sPlanForecDate == "PLANNED")
            {
                #region Planed final Issue Planned
                int iRowIndex = 0;
                int iRow = 0;
                string sIFCIFUACTUALTemp = string.Empty;
                DateTime dIFCIFUACTUAL = new DateTime();
                string sIFCIFUPLANNEDTemp = string.Empty;
                DateTime dIFCIFUPLANNED = new DateTime();
                DataSet dsProcursorOutPut = new DataSet();
                DateTime dReportDate = new DateTime();
                int iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;
                // Uses IFC/IFU(ACTUAL) against IFC/IFU(PLANNED). Here the temporaries are cleared
                // at the start of each row as well as at the end.
                if (oDsRepQuery.Tables[0].Columns.Contains("IFC/IFU(ACTUAL)") && oDsRepQuery.Tables[0].Columns.Contains("IFC/IFU(PLANNED)"))
                {
                    for (int i = 0; i < iDeleteCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];


                        sIFCIFUPLANNEDTemp = string.Empty;
                        dIFCIFUACTUAL = new DateTime();
                        iRow = 0;
                        sIFCIFUACTUALTemp = string.Empty;
                        dIFCIFUPLANNED = new DateTime();

                        if (dr["IFC/IFU(ACTUAL)"].ToString() != null && dr["IFC/IFU(ACTUAL)"] != DBNull.Value && dr["IFC/IFU(ACTUAL)"].ToString().Length > 0)
                        {
                            sIFCIFUACTUALTemp = System.Convert.ToDateTime(dr["IFC/IFU(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFCIFUACTUAL = System.Convert.ToDateTime(sIFCIFUACTUALTemp);
                        }
                        // A missing IFC/IFU planned date marks the row for removal.
                        if (dr["IFC/IFU(PLANNED)"].ToString() != null && dr["IFC/IFU(PLANNED)"] != DBNull.Value && dr["IFC/IFU(PLANNED)"].ToString().Length > 0)
                        {
                            sIFCIFUPLANNEDTemp = System.Convert.ToDateTime(dr["IFC/IFU(PLANNED)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFCIFUPLANNED = System.Convert.ToDateTime(sIFCIFUPLANNEDTemp);
                        }
                        else
                        {
                            iRow = 1;
                        }

                        if (iRow == 1)
                        {
                            DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                            dtrw.Delete();

                        }
                        // Final issues on or before the plan are dropped when both dates exist;
                        // late ones go through the report-date test.
                        if (DateTime.Compare(dIFCIFUACTUAL, dIFCIFUPLANNED) <= 0)
                        {
                            if (sIFCIFUACTUALTemp.Length > 0 && sIFCIFUPLANNEDTemp.Length > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }
                        else
                        {
                            dReportDate = System.Convert.ToDateTime(sReport);
                            if (sIFCIFUACTUALTemp != string.Empty && sIFCIFUACTUALTemp.Length > 0)
                            {
                                if (DateTime.Compare(dReportDate, dIFCIFUACTUAL) > 0)
                                {
                                    DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                    dtrw.Delete();
                                }
                            }

                        }

                        sIFCIFUACTUALTemp = string.Empty;
                        dIFCIFUACTUAL = new DateTime();
                        sIFCIFUPLANNEDTemp = string.Empty;
                        dIFCIFUPLANNED = new DateTime();
                        iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;

                    }
                    // Commits the first pass; the second pass uses iDelteRowCount as its bound.
                    oDsRepQuery.Tables[0].AcceptChanges();

                    int iRowCount = 0;
                    int iDelteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                    sIFCIFUPLANNEDTemp = string.Empty;
                    dIFCIFUACTUAL = new DateTime();

                    iRowIndex = 0;
                    sIFCIFUACTUALTemp = string.Empty;
                    dIFCIFUPLANNED = new DateTime();
                    dReportDate = System.Convert.ToDateTime(sReport);

                    // Drops surviving rows whose actual final issue is earlier than the report
                    // date.
                    for (int i = 0; i < iDelteRowCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];

                        if (dr["IFC/IFU(ACTUAL)"].ToString() != null && dr["IFC/IFU(ACTUAL)"] != DBNull.Value && dr["IFC/IFU(ACTUAL)"].ToString().Length > 0)
                        {
                            sIFCIFUACTUALTemp = System.Convert.ToDateTime(dr["IFC/IFU(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFCIFUACTUAL = System.Convert.ToDateTime(sIFCIFUACTUALTemp);
                        }

                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sIFCIFUACTUALTemp != string.Empty && sIFCIFUACTUALTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dIFCIFUACTUAL) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }


                        iDelteRowCount = oDsRepQuery.Tables[0].Rows.Count;
                        sIFCIFUACTUALTemp = string.Empty;
                        dIFCIFUACTUAL = new DateTime();

                    }
                    oDsRepQuery.Tables[0].AcceptChanges();
                }
                #endregion
            }
            else if (sCriteria == "PLANNED FINAL ISSUE" && sPlanForecDate == "FORECAST")
            {
                #region Planed final Issue Forecast
                int iRowIndex = 0;
                int iRow = 0;
                string sIFCIFUACTUALTemp = string.Empty;
                DateTime dIFCIFUACTUAL = new DateTime();
                string sIFCIFUPLANNEDTemp = string.Empty;
                DateTime dIFCIFUPLANNED = new DateTime();
                DataSet dsProcursorOutPut = new DataSet();
                DateTime dReportDate = new DateTime();
                int iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;
                // Uses IFC/IFU(ACTUAL) against IFC/IFU(FORECAST). The forecast value is held in
                // sIFCIFUPLANNEDTemp and dIFCIFUPLANNED.
                if (oDsRepQuery.Tables[0].Columns.Contains("IFC/IFU(ACTUAL)") && oDsRepQuery.Tables[0].Columns.Contains("IFC/IFU(FORECAST)"))
                {
                    for (int i = 0; i < iDeleteCount; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];

                        iRow = 0;
                        if (dr["IFC/IFU(ACTUAL)"].ToString() != null && dr["IFC/IFU(ACTUAL)"] != DBNull.Value && dr["IFC/IFU(ACTUAL)"].ToString().Length > 0)
                        {
                            sIFCIFUACTUALTemp = System.Convert.ToDateTime(dr["IFC/IFU(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFCIFUACTUAL = System.Convert.ToDateTime(sIFCIFUACTUALTemp);
                        }

                        // A missing IFC/IFU forecast marks the row for removal.
                        if (dr["IFC/IFU(FORECAST)"].ToString() != null && dr["IFC/IFU(FORECAST)"] != DBNull.Value && dr["IFC/IFU(FORECAST)"].ToString().Length > 0)
                        {
                            sIFCIFUPLANNEDTemp = System.Convert.ToDateTime(dr["IFC/IFU(FORECAST)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFCIFUPLANNED = System.Convert.ToDateTime(sIFCIFUPLANNEDTemp);
                        }
                        else
                        {
                            iRow = 1;
                        }

                        if (iRow == 1)
                        {
                            DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                            dtrw.Delete();

                        }

                        // Example: forecast day 30 and actual day 28 drop the row. Actual day 33
                        // is kept with report date day 32 and dropped with report date day 35.
                        if (DateTime.Compare(dIFCIFUACTUAL, dIFCIFUPLANNED) <= 0)
                        {
                            if (sIFCIFUACTUALTemp.Length > 0 && sIFCIFUPLANNEDTemp.Length > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }
                        else
                        {
                            dReportDate = System.Convert.ToDateTime(sReport);
                            if (sIFCIFUACTUALTemp != string.Empty && sIFCIFUACTUALTemp.Length > 0)
                            {
                                if (DateTime.Compare(dReportDate, dIFCIFUACTUAL) > 0)
                                {
                                    DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                    dtrw.Delete();
                                }
                            }

                        }
                        iDeleteCount = oDsRepQuery.Tables[0].Rows.Count;
                        sIFCIFUACTUALTemp = string.Empty;
                        dIFCIFUACTUAL = new DateTime();
                        sIFCIFUPLANNEDTemp = string.Empty;
                        dIFCIFUPLANNED = new DateTime();

                    }

                    // Commits the first pass before the second pass reads the survivors.
                    oDsRepQuery.Tables[0].AcceptChanges();

                    int iRowCount = 0;
                    int iRowIndex1 = oDsRepQuery.Tables[0].Rows.Count;
                    sIFCIFUPLANNEDTemp = string.Empty;
                    dIFCIFUACTUAL = new DateTime();

                    iRowIndex = 0;
                    sIFCIFUACTUALTemp = string.Empty;
                    dIFCIFUPLANNED = new DateTime();
                    dReportDate = System.Convert.ToDateTime(sReport);

                    // iRowIndex1 is this pass's loop bound, refreshed after each row like the
                    // counters above.
                    for (int i = 0; i < iRowIndex1; i++)
                    {
                        DataRow dr = oDsRepQuery.Tables[0].Rows[i];

                        if (dr["IFC/IFU(ACTUAL)"].ToString() != null && dr["IFC/IFU(ACTUAL)"] != DBNull.Value && dr["IFC/IFU(ACTUAL)"].ToString().Length > 0)
                        {
                            sIFCIFUACTUALTemp = System.Convert.ToDateTime(dr["IFC/IFU(ACTUAL)"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            dIFCIFUACTUAL = System.Convert.ToDateTime(sIFCIFUACTUALTemp);
                        }

                        dReportDate = System.Convert.ToDateTime(sReport);
                        if (sIFCIFUACTUALTemp != string.Empty && sIFCIFUACTUALTemp.Length > 0)
                        {
                            if (DateTime.Compare(dReportDate, dIFCIFUACTUAL) > 0)
                            {
                                DataRow dtrw = oDsRepQuery.Tables[0].Rows[i];
                                dtrw.Delete();
                            }
                        }

                        iRowIndex1 = oDsRepQuery.Tables[0].Rows.Count;
                        sIFCIFUACTUALTemp = string.Empty;
                        dIFCIFUACTUAL = new DateTime();

                    }
                    oDsRepQuery.Tables[0].AcceptChanges();
                }
                #endregion
            }
            #endregion


            oDs3 = new DataSet();
            // oDs3 is assigned the same DataSet object as oDsRepQuery, so columns and values added
            // through either name appear in both. This lasts until the sort step gives oDs3 a
            // separate copy.
            oDs3 = oDsRepQuery;
            

            // VIEW_NAME and REPORT_TYPE are added to the table schema, but only the first row is
            // filled below.
            oDs3.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(System.String)));
            oDs3.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(System.Int32)));

            // The view name is copied only when the caller's oDs has a VIEW_NAME column and both
            // tables have rows; report type 4 is set on that same first row.
            if (oDs.Tables[0].Columns.Contains("VIEW_NAME") && oDs3.Tables[0].Rows.Count > 0 && oDs.Tables[0].Rows.Count > 0)
            {
                oDs3.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                oDs3.Tables[0].Rows[0]["REPORT_TYPE"] = 4;
                sViewNameTemp = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
            }

            // The output format is looked up only for a non-empty view name. ISNULL turns a
            // missing format into 0.
            if (sViewNameTemp != "" || sViewNameTemp != string.Empty)
            {
                DataSet oDsOutputFormatCheck = new DataSet();
                sSQL[0] = "*,SELECT ISNULL(OUTPUT_FORMAT,0) AS OUTPUT_FORMAT,VIEW_NAME FROM REPORT_CONFIG_VIEW WHERE VIEW_NAME= N'" + oTools.CompileSQL(sViewNameTemp) + "'";
                iRetValue = oTools.GetData(oTools.Native , sSQL , ref oDsOutputFormatCheck , ref sMessage);
                // Only a result of exactly -1 raises the exception for this lookup.
                if (iRetValue == -1) throw new Exception(sMessage);
                if (oDsOutputFormatCheck != null && oDsOutputFormatCheck.Tables.Count > 0 && oDsOutputFormatCheck.Tables[0].Rows.Count > 0)
                {
                    // OUTPUT_FORMAT 3 sets bIsVertical; the view name stored in the config row
                    // replaces sViewName.
                    if (Convert.ToInt32(oDsOutputFormatCheck.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString()) == 3)
                    {
                        bIsVertical = true;
                    }
                    sViewName = oDsOutputFormatCheck.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                }
            }

            // The working table is renamed Final before it is passed to the output step.
            oDs3.Tables[0].TableName = "Final";
            oDs3.AcceptChanges();

            #region Custom Prop
            iRetValue = -1;
            DataSet dsCollectCustomProp = new DataSet();
            DataTable dsCustomProp = new DataTable();
            // TASK_IDW is the only id column collected for the custom-property lookup.
            string[] arrCustomProp = { "TASK_IDW" };
            string[] arrCustomPropNames = null;
            string[] arrCustomPropColumns = null;
            string[] arrCollectIds = new string[1];
            int iObjectType = 1; //--Defaulting to 1
            bool isProcedure = false;
            sQueryForCustomProp = "";
            string sTaskIds = "";
            string sDocIds = "";

            #region Collect Geno dtaa
            //--Collect the Geno keys passed to CollectCustomProperty.
            if (oDs3.Tables[0].Columns.Contains("GENO_KEY"))
            {
                // Joins the GENO_KEY values of all rows with commas; a DBNull key adds an empty
                // entry. Example: keys 12, 15 and 30 give 12,15,30 once the trailing comma is cut
                // below.
                foreach (DataRow dr in oDs3.Tables[0].Rows)
                {
                    sDocIds = sDocIds.ToString() + dr["GENO_KEY"].ToString() + ",";
                }
            }
            // With no GENO_KEY column or no rows, sDocIds stays empty and is passed as an empty
            // list.
            if (sDocIds.Length > 1)
            {
                sDocIds = sDocIds.Substring(0, sDocIds.Length - 1);
            }
            #endregion

            // An output that names the task column TASK_ID is renamed, so the distinct-id step and
            // the OBJECT_ID match below find it as TASK_IDW.
            if (!oDsRepQuery.Tables[0].Columns.Contains("TASK_IDW") && oDsRepQuery.Tables[0].Columns.Contains("TASK_ID"))
            {
                oDsRepQuery.Tables[0].Columns["TASK_ID"].ColumnName = "TASK_IDW";
            }

            //--collect taskids for the CustomProp.
            if (arrCustomProp[0] != null)
            {
                // DataView.ToTable with distinct set to true keeps one row per task id, so each
                // task is sent once; the column is renamed to ID for the temp-table copy.
                dsCustomProp = new DataView(oDsRepQuery.Tables[0]).ToTable(true, arrCustomProp);
                dsCustomProp.Columns["TASK_IDW"].ColumnName = "ID";

                //--Added LOGIN_ID to facilitate multiple users running SP on the same time w/o duplicate results.
                dsCustomProp.Columns.Add("LOGIN_ID", typeof(System.Int32), oTools.SloginID);
            }

            DataSet dsTaskIds = new DataSet();
            // Merge places the distinct ids into the dataset that BulkCopy takes.
            dsTaskIds.Merge(dsCustomProp);
            if (dsTaskIds != null && dsTaskIds.Tables.Count > 0)
            {
                if (dsTaskIds.Tables[0].Rows.Count > 0)
                {
                    // Rows from report lines without a task id are removed before the copy,
                    // walking the found array from its end.
                    DataRow[] resRows = dsTaskIds.Tables[0].Select("ID IS NULL ");
                    if (resRows.Length > 0)
                    {
                        for (int i = resRows.Length - 1; i >= 0; i--)
                            dsTaskIds.Tables[0].Rows.Remove(resRows[i]);

                        dsTaskIds.Tables[0].AcceptChanges();
                    }
                }
            }

            //--Bulk Copy Id's to SQL Temp table based on Login, retrieve Proc and execute the Proc.
            string[] sSQLTemp = { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID };
            // The delete statement first clears this login's earlier ids, then the ids are
            // bulk-copied into REPORT_TEMP_IDS. Any result other than 1 stops the method: it
            // throws when there is a message and returns -1 when there is none.
            iRetValue = oTools.BulkCopy(dsTaskIds, sSQLTemp, arrCollectIds, "REPORT_TEMP_IDS", ref sMessage);
            if (iRetValue != 1)
            {
                if (sMessage.Length > 0) throw new Exception(sMessage);
                return -1;
            }
            // The distinct table's id column gets its TASK_IDW name back after the copy.
            dsCustomProp.Columns["ID"].ColumnName = "TASK_IDW";
            //--Select the Final Cust properties info.            
            iRetValue = CollectCustomProperty(iObjectType , ref dsCollectCustomProp , sDocIds , ref arrCustomPropColumns, ref arrCustomPropNames);


            //--Delete temp IDs; this is step is added b/c Proc is singular based on SLOGIN_ID
            string[] sSQLTempDeletion = { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID };
            // Removes this login's temp ids again; a failure is handled the same way as the bulk
            // copy.
            iRetValue = oTools.ExecuteSQL(oTools.Native , sSQLTempDeletion , ref arrCollectIds , ref sMessage);
            if (iRetValue != 1)
            {
                if (sMessage.Length > 0) throw new Exception(sMessage);
                return -1;
            }

            //--Prepare Dataset to be merged with the Execute Report.
            if (dsCollectCustomProp != null && dsCollectCustomProp.Tables.Count > 0)
            {
                if (dsCollectCustomProp.Tables[0].Rows.Count > 0)
                {
                    // Every report row is compared with every property row, so the cost grows with
                    // the product of their counts. Rows match when TASK_IDW and OBJECT_ID have the
                    // same integer value; an empty TASK_IDW or OBJECT_ID never matches.
                    foreach (DataRow dr1 in oDs3.Tables[0].Rows)
                    {
                        foreach (DataRow dr in dsCollectCustomProp.Tables[0].Rows)
                        {
                            if (dr1["TASK_IDW"] != null && dr1["TASK_IDW"] != DBNull.Value && dr1["TASK_IDW"].ToString() != string.Empty)
                            {
                                if (dr["OBJECT_ID"].ToString() != string.Empty && Convert.ToInt32(dr1["TASK_IDW"]) == Convert.ToInt32(dr["OBJECT_ID"]))
                                {
                                    if (arrCustomPropColumns.Length != 0)
                                    {
                                        for (int i = 0; i < arrCustomPropColumns.Length; i++)
                                        {
                                            // Missing property columns are created as strings the
                                            // first time a match needs them, so the table only
                                            // gains columns that at least one matched task uses.
                                            if (!oDs3.Tables[0].Columns.Contains(arrCustomPropColumns[i].ToString()))
                                            {
                                                oDs3.Tables[0].Columns.Add(new DataColumn(arrCustomPropColumns[i].ToString() , typeof(System.String)));
                                            }
                                            // Empty property values do not overwrite what the
                                            // report row already holds.
                                            if (dr[arrCustomPropColumns[i].ToString()].ToString() != string.Empty)
                                                dr1[arrCustomPropColumns[i].ToString()] = dr[arrCustomPropColumns[i].ToString()];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            //--Retrieve the Report Output Fromat Type
            sSQL = new string[1];
            DataSet odsViewOutput = new DataSet();
            int iViewOutputType = 0; int iReportCatId;
            // iViewOutputType first holds VIEW_ID from the caller's first row and is then
            // overwritten with OUTPUT_FORMAT from the lookup. TryParse turns a non-numeric value
            // into 0.
            int.TryParse(oDs.Tables[0].Rows[0]["VIEW_ID"].ToString() , out iViewOutputType);
            sSQL[0] = "*,SELECT REPORT_CAT_ID,OUTPUT_FORMAT,VIEW_NAME FROM REPORT_CONFIG_VIEW WHERE VIEW_ID=" + iViewOutputType;
            // If this lookup does not return 1, nothing is displayed and the method still returns
            // 1.
            if (oTools.GetData(oTools.Native , sSQL , ref odsViewOutput , ref sMessage) == 1)
            {
                int.TryParse(odsViewOutput.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString() , out iViewOutputType);
                sViewName = odsViewOutput.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                // REPORT_CAT_ID decides below between the search-results form and the Excel
                // mapping.
                int.TryParse(odsViewOutput.Tables[0].Rows[0]["REPORT_CAT_ID"].ToString() , out iReportCatId);
 
                // Sorting applies only when a sort expression was supplied; the text is used as a
                // DataView sort, such as a column name followed by ASC or DESC.
                if (oDs3 != null && oDs3.Tables.Count > 0 && oDsRepQuery.Tables[0].Rows.Count > 0 && sSortOrder != string.Empty)
                {
                    DataTable dsTable = new DataTable();
                    DataSet dsTables = new DataSet();
                    DataSet dsCopy = new DataSet();
                    // The sort runs on a copy whose DefaultView is materialised with ToTable. oDs3
                    // then becomes a copy of a new dataset holding that sorted table, so it no
                    // longer shares rows with oDsRepQuery.
                    dsCopy= oDs3.Copy();
                    dsCopy.Tables[0].DefaultView.Sort = sSortOrder;
                    dsTable = dsCopy.Tables[0].DefaultView.ToTable();
                    dsTables.Tables.Add(dsTable);
                    oDs3 = dsTables.Copy();
                    oDs3.AcceptChanges();
                }

                
                
                // Without a template (id 0 or less) and outside report category 6, the rows go to
                // the modal search-results form with report type 4, and RecentItems then records
                // the run. Every other case goes through the Excel template mapping.
                if (iTemplate_ID <= 0 && iReportCatId != 6)
                {
                    frmSearchresults fSearchResult = new frmSearchresults(oDs3, ref oTools, 4, sStageNameForMapping, sPlanCriteria ,arrCustomPropColumns, arrCustomPropNames ,ref sViewName);
                    fSearchResult.StartPosition = FormStartPosition.CenterScreen;
                    fSearchResult.ShowDialog();
                    RecentItems(oDs3, 4, 4,arrCustomPropColumns, arrCustomPropNames);
                }
                else
                {
                    CustomReport oCustomResult = new CustomReport(ref oTools);
                    // When the report came through the open-with path, the PDF choice and the
                    // open-with flag are passed to the mapper before mapping starts.
                    if (iComingFromOpenWith == 1)
                    {
                        oCustomResult.bIsPdf = bIsPdf;
                        oCustomResult.bIsOpenWith = true;
                    }
                    if (!isProcedure)
                    {
                        // OUTPUT_FORMAT 0 uses the two-argument MappingToExecl; any other format
                        // uses the overload that also takes a column-condition dataset, passed
                        // here as null.
                        if (iViewOutputType == 0)
                        {
                            oCustomResult.MappingToExecl(oDs3, ref iTemplate_ID);
                        }
                        else
                        {
                            DataSet oDsColumnCondition = null;
                            oCustomResult.MappingToExecl(oDs3, oDsColumnCondition, ref iTemplate_ID);
                        }
                    }
                    else
                    {
                        DataSet ds = null;
                        oCustomResult.MappingToExecl(oDs3, ref iTemplate_ID);
                        oCustomResult.MappingToExecl(oDs3, ds, ref iTemplate_ID);
                        

                    }

                    

                    
                }
            }
            // Returns 1 once the output step has run, or has been skipped because the view lookup
            // failed.
            return 1;
        }
        #endregion
    }
}
