/*
 * Supplies public helpers for building custom reports: modal pickers that show a selection form,
 * copy the form's resulting fields back into ref strings and return 1 or -1; lookups that run SQL
 * text through oTools.GetData; and DataSet post-processing that renames, removes and reorders the
 * columns of the first table. The pickers share one shape: construct the form with oTools and the
 * current values, block on ShowDialog, read its public fields, then dispose it. The column helpers
 * depend on each other's naming. RenameColumns turns raw names into captions,
 * ChangeColumnOrder(oDs, sErr) orders by those captions and ExcludeColums drops by raw names, so
 * the order of calls decides which columns survive and where. ViewReports reads a view's
 * configuration and either shows the data in a grid form or hands it to a template-based Excel
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Resources;


namespace Reports.CustomReports
{
    public partial class cCustomReports
    {
        /// <summary>
        /// Opens frmListOfOutPutFields for the given child and parent report types, seeded with the
        /// current field description and name, and after the dialog closes copies its sFieldDesc
        /// and sFieldName back into the ref arguments. Returns 1 whenever the form opens and closes
        /// without an exception, whatever the user chose. On an exception the message is shown in a
        /// message box, sErr is left untouched and -1 is returned.
        /// </summary>
        public int SortingOrder(int iChildReportType, int iParentRepoprtType, ref string sFieldDesc, ref string sFieldName, ref string sErr)
        {
            frmListOfOutPutFields frmSortingOrder = null;
            try
            {
                frmSortingOrder = new frmListOfOutPutFields(ref this.oTools, iChildReportType, iParentRepoprtType
                    ,ref  sFieldDesc,ref sFieldName);
                
                // ShowDialog blocks until the form closes, so the fields copied next are read only
                // after the user has finished with the form.
                frmSortingOrder.ShowDialog();
                sFieldDesc = frmSortingOrder.sFieldDesc;
                sFieldName = frmSortingOrder.sFieldName;
                frmSortingOrder.Close();
                frmSortingOrder.Dispose();
                return 1;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                frmSortingOrder = null;
            }
        }
        /// <summary>
        /// Overload without sub-activity outputs. It shows frmActivitySearch for the discipline
        /// code sDisCode, passing the current rsActCodes and the IsSingle flag, then copies the
        /// chosen descriptions, codes and activity code back. Unlike SortingOrder, an exception is
        /// reported through sErr rather than a message box, so the caller has to present it; the
        /// return is 1 or -1.
        /// </summary>
        public int SelectActivity(string sDisCode, ref string rsActDesc, ref string rsActCodes, ref string rsActivityCode,bool IsSingle, ref string sErr)
        {
            frmActivitySearch frmActivity = null;
            try
            {
                frmActivity = new frmActivitySearch(ref this.oTools, sDisCode, ref rsActCodes,IsSingle);
                frmActivity.ShowDialog(); 
                rsActDesc = frmActivity.sActDesc;
                rsActCodes = frmActivity.sActCodes;
                rsActivityCode = frmActivity.sActivityCode;
                frmActivity.Close();
                frmActivity.Dispose();
                return 1;
            }
            catch (Exception Ex)
            {
                sErr = Ex.Message;
                return -1;
            }
            finally
            {
                frmActivity = null;
            }
        }
        /// <summary>
        /// Same flow as the shorter overload, plus sub-activity support. The class member
        /// bSubActivity is copied onto the form, and the selected sub-activity ID and description
        /// are returned alongside the activity values.
        /// </summary>
        public int SelectActivity(string sDisCode, ref string rsActDesc, 
            ref string rsActCodes, ref string rsActivityCode, ref string rsSubActivityID,ref string rsSubActivityDescr,
            bool IsSingle, ref string sErr)
        {
            frmActivitySearch frmActivity = null;
            try
            {
                frmActivity = new frmActivitySearch(ref this.oTools, sDisCode,
                    ref rsActCodes, IsSingle);
                // Set before ShowDialog because the form runs entirely inside that call; a value
                // assigned afterwards could not affect the modal session.
                frmActivity.SubActivity = this.bSubActivity ;
                frmActivity.ShowDialog(); 
                rsActDesc = frmActivity.sActDesc;
                rsActCodes = frmActivity.sActCodes;
                rsActivityCode = frmActivity.sActivityCode;
                
                // These two outputs are read whatever SubActivity was set to, so with bSubActivity
                // false they receive whatever the form leaves in those fields.
                rsSubActivityID = frmActivity.sSubActivityID;
                rsSubActivityDescr = frmActivity.sSubActivityDescr;
                frmActivity.Close();
                frmActivity.Dispose();
                return 1;
            }
            catch (Exception Ex)
            {
                sErr = Ex.Message;
                return -1;
            }
            finally
            {
                frmActivity = null;
            }
        }
        /// <summary>
        /// Lets the user pick documents through DocumentTools.Get_Documents and returns their
        /// IDOC_ID and DOC_NO values as two comma-separated strings. Returns 1 on success,
        /// including when nothing was selected, and -1 on any failure. When Get_Documents itself
        /// reports failure, sErr holds the text it put there.
        /// </summary>
        public int SelectDocumetns(ref string sIdocIds, ref string sDocNo, bool IsSingle, ref string sErr)
        {
            DataSet oDs = new DataSet();
            int iResult = -1;
            int multiple = 1;
            string[] Selections = null;
            ArrayList szDocno = new ArrayList();
            ArrayList szIdoc = new ArrayList();
            string strLevel = string.Empty;
            string strFilter = string.Empty;
            Document.DocumentTools DocumentsManager = new Document.DocumentTools(ref this.oTools);
            try
            {
                // multiple is the inverse of IsSingle as an int: IsSingle true gives 0, false
                // gives 1. Both forms are passed to Get_Documents.
                if (IsSingle == true)
                {
                    multiple = 0;
                }
                else multiple = 1;

                // Both outputs start empty. The concatenation below appends to whatever sIdocIds
                // and sDocNo hold after the Get_Documents call.
                sIdocIds = string.Empty;
                sDocNo = string.Empty;
 
                strLevel = string.Empty;
                strFilter = string.Empty;
                // A return other than 1 is turned into an exception carrying sErr, which lands in
                // the bare catch below and yields -1.
                if (DocumentsManager.Get_Documents(ref oDs, IsSingle, true, false,multiple, ref sIdocIds,
                    ref strLevel, ref strFilter, ref sErr) != 1) throw(new Exception(sErr));
                // An empty or missing result leaves both strings empty and still reaches iResult =
                // 1.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDs.Tables[0].Rows)
                    {
                        // Builds the list without a leading comma: rows with IDOC_ID 5 and 9 give
                        // "5,9". DOC_NO is joined the same way in the same row order, so the two
                        // lists line up position by position.
                        if (sIdocIds == string.Empty)  sIdocIds = dr["IDOC_ID"].ToString();
                        else sIdocIds = sIdocIds + "," + dr["IDOC_ID"].ToString();

                        if(sDocNo == string.Empty) sDocNo = dr["DOC_NO"].ToString();
                        else sDocNo = sDocNo + "," + dr["DOC_NO"].ToString();
                        
                    }
                }
                
                iResult = 1;

            }
            catch
            {
                // iResult is still -1 here, because it is only set to 1 after the loop completes.
                return iResult;
            }
            finally
            {
                oDs = null;
            }
            return iResult;
        }

        /// <summary>
        /// Shows frmOriginList for sDocOrigin with the current origin code and IsSingle, then
        /// copies the chosen origin codes and names back. Returns 1 once the dialog closes. On any
        /// exception it shows a message box and returns -1; sErr is not written.
        /// </summary>
        public int CollectOriginName(string sDocOrigin,ref string rsOriginCode,ref string rsOriginNames, bool IsSingle, ref string sErr)
        {
            frmOriginList comments;
            try
            {
                comments = new frmOriginList(ref this.oTools,sDocOrigin, ref rsOriginCode, IsSingle);
                comments.ShowDialog();
                rsOriginCode = comments.sOriginCode;
                rsOriginNames = comments.sOriginNames;
                comments.Close();
                comments.Dispose();
                return 1;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                comments = null;
            }
        }


        /// <summary>
        /// Shows frmLCS seeded with the current code and returns the chosen status code and its
        /// description through rsLCSCode and rsLCSDes. The form is disposed without a separate
        /// Close call. Returns 1, or -1 after a message box on any exception; sErr is not written.
        /// </summary>
        public int LCSSearch(ref string rsLCSCode, ref string rsLCSDes, bool IsSingle, ref string sErr)
        {
            frmLCS frmLcs;
            int iResult = -1;
            try
            {
                frmLcs = new frmLCS(ref this.oTools, ref rsLCSCode, IsSingle);
                frmLcs.ShowDialog();
                rsLCSCode = frmLcs.sStatusCode;
                rsLCSDes = frmLcs.sStatusCodeDes;
                frmLcs.Dispose();
                iResult = 1;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                frmLcs = null;
            }
            return iResult;
        }

        /// <summary>
        /// Shows frmCustomProperties for sDocGenoKey, seeded with the current CHAR_ID/LOV_ID pairs
        /// and LOV values, and copies the edited strings back. The form also receives the class
        /// member iReportType through iRptType before it opens. Returns 1, or -1 after a message
        /// box on any exception.
        /// </summary>
        public int CustomProprty(string sDocGenoKey, ref string rsCHAR_ID_LOV_ID, ref string rsLOV_Values, ref string sErr)
        {
            frmCustomProperties frmLcs;
            try
            {
                frmLcs = new frmCustomProperties(ref oTools, sDocGenoKey, ref rsCHAR_ID_LOV_ID, ref rsLOV_Values);
                frmLcs.iRptType = iReportType;
                frmLcs.ShowDialog();
                rsCHAR_ID_LOV_ID = frmLcs.sCHAR_ID_LOV_ID;
                rsLOV_Values = frmLcs.sLOV_Values;
                frmLcs.Dispose();
                return 1;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return -1;
            }
            finally
            {
                frmLcs = null;
            }
        }

        /// <summary>
        /// Loads the sheet size list from DOC_SIZE_MSTR into oDsSheetSize only when the caller's
        /// DataSet is null, has no tables or has an empty first table. A DataSet that already holds
        /// rows is left as is and 1 is returned, so a caller can pass the same DataSet repeatedly
        /// and query only once. On a GetData failure the message is shown and GetData's own non-1
        /// code is returned.
        /// </summary>
        public int CollectSheetSize(ref DataSet oDsSheetSize)
        {
            int iResult = -1;
            string sResult = "";
            string[] sQuery = new string[1];
            try
            {
                if (oDsSheetSize == null || oDsSheetSize.Tables.Count == 0 || oDsSheetSize.Tables[0].Rows.Count == 0)
                {
                    // The leading "*," matches the form of every query string this class passes to
                    // oTools.GetData.
                    sQuery[0] = "*, SELECT SHT_DESC FROM DOC_SIZE_MSTR ORDER BY SHT_DESC";
                    iResult = oTools.GetData(oTools.Native, sQuery, ref oDsSheetSize, ref sResult);

                    if (iResult != 1)
                    {
                        System.Windows.Forms.MessageBox.Show(sResult, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return iResult;
                    }
                }
                
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                iResult = -1;
                return iResult;
            }
            iResult = 1;
            return iResult;
        }


        /// <summary>
        /// Expands a comma-separated list of task IDs with every descendant task found in
        /// WBS_DETAILS, appending each new ID to sTaskIds in place. Returns 1 when the final list
        /// is non-empty and 0 when it is empty. A failed query returns GetData's code and an
        /// exception returns -1, with the failure text shown in a message box rather than written
        /// to sErr.
        /// </summary>
        public int Collect_SubLevel_TaskIds(ref string sTaskIds, ref string sErr)
        {
            string[] sTaskIdsArray = null;
            DataSet oTask = new DataSet();
            string stest = string.Empty;
            int iResult = -1;
            string sResult = string.Empty;
            string[] sQuery = new string[1];
            try
            {
                stest = sTaskIds;
                // An empty input leaves sTaskIdsArray null, and the ?? on the loop turns that into
                // an empty array, so the method goes straight to the final check and returns 0. A
                // null sTaskIds fails on Length and ends in the catch with -1.
                if (stest.Length > 0)
                {
                    sTaskIdsArray = stest.Split(new Char[] { ',' });
                }
                // The loop walks the original split, so IDs appended during expansion are not
                // expanded again; the recursive query already reaches their descendants.
                foreach (string _TestId in sTaskIdsArray ?? new string[0])
                {
                    int iParentId;
                    // Entries that do not parse as integers, such as the blank in "3,,5", are
                    // skipped, and only the parsed integer is written into the query text.
                    if (!int.TryParse(_TestId.Trim(), out iParentId)) continue;
                    // The recursive query starts from the direct children of iParentId and
                    // repeatedly joins WBS_DETAILS rows whose PARENT_ID is a task already found,
                    // so it returns descendants at every depth but not the parent itself. For
                    // parent 3 with child 7 and grandchild 9, rows (3,7) and (7,9) come back.
                    sQuery[0] = "*,WITH TreeTest(PARENT_ID,TASK_ID) AS " +
                        " (" + 
                        "SELECT PARENT_ID,TASK_ID   FROM WBS_DETAILS    WHERE PARENT_ID = " + iParentId  +
		                "  UNION ALL    " +
		                "SELECT WD.PARENT_ID, WD.TASK_ID   FROM WBS_DETAILS WD INNER JOIN TreeTest TT " + 
		                " ON WD.PARENT_ID = TT.TASK_ID ) " + 
                        "SELECT * FROM TreeTest ";

                    // One query runs per parent ID. A failure stops the whole expansion and
                    // returns at once, leaving any IDs appended for earlier parents in sTaskIds.
                    iResult = oTools.GetData(oTools.Native, sQuery, ref oTask, ref sResult);
                    if (iResult != 1)
                    {
                        System.Windows.Forms.MessageBox.Show(sResult, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return iResult;
                    }
                    if (oTask != null && oTask.Tables.Count > 0 && oTask.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in oTask.Tables[0].Rows)
                        {
                            // Wrapping both sides in commas makes the check match whole IDs only.
                            // With sTaskIds "4,12", TASK_ID 2 is tested as ",2," against ",4,12,"
                            // and is appended, whereas a plain Contains("2") would have matched
                            // inside 12. Because sTaskIds grows while the loop runs, a task shared
                            // by two listed parents is added once.
                            if (("," + sTaskIds + ",").Contains("," + dr["TASK_ID"].ToString() + ",") == false)
                            {
                                if (sTaskIds == string.Empty) sTaskIds = dr["TASK_ID"].ToString();
                                else sTaskIds = sTaskIds + "," + dr["TASK_ID"].ToString();
                            }
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
                iResult = -1;
                return iResult;
            }
            if (sTaskIds.Length  ==0) iResult = 0;
            else  iResult = 1;
            return iResult;
        }

        /// <summary>
        /// Replaces raw column names in the first table with display captions. The caller's
        /// parallel lists are applied first, where sDescription[i] is the new name for
        /// sFiledName[i], and then a fixed mapping; names not present are skipped. Returns 1,
        /// including when the DataSet is null or has no tables, and -1 after logging any exception;
        /// sErr is not written. Renames done before an exception stay in place.
        /// </summary>
        public int RenameColumns(ref DataSet oDsReports, List<String> sFiledName, List<String> sDescription, ref string sErr)
        {
            try
            {
                if (oDsReports != null && oDsReports.Tables.Count > 0)
                {
                    if (sFiledName != null &&( sFiledName.Count > 0))
                    {
                        // sDescription needs at least as many entries as sFiledName, or the index
                        // throws and the method returns -1. Giving a caption that another column
                        // already has also throws, since the column collection rejects duplicate
                        // names.
                        for (int index = 0; index < sFiledName.Count; index++)
                        {
                            if (oDsReports.Tables[0].Columns.Contains(sFiledName[index].ToString()))
                            {
                                oDsReports.Tables[0].Columns[sFiledName[index].ToString()].ColumnName = sDescription[index].ToString();
                            }
                        }
                    }
                    // The fixed mapping runs after the caller's list, so a column the caller
                    // already renamed is no longer found under its raw name and keeps the caller's
                    // caption.
                    if(oDsReports.Tables[0].Columns.Contains("PLANNED_PERCENT"))
                    {
                        oDsReports.Tables[0].Columns["PLANNED_PERCENT"].ColumnName="Scheduled Percentage";
                    }
                    if(oDsReports.Tables[0].Columns.Contains("TASK_STATUS"))
                    {
                        oDsReports.Tables[0].Columns["TASK_STATUS"].ColumnName="Task Status";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("REPORT_AS_ON"))
                    {
                        // REPORT_AS_ON becomes "Date", which is also a name ChangeColumnOrder(oDs,
                        // sErr) looks for in its fixed order.
                        oDsReports.Tables[0].Columns["REPORT_AS_ON"].ColumnName = "Date";
                    }
                    if(oDsReports.Tables[0].Columns.Contains("TASK_CODE"))
                    {
                        oDsReports.Tables[0].Columns["TASK_CODE"].ColumnName="Task Code";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("USER_REV_NO_VALUE"))
                    {
                        oDsReports.Tables[0].Columns["USER_REV_NO_VALUE"].ColumnName = "Revision Number";
                    }
                    if(oDsReports.Tables[0].Columns.Contains("NAME"))
                    {
                        oDsReports.Tables[0].Columns["NAME"].ColumnName="Customer Name";
                    }

                    if (oDsReports.Tables[0].Columns.Contains("REMARKS"))
                    {
                        oDsReports.Tables[0].Columns["REMARKS"].ColumnName = "Task Remarks";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TASK_NAME"))
                    {
                        oDsReports.Tables[0].Columns["TASK_NAME"].ColumnName = "Task Name";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("ORDER_NO"))
                    {
                        // ORDER_NO and ORDER_NAME become "Project ID" and "Project Description",
                        // the first two names in the fixed order used by ChangeColumnOrder(oDs,
                        // sErr).
                        oDsReports.Tables[0].Columns["ORDER_NO"].ColumnName = "Project ID";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("ORDER_NAME"))
                    {
                        oDsReports.Tables[0].Columns["ORDER_NAME"].ColumnName = "Project Description";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("DOC_NO"))
                    {
                        oDsReports.Tables[0].Columns["DOC_NO"].ColumnName = "Document No";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("CLIENT_DOC_NO"))
                    {
                        oDsReports.Tables[0].Columns["CLIENT_DOC_NO"].ColumnName = "Client Document Number";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("REV_NO_VALUE"))
                    {
                        oDsReports.Tables[0].Columns["REV_NO_VALUE"].ColumnName = "Internal Revision Number";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("DOC_DESCRIPTION"))
                    {
                        oDsReports.Tables[0].Columns["DOC_DESCRIPTION"].ColumnName = "Document Description";
                    }                    
                    if (oDsReports.Tables[0].Columns.Contains("SCH_START_DATE"))
                    {
                        oDsReports.Tables[0].Columns["SCH_START_DATE"].ColumnName = "Schedule Start Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("ACT_START_DATE"))
                    {
                        oDsReports.Tables[0].Columns["ACT_START_DATE"].ColumnName = "Actual Start Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("OVERDUE_SCH_START_DATE"))
                    {
                        oDsReports.Tables[0].Columns["OVERDUE_SCH_START_DATE"].ColumnName = "Overdue Days(Based on Schedule Completion Date)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("CREATED_ON"))
                    {
                        oDsReports.Tables[0].Columns["CREATED_ON"].ColumnName = "Document Creation Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("OVERDUE_DOC_CREATED_DATE"))
                    {
                        oDsReports.Tables[0].Columns["OVERDUE_DOC_CREATED_DATE"].ColumnName = "Overdue Days(Based on Document Creation Date)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("SCH_FINISH_DATE"))
                    {
                        oDsReports.Tables[0].Columns["SCH_FINISH_DATE"].ColumnName = "Schedule Finish Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("ACT_FINISH_DATE"))
                    {
                        oDsReports.Tables[0].Columns["ACT_FINISH_DATE"].ColumnName = "Actual Finish Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("PLAN_START_DATE"))
                    {
                        oDsReports.Tables[0].Columns["PLAN_START_DATE"].ColumnName = "Planned Start Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("PLAN_FINISH_DATE"))
                    {
                        oDsReports.Tables[0].Columns["PLAN_FINISH_DATE"].ColumnName = "Planned Finish Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("OVERDUE_SCH_FINISH_DATE"))
                    {
                        oDsReports.Tables[0].Columns["OVERDUE_SCH_FINISH_DATE"].ColumnName = "Overdue Days";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TRANS_REF_NO"))
                    {
                        oDsReports.Tables[0].Columns["TRANS_REF_NO"].ColumnName = "Transmittal No.";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("CLIENT_REF"))
                    {
                        oDsReports.Tables[0].Columns["CLIENT_REF"].ColumnName = "Client Ref. No.";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("RECIVE_BACK_ON"))
                    {
                        oDsReports.Tables[0].Columns["RECIVE_BACK_ON"].ColumnName = "Client Response Date";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("APP_STATUS_CODE"))
                    {
                        oDsReports.Tables[0].Columns["APP_STATUS_CODE"].ColumnName = "Approval Status Code(Internal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("APP_STATUS_DESCRIPTION"))
                    {
                        oDsReports.Tables[0].Columns["APP_STATUS_DESCRIPTION"].ColumnName = "Approval Status Description";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("CLIENT_CODE"))
                    {
                        oDsReports.Tables[0].Columns["CLIENT_CODE"].ColumnName = "Approval Status Code(Client)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("SHEET_SIZE"))
                    {
                        oDsReports.Tables[0].Columns["SHEET_SIZE"].ColumnName = "Sheet Size";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("FILE_TYPE"))
                    {
                        oDsReports.Tables[0].Columns["FILE_TYPE"].ColumnName = "File Type";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("BUDGETED_DURATION"))
                    {
                        oDsReports.Tables[0].Columns["BUDGETED_DURATION"].ColumnName = "Contribution to Project";
                    }

                    if (oDsReports.Tables[0].Columns.Contains("APR_REQ_CODE"))
                    {
                        oDsReports.Tables[0].Columns["APR_REQ_CODE"].ColumnName = "Approval Requirement Code";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("APR_REQ_DESC"))
                    {
                        oDsReports.Tables[0].Columns["APR_REQ_DESC"].ColumnName = "Approval Requirement Description";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("WEIGHTAGE_PERCENTAGE"))
                    {
                        oDsReports.Tables[0].Columns["WEIGHTAGE_PERCENTAGE"].ColumnName = "Weightage Percentage";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TASK_NAME"))
                    {
                        oDsReports.Tables[0].Columns["TASK_NAME"].ColumnName = "Task Name";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TSK_HIERARCHY"))
                    {
                        oDsReports.Tables[0].Columns["TSK_HIERARCHY"].ColumnName = "Task Hierarchy";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("CUST_WEIGHTAGE"))
                    {
                        oDsReports.Tables[0].Columns["CUST_WEIGHTAGE"].ColumnName = "Customer Weightage Factor";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("PERCENT_COMPLETED"))
                    {
                        oDsReports.Tables[0].Columns["PERCENT_COMPLETED"].ColumnName = "Percent Completed";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("GENEALOGY_STRING_TASK"))
                    {
                        oDsReports.Tables[0].Columns["GENEALOGY_STRING_TASK"].ColumnName = "Task Genealogy";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("CUM_BUDGETED_DURATION"))
                    {
                        oDsReports.Tables[0].Columns["CUM_BUDGETED_DURATION"].ColumnName = "Cumulated Budgeted Duration";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TOTAL_PERCENT"))
                    {
                        oDsReports.Tables[0].Columns["TOTAL_PERCENT"].ColumnName = "Total Percentage Of completion";
                    }
                    // PERCENTAGE_COMPLETED_ORDER takes the same caption only when no column
                    // already has it, for example when TOTAL_PERCENT was renamed just above.
                    // Without the second check the rename would throw a duplicate-name error and
                    // the method would return -1.
                    if (oDsReports.Tables[0].Columns.Contains("PERCENTAGE_COMPLETED_ORDER") && !oDsReports.Tables[0].Columns.Contains("Total Percentage Of completion"))
                    {
                        oDsReports.Tables[0].Columns["PERCENTAGE_COMPLETED_ORDER"].ColumnName = "Total Percentage Of completion";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("REP_SERIAL_NO"))
                    {
                        oDsReports.Tables[0].Columns["REP_SERIAL_NO"].ColumnName = "Serial Number";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("AREA_CODE"))
                    {
                        oDsReports.Tables[0].Columns["AREA_CODE"].ColumnName = "Area Code";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("AREA_DESCRIPTION"))
                    {
                        oDsReports.Tables[0].Columns["AREA_DESCRIPTION"].ColumnName = "Area Description";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TRANS_CREATED_ON_FIRST"))
                    {
                        oDsReports.Tables[0].Columns["TRANS_CREATED_ON_FIRST"].ColumnName = "Transmittal Created On (First Transmittal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("RELEASED_ON_FIRST"))
                    {
                        oDsReports.Tables[0].Columns["RELEASED_ON_FIRST"].ColumnName = "Transmittal Released On (First Transmittal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TRANS_REF_NO_FIRST"))
                    {
                        oDsReports.Tables[0].Columns["TRANS_REF_NO_FIRST"].ColumnName = "Transmittal Number (First Transmittal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("CLIENT_REF_FIRST"))
                    {
                        oDsReports.Tables[0].Columns["CLIENT_REF_FIRST"].ColumnName = "Client Response Reference Number(First Transmittal)";
                    }

                    if (oDsReports.Tables[0].Columns.Contains("CLIENT_CODE_FIRST"))
                    {
                        oDsReports.Tables[0].Columns["CLIENT_CODE_FIRST"].ColumnName = "Approval Status Code(Client)(First Transmittal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("RECIVE_BACK_ON_FIRST"))
                    {
                        // The caption of this column and of the next one starts with a space,
                        // which is part of the column name and must be matched exactly by any
                        // later lookup.
                        oDsReports.Tables[0].Columns["RECIVE_BACK_ON_FIRST"].ColumnName = " Received Back Date (First Transmittal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("APP_STATUS_DESCRIPTION_FIRST"))
                    {
                        oDsReports.Tables[0].Columns["APP_STATUS_DESCRIPTION_FIRST"].ColumnName = " Approval Status Description(First Transmittal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("APP_STATUS_CODE_FIRST"))
                    {
                        oDsReports.Tables[0].Columns["APP_STATUS_CODE_FIRST"].ColumnName = "Approval Status Code(First Transmittal)";
                    }
                    if (oDsReports.Tables[0].Columns.Contains("TRANS_REV_NO"))
                    {
                        oDsReports.Tables[0].Columns["TRANS_REV_NO"].ColumnName = "Previous Transmittal Revision Number";
                    }

                    // AcceptChanges commits the DataSet's pending row state; the renames
                    // themselves take effect as soon as ColumnName is assigned.
                    oDsReports.AcceptChanges();
                }
                return 1;
            }
            catch (Exception Ex)
            {

                try
                {
                    // Logging sits in its own try, so a failure while logging cannot replace the
                    // -1 result with a new exception.
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", "cCustomreports.cs", "Reports");
                }
                catch { }
                return -1;
            }
        }


        /// <summary>
        /// Removes internal and helper columns from the first table by their raw names. Names not
        /// present are ignored, and names listed twice are harmless because each removal is guarded
        /// by Contains. Returns 1, including for a null or table-less DataSet, and -1 after logging
        /// an exception.
        /// </summary>
        public int ExcludeColums(ref DataSet oDsresults, ref string sErr)
        {
            string[] sExcludeCols = new string[20];
            try
            {
                // The list holds raw names such as TASK_CODE, USER_REV_NO_VALUE and REPORT_AS_ON,
                // which RenameColumns maps to "Task Code", "Revision Number" and "Date". If
                // RenameColumns runs first those columns escape removal under their new names; if
                // this runs first they are gone. SL_NO is also listed, so running this after
                // ChangeColumnOrder(oDs, sErr) removes the serial numbers that method adds.
                string sExcluded = "ROW_STATUS,VIEW_NAME,REPORT_TYPE,IS_FROM_WBS,REPORT_SUB_TYPE,CLIENT_REF_LATEST,"+
                    "TRANS_REF_NO_LATEST,TASK_CODE,USER_REV_NO_VALUE,SLNO,SL_NO,DOC_CREATED_ON,DOC_CREATED_ON_DF,"+
                    "PARENT_ID,HIERARCHY,ROW_STATUS,TASK_LEVEL,ORDER_ID,GENO_KEY,DOC_GENO_KEY,IDOC_ID,REPORT_TYPE,"+
                    "TASK_ID,VIEW_NAME,VENDOR_DOC_NO,PLAN_COMP_DATE,COMP_DATE,PLAN_DATE,STAGE_NAME,APP_STAT_CODE,STATUS,STAGE_ID,"+
                    "STAGE_TYPE,NO_RELEASE_STAGE_PROCESSED,REPORT_AS_ON,DESCRIPTION,STAGE_COMPL,TRANS_CREATED_ON,WH_CLOSED_ON,LCS_CODE,"+
                    "APP_STAT_CODE_WP,DOC_GENEALOGY_STRING," +
                    "LEVEL_0_0,LEVEL_0_1,LEVEL_0_2,LEVEL_0_3,LEVEL_0_4,LEVEL_1_0,LEVEL_1_1,LEVEL_1_2,LEVEL_1_3,LEVEL_1_4,LEVEL_1_5,"+
                    "RELEASED_ON,CLIENT_REF1,RECIVE_BACK_ON_ALL,RECIVE_BACK_ON_LCS,RECIVE_BACK_ON_APP,RECIVE_BACK_ON_NONE,"+
                    "RECIVE_BACK_ON_LATEST,"+
                    "REPORT_AS_ON,SCH_START_DATE_DF,"+
                    "SCH_FINISH_DATE_DF,ACT_START_DATE_DF,ACT_FINISH_DATE_DF,PLAN_START_DATE_DF,PLAN_FINISH_DATE_DF,CREATED_ON_DF,COMPLETION_PERCENTAGE,RECIVE_BACK_ON_DF,TASK_IDW,REPORT_AS_ON_DF,IS_OVERDUE,wf_team_id,AREACODE_ID";
                // Split returns a fresh array, replacing the one allocated at the declaration.
                sExcludeCols = sExcluded.Split(new Char[] { ',' });
                if (oDsresults != null && oDsresults.Tables.Count > 0)
                {
                    foreach (string ColName in sExcludeCols)
                    {
                        if (oDsresults.Tables[0].Columns.Contains(ColName.ToString()))
                        {
                            // Remove throws when a column cannot be removed, for example when a
                            // constraint or relation uses it. That ends in the catch with -1,
                            // after earlier columns are already gone.
                            oDsresults.Tables[0].Columns.Remove(ColName.ToString());
                        }
                    }
                    oDsresults.AcceptChanges();
                }
                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    oTools.ErrorLog(Ex.ToString(), Ex.Message, "", "cCustomreports.cs", "Reports");
                }
                catch { }
                return -1;
            }
            finally
            {
                sExcludeCols = null; 
            }
        }


        /// <summary>
        /// Moves the named columns of the first table to the front in the order given, adding any
        /// that are missing as new string columns with no values. All other columns follow in their
        /// previous relative order; for example, columns A, B, C with sColumn C, A become C, A, B.
        /// Returns 1, including when the DataSet is null or has no tables or columns. On any
        /// exception, such as a null sColumn, it returns -1 with sErr set and the error logged.
        /// </summary>
        public int ChangeColumnOrder(ref DataSet oDs, List<String> sColumn, ref string sErr)
        {
            int iResult = 1;
            int iCount = 0;
            try
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Columns.Count > 0)
                {
                    int iOrderNumber = 0;
                    oDs.AcceptChanges();
                    DataSet dsInitial = oDs.Copy();
                    DataColumn dcSlno = null;
                    if (sColumn.Count > 0)
                    {
                        foreach (String coloumname in sColumn)
                        {
                            // The presence check uses the upper-cased name while Add uses the name
                            // as given, so a new column keeps the caller's spelling.
                            if (oDs.Tables[0].Columns.Contains(coloumname.ToUpper()) == false)
                            {
                                oDs.Tables[0].Columns.Add(coloumname);
                                oDs.AcceptChanges();                               
                            }
                            foreach (DataColumn dc in oDs.Tables[0].Columns)
                            {
                                // Matching is on Caption, upper-cased and trimmed on both sides,
                                // so "Document No " and "DOCUMENT NO" reach the same column.
                                // Caption returns ColumnName unless a caption was set separately.
                                if (dc.Caption.ToString().ToUpper().Trim().Equals(coloumname.ToUpper().Trim()))
                                {
                                    // SetOrdinal shifts the other columns to make room. Once entry
                                    // k of the list is placed at position k, later entries only
                                    // move columns at positions k+1 and beyond, so earlier
                                    // placements are never disturbed.
                                    dc.SetOrdinal(iOrderNumber);
                                    break;
                                }
                            }
                            oDs.AcceptChanges();
                            iOrderNumber++;
                        }
                    }

                    oDs.AcceptChanges();
                    
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    iResult = -1;
                    sErr = Ex.Message;
                    oTools.ErrorLog(sErr, Ex.ToString(), "", "", "");
                }
                catch (Exception ex1) { }
            }
            return iResult; 
        }
        /// <summary>
        /// Numbers every row of the first table in SL_NO, starting at 1 in current row order and
        /// overwriting any values already there. It then moves a fixed list of display columns to
        /// the front in that list's order. The list uses the captions produced by RenameColumns, so
        /// on a table that still has raw names only SL_NO and entries RenameColumns does not
        /// produce, such as Phase, Discipline Code and Title, can match. Returns 1, or -1 with sErr
        /// set and the error logged.
        /// </summary>
        public int ChangeColumnOrder(ref DataSet oDs, ref string sErr)
        {
            int iResult = 1;
            int iCount = 0;
            try
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Columns.Count > 0)
                {
                    // An existing SL_NO column is reused whatever its type; a new one is created
                    // as int.
                    if (oDs.Tables[0].Columns.Contains("SL_NO") == false) oDs.Tables[0].Columns.Add("SL_NO", typeof(int));
                    oDs.AcceptChanges();
                    string strInOrder = string.Empty;
                    int ifieldCollection = 0;
                    DataSet oDsReportFields = new DataSet();

                    int iSlNo = 1;
                    foreach (DataRow dr in oDs.Tables[0].Rows)
                    {
                        // Three rows get 1, 2 and 3 in the order they sit in Rows.
                        dr["SL_NO"] = iSlNo;
                        iSlNo++;
                    }
                    oDs.AcceptChanges();
                    DataSet dsInitial = oDs.Copy();

                    strInOrder = "Project ID,Project Description,Customer Name,Date," +
                    "Percent Completed,Task Status,Scheduled Percentage,Task Remarks,SL_NO,Phase,Area Description,Discipline Code,Task Code,Document No,Client Document Number,Title,Revision Number," +
                "Approval Requirement Code,Sheet Size,Contribution to Project,Weightage Percentage";
                    
                    string[] strOrder = strInOrder.Split(new Char[] { ',' });
                    if (strOrder.Length > 0)
                    {
                        ifieldCollection = 0;
                        foreach (string scol in strOrder)
                        {
                            // Absent names are skipped without using up a position, so the found
                            // columns are packed from 0. A table with Title, Document No and
                            // Project ID ends up Project ID, Document No, Title, followed by the
                            // rest.
                            if (oDs.Tables[0].Columns.Contains(scol))
                            {
                                oDs.Tables[0].Columns[scol].SetOrdinal(ifieldCollection);
                                ifieldCollection++;
                            }
                        }
                    }
                    oDs.AcceptChanges();
                }
            }
            catch (Exception Ex)
            {
                try
                {
                    iResult = -1;
                    sErr = Ex.Message;
                    oTools.ErrorLog(sErr, Ex.ToString(), "", "", "");
                }
                catch (Exception ex1) { }
            }
            return iResult; 
        }
        /// <summary>
        /// Groups table by the distinct value combinations of group_by_columns and computes one
        /// aggregate per entry of aggregate_columns. It returns a new table holding the group
        /// columns plus the aggregate columns. The three lists are parallel by index:
        /// aggregate_functions[i] is a DataTable.Compute expression such as "Sum(QTY)", stored in a
        /// column named aggregate_columns[i] of type column_types[i]. There is no try block here,
        /// so a bad expression, a shorter list or an aggregate name equal to a group column throws
        /// to the caller.
        /// </summary>
        public DataTable GroupBy(DataTable table, List<string> aggregate_columns, List<string> aggregate_functions, List<Type> column_types, string[] group_by_columns)
        {
            DataView view = new DataView(table);
            // ToTable with distinct set to true keeps one row per unique combination of the group
            // columns, and that row becomes the output row for its group.
            DataTable distinctValues = view.ToTable(true, group_by_columns);
            for (int i = 0; i < aggregate_columns.Count; i++)
            {
                distinctValues.Columns.Add(aggregate_columns[i], column_types[i]);
            }
            foreach (DataRow row in distinctValues.Rows)
            {
                List<string> filterStr = new List<string>();

                for (int i = 0; i < group_by_columns.Length; i++)
                {
                    // Each group value is compared as text in a quoted literal, with single quotes
                    // doubled so a value like A'B becomes 'A''B'. The brackets let column names
                    // contain spaces.
                    filterStr.Add(string.Format("[{0}] = '{1}'", group_by_columns[i], row[group_by_columns[i]].ToString().Replace("'", "''")));
                }

                string filter = string.Join(" AND ", filterStr.ToArray());
                for (int i = 0; i < aggregate_columns.Count; i++)
                {
                    // Compute applies the expression only to rows matching the filter. Grouping
                    // rows (A, 2), (A, 3), (B, 5) on the first column with "Sum(QTY)" over the
                    // second gives A with 5 and B with 5.
                    row[aggregate_columns[i]] = table.Compute(aggregate_functions[i], filter);
                }
            }

            return distinctValues;
        }
        /// <summary>
        /// Looks up the view's output format, view name and report category in REPORT_CONFIG_VIEW,
        /// then picks an output path. Without a template (iTemplate_ID 0 or less) and outside
        /// category 6, it records the report among recent items and shows frmSearchresults modally.
        /// With a template, it maps the data into Excel through CustomReport. With no template and
        /// category 6 nothing is shown and 1 is still returned. A GetData failure returns -1 with
        /// GetData's text in rsErr; an exception sets rsErr, is logged and returns -1.
        /// </summary>
        public int ViewReports(DataSet oDsReports, int iViewReport, int iReportType, int iTemplate_ID, int iViewId, ref string rsErr)
        {
            int iResult = 0;
            string sViewName = string.Empty;
            try
            {
                string[] sQuery = new string[1];
                DataSet oReportDs = new DataSet();
                // iViewId is an int, so it enters the query as a plain number.
                sQuery[0] = "*,SELECT VIEW_NAME,REPORT_CAT_ID,OUTPUT_FORMAT FROM REPORT_CONFIG_VIEW WHERE VIEW_ID="+iViewId;

                iResult = oTools.GetData(oTools.Native, sQuery, ref oReportDs, ref rsErr);
                if (iResult != 1) return -1;
                int iouttype = 0;
                // A DBNull or non-numeric OUTPUT_FORMAT leaves iouttype at 0, which takes the
                // non-3 branch below. An empty result set throws on Rows[0] and ends in the catch
                // with -1.
                int.TryParse(oReportDs.Tables[0].Rows[0]["OUTPUT_FORMAT"].ToString(), out iouttype);
                sViewName = oReportDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
                int iReportCatId = 0;
                int.TryParse(oReportDs.Tables[0].Rows[0]["REPORT_CAT_ID"].ToString(), out iReportCatId);

                if (iTemplate_ID <= 0 && !(iReportCatId==6 ))
                {
                    // RecentItems receives this method's iReportType parameter, which hides the
                    // class member of the same name used by CustomProprty.
                    RecentItems(oDsReports, iViewReport, iReportType);
                    frmSearchresults oReport = new frmSearchresults(oDsReports, ref this.oTools, iViewReport, ref sViewName);
                    oReport.StartPosition = FormStartPosition.CenterScreen;
                    oReport.ShowDialog();
                }
                else if (iTemplate_ID > 0)
                {
                    global::Reports.CustomReport CustPrint = new global::Reports.CustomReport(ref this.oTools);
                    // The open-with flags are copied onto CustPrint only when the class member
                    // iComingFromOpenWith is 1. Otherwise CustPrint keeps whatever values it was
                    // constructed with.
                    if (iComingFromOpenWith == 1)
                    {
                        CustPrint.bIsOpenWith = true;
                        if (bIsPdf == false)
                        {
                            CustPrint.bIsPdf = false;
                        }
                        else
                            CustPrint.bIsPdf = true;
                    }
                    // Output format 3 selects the MappingToExecl overload that also takes an
                    // update DataSet, which is passed as null here; every other format uses the
                    // shorter form. iTemplate_ID goes by ref in both calls.
                    if (iouttype == 3)
                    {
                        DataSet dsUpdate = null; ;
                        CustPrint.MappingToExecl(oDsReports, dsUpdate, ref iTemplate_ID);
                    }
                    else
                    {
                        CustPrint.MappingToExecl(oDsReports, ref iTemplate_ID);
                    }
                }
                return 1;
            }
            catch (Exception Ex)
            {
                try
                {
                    iResult = -1;
                    rsErr = Ex.Message;
                    oTools.ErrorLog(rsErr, Ex.ToString(), "", "", "");
                }
                catch (Exception ex1) { }
                return -1;
            }
        }
    }
}
