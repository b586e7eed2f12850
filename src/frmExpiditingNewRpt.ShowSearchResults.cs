/*
 * Runs the expediting report search for the form. It first checks that a project is ticked and
 * that each date range has both ends. It then asks Search for the main query and two id lists, and
 * loads up to three result tables through oTools.GetData. When the options ask for it, it joins
 * custom document and task properties onto the main table, adds derived display columns and fills
 * them row by row along one of three paths, chosen by whether task data exists and by the workflow
 * details check box. It then stamps the report date, reorders the rows through
 * FindChildrenOfSelectedTask and hands the table and the custom column arrays to
 * MappingToExeclShowInGrid, while errors travel through the shared Result and Msg pair to the
 * finally block.
 */
using System;
using System.Data;
using System.Resources;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.Common;
using System.Globalization;
using System.Web;
using Search;
using WDocument;
using Utilities;
using WSetting;
using LMTree;
using Document;
using Task;
using WProcess;
using Workflow;
using FileManager;
using RevisionManagement;
using SpreadsheetGear;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;

namespace Reports
{
	public partial class frmExpiditingNewRpt: System.Windows.Forms.Form
	{
		/// <summary>
		/// Takes no arguments and returns nothing; each outcome reaches the user through message
		/// boxes, the progress bar and the grid that MappingToExeclShowInGrid fills.
		/// </summary>
		private void ShowSearchResults()
		{
			// Result and Msg carry the status of each Search and oTools call; the finally block
			// shows Msg only when Result is not 1 and Msg is not empty.
			int Result = 1;
			string Msg = "";
			string strsql = "";
			DataSet dsData = new DataSet();
			int iDocLinkType = 0;
			
			// isArchive holds the AGING_DAYS value of the row being processed, which is added to a
			// release date to give RESPONSE_DUE.
			int? isArchive = null;
			// Stays true only when Search returns both a task id list and a document id list; it
			// picks which of the two row-filling regions runs below.
			bool blnTaskExists = true;
			// iScheduled holds the day count from first submission to receive-back for one row,
			// and is reset to null per row so a row lacking either date gets no count.
			int? iScheduled = null;
			string[] strsql1 = new string[0];
			// The custom_ strings collect comma-separated field names and characteristic names
			// from VCustomProperty; the d_ and n_ strings collect the key and id lists used in IN
			// clauses.
			string custom_col_doc = string.Empty;
			string custom_char_ids_doc = string.Empty;
			string custom_col_task = string.Empty;
			string custom_char_ids_task = string.Empty;
			string d_Doc_ids = string.Empty;
			string d_Tsk_ids = string.Empty;
			string n_DocIds = string.Empty;
			string n_TskIds = string.Empty;
			DataSet dsCust_pro = new DataSet();
			DataSet dsUsr_prodata_Doc = new DataSet();
			progressBar1.Visible = true;
			// These arrays stay null unless custom property values are joined, and they are passed
			// to MappingToExeclShowInGrid as they are.
			string[] custom_Doc_cols_array = null;
			string[] custom_Tsk_cols_array = null;
			string[] custom_Doc_val_array = null;
			string[] custom_Tsk_val_array = null;
			string temp_string = string.Empty;
			// hlstr and hlstr1 hold a genealogy string split on '>'; hllength is reused by every
			// split loop.
			string[] hlstr = null;
			int hllength = -1;
			string[] strSplitStr = new string[]{">"};
			string temp_string1 = string.Empty;
			string[] hlstr1 = null;
			try
			{
				
				Cursor.Current = Cursors.WaitCursor;
				bool blnIChk = false;
				// Only top-level nodes of the project tree are checked, and any node whose ICHK
				// value is 1 counts as selected.
				foreach (TreeListNode tnode in xtlProject.Nodes)
				{
					if (Convert.ToInt32(tnode ["ICHK"].ToString()) == 1)
					{
						blnIChk = true;
					}
				}
				// Result is still 1 here, so the finally block adds no second message after this
				// one.
				if (!blnIChk)
				{
					MessageBox.Show(oTools.GetMessage("Select at least one Project", 1100343), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return ;
				}
				// Each date range must have both ends checked or neither; a one-sided range
				// throws, and the catch block turns the exception text into the message shown from
				// finally.
				if (dtpSchStartDate.Checked == true && dtpSchEndDate.Checked == false)
				{
					throw (new Exception(oTools.GetMessage("Select Forecasted End Date ", 210007)));
				}
				if (dtpSchEndDate.Checked == true && dtpSchStartDate.Checked == false)
				{
					throw (new Exception(oTools.GetMessage("Select Forecasted Start Date", 210007)));
				}
				
				if (dtpReleasedOnFrm.Checked == true && dtpReleasedTo.Checked == false)
				{
					throw (new Exception(oTools.GetMessage(" Select Released On : To Date", 210007)));
				}
				if (dtpReleasedOnFrm.Checked == false && dtpReleasedTo.Checked == true)
				{
					throw (new Exception(oTools.GetMessage("Select Released On : From Date", 210007)));
				}
				
				if (dtpReceiveBackFrmDate.Checked == true && dtpReceivedTo.Checked == false)
				{
					throw (new Exception(oTools.GetMessage("Select Received Back : To Date", 210007)));
				}
				if (dtpReceiveBackFrmDate.Checked == false && dtpReceivedTo.Checked == true)
				{
					throw (new Exception(oTools.GetMessage("Select Received Back : From Date", 210007)));
				}
				
				string taskIds = "";
				string docIds = "";
				// Search builds the main query in strsql and fills taskIds and docIds; a non-1
				// result returns at once, and any Msg it set is shown by the finally block.
				Result = Search(ref strsql, ref taskIds, ref docIds, ref Msg);
				if (Result != 1)
				{
					return ;
				}
				// Table 0 is the main result; tables 1 and 2 list released revisions from DOC_INFO
				// and DOC_INFO_REV, the first from taskIds sorted by INT_REV_NO ascending, the
				// second from docIds sorted descending.
				string[] strParams = new string[3];
				strParams [0] = "*," + strsql;
				if (taskIds != string.Empty && docIds != string.Empty)
				{
					// The id text is spliced inside the IN parentheses just ahead of the
					// RELEASED_ON_DOC clause, so taskIds and docIds must be SQL text that this
					// clause can follow; UNION also drops rows repeated across the two tables.
					strParams [1] = "*,SELECT * FROM  (  " + " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO WHERE " + " IDOC_ID  IN   ( " + taskIds + " AND RELEASED_ON_DOC IS NOT NULL  ) " + " UNION " + " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO_REV WHERE " + " IDOC_ID IN  ( " + taskIds + "AND RELEASED_ON_DOC IS NOT NULL  ) " + " ) " + " T1 " + " ORDER BY IDOC_ID,INT_REV_NO ASC ";
					strParams [2] = "*,SELECT * FROM  (  " + " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO " + " WHERE " + " IDOC_ID  IN   ( " + docIds + " AND RELEASED_ON_DOC IS NOT NULL  ) " + " UNION " + " SELECT IDOC_ID,DOC_NO,INT_REV_NO,RELEASED_ON,RELEASED_BY FROM DOC_INFO_REV WHERE " + " IDOC_ID IN  ( " + docIds + "AND RELEASED_ON_DOC IS NOT NULL  ) " + " ) " + " T1 " + " ORDER BY IDOC_ID,INT_REV_NO DESC";
				}
				else
				{
					// Without both lists, strParams 1 and 2 stay null and processing goes to the
					// no-task region.
					blnTaskExists = false;
					
				}
				
				// The bar uses a 0 to 100 scale until a row loop resets Maximum, and it stands at
				// 5 after the fetch.
				progressBar1.Maximum = 100;
				progressBar1.Value += 1;
				// GetData fills dsData with one table per query string, in the order of strParams.
				Result = oTools.GetData(oTools.Native, strParams, ref dsData, ref Msg);
				if (Result != 1)
				{
					return ;
				}
				progressBar1.Value += 4;
				
				// Custom properties are joined only when the option is ticked and the main table
				// has rows, and every added column is a string column.
				if (chkCustomProperty.Checked == true)
				{
					
					if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables [0].Rows.Count > 0)
					{
						
						DataTable dt_doc = new DataTable();
						DataTable dt_doc_task = new DataTable();
						DataTable dt_doc_id = new DataTable();
						DataTable dt_doc_task_id = new DataTable();
						cWorkFlow wrk_flow = new cWorkFlow(ref oTools);
						// SelectDistinct reduces the main table to the distinct values of one
						// column each, giving the key lists used to find property definitions and
						// the id lists used to fetch their values.
						string[] fields = new string[]{"GENO_KEY_DOC"};
						string[] fieldtask = new string[]{"GENO_KEY_TASK"};
						string[] fieldsdocid = new string[]{"IDOC_ID"};
						string[] fieldssktid = new string[]{"TASK_ID"};
						dt_doc = wrk_flow.SelectDistinct(dsData.Tables [0], fields);
						dt_doc_task = wrk_flow.SelectDistinct(dsData.Tables [0], fieldtask);
						dt_doc_id = wrk_flow.SelectDistinct(dsData.Tables [0], fieldsdocid);
						dt_doc_task_id = wrk_flow.SelectDistinct(dsData.Tables [0], fieldssktid);
						// Each list is built with a trailing comma that is trimmed afterwards:
						// keys 5 and 9 give "5,9," and then "5,9". Blank keys are skipped, so an
						// all-blank column leaves the list empty and skips the trim.
						foreach (DataRow drow in dt_doc.Rows)
						{
							if (!oTools.CompileSQL(drow ["GENO_KEY_DOC"].ToString()).Equals(string.Empty))
							d_Doc_ids = d_Doc_ids + oTools.CompileSQL(drow ["GENO_KEY_DOC"].ToString()) + ",";
						}
						foreach (DataRow drowtask in dt_doc_task.Rows)
						{
							if (!oTools.CompileSQL(drowtask ["GENO_KEY_TASK"].ToString()).Equals(string.Empty))
							d_Tsk_ids = d_Tsk_ids + oTools.CompileSQL(drowtask ["GENO_KEY_TASK"].ToString()) + ",";
						}
						
						foreach (DataRow drow in dt_doc_id.Rows)
						{
							if (drow ["IDOC_ID"].ToString() != string.Empty)
							n_DocIds = n_DocIds + oTools.CompileSQL(drow ["IDOC_ID"].ToString()) + ",";
						}
						foreach (DataRow drow in dt_doc_task_id.Rows)
						{
							if (drow ["TASK_ID"].ToString() != string.Empty)
							n_TskIds = n_TskIds + oTools.CompileSQL(drow ["TASK_ID"].ToString()) + ",";
						}
						
						if (oTools.CompileSQL(d_Doc_ids) != string.Empty)
						{
							d_Doc_ids = d_Doc_ids.Substring(0, d_Doc_ids.Length - 1);
						}
						if (oTools.CompileSQL(d_Tsk_ids) != string.Empty)
						{
							d_Tsk_ids = d_Tsk_ids.Substring(0, d_Tsk_ids.Length - 1);
						}
						if (oTools.CompileSQL(n_DocIds) != string.Empty)
						{
							n_DocIds = n_DocIds.Substring(0, n_DocIds.Length - 1);
						}
						if (oTools.CompileSQL(n_TskIds) != string.Empty)
						{
							n_TskIds = n_TskIds.Substring(0, n_TskIds.Length - 1);
						}
						
						// strsql1 is reused below for the value queries, so its single slot is
						// overwritten each time.
						strsql1 = new string[1];
						strsql1 [0] = "*,Select * from VCustomProperty";
						Result = oTools.GetData(oTools.Native, strsql1, ref dsCust_pro, ref Msg);
						if (Result != 1)
						{
							return ;
						}
						// Definitions with OBJ_TYPE 0 belong to documents and those with OBJ_TYPE
						// 1 to tasks; each filter matches the collected keys against OBJ_TYPE_ID.
						if (dsCust_pro != null && dsCust_pro.Tables.Count > 0 && dsCust_pro.Tables [0].Rows.Count > 0)
						{
							
							if (!d_Doc_ids.Equals(string.Empty))
							{
								DataRow[] filteredDataArray_doc = dsCust_pro.Tables [0].Select("OBJ_TYPE_ID in(" + d_Doc_ids + ") AND OBJ_TYPE=0");
								
								if (!(filteredDataArray_doc.Length == 0))
								{
									foreach (DataRow row_doc in filteredDataArray_doc)
									{
										// Adding a leading comma makes the check match whole names
										// only: with the list "AB," the name "B" is tested as
										// ",B," against ",AB," and is added.
										if (!("," + custom_col_doc).Contains("," + row_doc ["FIELD_NAME"].ToString() + ","))
										{
											custom_col_doc = custom_col_doc + row_doc ["FIELD_NAME"] + ",";
										}
										if (!("," + custom_char_ids_doc).Contains("," + row_doc ["CHAR_NAME"].ToString() + ","))
										{
											custom_char_ids_doc = custom_char_ids_doc + row_doc ["CHAR_NAME"] + ",";
										}
									}
									if (oTools.CompileSQL(custom_col_doc) != string.Empty)
									{
										custom_col_doc = custom_col_doc.Substring(0, custom_col_doc.Length - 1);
									}
									if (oTools.CompileSQL(custom_char_ids_doc) != string.Empty)
									{
										custom_char_ids_doc = custom_char_ids_doc.Substring(0, custom_char_ids_doc.Length - 1);
									}
								}
							}
							
							if (!d_Tsk_ids.Equals(string.Empty))
							{
								DataRow[] filteredDataArray_task = dsCust_pro.Tables [0].Select("OBJ_TYPE_ID in(" + d_Tsk_ids + ") AND OBJ_TYPE=1");
								
								if (!(filteredDataArray_task.Length == 0))
								{
									foreach (DataRow row_task in filteredDataArray_task)
									{
										// For tasks the check looks for the name followed by a
										// comma anywhere in the list.
										if (!(custom_col_task.Contains(row_task ["FIELD_NAME"].ToString() + ",")))
										{
											custom_col_task = custom_col_task + row_task ["FIELD_NAME"] + ",";
										}
										if (!(custom_char_ids_task.Contains(row_task ["CHAR_NAME"].ToString() + ",")))
										{
											custom_char_ids_task = custom_char_ids_task + row_task ["CHAR_NAME"] + ",";
										}
									}
									if (oTools.CompileSQL(custom_col_task) != string.Empty)
									{
										custom_col_task = custom_col_task.Substring(0, custom_col_task.Length - 1);
									}
									if (oTools.CompileSQL(custom_char_ids_task) != string.Empty)
									{
										custom_char_ids_task = custom_char_ids_task.Substring(0, custom_char_ids_task.Length - 1);
									}
								}
							}
						}
						
						// The value query selects OBJECT_ID plus one column per collected
						// FIELD_NAME, so each field name must be a column of
						// CUSTOM_DOC_CHAR_DETAILS.
						if (!custom_col_doc.Equals(string.Empty) && !n_DocIds.Equals(string.Empty))
						{
							strsql1 [0] = "*,Select OBJECT_ID, " + custom_col_doc + " from CUSTOM_DOC_CHAR_DETAILS where " + " OBJECT_ID in (" + n_DocIds + ") and OBJECT_TYPE=0";
							// Splitting the joined lists gives the column names and the
							// characteristic names, each in the order they were collected.
							custom_Doc_cols_array = custom_col_doc.Split(',');
							custom_Doc_val_array = custom_char_ids_doc.Split(',');
							Result = oTools.GetData(oTools.Native, strsql1, ref dsUsr_prodata_Doc, ref Msg);
							if (Result != 1)
							{
								return ;
							}
							if (dsUsr_prodata_Doc != null && dsUsr_prodata_Doc.Tables.Count > 0 && dsUsr_prodata_Doc.Tables [0].Rows.Count > 0)
							{
								// Every result row is compared with every value row, so cost grows
								// with their product; a row whose IDOC_ID equals OBJECT_ID
								// receives each custom column, which is added as a string column
								// on first use.
								foreach (DataRow row in dsData.Tables [0].Rows)
								{
									
									foreach (DataRow drow in dsUsr_prodata_Doc.Tables [0].Rows)
									{
										// Rows without a document id are skipped because
										// Convert.ToInt32 cannot convert DBNull.
										if (row ["IDOC_ID"] != null && !(row ["IDOC_ID"] == System.DBNull.Value))
										{
											
											if (Convert.ToInt32(row ["IDOC_ID"]) == Convert.ToInt32(drow ["OBJECT_ID"]))
											{
												
												if (custom_Doc_cols_array.Length != 0)
												{
													for (int i = 0; i < custom_Doc_cols_array.Length; i++)
													{
														if (!dsData.Tables [0].Columns.Contains(custom_Doc_cols_array [i].ToString()))
														{
															dsData.Tables [0].Columns.Add(new DataColumn(custom_Doc_cols_array [i].ToString(), typeof (System.String)));
														}
														row [custom_Doc_cols_array [i].ToString()] = drow [custom_Doc_cols_array [i].ToString()];
														dsData.AcceptChanges();
													}
													
												}
												dsData.AcceptChanges();
												
												
											}
										}
									}
								}
								dsData.AcceptChanges();
								
								
							}
						}
						
						// Same join as for documents, keyed on TASK_ID against
						// CUSTOM_TASK_CHAR_DETAILS with OBJECT_TYPE 1.
						if (!custom_col_task.Equals(string.Empty) && !n_TskIds.Equals(string.Empty))
						{
							strsql1 [0] = "*,Select OBJECT_ID, " + custom_col_task + " from CUSTOM_TASK_CHAR_DETAILS where " + " OBJECT_ID in (" + n_TskIds + ") and OBJECT_TYPE=1";
							custom_Tsk_cols_array = custom_col_task.Split(',');
							custom_Tsk_val_array = custom_char_ids_task.Split(',');
							DataSet dsUsr_prodata_Task = new DataSet();
							Result = oTools.GetData(oTools.Native, strsql1, ref dsUsr_prodata_Task, ref Msg);
							if (Result != 1)
							{
								return ;
							}
							if (dsUsr_prodata_Task != null && dsUsr_prodata_Task.Tables.Count > 0 && dsUsr_prodata_Task.Tables [0].Rows.Count > 0)
							{
								foreach (DataRow row in dsData.Tables [0].Rows)
								{
									
									foreach (DataRow drow in dsUsr_prodata_Task.Tables [0].Rows)
									{
										if (row ["TASK_ID"] != null && !(row ["TASK_ID"] == System.DBNull.Value))
										{
											
											if (Convert.ToInt32(row ["TASK_ID"]) == Convert.ToInt32(drow ["OBJECT_ID"]))
											{
												
												if (custom_Tsk_cols_array.Length != 0)
												{
													for (int i = 0; i < custom_Tsk_cols_array.Length; i++)
													{
														if (!dsData.Tables [0].Columns.Contains(custom_Tsk_cols_array [i].ToString()))
														{
															dsData.Tables [0].Columns.Add(new DataColumn(custom_Tsk_cols_array [i].ToString(), typeof (System.String)));
														}
														row [custom_Tsk_cols_array [i].ToString()] = drow [custom_Tsk_cols_array [i].ToString()];
														dsData.AcceptChanges();
													}
												}
											}
										}
									}
								}
								dsData.AcceptChanges();
							}
						}
					}
				}
				#region Document & Task Data Exists
				if (blnTaskExists)
				{
					
					if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables [0].Rows.Count > 0)
					{
						
						// Columns.Add throws DuplicateNameException for a name already in the
						// table, so none of these names can come from the main query.
						dsData.Tables [0].Columns.Add(new DataColumn("FIRST_SUBM_DATE_CUST", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("SUB_DATE_CUST_LATEST_REV", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("DOCUMENT_STATUS", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("TASK_STATUS", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("ORGIN_NAME_DES", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("RESPONSE_DUE", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("INTRIM_FORECAST_DATE", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("PRE_RECEIVED_BACK_DATE", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("PLANNED_RE_SUBMIT_DATE", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("TRANS_REV_NO", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("DOC_NO", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("CLIENT_DOC_NO", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("VENDOR_DOC_NO", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("REV_NO_APPROVED_DOC", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("DAYS_LAPSE", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("DOC_LINK_TYPE", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("DAYS_TAKEN_APPROVAL", typeof (System.String)));
						dsData.Tables [0].Columns.Add(new DataColumn("CLOSED_DATE", typeof (System.String)));
						dsData.AcceptChanges();
					}
					
					// When all revisions are shown, LEVEL_1_n and LEVEL_0_n columns are created up
					// to iTskLevelCount and iDocLevelCount; the genealogy loops below still add
					// any higher level they meet.
					if (chkShowAllRev.Checked)
					{
						
						if (iTskLevelCount > 0)
						{
							for (int i = 0; i < iTskLevelCount; i++)
							{
								if (!dsData.Tables [0].Columns.Contains("LEVEL_1_" + i))
								{
									dsData.Tables [0].Columns.Add(new DataColumn("LEVEL_1_" + i, typeof (System.String)));
								}
							}
							dsData.AcceptChanges();
						}
						
						if (iDocLevelCount > 0)
						{
							for (int i = 0; i < iDocLevelCount; i++)
							{
								if (!dsData.Tables [0].Columns.Contains("LEVEL_0_" + i))
								{
									dsData.Tables [0].Columns.Add(new DataColumn("LEVEL_0_" + i, typeof (System.String)));
								}
							}
							dsData.AcceptChanges();
						}
					}
					
					// Tables 1 and 2 are read only in this region, where both id lists were
					// present.
					if (dsData.Tables [1].Rows.Count > 0 && dsData.Tables [2].Rows.Count > 0)
					{
						
						// First and latest customer submission dates are filled only without
						// workflow details; the workflow branch leaves these columns empty.
						if (chkWFDetails.Checked == false)
						{
							foreach (DataRow drow in dsData.Tables [0].Rows)
							{
								
								if (drow ["IDOC_ID"].ToString() != string.Empty)
								{
									iDocLinkType = Convert.ToInt32(drow ["IDOC_ID"].ToString());
									// Sorting table 1 by INT_REV_NO ascending makes element 0 the
									// earliest revision; table 2 is sorted descending so its
									// element 0 is the latest.
									DataRow[] filt_row_first = dsData.Tables [1].Select("IDOC_ID=" + iDocLinkType, "INT_REV_NO");
									
									if (filt_row_first.Length > 0)
									{
										drow ["FIRST_SUBM_DATE_CUST"] = filt_row_first [0] ["RELEASED_ON"].ToString();
										dsData.AcceptChanges();
										
									}
									DataRow[] filt_row_latest = dsData.Tables [2].Select("IDOC_ID=" + iDocLinkType, "INT_REV_NO DESC");
									
									if (filt_row_latest.Length > 0)
									{
										drow ["SUB_DATE_CUST_LATEST_REV"] = filt_row_latest [0] ["RELEASED_ON"].ToString();
										dsData.AcceptChanges();
										
									}
								}
								iScheduled = null;
								// Days taken for approval are the whole days from first submission
								// to receive-back: receive-back ten days after first submission
								// gives 10, and a negative span is stored as 0.
								if (drow ["RECIVE_BACK_ON_DOC"].ToString() != "" && drow ["FIRST_SUBM_DATE_CUST"].ToString() != "")
								{
									DateTime dtRBD = Convert.ToDateTime(drow ["RECIVE_BACK_ON_DOC"].ToString());
									DateTime dtRFSD = Convert.ToDateTime(drow ["FIRST_SUBM_DATE_CUST"].ToString());
									iScheduled = dtRBD.Subtract(dtRFSD).Days;
									
								}
								if (iScheduled < 0 && iScheduled != null)
								{
									drow ["DAYS_TAKEN_APPROVAL"] = 0;
								}
								else
								{
									drow ["DAYS_TAKEN_APPROVAL"] = iScheduled;
								}
								// The value is written back as text, so the column always holds
								// its string form.
								drow ["DAYS_TAKEN_APPROVAL"] = drow ["DAYS_TAKEN_APPROVAL"].ToString();
							}
						}
						dsData.AcceptChanges();
					}
					dsData.AcceptChanges();
					
					if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables [0].Rows.Count > 0)
					{
						// The workflow branch takes one progress step per row on a scale of row
						// count plus 5, so 20 rows give a maximum of 25 and the value climbs from
						// 5 to 25.
						if (chkWFDetails.Checked == true)
						{
							progressBar1.Maximum = Convert.ToInt32(dsData.Tables [0].Rows.Count.ToString()) + 5;
							foreach (DataRow row in dsData.Tables [0].Rows)
							{
								
								// CLOSED_DATE is copied only when the row's user is also its last
								// editor and WF_STATUS_SEQ is 1 or 2.
								if (row ["USER_NAME"].ToString().Equals(row ["LAST_EDITED_BY"].ToString()))
								{
									
									
									if (row ["WF_STATUS_SEQ"] != null && row ["WF_STATUS_SEQ"] != System.DBNull.Value && row ["WF_STATUS_SEQ"].ToString() != "")
									{
										
										
										if (Convert.ToInt32(row ["WF_STATUS_SEQ"].ToString()) == 2 || Convert.ToInt32(row ["WF_STATUS_SEQ"].ToString()) == 1)
										{
											
											row ["CLOSED_DATE"] = row ["CLOSED_ON_DATE"];
										}
										
									}
								}
								
								// Document-side numbers take precedence, and the task-side number
								// is used only when the document one is DBNull.
								if (!(row ["DOC_NO_DOC"] == System.DBNull.Value))
								{
									
									
									row ["DOC_NO"] = row ["DOC_NO_DOC"];
								}
								else
								{
									if (!(row ["DOC_NO_TSK"] == System.DBNull.Value))
									{
										
										
										row ["DOC_NO"] = row ["DOC_NO_TSK"];
									}
								}
								
								if (!(row ["CLIENT_DOC_NO_DOC"] == System.DBNull.Value))
								{
									
									
									row ["CLIENT_DOC_NO"] = row ["CLIENT_DOC_NO_DOC"];
								}
								else
								{
									if (!(row ["CLIENT_DOC_NO_TSK"] == System.DBNull.Value))
									{
										
										
										row ["CLIENT_DOC_NO"] = row ["CLIENT_DOC_NO_TSK"];
									}
								}
								
								if (!(row ["VENDOR_DOC_NO_DOC"] == System.DBNull.Value))
								{
									row ["VENDOR_DOC_NO"] = row ["VENDOR_DOC_NO_DOC"];
								}
								else
								{
									if (!(row ["VENDOR_DOC_NO_TSK"] == System.DBNull.Value))
									{
										
										row ["VENDOR_DOC_NO"] = row ["VENDOR_DOC_NO_TSK"];
									}
								}
								
								// STATUS values 0 to 4 map to task status names, and any other
								// value leaves TASK_STATUS empty; DOC_STATUS 1 and 3 both show as
								// RELEASED, while 2 leaves it empty.
								if (row ["STATUS"] != null && row ["STATUS"] != System.DBNull.Value && row ["STATUS"].ToString() != "")
								{
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 0)
										row ["TASK_STATUS"] = "UNSCHEDULED";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 1)
										row ["TASK_STATUS"] = "SCHEDULED";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 2)
										row ["TASK_STATUS"] = "WIP";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 3)
										row ["TASK_STATUS"] = "ISSUED";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 4)
										row ["TASK_STATUS"] = "COMPLETED";
								}
								if (row ["DOC_STATUS"] != null && row ["DOC_STATUS"] != System.DBNull.Value && row ["DOC_STATUS"].ToString() != "")
								{
									if (Convert.ToInt32(row ["DOC_STATUS"].ToString()) == 0)
										row ["DOCUMENT_STATUS"] = "WIP";
									if (Convert.ToInt32(row ["DOC_STATUS"].ToString()) == 1)
										row ["DOCUMENT_STATUS"] = "RELEASED";
									if (Convert.ToInt32(row ["DOC_STATUS"].ToString()) == 3)
										row ["DOCUMENT_STATUS"] = "RELEASED";
								}
								
								// In this branch origin codes are compared as the digits 0 to 3;
								// the non-workflow branch compares letters.
								if (row ["DOC_ORGIN_CODE"].ToString() == "1")
									row ["ORGIN_NAME_DES"] = "Vendor";
								if (row ["DOC_ORGIN_CODE"].ToString() == "2")
									row ["ORGIN_NAME_DES"] = "Internal";
								if (row ["DOC_ORGIN_CODE"].ToString() == "3")
									row ["ORGIN_NAME_DES"] = "Other Unit";
								if (row ["DOC_ORGIN_CODE"].ToString() == "0")
									row ["ORGIN_NAME_DES"] = "Customer";
								
								
								// The genealogy string has '-' removed and is split on '>';
								// element 0 is skipped and element n goes to LEVEL_0_(n-1), so
								// "A>B>C" gives LEVEL_0_0 = B and LEVEL_0_1 = C. A level that
								// already holds a value keeps it.
								if (!row ["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) && !(row ["GENEALOGY_STRING_DOC"] == System.DBNull.Value))
								{
									temp_string = row ["GENEALOGY_STRING_DOC"].ToString();
									temp_string = temp_string.Replace("-", "");
									hlstr = temp_string.Split(strSplitStr, StringSplitOptions.None);
									if (hlstr != null)
									{
										if (hlstr.Length != 0)
										{
											hllength = hlstr.Length;
											for (int hl = 1; hl < hllength; hl++)
											{
												if (!dsData.Tables [0].Columns.Contains("LEVEL_0_" + (hl - 1)))
												{
													dsData.Tables [0].Columns.Add(new DataColumn("LEVEL_0_" + (hl - 1), typeof (System.String)));
												}
												if (row ["LEVEL_0_" + (hl - 1)].ToString().Equals(string.Empty))
												row ["LEVEL_0_" + (hl - 1)] = oTools.CompileSQL(hlstr [hl].ToString());
											}
											
										}
									}
								}
								
								// LINK_TYPE 1 shows as Refer and 0 as Link, and other values leave
								// DOC_LINK_TYPE empty.
								if (row ["LINK_TYPE"] != System.DBNull.Value && row ["LINK_TYPE"].ToString() != null)
								{
									iDocLinkType = Convert.ToInt32(row ["LINK_TYPE"].ToString());
									if (iDocLinkType == 1)
									{
										row ["DOC_LINK_TYPE"] = "Refer";
									}
									if (iDocLinkType == 0)
									{
										row ["DOC_LINK_TYPE"] = "Link";
									}
								}
								
								// The approved revision is the transmittal revision, and it is
								// recorded only when the document has an approver.
								if (!(row ["APPROVED_BY_DOC"] == System.DBNull.Value))
								{
									if (!(row ["TRANS_REV_NO"] == System.DBNull.Value))
									{
										row ["REV_NO_APPROVED_DOC"] = row ["TRANS_REV_NO"];
									}
								}
								progressBar1.Value += 1;
							}
						}
						else
						{
							// The non-workflow branch uses the same progress scale as the workflow
							// branch.
							progressBar1.Maximum = Convert.ToInt32(dsData.Tables [0].Rows.Count.ToString()) + 5;
							foreach (DataRow row in dsData.Tables [0].Rows)
							{
								if (!row ["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) && !(row ["GENEALOGY_STRING_DOC"] == System.DBNull.Value))
								{
									temp_string = row ["GENEALOGY_STRING_DOC"].ToString();
									temp_string = temp_string.Replace("-", "");
									hlstr = temp_string.Split(strSplitStr, StringSplitOptions.None);
									if (hlstr != null)
									{
										if (hlstr.Length != 0)
										{
											hllength = hlstr.Length;
											for (int hl = 1; hl < hllength; hl++)
											{
												if (!dsData.Tables [0].Columns.Contains("LEVEL_0_" + (hl - 1)))
												{
													dsData.Tables [0].Columns.Add(new DataColumn("LEVEL_0_" + (hl - 1), typeof (System.String)));
												}
												if (row ["LEVEL_0_" + (hl - 1)].ToString().Equals(string.Empty))
												row ["LEVEL_0_" + (hl - 1)] = oTools.CompileSQL(hlstr [hl].ToString());
											}
										}
									}
								}
								
								// Task genealogy fills the LEVEL_1_ columns in the same way, but
								// only when all revisions are shown.
								if (chkShowAllRev.Checked == true)
								{
									
									if (!row ["GENEALOGY_STRING_TASK"].ToString().Equals(string.Empty) && !(row ["GENEALOGY_STRING_TASK"] == System.DBNull.Value))
									{
										temp_string1 = row ["GENEALOGY_STRING_TASK"].ToString();
										temp_string1 = temp_string1.Replace("-", "");
										hlstr1 = temp_string1.Split(strSplitStr, StringSplitOptions.None);
										if (hlstr1 != null)
										{
											if (hlstr1.Length != 0)
											{
												hllength = hlstr1.Length;
												for (int hl = 1; hl < hllength; hl++)
												{
													if (!dsData.Tables [0].Columns.Contains("LEVEL_1_" + (hl - 1)))
													{
														dsData.Tables [0].Columns.Add(new DataColumn("LEVEL_1_" + (hl - 1), typeof (System.String)));
													}
													if (row ["LEVEL_1_" + (hl - 1)].ToString().Equals(string.Empty))
													row ["LEVEL_1_" + (hl - 1)] = oTools.CompileSQL(hlstr1 [hl].ToString());
												}
											}
										}
									}
								}
								if (row ["STATUS"] != null && row ["STATUS"] != System.DBNull.Value && row ["STATUS"].ToString() != "")
								{
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 0)
										row ["TASK_STATUS"] = "UNSCHEDULED";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 1)
										row ["TASK_STATUS"] = "SCHEDULED";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 2)
										row ["TASK_STATUS"] = "WIP";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 3)
										row ["TASK_STATUS"] = "ISSUED";
									if (Convert.ToInt32(row ["STATUS"].ToString()) == 4)
										row ["TASK_STATUS"] = "COMPLETED";
								}
								if (row ["DOC_STATUS"] != null && row ["DOC_STATUS"] != System.DBNull.Value && row ["DOC_STATUS"].ToString() != "")
								{
									if (Convert.ToInt32(row ["DOC_STATUS"].ToString()) == 0)
										row ["DOCUMENT_STATUS"] = "WIP";
									if (Convert.ToInt32(row ["DOC_STATUS"].ToString()) == 1)
										row ["DOCUMENT_STATUS"] = "RELEASED";
									if (Convert.ToInt32(row ["DOC_STATUS"].ToString()) == 3)
										row ["DOCUMENT_STATUS"] = "RELEASED";
								}
								if (row ["DOC_ORGIN_CODE"].ToString() == "V")
									row ["ORGIN_NAME_DES"] = "Vendor";
								if (row ["DOC_ORGIN_CODE"].ToString() == "I")
									row ["ORGIN_NAME_DES"] = "Internal";
								if (row ["DOC_ORGIN_CODE"].ToString() == "O")
									row ["ORGIN_NAME_DES"] = "Other Unit";
								if (row ["DOC_ORGIN_CODE"].ToString() == "C")
									row ["ORGIN_NAME_DES"] = "Customer";
								
								// GUIDED_UNGUIDED 0 replaces STAGE_NAME with a fixed label, and
								// other values keep the loaded stage.
								if (!(row ["GUIDED_UNGUIDED"] == System.DBNull.Value))
								{
									if (Convert.ToInt32(row ["GUIDED_UNGUIDED"]) == 0)
									{
										row ["STAGE_NAME"] = "Manual WorkFlow";
									}
								}
								
								// RESPONSE_DUE is the transmittal release date plus AGING_DAYS, so
								// 14 aging days puts it two weeks after release; a row without a
								// transmittal reference has it cleared again further down.
								if (row ["AGING_DAYS"] != System.DBNull.Value && !(row ["RELEASED_ON_TRANS"] == System.DBNull.Value))
								{
									isArchive = Convert.ToInt32(row ["AGING_DAYS"].ToString());
									DateTime dtRespDue = Convert.ToDateTime(row ["RELEASED_ON_TRANS"].ToString());
									dtRespDue = dtRespDue.AddDays((double)isArchive);
									row ["RESPONSE_DUE"] = dtRespDue;
								}
								
								// Interim forecast, previous receive-back and planned resubmission
								// dates are shown only for revisions after the first, that is,
								// when the revision number is not zero.
								if (!(row ["TASK_REVNO"] == System.DBNull.Value))
								{
									if (Convert.ToInt32(row ["TASK_REVNO"].ToString()) != 0)
									{
										row ["INTRIM_FORECAST_DATE"] = row ["PLAN_DATE"];
									}
								}
								
								if (!(row ["REVISION_NO"] == System.DBNull.Value))
								{
									if (Convert.ToInt32(row ["REVISION_NO"].ToString()) != 0)
									{
										row ["PRE_RECEIVED_BACK_DATE"] = row ["RECIVE_BACK_ON_DOC"];
									}
								}
								
								if (!(row ["REVISION_NO"] == System.DBNull.Value))
								{
									if (Convert.ToInt32(row ["REVISION_NO"].ToString()) != 0)
									{
										row ["PLANNED_RE_SUBMIT_DATE"] = row ["PLAN_DATE"];
									}
								}
								
								// TRANS_REV_NO prefers LCS_USER_REV_NO and falls back to
								// USER_REV_NO when that value is DBNull or empty.
								if (row ["USER_REV_NO"] != System.DBNull.Value || !row ["USER_REV_NO"].Equals(string.Empty))
								{
									
									if (row ["LCS_USER_REV_NO"] == System.DBNull.Value || row ["LCS_USER_REV_NO"].Equals(string.Empty))
									{
										
										row ["TRANS_REV_NO"] = row ["USER_REV_NO"];
									}
									else
									{
										
										row ["TRANS_REV_NO"] = row ["LCS_USER_REV_NO"];
									}
								}
								
								
								
								// A row with no transmittal reference has all response and
								// transmittal columns blanked, so only rows tied to a transmittal
								// show client response data.
								if (!(row ["TRANS_REF_NO"] != null && row ["TRANS_REF_NO"] != System.DBNull.Value) || row ["TRANS_REF_NO"].ToString().Equals(string.Empty))
								{
									
									
									row ["RESPONSE_DUE"] = string.Empty;
									
									row ["RES_TRANS_NO_CLIENT_REF"] = string.Empty;
									
									
									row ["RECIVE_BACK_ON_DOC"] = System.DBNull.Value;
									
									row ["SUB_DATE_CUST_LATEST_REV"] = System.DBNull.Value;
									
									
									row ["LIFE_STATUS_DESC"] = string.Empty;
									
									
									row ["TRANS_DESC"] = string.Empty;
									
									row ["CLIENT_CODE"] = string.Empty;
								}
								else
								{
									
									// When all revisions are shown, the latest submission date
									// comes from the transmittal release if the row's revision
									// equals the document's revision.
									if (chkShowAllRev.Checked)
									{
										
										if (row ["DOC_REV_NO"] != System.DBNull.Value && !row ["DOC_REV_NO"].ToString().Equals(string.Empty))
										{
											
											if (Convert.ToInt32(row ["DOC_REV_NO"]) == Convert.ToInt32(row ["REVISION_NO"]))
											{
												
												row ["SUB_DATE_CUST_LATEST_REV"] = row ["RELEASED_ON_TRANS"];
											}
										}
									}
									
									
									// Both TRANS_CATEGORY and TRANS_STATUS must be present. Status
									// 1 with category 3 clears the client response fields, status
									// 1 with any other category keeps them, and any other status
									// also clears the latest submission date and the life status.
									if (row ["TRANS_CATEGORY"] != System.DBNull.Value && !row ["TRANS_CATEGORY"].ToString().Equals(string.Empty) && row ["TRANS_STATUS"] != System.DBNull.Value && !row ["TRANS_STATUS"].ToString().Equals(string.Empty))
									{
										
										if (Convert.ToInt32(row ["TRANS_STATUS"].ToString()) == 1)
										{
											
											if (Convert.ToInt32(row ["TRANS_CATEGORY"].ToString()) == 3)
											{
												row ["CLIENT_CODE"] = string.Empty;
												
												row ["RESPONSE_DUE"] = string.Empty;
												
												row ["RES_TRANS_NO_CLIENT_REF"] = string.Empty;
												
												row ["RECIVE_BACK_ON_DOC"] = System.DBNull.Value;
												
												row ["RESPONSE_DUE"] = string.Empty;
												
												
											}
										}
										else
										{
											
											row ["CLIENT_CODE"] = string.Empty;
											
											row ["RESPONSE_DUE"] = string.Empty;
											
											row ["RES_TRANS_NO_CLIENT_REF"] = string.Empty;
											
											row ["RECIVE_BACK_ON_DOC"] = System.DBNull.Value;
											
											row ["RESPONSE_DUE"] = string.Empty;
											
											row ["SUB_DATE_CUST_LATEST_REV"] = System.DBNull.Value;
											
											row ["LIFE_STATUS_DESC"] = string.Empty;
											
											
										}
									}
								}
								
								// && binds tighter than ||, so the codes are cleared when the
								// receive-back date is DBNull, or when it is empty and the life
								// status is empty too.
								if (row ["RECIVE_BACK_ON_DOC"] == System.DBNull.Value || row ["RECIVE_BACK_ON_DOC"].Equals(string.Empty) && row ["LIFE_STATUS_DESC"].Equals(string.Empty))
								{
									row ["CLIENT_CODE"] = string.Empty;
									row ["APP_STAT_CODE"] = string.Empty;
								}
								
								// Same document-first fallback as in the workflow branch.
								if (!(row ["DOC_NO_DOC"] == System.DBNull.Value))
								{
									
									
									row ["DOC_NO"] = row ["DOC_NO_DOC"];
								}
								else
								{
									if (!(row ["DOC_NO_TSK"] == System.DBNull.Value))
									{
										
										
										row ["DOC_NO"] = row ["DOC_NO_TSK"];
									}
								}
								
								if (!(row ["CLIENT_DOC_NO_DOC"] == System.DBNull.Value))
								{
									
									
									row ["CLIENT_DOC_NO"] = row ["CLIENT_DOC_NO_DOC"];
								}
								else
								{
									if (!(row ["CLIENT_DOC_NO_TSK"] == System.DBNull.Value))
									{
										
										
										row ["CLIENT_DOC_NO"] = row ["CLIENT_DOC_NO_TSK"];
									}
								}
								
								if (!(row ["VENDOR_DOC_NO_DOC"] == System.DBNull.Value))
								{
									row ["VENDOR_DOC_NO"] = row ["VENDOR_DOC_NO_DOC"];
								}
								else
								{
									if (!(row ["VENDOR_DOC_NO_TSK"] == System.DBNull.Value))
									{
										
										row ["VENDOR_DOC_NO"] = row ["VENDOR_DOC_NO_TSK"];
									}
								}
								
								
								if (!(row ["APPROVED_BY_DOC"] == System.DBNull.Value))
								{
									if (!(row ["TRANS_REV_NO"] == System.DBNull.Value))
									{
										row ["REV_NO_APPROVED_DOC"] = row ["TRANS_REV_NO"];
									}
								}
								
								// For interim stage type 2 with a plan date, DAYS_LAPSE counts
								// whole days from the plan date to today's midnight: a plan date
								// three days ago gives 3, and a plan date of today or later leaves
								// the column empty.
								if (!(row ["INTRIM_STAGE_TYPE"] == System.DBNull.Value))
								{
									
									if (Convert.ToInt32(row ["INTRIM_STAGE_TYPE"].ToString()) == 2)
									{
										
										if (!(row ["PLAN_DATE"] == System.DBNull.Value))
										{
											DateTime enddate = Convert.ToDateTime(row ["PLAN_DATE"].ToString());
											// Today is formatted as yyyy/MM/dd with the en-US
											// culture and parsed back with a midnight time, which
											// drops the time of day before the subtraction.
											DateTime startdate = Convert.ToDateTime(System.DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.CreateSpecificCulture("en-US")) + " 00:00:00");
											TimeSpan t = startdate.Subtract(enddate);
											int days = t.Days;
											if (days > 0)
											{
												row ["DAYS_LAPSE"] = days;
											}
										}
									}
									
								}
								
								if (row ["LINK_TYPE"] != System.DBNull.Value && row ["LINK_TYPE"].ToString() != null)
								{
									iDocLinkType = Convert.ToInt32(row ["LINK_TYPE"].ToString());
									if (iDocLinkType == 1)
									{
										row ["DOC_LINK_TYPE"] = "Refer";
									}
									if (iDocLinkType == 0)
									{
										row ["DOC_LINK_TYPE"] = "Link";
									}
								}
								progressBar1.Value += 1;
							}
						}
						dsData.AcceptChanges();
					}
					dsData.AcceptChanges();
				}
				#endregion Document & Task Data Exists
				#region No Task Data Exists
				else
				{
					
					
					// In the no-task region only four derived columns are added, and tables 1 and
					// 2 are not read.
					dsData.Tables [0].Columns.Add(new DataColumn("TRANS_REV_NO", typeof (System.String)));
					dsData.Tables [0].Columns.Add(new DataColumn("RESPONSE_DUE", typeof (System.String)));
					dsData.Tables [0].Columns.Add(new DataColumn("DOC_LINK_TYPE", typeof (System.String)));
					dsData.Tables [0].Columns.Add(new DataColumn("SUB_DATE_CUST_LATEST_REV", typeof (System.String)));
					dsData.AcceptChanges();
					
					if (dsData != null && dsData.Tables != null && dsData.Tables [0].Rows.Count > 0)
					{
						
						foreach (DataRow row in dsData.Tables [0].Rows)
						{
							
							// TRANS_REV_NO takes LCS_USER_REV_NO when both revision values are
							// present and non-empty, and USER_REV_NO when the LCS value is an
							// empty string; otherwise it stays empty.
							if (row ["TRANS_REF_NO"] != null && row ["TRANS_REF_NO"] != System.DBNull.Value && !row ["TRANS_REF_NO"].Equals(string.Empty))
							{
								
								if (row ["USER_REV_NO"] != System.DBNull.Value && row ["LCS_USER_REV_NO"] != System.DBNull.Value && !row ["USER_REV_NO"].Equals(string.Empty) && !row ["LCS_USER_REV_NO"].Equals(string.Empty))
								{
									
									row ["TRANS_REV_NO"] = row ["LCS_USER_REV_NO"];
								}
								else if (row ["LCS_USER_REV_NO"].Equals(string.Empty) && !row ["USER_REV_NO"].Equals(string.Empty))
								{
									row ["TRANS_REV_NO"] = row ["USER_REV_NO"];
								}
							}
							
							
							// Here RESPONSE_DUE is based on the document release date rather than
							// the transmittal one.
							if (row ["AGING_DAYS"] != System.DBNull.Value && !(row ["RELEASED_ON_DOC"] == System.DBNull.Value))
							{
								isArchive = Convert.ToInt32(row ["AGING_DAYS"].ToString());
								DateTime dtRespDue = Convert.ToDateTime(row ["RELEASED_ON_DOC"].ToString());
								dtRespDue = dtRespDue.AddDays((double)isArchive);
								row ["RESPONSE_DUE"] = dtRespDue;
								
							}
							if (row ["LINK_TYPE"] != System.DBNull.Value && row ["LINK_TYPE"].ToString() != null)
							{
								iDocLinkType = Convert.ToInt32(row ["LINK_TYPE"].ToString());
								if (iDocLinkType == 1)
								{
									row ["DOC_LINK_TYPE"] = "Refer";
								}
								if (iDocLinkType == 0)
								{
									row ["DOC_LINK_TYPE"] = "Link";
								}
								
								dsData.AcceptChanges();
							}
							
							if (!row ["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) && !(row ["GENEALOGY_STRING_DOC"] == System.DBNull.Value))
							{
								temp_string = row ["GENEALOGY_STRING_DOC"].ToString();
								temp_string = temp_string.Replace("-", "");
								hlstr = temp_string.Split(strSplitStr, StringSplitOptions.None);
								if (hlstr != null)
								{
									if (hlstr.Length != 0)
									{
										hllength = hlstr.Length;
										for (int hl = 1; hl < hllength; hl++)
										{
											if (!dsData.Tables [0].Columns.Contains("LEVEL_0_" + (hl - 1)))
											{
												dsData.Tables [0].Columns.Add(new DataColumn("LEVEL_0_" + (hl - 1), typeof (System.String)));
											}
											if (row ["LEVEL_0_" + (hl - 1)].ToString().Equals(string.Empty))
											row ["LEVEL_0_" + (hl - 1)] = oTools.CompileSQL(hlstr [hl].ToString());
										}
										dsData.AcceptChanges();
									}
								}
							}
							
							// In this region the latest submission date is simply the document
							// release date.
							if (row ["RELEASED_ON_DOC"] != System.DBNull.Value && !row ["RELEASED_ON_DOC"].ToString().Equals(string.Empty))
							{
								row ["SUB_DATE_CUST_LATEST_REV"] = row ["RELEASED_ON_DOC"];
							}
						}
						dsData.AcceptChanges();
					}
				}
				#endregion
				
				// REPORT_AS_ON is typed DateTime and set only on the first row, from the date
				// string GetDate returns; a -1 result throws with GetDate's message.
				if (dsData.Tables != null && dsData != null && dsData.Tables [0].Rows.Count > 0)
				{
					string sysdate = string.Empty;
					if (oTools.GetDate(ref sysdate, ref Msg) == -1) throw new Exception(Msg);
					dsData.Tables [0].Columns.Add(new DataColumn("REPORT_AS_ON", typeof (DateTime)));
					dsData.Tables [0].Rows [0] ["REPORT_AS_ON"] = sysdate;
					dsData.AcceptChanges();
				}
				
				if (dsData.Tables != null && dsData != null && dsData.Tables [0].Rows.Count > 0)
				{
					if (dsData != null && dsData.Tables.Count > 0 && dsData.Tables [0].Rows.Count > 0)
					{
						// The table is copied so that FindChildrenOfSelectedTask can read the copy
						// while it builds oDsTemp, an empty clone with the same columns, starting
						// from each TASK_LEVEL 0 row.
						oDsTempTest = dsData.Copy();
						
						oDsTemp.Clear();
						
						oDsTemp = oDsTempTest.Tables [0].Clone();
						
						foreach (DataRow dr1 in oDsTempTest.Tables [0].Select("TASK_LEVEL = 0"))
						{
							FindChildrenOfSelectedTask(ref oDsTemp, dr1);
						}
					}
					// If that walk produced rows, they replace the main table's rows in the order
					// it produced them; otherwise the original rows stay.
					if (oDsTemp != null && oDsTemp.Rows.Count > 0)
					{
						dsData.Tables [0].Rows.Clear();
						dsData.Tables [0].Merge(oDsTemp);
					}
					// The custom column and characteristic arrays go along with the data, and they
					// are null when no custom property values were joined.
					MappingToExeclShowInGrid(dsData, custom_Doc_cols_array, custom_Tsk_cols_array, custom_Doc_val_array, custom_Tsk_val_array);
					progressBar1.Value = 0;
					
					progressBar1.Visible = false;
				}
				else
				{
					// Reached when the final table has no rows.
					MessageBox.Show(oTools.GetMessage("Such data does not exist.", 1100343), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					progressBar1.Value = 0;
					progressBar1.Visible = false;
				}
			}
			catch (Exception e)
			{
				// Logging has its own try so that a failure while logging cannot hide the original
				// error.
				try
				{
					oTools.ErrorLog(e.ToString(), e.Message, "", this.Name, "Reports");
				}
				catch{}
				Result = -1;
				Msg = e.Message;
				Cursor.Current = Cursors.Default;
			}
			finally
			{
				// finally runs on every path, the early returns included, so a non-1 Result with a
				// message from Search, GetData or the catch block is shown here.
				oTools.Msg();
				Cursor.Current = Cursors.Arrow;
				if (Result != 1 && Msg != "")
				{
					MessageBox.Show(Msg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.Cursor = Cursors.Arrow;
				}
			}
		}
	}
}
