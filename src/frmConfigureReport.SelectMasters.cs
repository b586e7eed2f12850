/*
 * These methods run the lookup pickers for report parameters on the report configuration form.
 * Each one opens a picker for the node selected in the xtlCriteria tree list and writes the chosen
 * id and display text into that node's SELECTED_ID and SELECTED_VALUE columns. Most first seed the
 * picker from the matching row of the RPT_RPT_PARAM_DEF table in oDsDetails. Pickers that depend
 * on projects first read the project ids from the parameter-1 row of the current report category.
 * Choices are also kept in form fields that later calls reuse: SelectActivity reads sDisCode from
 * SelectDiscipline, and SelectOriginName reads sDocOrigin from SelectDocOrigin. Errors are shown
 * in a message box, and some are also logged, instead of being thrown to the caller.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Shared;


#region ***  FrmConfigureReport  ***


namespace Reports
{
	/// <summary>
	/// Form to Configure Reports
	/// </summary>
	public partial class frmConfigureReport : System.Windows.Forms.Form
	{
		#region SelectLCS
		/// <summary>
		/// SELECTS LCS TYPE
		/// </summary>
		/// <param name="iParmID"></param>
		private void SelectLCS(int? iParmID)
		{
			string sError = string.Empty;
			CustomReports.cCustomReports oCustomReport = new CustomReports.cCustomReports(ref oTools);
			string sREVList = string.Empty;
			DataRow[] drLCS = null;
			int iLCSFlag = -1;
			bool bFlagMultiSelect = false;
			try
			{
				#region LCS search
				// Seeds sLCSCode and sLCSDes from the saved row for this parameter, but only when
				// its SELECTED_ID is not empty; ISNULL makes a null column count as empty. When no
				// row matches, the fields keep the values they held after an earlier call.
				if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
				{
					drLCS = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
					if (drLCS.Length > 0)
					{
						sLCSCode = drLCS[0]["SELECTED_ID"].ToString();
						sLCSDes = drLCS[0]["SELECTED_VALUE"].ToString();
					}
				}
				// The seeded values go in by ref. Only a return of 1 updates the tree node; any
				// other result leaves the node and the fields as they were.
				iLCSFlag = oCustomReport.LCSSearch(ref sLCSCode, ref sLCSDes, bFlagMultiSelect, ref sError);
				if (iLCSFlag == 1)
				{
					// Precondition: a node must be selected in xtlCriteria, because Selection[0]
					// is indexed directly. If none is selected, the catch below shows the
					// exception message.
					xtlCriteria.Selection[0]["SELECTED_ID"] = sLCSCode.ToString();
					xtlCriteria.Selection[0]["SELECTED_VALUE"] = sLCSDes.ToString();
					// Only the description is cleared. sLCSCode keeps the chosen code and goes
					// into the next LCSSearch call unless a non-empty saved row replaces it.
					sLCSDes = string.Empty;
				}
				#endregion
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			finally
			{
			}
		}
		#endregion

		/// <summary>
		/// selects document origin name from list
		/// </summary>
		/// <param name="iParmID">Parmeter id</param>
		/// <returns></returns>
		private int SelectOriginName(int? iParmID)
		{
			DataRow[] drRows = null;
			string sError = string.Empty;
			
			CustomReports.cCustomReports oCustomReport = new CustomReports.cCustomReports(ref oTools);

			int iFlag = -1;
			bool bFlagMultiSelect = false;
			try
			{
				// A null iParmID skips all work and still returns 1. The method returns -1 only
				// after an exception has been shown in the message box.
				if (iParmID != null)
				{
					// The origin name depends on the document origin. The 'Origin Type' row
					// supplies it when its SELECTED_ID is set; otherwise sDocOrigin keeps the
					// value from SelectDocOrigin or an earlier call.
					drRows = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("PARM_NAME='Origin Type'");

					if (drRows != null && drRows.Length>0 &&
						drRows[0]["SELECTED_ID"].ToString().Length > 0)
					{
						sDocOrigin = drRows[0]["SELECTED_ID"].ToString();
					}
					// If neither source has supplied an origin, this message ends the method with
					// -1 and the picker is not opened.
					if (sDocOrigin.Length <= 0)
					{
						throw new Exception("Please select document origin.");
					}
					if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
					{
						// Unlike SelectLCS, this lookup does not skip rows with an empty
						// SELECTED_ID. An empty saved value therefore resets sOriginCode and
						// sOriginNames to empty before the search.
						drRows = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("PARM_ID=" + iParmID);
						if (drRows.Length > 0)
						{
							sOriginCode = drRows[0]["SELECTED_ID"].ToString();
							sOriginNames = drRows[0]["SELECTED_VALUE"].ToString();
						}
					}
					// The search is limited to sDocOrigin. The node changes only when it returns
					// 1.
					iFlag = oCustomReport.CollectOriginName(sDocOrigin, ref sOriginCode, ref sOriginNames, bFlagMultiSelect, ref sError);

					if (iFlag == 1)
					{
						xtlCriteria.Selection[0]["SELECTED_ID"] = sOriginCode.ToString();
						xtlCriteria.Selection[0]["SELECTED_VALUE"] = sOriginNames.ToString();
						sOriginNames = string.Empty;
					}
				}
				return 1;
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return -1;
			}
			finally
			{
				// Only the local reference is dropped; nothing here disposes the object.
				oCustomReport = null;
			}
		}

		/// <summary>
		/// selects activity or sub-activity from list
		/// </summary>
		/// <param name="iParmID">Parmeter id</param>
		/// <returns></returns>
		private int SelectActivity(int? iParmID)
		{
			int  iFlag=-1;
			string  sError = "";
			bool bFlagMultiSelect = false;
			Reports.CustomReports.cCustomReports oCustomReport = new Reports.CustomReports.cCustomReports(ref oTools);
			try
			{
				if (iParmID != null)
				{
					// Parameter 142 puts this cCustomReports instance into sub-activity mode
					// before the search. The other parameter ids use the default mode.
					if (iParmID == 142)
					{
						oCustomReport.SubActivity = true;
					}
					// Passes sDisCode, the discipline list that SelectDiscipline built as N'…'
					// literals, and gets the activity and sub-activity values back through the six
					// ref arguments.
					iFlag = oCustomReport.SelectActivity(sDisCode, ref sActDesc, ref sActCodes, ref sActivityCode, ref sSubActivityID, ref sSubActivityDescr, bFlagMultiSelect,ref sError);
					if (iFlag == 1)
					{
						// Parameters 44 and 141 are kept in step. Picking either one writes the
						// same SELECTED_ID (sActCodes) to both rows: row 44 shows sActivityCode
						// and row 141 shows sActDesc. For example, a choice made under 44 also
						// fills the 141 row in RPT_RPT_PARAM_DEF with the same codes.
						if (iParmID == 44)
						{
							xtlCriteria.Selection[0]["SELECTED_ID"] = sActCodes.ToString();
							xtlCriteria.Selection[0]["SELECTED_VALUE"] = sActivityCode.ToString();
							if (oDsDetails != null && oDsDetails.Tables.Count > 0 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF"))
							{
								DataRow[] drPar = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("PARM_ID = 141");
								if (drPar != null && drPar.Length > 0)
								{
									drPar[0]["SELECTED_ID"] = sActCodes.ToString();
									drPar[0]["SELECTED_VALUE"] = sActDesc.ToString();
								}
							}
							// Only this branch clears sActDesc after use. Under 141 the
							// description stays in the field for later calls.
							sActDesc = string.Empty;
						}
						else if (iParmID == 141)
						{
							xtlCriteria.Selection[0]["SELECTED_ID"] = sActCodes.ToString();
							xtlCriteria.Selection[0]["SELECTED_VALUE"] = sActDesc.ToString();
							if (oDsDetails != null && oDsDetails.Tables.Count > 0 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF"))
							{
								DataRow[] drPar = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("PARM_ID = 44");
								if (drPar != null && drPar.Length > 0)
								{
									drPar[0]["SELECTED_ID"] = sActCodes.ToString();
									drPar[0]["SELECTED_VALUE"] = sActivityCode.ToString();
								}
							}
						}
						else if (iParmID == 142)
						{
							// Under 142 only the current node is written; rows 44 and 141 are not
							// touched.
							xtlCriteria.Selection[0]["SELECTED_ID"] = sSubActivityID.ToString();
							xtlCriteria.Selection[0]["SELECTED_VALUE"] = sSubActivityDescr.ToString();
						}
					}
				}
				return 1;

			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return -1;
			}
			finally
			{
				oCustomReport = null;
			}
		}

		/// <summary>
		/// Loads the distinct workflow stage names for the given comma-separated project ids into
		/// oDsWF. It returns 1 on success and -1 on failure, with the message in sErr. When no
		/// report category is selected it also returns -1, but sErr is left unchanged.
		/// </summary>
		private int WFStages(string sProjectID,ref string sErr)
		{
			string[] sSQls = new string[1];
			try
			{
				int iRptCat = -1;
				if (cboRptCat.SelectedIndex == -1) return -1;
				int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);
				// ToIdList throws on any part that is not an integer. The catch turns that into -1
				// and puts the message in sErr, so no query is run.
				string sIdList = ToIdList(sProjectID);
				// Category 2 unions two sets: stages of workflow runs on the orders' documents,
				// and stages of runs on tasks linked to those documents. The inner join to
				// WF_TEAM_STAGE_DET keeps only rows where the outer joins found a run and a
				// stage-status row with STATUS 0.
				if (iRptCat == 2)
				{
					sSQls[0] = "*," +
						"SELECT DISTINCT WTSD.STAGE_NAME " +
						" FROM  DOC_INFO DI " +
						" LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=DI.IDOC_ID and WRT.OBJECT_TYPE='DOC' " +
						" LEFT OUTER JOIN WF_RUN_STAGE_STATUS	WRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0 " +
						" INNER JOIN WF_TEAM_STAGE_DET WTSD " +
						" ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID " +
						" WHERE DI.ORDER_ID in (" + sIdList + ")" +
						" UNION " +
						" SELECT DISTINCT WTSD.STAGE_NAME " +
						" FROM  DOC_INFO DI " +
						" LEFT OUTER JOIN WBS_OBJECTS WO ON WO.OBJECT_TYPE=0 AND  WO.OBJECT_ID=DI.IDOC_ID AND WO.LINK_TYPE=0" +
						" LEFT  OUTER JOIN WBS_DETAILS WD ON WD.TASK_ID=WO.TASK_ID " +
						" LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID= WO.TASK_ID and WRT.OBJECT_TYPE='TSK' " +
						" LEFT OUTER JOIN WF_RUN_STAGE_STATUS	WRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0  " +
						" INNER JOIN WF_TEAM_STAGE_DET WTSD " +
						" ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID " +
						" WHERE DI.ORDER_ID in (" + sIdList + ")";
				}
				else
				{
					// Other categories take stages from task runs in the orders' WBS, leaving out
					// WBS details whose STATUS is 4.
					sSQls[0] = "*," +
						"SELECT DISTINCT WTSD.STAGE_NAME " +
						" FROM ORDER_MASTER OM " +
						" LEFT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID " +
						" LEFT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID AND	WD.STATUS <> 4 " +
						" LEFT OUTER JOIN WF_RUN WRT ON WRT.OBJECT_ID=WD.TASK_ID and WRT.OBJECT_TYPE='TSK'	" +
						" LEFT OUTER JOIN WF_RUN_STAGE_STATUS	WRS ON WRS.RUN_ID=WRT.RUN_ID AND WRS.STATUS = 0 " +
						" INNER JOIN WF_TEAM_STAGE_DET WTSD " +
						" ON WTSD.WF_TEAM_ID = WRT.WF_TEAM_ID AND WTSD.STAGE_ID = WRS.STAGE_ID " +
						" WHERE OM.ORDER_ID in (" + sIdList + ")";
				}

				// A GetData result of zero or less counts as failure, and sErr holds whatever
				// GetData reported.
				if (oTools.GetData(oTools.Native, sSQls, ref oDsWF, ref sErr) <= 0)
				{
					throw new Exception(sErr);
				}
				return 1;
			}
			catch (System.Exception oExce)
			{
				sErr = oExce.Message;
				return -1;
			}
			finally
			{
				sSQls = null;
			}
		}

		/// <summary>
		/// Rebuilds the id list in invariant form after parsing each part as a long. For example, "
		/// 12, 7" becomes "12,7". Null or empty input splits to one empty part, which fails to
		/// parse and throws "Invalid project selection."
		/// </summary>
		private static string ToIdList(string sIds)
		{
			string[] sParts = (sIds ?? string.Empty).Split(',');
			for (int i = 0; i < sParts.Length; i++)
			{
				long lId;
				if (!long.TryParse(sParts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lId))
					throw new Exception("Invalid project selection.");
				sParts[i] = lId.ToString(CultureInfo.InvariantCulture);
			}
			return string.Join(",", sParts);
		}

		/// <summary>
		/// The discipline picker is the only multi-select picker here. Its result is turned into a
		/// quoted code list for SQL and a comma-separated name list for display.
		/// </summary>
		private void SelectDiscipline(int iParmID)
		{
			bool bFlagMultiSelect = true;
			DataSet oDscipline = new DataSet();
			string sErr = "";
			string sDisCodes = "";
			string sDisNames = "";
			try
			{
				Search.CommomSearch oCommon = new Search.CommomSearch(ref oTools);
				// The current sDisCode is passed in, and a negative return is shown as the error
				// from sErr.
				if (oCommon.Get_Discipline(ref oDscipline, 1, bFlagMultiSelect, sDisCode, ref sErr) < 0)
					throw new Exception(sErr);

				// The fields are reset before the loop. An empty picker result therefore clears
				// both fields, and the else branch writes those empty strings into the node.
				sDisCode = string.Empty;
				sDisName = string.Empty;
				if (oDscipline != null && oDscipline.Tables.Count > 0 && oDscipline.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in oDscipline.Tables[0].Rows)
					{
						// Each code goes through CompileSQL and is wrapped as N'…'. For example,
						// codes A and B give " N'A', N'B'" once the trailing comma is removed, and
						// names Civil and Mech give "Civil,Mech".
						sDisCode = sDisCode + " N'" + oTools.CompileSQL(dr["DISPLN_CODE"].ToString()) + "',";
						sDisName = sDisName + dr["DISPLN_NAME"].ToString() + ",";
					}
					if (!sDisCode.Equals(string.Empty))
					{
						sDisCode = sDisCode.Substring(0, sDisCode.Length - 1);
					}
					if (!sDisName.Equals(string.Empty))
					{
						sDisName = sDisName.Substring(0, sDisName.Length - 1);
					}

					xtlCriteria.Selection[0]["SELECTED_ID"] = sDisCode.ToString();
					xtlCriteria.Selection[0]["SELECTED_VALUE"] = sDisName.ToString();
				}
				else
				{
					
					xtlCriteria.Selection[0]["SELECTED_ID"] = sDisCode.ToString();
					xtlCriteria.Selection[0]["SELECTED_VALUE"] = sDisName.ToString();
				}
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
			finally
			{
			}
		}

		/// <summary>
		/// this method is used for seleecting task name
		/// </summary>
		/// <param name="iParmID">parameter id</param>
		private void SelectTaskName(int iParmID)
		{
			string sProjIDs = "";
			DataRow[] drWFId=null;
			bool bFlagMultiSelect = false;
			string sError = "";
			int iRptCat = -1;
			int iRptType = -1;
			int iRptFormatType = -1;
			try
			{
				if (cboRptCat.SelectedIndex == -1)
				{
					return;
				}
				int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);
				if (cboRptType.SelectedIndex != -1)
				{
					int.TryParse(cboRptType.SelectedValue.ToString(), out iRptType);
				}

				// Project ids come from the parameter-1 row of the current category. This method
				// always reads RPT_RPT_PARAM_DEF, while the other project-dependent pickers switch
				// to RPT_SP_PARAM_DEF for category 6.
				drWFId = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("PARM_ID=" + 1 + " and RPT_CAT=" + iRptCat);
				// When no parameter-1 row exists, the method ends without a message and without
				// opening the picker.
				if (drWFId.Length > 0)
				{
					// The stored value is compared with both the literal "NULL" and empty, so
					// either one leaves sProjIDs empty and leads to the message below.
					if (!drWFId[0]["SELECTED_ID"].Equals("NULL") && !drWFId[0]["SELECTED_ID"].Equals(string.Empty))
						sProjIDs = drWFId[0]["SELECTED_ID"].ToString();

					CustomReports.cCustomReports oCustomReport = new Reports.CustomReports.cCustomReports(ref oTools);
					//Collect sub-level task ids
					sTaskID = ((object)xtlCriteria.Selection[0]["SELECTED_ID"]).ToString();
					// The node's current task ids are expanded to their sub-level ids before the
					// dialog opens. If that call returns anything but 1, the method ends silently.
					if (sTaskID != String.Empty)
					{
						if (oCustomReport.Collect_SubLevel_TaskIds(ref sTaskID, ref sError) != 1) return;
					}

					if (sProjIDs.Equals("NULL") || sProjIDs.Equals(string.Empty))
					{
						throw new Exception("Select atleast one project");
					}
					// iRptType stays -1 when no report type is selected, and that value is passed
					// to the dialog unchanged.
					Reports.CustomReports.frmTaskName oTaskForm = new Reports.CustomReports.frmTaskName(ref oTools, ref sProjIDs, sTaskID, iRptCat, iRptType, bFlagMultiSelect);
					oTaskForm.ShowDialog();
					// The dialog's values are read however it was closed and are then written
					// straight to the node.
					sTaskID = oTaskForm.sTaskID;
					sTaskName = oTaskForm.sTaskName;
					oTaskForm.Dispose();

					xtlCriteria.Selection[0]["SELECTED_ID"] = sTaskID.ToString();
					xtlCriteria.Selection[0]["SELECTED_VALUE"] = sTaskName.ToString();
				}
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			finally
			{
			}
		}

		private void SelectIntrim(int iParmID)
		{
			string sProjIDs = "";
			DataRow[] drWFId = null;
			try
			{
				int iRptCat = -1;
				if (cboRptCat.SelectedIndex == -1) return;
				int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);
				string sRptTable = string.Empty;
				string sWFQuery = string.Empty;
				// Category 6 reads the project row from RPT_SP_PARAM_DEF, narrowed to the SP_ID of
				// the selected report type when one is chosen. Other categories read
				// RPT_RPT_PARAM_DEF.
				if (iRptCat == 6)
				{
					sRptTable = "RPT_SP_PARAM_DEF";
					if (cboRptType.SelectedIndex != -1)
						sWFQuery = " and SP_ID=" + cboRptType.SelectedValue.ToString();
				}
				else
				{
					sRptTable = "RPT_RPT_PARAM_DEF";
				}
				drWFId = oDsDetails.Tables[sRptTable].Select("PARM_ID=" + 1 + " and RPT_CAT=" + iRptCat + sWFQuery);
				if (drWFId.Length > 0)
				{
					if (!drWFId[0]["SELECTED_ID"].Equals("NULL") && !drWFId[0]["SELECTED_ID"].Equals(string.Empty))
						sProjIDs = drWFId[0]["SELECTED_ID"].ToString();
				}
				// Unlike SelectTaskName, a missing project row also leads to this message, because
				// sProjIDs stays empty.
				if (sProjIDs.Equals("NULL") || sProjIDs.Equals(string.Empty))
				{
					throw new Exception("Select at least one project");
				}
				Reports.CustomReports.frmIntrimSatges oIntrimStatus = new Reports.CustomReports.frmIntrimSatges(ref oTools, ref sProjIDs);
				oIntrimStatus.ShowDialog();
				
				// If no stage was chosen, the dialog is disposed and the node keeps its earlier
				// values.
				if (!oIntrimStatus.bStageSelected) { oIntrimStatus.Dispose(); return; }
				sPTFinalQuery = oIntrimStatus.sPTFinalQuery;
				sStageName = oIntrimStatus.sStageNameList;
				oIntrimStatus.Dispose();
				// SELECTED_ID receives the dialog's sPTFinalQuery text rather than a list of ids;
				// SELECTED_VALUE receives the stage names.
				xtlCriteria.Selection[0]["SELECTED_ID"] = sPTFinalQuery.ToString();
				xtlCriteria.Selection[0]["SELECTED_VALUE"] = sStageName.ToString();
				
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			finally
			{
			}
		}

		/// <summary>
		/// this method is used for selecting vendor
		/// </summary>
		/// <param name="iParmID">parameter id</param>
		private void SelectVendor(int iParmID)
		{
			string sProjIDs = "";
			DataRow[] drWFId = null;
			int iRptCat = -1;
			bool bFlagMultiSelect = false;
			try
			{
				int iRptType = -1;
				if (cboRptCat.SelectedIndex == -1) return;
				int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);
				string sRptTable = string.Empty;
				string sWFQuery = string.Empty;

				if (iRptCat == 6)
				{
					sRptTable = "RPT_SP_PARAM_DEF";
					if (cboRptType.SelectedIndex != -1)
						sWFQuery = " and SP_ID=" + cboRptType.SelectedValue.ToString();
				}
				else
				{
					sRptTable = "RPT_RPT_PARAM_DEF";
				}
				drWFId = oDsDetails.Tables[sRptTable].Select("PARM_ID=" + 1 + " and RPT_CAT=" + iRptCat + sWFQuery);
				if (drWFId.Length > 0)
				{
					if (!drWFId[0]["SELECTED_ID"].Equals("NULL") && !drWFId[0]["SELECTED_ID"].Equals(string.Empty))
						sProjIDs = drWFId[0]["SELECTED_ID"].ToString();
				}
				if (sProjIDs.Equals("NULL") || sProjIDs.Equals(string.Empty))
				{
					throw new Exception("Select at least one project");
				}
				// Seeds sVendorName from the saved row for this parameter. This lookup does not
				// skip empty values, so an empty saved value clears the field.
				if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
				{
					drWFId = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("PARM_ID=" + iParmID);
					if (drWFId.Length > 0)
					{
						sVendorName = drWFId[0]["SELECTED_ID"].ToString();

					}
				}

				Reports.CustomReports.frmVendorDetails oVendorDtls = new Reports.CustomReports.frmVendorDetails(ref oTools, ref sProjIDs, ref sVendorName, bFlagMultiSelect);
				oVendorDtls.ShowDialog();
				// When bVendorSelected is false, the method ends and the node is left unchanged.
				if (!oVendorDtls.bVendorSelected) { oVendorDtls.Dispose(); return; }
				sVendorName = oVendorDtls.sVendorName;
				sVendorNameList = oVendorDtls.sVendorNameList;
				oVendorDtls.Dispose();
				xtlCriteria.Selection[0]["SELECTED_ID"] = sVendorName.ToString();
				xtlCriteria.Selection[0]["SELECTED_VALUE"] = sVendorNameList.ToString();
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				try
				{
					// Failures in the log call are swallowed, so a logging error cannot replace
					// the message the user has already seen.
					oTools.ErrorLog(oExce.ToString(), oExce.Message, "SelectVendor", this.Name, "Custom Reports");
				}
				catch { }
				return;
			}
			finally
			{
			}
		}

		private void SelectASC(int iParmID)
		{
			bool isMultiSelect = false;
			int iReturnFlag =-1;
			try
			{
				if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
				{
					// Only a non-empty saved value replaces the current sASCCode and sASCCodeDes
					// before they are passed to the picker by ref.
					DataRow[] drOwners = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
					if (drOwners.Length > 0)
					{
						sASCCode = drOwners[0]["SELECTED_ID"].ToString();
						sASCCodeDes = drOwners[0]["SELECTED_VALUE"].ToString();
					}
				}
				CustomReports.frmASC oASCRetrieval = new CustomReports.frmASC(ref oTools, ref sASCCode, ref sASCCodeDes, isMultiSelect);
				// There is no selected flag to check here, so whatever the dialog holds on close
				// is written back to the fields and to the node.
				oASCRetrieval.ShowDialog();
				sASCCode = oASCRetrieval.sASCCode;
				sASCCodeDes = oASCRetrieval.sASCDes;
				oASCRetrieval.Dispose();
				xtlCriteria.Selection[0]["SELECTED_ID"] = sASCCode.ToString();
				xtlCriteria.Selection[0]["SELECTED_VALUE"] = sASCCodeDes.ToString();
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExce.ToString(), oExce.Message, "SelectASC", this.Name, "Custom Reports");
				}
				catch { }
				return;
			}
			finally
			{
			}
		}
		#region SelectARC
		/// <summary>
		/// SELECTS ARC
		/// </summary>
		/// <param name="iParmID"></param>
		private void SelectARC(int iParmID)
		{
			bool isMultiSelect = false;
			int iReturnFlag = -1;
			try
			{
				if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
				{
					// Same flow as SelectASC: seed from a non-empty saved row, open the picker,
					// then write its values back whether or not a choice was made.
					DataRow[] drOwners = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
					if (drOwners.Length > 0)
					{
						sARCCode = drOwners[0]["SELECTED_ID"].ToString();
						sARCCodeDes = drOwners[0]["SELECTED_VALUE"].ToString();
					}
				}
				CustomReports.frmARC oARCRetrieval = new CustomReports.frmARC(ref oTools, ref sARCCode,ref sARCCodeDes, isMultiSelect);
				oARCRetrieval.ShowDialog();
				sARCCode = oARCRetrieval.sARCCode;
				sARCCodeDes = oARCRetrieval.sARCDes;
				oARCRetrieval.Dispose();
				xtlCriteria.Selection[0]["SELECTED_ID"] = sARCCode.ToString();
				xtlCriteria.Selection[0]["SELECTED_VALUE"] = sARCCodeDes.ToString();
			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExce.ToString(), oExce.Message, "SelectARC", this.Name, "Custom Reports");
				}
				catch { }
				return;
			}
			finally
			{
			}
		}
     #endregion


	   /// <summary>
		/// SELECTS DOCUMENT ORIGIN
		/// </summary>
		/// <param id="iParmID">PARM ID</param>
				private void SelectDocOrigin(int iParmID)
		{
			bool isMultiSelect = false;
			int iReturnFlag = -1;
			try
			{
				if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
				{
					DataRow[] drOwners = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
					if (drOwners.Length > 0)
					{
						// sDocOrigin and sDocOriginCode are both seeded from SELECTED_ID.
						// SelectOriginName later reads sDocOrigin to limit its search.
						sDocOrigin = drOwners[0]["SELECTED_ID"].ToString();
						sDocOriginCode = drOwners[0]["SELECTED_ID"].ToString();
						sDocOriginDes = drOwners[0]["SELECTED_VALUE"].ToString();
					}
				}
				CustomReports.frmDocumentOrigin oDocOriginRetrieval = new CustomReports.frmDocumentOrigin(ref oTools, ref sDocOrigin, ref sDocOriginDes, isMultiSelect);
				oDocOriginRetrieval.ShowDialog();
				// If no origin was chosen, the dialog is disposed and the earlier values stay in
				// place.
				if (!oDocOriginRetrieval.bIsOriginSelect) { oDocOriginRetrieval.Dispose(); return; }
				sDocOrigin = oDocOriginRetrieval.sDocOrigin;
				sDocOriginDes = oDocOriginRetrieval.sDocOriginDes;
				sDocOriginCode = oDocOriginRetrieval.sDocOriginCode;
				oDocOriginRetrieval.Dispose();
				// The node stores sDocOriginCode from the dialog, which is kept separate from
				// sDocOrigin.
				xtlCriteria.Selection[0]["SELECTED_ID"] = sDocOriginCode.ToString();
				xtlCriteria.Selection[0]["SELECTED_VALUE"] = sDocOriginDes.ToString();
				

			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExce.ToString(), oExce.Message, "SelectDocOrigin", this.Name, "Custom Reports");
				}
				catch { }
				return;
			}
			finally
			{
			}
		}

		/// <summary>
		/// SELECTS TASK STATUS
		/// </summary>
		/// <param id="iParmID">PARM ID</param>
		private void SelectTaskStatus(int iParmID)
		{
			int iReturnFlag = -1;
			bool bFlagMultiSelect = false;
			try
			{
				if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
				{
					DataRow[] drOwners = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
					if (drOwners.Length > 0)
					{
						sTskStatus = drOwners[0]["SELECTED_ID"].ToString();
						sTskStatusDes = drOwners[0]["SELECTED_VALUE"].ToString();
					}
				}
				CustomReports.frmTaskStatus oTaskStatus = new CustomReports.frmTaskStatus(ref oTools, ref sTskStatus, ref sTskStatusDes, bFlagMultiSelect);
				oTaskStatus.ShowDialog();
				// The dialog's sDocStatus and sDocStatusDes become the task status fields and are
				// written to the node whether or not a choice was made.
				sTskStatus = oTaskStatus.sDocStatus;
				sTskStatusDes = oTaskStatus.sDocStatusDes;
				oTaskStatus.Dispose();
				xtlCriteria.Selection[0]["SELECTED_ID"] = sTskStatus.ToString();
				xtlCriteria.Selection[0]["SELECTED_VALUE"] = sTskStatusDes.ToString();
			
				

			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExce.ToString(), oExce.Message, "SelectTaskStatus", this.Name, "Custom Reports");
				}
				catch { }
				return;
			}
			finally
			{
			}
		}

		/// <summary>
		/// method call for frmSystem...
		/// </summary>
		private void SelectSystem(int iParmID)
		{
			string sProjIDs = "";
			DataRow[] drWFId=null;
			bool bFlagMultiSelect = false;
			int iRptCat = -1;
			int iRptType = -1;
			try
			{
				if (cboRptCat.SelectedIndex == -1)
				{
					return;
				}
				int.TryParse(cboRptCat.SelectedValue.ToString(), out iRptCat);
				
				string sRptTable = string.Empty;
				string sWFQuery = string.Empty;

				if (iRptCat == 6)
				{
					sRptTable = "RPT_SP_PARAM_DEF";
					if (cboRptType.SelectedIndex != -1)
						sWFQuery = " and SP_ID=" + cboRptType.SelectedValue.ToString();
				}
				else
				{
					sRptTable = "RPT_RPT_PARAM_DEF";
				}

				// Project ids are found the same way as in SelectIntrim, including the switch to
				// RPT_SP_PARAM_DEF for category 6.
				drWFId = oDsDetails.Tables[sRptTable].Select("PARM_ID=" + 1 + " and RPT_CAT=" + iRptCat + sWFQuery);
				if (drWFId.Length > 0)
				{
					if (!drWFId[0]["SELECTED_ID"].Equals("NULL") && !drWFId[0]["SELECTED_ID"].Equals(string.Empty))
						sProjIDs = drWFId[0]["SELECTED_ID"].ToString();
				}
				if (sProjIDs.Equals("NULL") || sProjIDs.Equals(string.Empty))
				{
					throw new Exception("Select at least one project");
				}
				if (oDsDetails != null && oDsDetails.Tables.Count > 6 && oDsDetails.Tables.Contains("RPT_RPT_PARAM_DEF") && oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Rows.Count > 0)
				{
					// The current system choice is seeded only from a non-empty saved row in
					// RPT_RPT_PARAM_DEF, whatever the category.
					drWFId = oDsDetails.Tables["RPT_RPT_PARAM_DEF"].Select("ISNULL(SELECTED_ID,'')<>'' AND PARM_ID=" + iParmID);
					if (drWFId.Length > 0)
					{
						sSystem = drWFId[0]["SELECTED_ID"].ToString();
						sSystemDes = drWFId[0]["SELECTED_VALUE"].ToString();
					}
				}

				CustomReports.frmSystem oSystem = new CustomReports.frmSystem(ref oTools, ref sProjIDs,ref sSystem,ref sSystemDes, bFlagMultiSelect);
				oSystem.ShowDialog();							
				// The dialog's values are read and written back without a selected check, as in
				// SelectASC.
				sSystem = oSystem.sSystem;
				sSystemDes = oSystem.sSystemDes;
				oSystem.Dispose();

				xtlCriteria.Selection[0]["SELECTED_ID"] = sSystem.ToString();
				xtlCriteria.Selection[0]["SELECTED_VALUE"] = sSystemDes.ToString();

			}
			catch (Exception oExce)
			{
				MessageBox.Show(oExce.Message, oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				try
				{
					oTools.ErrorLog(oExce.ToString(), oExce.Message, "SelectSystem", this.Name, "Custom Reports");
				}
				catch { }
				return;
			}
			finally
			{
			}
		}
	}
#endregion
}
