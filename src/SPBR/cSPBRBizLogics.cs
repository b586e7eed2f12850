/*
 * Runs configurable reports and fills spreadsheet templates with their results. SwitchSP stores
 * the user's chosen criteria as rows in a temporary input table, keyed by report ID and the user's
 * last log ID. It then runs the report's stored procedure, which receives that report ID, log ID
 * and login name, and deletes those rows afterwards. MappingToExecl copies a report's template
 * file next to the application and opens it in Excel. It writes header fields from the first row
 * of a result set, and detail fields from every row, into the cells the template mapping names.
 * Finally it either leaves the workbook open on screen or saves it, closes Excel and adds the file
 * through the document tools for PDF output.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AppLink;
using System.Timers;
using System.Globalization;
using System.IO;


namespace Reports.SPBR
{
    /// <summary>
    /// Holds one shared tools object for database access, messages, paths and error logging, plus
    /// an Excel link that each MappingToExecl call replaces.
    /// </summary>
    public class cSPBRBizLogics
    {
        /// <summary>
        /// Set once by the constructor and used by both methods for every query, statement, message
        /// lookup and log entry.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// Created fresh in each MappingToExecl call and set to null whenever the workbook is quit,
        /// so it is only non-null while a workbook is open.
        /// </summary>
        private AppLink.WrenchExcelLink oExcel = null;


        /// <summary>
        /// Numeric parameter identifiers with explicit values and gaps between some of them, so
        /// each member's number is fixed by its own assignment and not by its position in the list.
        /// </summary>
        public enum Parameter
        {
            ProjectID=1,ProjectType=2,ProjectStatus=3,ProjectStartDateFrom=4,
            ProjectStartDateTo=5, ProjectEndDateFrom=6, ProjectEndDateTo=7,
            LoginName=8, CorrespondenceType=9,DocGeno=10,AreaCodeID=12,
            PlanStageName=13,TaskGeno=14 ,ReportOn=15,SubmissionDetails=16,
            System=17,TaskStatus=18 ,TypeOfTask=19,AttachmentMode=20,InterimStages=21,
            DocumentOrigin=22,ApprovalRequirementCode=23, ApprovalStatusCode=24,VendorName=25,
            ScheduledStartDate=26,ScheduledEndDate=28,ReleasedOnFrom=30,ReleasedOnTo=32, ReceivedBackFrom=33,
            ReceivedBackTo=34, TaskName=35, TimeSheetEntryFrom=36, TimeSheetEntryTo=37, Discipline=38 ,
            WorkflowStageName=39 ,TransmittalSatge=40,
            ReleasedStage=41, OrdinaryStage=42,AdditionalReportType=43,Activity=44,
            OriginName=45,DocumntBasedRepType=46,DocumentStatus=47,LifeCycleStatus=48,
            DocumnetCustomProperty=49,SubmissionDetailsDocReport=50,DocumentDescription=51,Customer=52,
            FileType=53,DocAttachmentMode=54,FileName=55,SheetNumber=56,Numberofsheets=57,
            RevisionNumber=58,UserrevisionNumber=59,SheetSize=60,CheckoutBy=61,Checkoutstart=62,
            Checkoutend=63,CheckoutPC=64,LastEditedCheckinBy=65,Lasteditedcheckinstart=66,Lasteditedcheckinend=67,
            LastReleasedBy=68,LastReleasedStart=69,Lastreleasedend=70,CreatedBy=71,CreatedStart=72,CreatedEnd=73,
            ContainsSpectors=74,ContainsATTACHEMENTS=75,ContainsMarkups=76,ContainsComments=77,ContainsSquadcheckcomments=78,
            ClientDocumentnumber=79,VendorDocumentNumber=80,Replyrequired=81,From=82,To=83,Cc=84,RecievedDate=85,Subject=86,Body=87,ExpectedReplyfrom=88,
            ExpectedReplyTo=89,Replyexpectedfrom=90,Replied=91,LetterDatefrom=92,
            LetterdateTo=93 ,Recieptdatefrom=94,RecieptDateTo=95,ActualReplyDatefrom=96,ActualReplydateTo=97,
            ReceiveBackDateFrom=98,ReceiveBackDateTo=99,IssueDateFrom=100,IssueDateTO=101,ReplyToBeReceivedBy=102,
            ReportTypeTask=119,SortOrder=120,DocCreatedOn=121,
            TransmittalType=122, DocumentSearch=123, RevisionsSeries=124,AgeingDays=125,
            BomSearch = 126, EnquirySearch = 127, LoginSearch = 128,FONumber=129

        }

        /// <summary>
        /// Members without an explicit value count on from the one before, so DateTime is 2,
        /// LovCombo 3, LovList 4 and NumericUpDown 5; SwitchSP compares each criteria row's
        /// SELECTION_TYPE against DateTime.
        /// </summary>
        public enum InputType
        { 
            Text=0, Yes = 1, No = 1, DateTime ,LovCombo, LovList, NumericUpDown
        }
        public enum ReportType
        {
            CheckListReport = 5
        }

        /// <summary>
        /// Keeps the caller's tools object, so the queries this class runs use that object's
        /// connection, login name and application path.
        /// </summary>
        public cSPBRBizLogics(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }
        /// <summary>
        /// Returns 1 when there are no criteria rows, without running anything and leaving
        /// oDsResults as passed in. Otherwise it returns 1 only if the stored procedure's GetData
        /// status is positive. Any thrown failure puts its message in rsErr and returns -1. Column
        /// SP_NAME and CONFIG_REPORT_ID come from the first criteria row only; every row must carry
        /// PARAM_ID, PARAM_NAME, FIELD_NAME, SELECTION_TYPE, SELECTION, SELECTED_VALUE and
        /// SELECTED_ID.
        /// </summary>
        public int SwitchSP(DataSet oDsCriteria, ref DataSet oDsResults, ref string rsErr)
        {
            string[] lasSQLStatements = new string[1];
            int iLogID = -1,ExecutionStatus=-1;
            string loginName = string.Empty;
            string[] sSQLStatements = null;
            string[] sResults = null ;
            string[] cmds = new string[1];
            DataSet odsCode = new DataSet();

            try
            {
                if (oDsCriteria != null && oDsCriteria.Tables.Count > 0 && oDsCriteria.Tables[0].Rows.Count > 0)
                {
                    // Picks the highest LOG_ID among this user's sessions that have a logout time;
                    // ISNULL turns "none" into 0, so iLogID stays -1 only if no row comes back at
                    // all.
                    cmds[0] = "*,SELECT ISNULL(MAX(LOG_ID),0) as LOG_ID FROM USER_LOG WHERE LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName.ToString()) + "' AND LOGOUT_ON IS NOT NULL";
                    if (oTools.GetData(oTools.Native, cmds, ref odsCode, ref rsErr) > 0)
                    {
                        if (odsCode != null && odsCode.Tables.Count > 0 && odsCode.Tables[0].Rows.Count > 0)
                        {
                            iLogID = Convert.ToInt32(odsCode.Tables[0].Rows[0]["LOG_ID"].ToString());


                        }
                    }
                    else
                    {
                        // A non-positive GetData status aborts before any criteria rows are
                        // written.
                        throw new Exception(rsErr);
                    }

                    sSQLStatements = new string[oDsCriteria.Tables[0].Rows.Count + 1];
                    sResults = new string[oDsCriteria.Tables[0].Rows.Count + 1];
                    int i = 0;
                    loginName = oTools.LoginName.ToString();
                    // Spaces are stripped from the procedure name before it is put into the EXEC
                    // text, e.g. "usp Report A" becomes "usp_ReportA" only if written that way, so
                    // "usp Report" runs as "uspReport".
                    string sStoreProcName = oDsCriteria.Tables[0].Rows[0]["SP_NAME"].ToString().Replace(" ", "");
                    int _config_report_id = Convert.ToInt32(oDsCriteria.Tables[0].Rows[0]["CONFIG_REPORT_ID"].ToString());
                    string selectedID = string.Empty;
               
                    foreach (DataRow Row in oDsCriteria.Tables[0].Rows)
                    {
                        selectedID=  string.Empty;
                        // Dates are reparsed and rewritten as yyyy/MM/dd HH:mm:ss with en-US
                        // culture, so an afternoon time such as 2:07 PM is stored as 14:07:00
                        // whatever the machine's culture; other types are stored as given, and an
                        // empty SELECTION_TYPE or SELECTED_ID leaves selectedID empty.
                        if  (Row["SELECTION_TYPE"].ToString().Length>0)
                            if  (Row["SELECTED_ID"].ToString().Length>0)
                                if (Convert.ToInt32(Row["SELECTION_TYPE"].ToString())==(int)InputType.DateTime)
                                    selectedID = Convert.ToDateTime(Row["SELECTED_ID"].ToString()).ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                                else
                                    selectedID = Row["SELECTED_ID"].ToString();
                     
                        // One INSERT per criteria row, all tagged with the same report ID, log ID
                        // and login name so the procedure can find exactly this run's criteria.
                        sSQLStatements[i] = "INSERT INTO SPR_TEMP_INPUT_CRITERIA (CONFIG_REPORT_ID,PARAM_ID,PARAM_NAME,FIELD_NAME, " +
                                                "SELECTION_TYPE,SELECTIONS,SELECTED_VALUES,LOGIN_ID,LOGIN_NAME,SELECTED_ID) " +
                                                "VALUES (" +
                                                _config_report_id + "," +
                                                Convert.ToInt32(Row["PARAM_ID"].ToString()) + ", " +
                                                "N'" +  oTools.CompileSQL(Row["PARAM_NAME"].ToString()) + "', " +
                                                "N'" + oTools.CompileSQL(Row["FIELD_NAME"].ToString()) + "'," +
                                                Convert.ToInt32(Row["SELECTION_TYPE"].ToString()) + ", " +
                                                "N'" + oTools.CompileSQL(Row["SELECTION"].ToString()) + "'," +
                                                "N'" + oTools.CompileSQL(Row["SELECTED_VALUE"].ToString()) + "'," +
                                                iLogID + "," +
                                                "N'" + oTools.CompileSQL(loginName.ToString()) + "'," +
                                                "N'" + oTools.CompileSQL(selectedID.ToString()) + "')";
                        i++;
                    }

                    // If the inserts fail, the exception skips both the procedure call and the
                    // cleanup DELETE below.
                    if (oTools.ExecuteSQL(oTools.Native, sSQLStatements, ref sResults, ref rsErr) <= 0)
                    {
                        throw new Exception(rsErr);
                    }

                    // The procedure's status is kept and only turned into the return value after
                    // the cleanup, so the temporary rows are removed whether or not the procedure
                    // returned data.
                    lasSQLStatements[0] = "*,EXEC " + sStoreProcName.ToString() + " " + _config_report_id + "," + iLogID + ", N'" + oTools.CompileSQL(loginName) + "'";
                    ExecutionStatus = oTools.GetData(oTools.Native, lasSQLStatements, ref oDsResults, ref rsErr);

                    // Deletes by report ID and log ID, the same pair the inserts used.
                    lasSQLStatements[0] = "DELETE FROM SPR_TEMP_INPUT_CRITERIA WHERE CONFIG_REPORT_ID= " + _config_report_id + "  AND LOGIN_ID = " + iLogID ;
                    if (oTools.ExecuteSQL(oTools.Native, lasSQLStatements, ref sResults, ref rsErr) <= 0)
                    {
                        throw new Exception(rsErr);
                    }



                    // Status 0 or below from GetData becomes -1; rsErr then holds whatever GetData
                    // or ExecuteSQL last wrote.
                    if ( ExecutionStatus > 0)
                        return 1;
                    else
                        return -1;

                }
                else
                {
                    return 1;
                }


            
            }
            catch (Exception Ex)
            {
                rsErr = Ex.Message;
                return -1;
            }
            finally 
            { 
            }
        }


        /// <summary>
        /// Returns 1 on success or when the user declines PDF generation, and -1 on any failure.
        /// Most failures are shown to the user in a message box and written to the error log, and
        /// the workbook is saved and Excel quit. oDs supplies the field values, where column names
        /// must match the mapping's FIELD_NAME. iTemplateID selects the template header, its field
        /// mappings and its stored template file.
        /// </summary>
        public int MappingToExecl(DataSet oDs, int iTemplateID)
        {
            int iErr = -1;
            string sApplicationPath = string.Empty;
            int iFileID = 0;
            string srcFile=string.Empty;
            string targetLocation=string.Empty;
            string fieldVal=string.Empty;
            string[] sSQLStatements = new string[2];
            DataTable dt;
            string sErrMsg = string.Empty;
            Utilities.DocumentTools dt_local = new Utilities.DocumentTools(ref oTools);
            DataSet ds = new DataSet();
            string repTemp = string.Empty;
            string sErr = string.Empty;
            string sFile = string.Empty;
            string tempName = string.Empty;
            int iOutPutFormat = 0;
            Utilities.frmUtilitiesProcessing FrmProcessing = null;

            try
            {
                // OUTPUT_FORMAT comes from the first data row; a missing or empty value leaves 0,
                // which takes the visible-Excel path below.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0 && oDs.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString() != string.Empty )
                {
                    iOutPutFormat = Convert.ToInt32(oDs.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString());
                }

                // Returns one row per mapped field with the header columns repeated on each; the
                // LEFT JOINs still return the template row when it has no mappings or no stored
                // file.
                sSQLStatements[0] = "*,SELECT SRTH.REPORT_TEMPLATE_ID ,SRTH.REPORT_TEMPLATE_NAME,SRTH.TEMPLATE_FILE_ID, SRTD.FIELD_NAME,SRTD.FIELD_TITLE ,SRTD.TARGET_LOCATION,SRTD.DETAILS_SECTION,SRTD.SHEET_NAME,SRTH.INSERT_NEW_ROW" +
                                    "  , DIF.ORIGINAL_F_NAME FROM SPR_RPT_TEMPLATE_HDR SRTH " +
                                    "  LEFT OUTER JOIN SPR_RPT_TEMPLATE_DTLS SRTD ON SRTD.REPORT_TEMPLATE_ID=SRTH.REPORT_TEMPLATE_ID " +
                                    "  LEFT JOIN FILE_INDEX DIF ON DIF.FILE_ID=SRTH.TEMPLATE_FILE_ID where SRTH.REPORT_TEMPLATE_ID=" + iTemplateID ;

                iErr = oTools.GetData(oTools.Native, sSQLStatements, ref ds, ref sErrMsg) ;
                // Only -1 is treated as a query failure here; an empty result falls through with
                // iFileID 0 and no file copied.
                if (iErr == -1 )
                    throw new Exception(sErrMsg);

                if (ds != null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
                {
                    sApplicationPath = oTools.ApplicationPath;
                    iFileID = Convert.ToInt32(ds.Tables[0].Rows[0]["TEMPLATE_FILE_ID"].ToString());

                    // The extension is taken from the last '.' of the stored file name, e.g.
                    // original "Plan.v2.xlsx" and template name "Monthly" give
                    // "<ApplicationPath>\Monthly.xlsx"; a name without a dot gets ".xls".
                    if (ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString() != string.Empty && ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString().Contains("."))
                    {
                        string origFileName = ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString();
                        string ext = origFileName.Substring(ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString().LastIndexOf("."));
                        sFile = sApplicationPath + "\\" + ds.Tables[0].Rows[0]["REPORT_TEMPLATE_NAME"].ToString() + ext;
                    }
                    else
                        sFile = sApplicationPath + "\\" + ds.Tables[0].Rows[0]["REPORT_TEMPLATE_NAME"].ToString() + ".xls";
                }
                
                // Copy_File receives sFile by reference and writes the template file there.
                if(iFileID>0)
                {
                    iErr = dt_local.Copy_File(iFileID,ref sFile, ref sErr);
                    if (iErr == -1)
                    {
                        string sCopyErr = sErr;
                        sErr = sErr.ToUpper();
                        // Only an "in use by another process" failure is retried; any other copy
                        // error is rethrown with its original-case text, kept in sCopyErr because
                        // sErr was upper-cased for the check.
                        if  (sErr.Contains("BECAUSE IT IS BEING USED BY ANOTHER PROCESS"))
                        {
                            // Tries Monthly_1.xlsx through Monthly_99.xlsx in order and keeps the
                            // first name that copies; if all 99 fail, the method returns -1 with
                            // no message, though the finally block still runs.
                            for (int i = 1; i < 100; i++)
                            {
                                if (ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString() != string.Empty && ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString().Contains("."))
                                {
                                    string origFileName = ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString();
                                    string ext = origFileName.Substring(ds.Tables[0].Rows[0]["ORIGINAL_F_NAME"].ToString().LastIndexOf("."));
                                    sFile = sApplicationPath + "\\" + ds.Tables[0].Rows[0]["REPORT_TEMPLATE_NAME"].ToString() + "_" + i + ext;
                                }
                                else
                                {
                                    sFile = sApplicationPath + "\\" + ds.Tables[0].Rows[0]["REPORT_TEMPLATE_NAME"].ToString() + "_" + i + ".xls";
                                }


                                iErr = dt_local.Copy_File(iFileID, ref sFile, ref sErr);
                                if(iErr == 1)
                                    break;
                            }
                            if (iErr == -1)
                                return -1;
                        }
                        else
                        {
                            throw new Exception(sCopyErr);
                        }
                    }

                }
                if (oExcel != null)
                    oExcel = null;

                // A new Excel link is made for every call, dropping any previous one.
                oExcel = new AppLink.WrenchExcelLink();

                // Format 1 means PDF output: Excel runs hidden behind a progress window and wait
                // cursor. Any other value opens Excel visibly.
                if (iOutPutFormat == 1)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    FrmProcessing = new Utilities.frmUtilitiesProcessing();

                    FrmProcessing.Show();
                    FrmProcessing.BringToFront();
                    FrmProcessing.Refresh();

                    if (oExcel.StartExcel(WrenchExcelLink.ShowMode.Hidden,ref sErr) == -1)
                        throw new Exception(sErr);
                }
                else
                {
                    if (oExcel.StartExcel(WrenchExcelLink.ShowMode.Visible,ref sErr) == -1)
                        throw new Exception(sErr);
                }

                if (oExcel.OpenWorkbook(sFile, ref sErr) == -1)
                    throw new Exception(sErr);

                // Checked after the workbook is already open; this return leaves sErr local, so
                // the caller only sees -1.
                if (ds == null || ds.Tables.Count == 0)
                {
                    sErr = "Required data not found";
                    return -1;
                }

                //Header
                ds.Tables[0].DefaultView.RowFilter = "DETAILS_SECTION=0 ";
                // Header fields (DETAILS_SECTION 0) are written once, from the first data row.
                dt = ds.Tables[0].DefaultView.ToTable();
                foreach (DataRow Row in dt.Rows)
                {

                    // Whenever the name contains '$', its last character is dropped, e.g. "Data$"
                    // becomes "Data"; an empty name falls back to Sheet1.
                    if (Row["SHEET_NAME"].ToString().Contains("$"))
                        repTemp = Row["SHEET_NAME"].ToString().Substring(0, Row["SHEET_NAME"].ToString().Length - 1);
                    else
                        repTemp = Row["SHEET_NAME"].ToString();

                    if (repTemp.Equals(string.Empty))
                        repTemp = "Sheet1";

                    if (oExcel.SetActiveSheet(repTemp, ref sErr) == -1)
                        throw new Exception(sErr);

                    targetLocation = Row["TARGET_LOCATION"].ToString();

                    fieldVal = "";
                    // Fields whose name is not a data column are written as an empty string,
                    // clearing the target cell.
                    if (oDs.Tables[0].Columns.Contains(Row["FIELD_NAME"].ToString()) && oDs.Tables[0].Rows.Count > 0)
                    {
                        fieldVal = oDs.Tables[0].Rows[0][Row["FIELD_NAME"].ToString()].ToString();
                        foreach(DataColumn column in oDs.Tables[0].Columns)
                        {
                            if (column.ToString().Equals(Row["FIELD_NAME"].ToString()))
                            {
                                // DateTime columns are written as "dd MMM yyyy" in en-US; a value
                                // that fails to convert is written as its plain text instead.
                                if (column.DataType == typeof(DateTime))
                                {
                                    try
                                    {
                                        if (oDs.Tables[0].Rows[0][Row["FIELD_NAME"].ToString()].ToString().Length > 0)
                                            fieldVal = Convert.ToDateTime(oDs.Tables[0].Rows[0][Row["FIELD_NAME"].ToString()].ToString()).ToString("dd MMM yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                                    }
                                    catch (Exception ex)
                                    {
                                        fieldVal = oDs.Tables[0].Rows[0][Row["FIELD_NAME"].ToString()].ToString();
                                    }
                                }

                            }
                        }
                    }

                    if (targetLocation != string.Empty)
                    {
                        if (oExcel.SetRangeValue(targetLocation, fieldVal, ref sErr) == -1)
                            throw new Exception(sErr);
                    }
                    else
                    {
                        // The first header mapping with no target location ends the header loop,
                        // so header mappings after it are never written.
                        break;
                    }
                }


                string newRowNumber = string.Empty;
                string newColmnName = string.Empty;
                int iCountNew = -1;

                Boolean IsFirstDetailEntry = false;

                //Details
                dt = null;
                ds.Tables[0].DefaultView.RowFilter = "DETAILS_SECTION=1 ";
                dt = ds.Tables[0].DefaultView.ToTable();
                // When the mapping asks for REP_SERIAL_NO, an empty column of that name is added
                // to the data so the column check below accepts it; its value then comes from
                // iSrNo, not from the data.
                DataRow[] dr = dt.Select("FIELD_NAME='REP_SERIAL_NO'");
                
                if (dr.Length != 0)
                {
                   if (!oDs.Tables[0].Columns.Contains("REP_SERIAL_NO"))
                       oDs.Tables[0].Columns.Add("REP_SERIAL_NO");

                }

                
                // Starts at 1 and rises each time the serial field is written, so with one serial
                // mapping the rows read 1, 2, 3 and so on.
                int iSrNo = 1;
                // Outer loop walks data rows and inner loop walks detail mappings, so every mapped
                // field of one data row is written before moving to the next row.
                foreach (DataRow OrgRow in oDs.Tables[0].Rows)
                {
                    foreach (DataRow Row in dt.Rows)
                    {
                        if (Row["SHEET_NAME"].ToString().Contains("$"))
                            repTemp = Row["SHEET_NAME"].ToString().Substring(0, Row["SHEET_NAME"].ToString().Length - 1);
                        else
                            repTemp = Row["SHEET_NAME"].ToString();

                        if (repTemp == string.Empty)
                            repTemp = "Sheet1";

                        // The "target of an invocation" text is the message of a
                        // TargetInvocationException. The user may then continue with the current
                        // field, or choose No to rethrow; the outer catch then shows the
                        // "interrupted" message because the rethrown text still contains that
                        // phrase.
                        try
                        {
                            if (oExcel.SetActiveSheet(repTemp, ref sErr) == -1)
                                throw new Exception(sErr);
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToString().Contains("Exception has been thrown by the target of an invocation"))
                            {
                                if (MessageBox.Show(oTools.GetMessage("The data transfer to excel template has been interrupted.Do you want to continue  ?", 2100069, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    throw new Exception(ex.ToString());
                                }
                            }
                            else
                            {
                                throw;
                            }
                        }





                        targetLocation = Row["TARGET_LOCATION"].ToString();

                        // INSERT_NEW_ROW "0" sets the flag up front so no rows are inserted; any
                        // other value inserts rows on the first mapping processed.
                        if (ds.Tables[0].Rows[0]["INSERT_NEW_ROW"].ToString() == "0")
                            IsFirstDetailEntry = true;

                        if (!IsFirstDetailEntry)
                        {
                            // Inserts one copy per data row after the first, e.g. 4 data rows give
                            // 3 insertions at the first detail mapping's location; the flag then
                            // stays true, so this happens once per call.
                            for(int i=1;i<oDs.Tables[0].Rows.Count;i++)
                            {
                                if (oExcel.InsertCopiedCells(targetLocation, ref sErr) == -1)
                                    throw new Exception(sErr);
                            }
                            IsFirstDetailEntry = true;
                        }

                        fieldVal = string.Empty;
                        // Mappings whose field is not a data column write nothing and leave the
                        // row counter alone.
                        if (oDs.Tables[0].Columns.Contains(Row["FIELD_NAME"].ToString()))
                        {
                            if (Row["FIELD_NAME"].ToString() == "REP_SERIAL_NO")
                            {
                                fieldVal = iSrNo.ToString();
                                iSrNo++;
                            }
                            else
                               fieldVal = OrgRow[Row["FIELD_NAME"].ToString()].ToString();


                            foreach(DataColumn column in oDs.Tables[0].Columns)
                            {
                                if (column.ToString().Equals(Row["FIELD_NAME"].ToString()))
                                {
                                    if (column.DataType == typeof(DateTime))
                                    {
                                        try
                                        {
                                            if (OrgRow[Row["FIELD_NAME"].ToString()].ToString().Length > 0)
                                                fieldVal = Convert.ToDateTime(OrgRow[Row["FIELD_NAME"].ToString()].ToString()).ToString("dd MMM yyyy", CultureInfo.CreateSpecificCulture("en-US"));
                                        }
                                        catch (Exception ex)
                                        {
                                            fieldVal = OrgRow[Row["FIELD_NAME"].ToString()].ToString();
                                        }
                                    }

                                }
                            }
                            // Empty values are not written, leaving the template cell as is, and
                            // don't fix the starting row.
                            if (fieldVal.Length > 0)
                            {
                                // Splits the address into column letters and row number, assuming
                                // one or two letters: "B5" has a digit at index 1, giving column
                                // "B" and row "5"; "AB12" does not, giving column "AB" and row
                                // "12".
                                string sCol = targetLocation.Substring(1, 1);
                                int cnt=0;
                                if (int.TryParse(sCol, out cnt))
                                {
                                    if (iCountNew == -1)
                                    {
                                        sCol = targetLocation.Substring(1, targetLocation.Length - 1);
                                    }
                                    newColmnName = targetLocation.Substring(0, 1);
                                }
                                else
                                {
                                    if (iCountNew == -1)
                                    {
                                        sCol = targetLocation.Substring(2);
                                    }
                                    newColmnName = targetLocation.Substring(0, 2);
                                }
                                

                                // The first non-empty detail value sets the starting row from its
                                // own address. Every later field reuses only its column letters
                                // with iCountNew, so mappings B5 and D5 over 3 data rows fill
                                // B5/D5, B6/D6 and B7/D7.
                                if (iCountNew == -1)
                                {
                                    iCountNew = int.Parse(sCol);
                                }
                                
                                targetLocation = newColmnName + iCountNew.ToString();

                                if (targetLocation != string.Empty)
                                {
                                    try
                                    {
                                        if (oExcel.SetRangeValue(targetLocation, fieldVal, ref sErr) == -1)
                                            throw new Exception(sErr);
                                    }
                                    catch(Exception ex)
                                    {
                                        if (ex.Message.ToString().Contains("Exception has been thrown by the target of an invocation"))
                                        {
                                            if (MessageBox.Show(oTools.GetMessage("The data transfer to excel template has been interrupted.Do you want to continue  ?", 2100069, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                            {
                                                throw new Exception(ex.ToString());
                                            }
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                           
                        }


                    }
                    // Moves to the next sheet row after each data row, whether or not anything was
                    // written for it.
                    iCountNew++;

                }



                // FINALIZE

                string path = string.Empty;
                int save = 1;
                oExcel.GetPath(ref path, ref sErr); //get active workbook path

                if (oExcel.StartExcel(WrenchExcelLink.ShowMode.Hidden, ref sErr) ==-1)
                    throw new Exception(sErr);

              
                if (save == 0)
                {
                    oExcel.QuitApplication(ref sErr);
                    oExcel = null;
                }

                if (iOutPutFormat == 1)
                {
                    // Choosing No returns 1, counted as success; the finally block still closes
                    // the progress window and resets the cursor.
                    DialogResult result1 = MessageBox.Show(oTools.GetMessage("The output for this report is in PDF format. This may take a longer duration to convert to PDF. However you may proceed with other WRENCH operations while generating report. The generated report will be opened after the conversion process. You may also access the generated report from the recent reports section. Are you sure to continue with the report generation?", 1900003, false), oTools.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result1 == DialogResult.No)
                        return 1;
                    Utilities.DocumentTools oDoc = new Utilities.DocumentTools(ref oTools);
                    string docSubmissionDetailAndStatus = string.Empty;
                    // The workbook is saved and Excel closed before Add_File, so the file added is
                    // the one just filled in.
                    if (oExcel != null)
                    {
                        oExcel.SaveWorkbook("", ref sErr);
                        oExcel.QuitApplication(ref sErr);
                        oExcel = null;
                    }

                    try
                    {
                        iFileID = -1;
                        // iFileID is reset to -1 and passed by reference so Add_File can hand back
                        // the ID of the newly added file.
                        if (oDoc.Add_File(ref iFileID, sFile, ref sErrMsg,Shared.NucleusEnumerators.Document.DocumentType.RevisionManager) > 0)
                        {
                            int repType = -1;

                            if (sFile != string.Empty)
                            {
                                if  (dt_local==null)
                                    dt_local=new Utilities.DocumentTools(ref oTools);


                                if (dt_local.CheckPDFConversionInstance(Shared.Enumerators.PDFGenerationInstances.CUSTOM_REPORT, ref sErrMsg) > 0)
                                {
                                    DataSet dsCriteria = new DataSet();
                                    DataTable dt1 = new DataTable();
                                    dt1.Columns.Add("ORIGINAL_F_NAME", typeof(string));
                                    dt1.Columns.Add("IDOC_ID", typeof(int));
                                    dt1.Columns.Add("DOC_REV_NO", typeof(int));
                                    dt1.Columns.Add("FILE_ID", typeof(int));
                                    dt1.Columns.Add("QUE_OBJECT_TYPE", typeof(int));
                                    dt1.Columns.Add("REPORT_VIEW_NAME", typeof(string));
                                    dt1.Columns.Add("REPORT_TYPE", typeof(int));
                                    dt1.AcceptChanges();

                                    DataRow dr1 = dt1.NewRow();
                                    dr1["ORIGINAL_F_NAME"] = Path.GetFileName(sFile);
                                    dr1["IDOC_ID"] = -1;
                                    dr1["DOC_REV_NO"] = -1;
                                    dr1["FILE_ID"] = iFileID;
                                    dr1["QUE_OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.PDFExportQueueType.Recent_Reports_Generation ;
                                    dr1["REPORT_VIEW_NAME"] = tempName;
                                    dr1["REPORT_TYPE"] = repType;
                                    dt1.Rows.Add(dr1);

                                    dsCriteria.Tables.Add(dt1);
                                    dsCriteria.AcceptChanges();

                                    DataSet odsCode = new DataSet();


                                    sErrMsg = string.Empty;
                                }

                            }



                        }
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                    // Closes the progress window and resets the cursor once the PDF branch
                    // completes.
                    FrmProcessing.Close();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    // The success message appears before Excel is made visible and the workbook
                    // saved.
                    MessageBox.Show("Report generated successfully", oTools.ApplicationName, MessageBoxButtons.OK,MessageBoxIcon.Information);
                    if (oExcel.StartExcel(WrenchExcelLink.ShowMode.Visible, ref sErr) == -1)
                        throw new Exception(sErr);
                    oExcel.SaveWorkbook("", ref sErrMsg);
                    // A missing or failing formatter macro is ignored, so the report still returns
                    // 1.
                    try
                    {
                        oExcel.RunMacro("Thisworkbook.Wrench_Report_Formatter", ref sErr);
                    }
                    catch (Exception ex)
                    {
                    }
               }
                    return 1;
                
            }
            catch (Exception ex)
            {

                // Chooses one of three messages by the exception text; an exception with an empty
                // message shows none but is still logged.
                if (!ex.Message.ToString().Equals(string.Empty))
                {
                    if (ex.Message.ToString().Contains("Specified source file does not exist!"))
                    {
                        MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    if (ex.Message.ToString().Contains("Exception has been thrown by the target of an invocation"))
                    {
                        MessageBox.Show("The data transfer to excel template has been interrupted .You have to redo the operation. The excel template is available in " + oTools.ApplicationPath.ToString() , oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        MessageBox.Show("\u00A0Incorrect template mapping. Template is not generated.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }


                try
                {
                    // A failure while logging is swallowed so the workbook still gets saved and
                    // Excel closed below.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", "CustomReport", "Reports");
                }
                catch { }


                iErr = -1;
                sErr = ex.Message;
                // Saves and quits so a failed run doesn't leave an Excel instance open; sErr is
                // overwritten by these calls, and only -1 reaches the caller.
                if (oExcel != null)
                {
                    oExcel.SaveWorkbook("", ref sErr);
                    oExcel.QuitApplication(ref sErr);
                    oExcel = null;
                }

                return -1;
                
            }
            finally
            {
                // Also runs on the early returns, so the progress window and wait cursor are
                // cleared on every exit.
                if (FrmProcessing != null)
                    FrmProcessing.Close();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                sSQLStatements = null ;
            }
        }

    }

}
