/*
 * Builds a vendor-document report for one or more orders and then either shows it on screen or
 * fills a spreadsheet template. It first loads the template field mapping, then queries document
 * and task rows from an all-revisions view or from the WBS, transmittal and genealogy tables. Each
 * row is then enriched in memory: genealogy paths become level columns, transmittal and
 * response-due fields are derived, the previous revision's transmittal is looked up, and custom
 * properties for documents and tasks are merged in. The REPORT_TEMP_IDS table, keyed by the login
 * ID, holds the document and task ID sets while the property lookups run and is emptied
 * afterwards. Any exception is caught and shown in a message box rather than passed to the caller.
 */
using System;
using System.Web;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;
using Components;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes.Operations;
using SpreadsheetGear;
using Services;
// MODULE CODE: STN
namespace Reports.CustomReports {
	public partial class cCustomReports {

		#region Vendor Vendor User
		/// <summary>
		/// The filter arguments sVendorName, sOriginName, sStructID, sProjectID, sGenoDocKey,
		/// sGenoKey and sInputTaskID are spliced verbatim into SQL IN (...) lists, so each must
		/// already be a comma-separated SQL list; an empty string skips that filter.
		/// bShowAllRevision chooses which query builds the rows, iTemplate_ID above zero sends
		/// output to the template and otherwise to a dialog, oDs supplies VIEW_NAME, and sSortOrder
		/// is a comma-separated list of column names.
		/// </summary>
		private void VendorDocumentReport(string sVendorName, string sOriginName, string sStructID, string sProjectID, bool bShowAllRevision, DataSet oDs, string sGenoDocKey, string sGenoKey, int iTemplate_ID, string sSortOrder,string sInputTaskID)
		{
			// Single-element arrays, because the GetData, BulkCopy and ExecuteSQL calls below all
			// take their SQL and table names as string arrays.
			string[] sSQLs = new string[1];
			string[] sIDOC_Target = new string[1];
			DataSet oDsInput = new DataSet();
			DataSet oDsOutput = new DataSet();
			string sReturnValue = string.Empty;
			int? iReturnValue = null;
			DataSet oDsFinalRes = new DataSet();
			DataTable oDTFinalFlesRes = new DataTable();
			DataTable oDtIDOCList = new DataTable();
			DataTable oDtTASKList = new DataTable();
			string[] sTable = new string[1];
			string[] sIDOCField=new string[1];
			// Column lists for DataView.ToTable(true, ...), which projects the input table down to
			// the distinct document IDs or distinct task IDs.
			sIDOCField[0] = "IDOC_ID";
			string[] sTaskField = new string[1];
			sTaskField[0] = "TASK_ID";
			string lstIDOCIDs = string.Empty;
			List<string> IDOClst= new List<string>();
			DateTime dt;
			int? AgingDays = null;
			string strGenealogy = string.Empty;
			string[] arrGenealogy=null;
			int LengthArr = -1;
			// Genealogy strings are split on ">" to produce one LEVEL column per path step after
			// the first.
			string[] Delimiters = new string[] { ">" };
			string strGeneIDOCKeys = string.Empty;
			string strGeneTASKKeys = string.Empty;
			string[] DiscIDOC = null;
			string[] DicFilePATTASK = null;
			string[] selColRPTIDOC = null;
			string[] selColRPTTask = null;
			DataSet oDsReportTemplateDetails = new DataSet();
			try
			{
				if (true)
				{
					string[] sTemplateSQLs = new string[1];
					// Unions two mapping sources into one result: REPORT_TEMPLATE_MAPPING rows
					// with a non-empty TARGET_LOCATION, and QBR_RPT_TEMPLATE_DTLS rows, renamed to
					// the same column names. The second source fills INSERT_NEW_ROW and
					// IS_VERTICAL with empty text while the first sets IS_VERTICAL to 0. Rows come
					// back ordered by TARGET_LOCATION.
					sTemplateSQLs[0] = "*,SELECT * FROM (" +
							   "(SELECT RTM.TEMPLATE_ID," +
							   "RTM.FIELD_NAME,RTM.FIELD_DESC,RTM.TARGET_LOCATION,RTM.SHEET_NAME_XL," +
							   " RTM.DETAIL_SECTION," +
							   "RTMSTR.TEMPLATE_FILE_ID,RTMSTR.TEMPLATE_NAME,INSERT_NEW_ROW,0 as IS_VERTICAL,DIF.ORIGINAL_F_NAME FROM REPORT_TEMPLATE_MAPPING RTM LEFT OUTER JOIN" +
							   " REPORT_TEMPLATE_MASTER RTMSTR on RTMSTR.TEMPLATE_ID=RTM.TEMPLATE_ID" +
							   " LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=RTMSTR.TEMPLATE_FILE_ID" +
							   " WHERE RTM.TARGET_LOCATION <>'' and RTM.TEMPLATE_ID=" + iTemplate_ID +
							   
							   ")"
							   //NEW REPORT LAYOUT
							   + " UNION (SELECT QRTD.REPORT_TEMPLATE_ID AS TEMPLATE_ID," +
							   "QRTD.FIELD_NAME,QRTD.FIELD_TITLE as FIELD_DESC,QRTD.TARGET_LOCATION,QRTD.SHEET_NAME AS SHEET_NAME_XL," +
							   " QRTD.DETAIL_SECTION," +
							   "QRTH.TEMPLATE_FILE_ID,QRTH.REPORT_TEMPLATE_NAME AS TEMPLATE_NAME,'' AS INSERT_NEW_ROW," +
							   " '' AS IS_VERTICAL, DIF.ORIGINAL_F_NAME FROM QBR_RPT_TEMPLATE_DTLS QRTD" +
							   " LEFT OUTER JOIN QBR_RPT_TEMPLATE_HDR QRTH on QRTH.REPORT_TEMPLATE_ID=QRTD.REPORT_TEMPLATE_ID" +
							   " LEFT OUTER JOIN FILE_INDEX DIF ON DIF.FILE_ID=QRTH.TEMPLATE_FILE_ID" +
							   " WHERE QRTH.REPORT_TEMPLATE_ID=" + iTemplate_ID + ")" +
							   ") AA " +
							   " ORDER BY TARGET_LOCATION ";
					iReturnValue = 0;
					// A negative return means failure, with the message in sReturnValue. The
					// mapping is loaded before anything else because MappingToExecl needs it at
					// the end.
					iReturnValue = oTools.GetData(oTools.Native, sTemplateSQLs, ref oDsReportTemplateDetails, ref sReturnValue);
					if (iReturnValue < 0)
						throw (new Exception(sReturnValue));
					if ((oDsReportTemplateDetails == null) || (oDsReportTemplateDetails.Tables.Count == 0))
					{
						throw (new Exception("Mapping details not available."));
					}

					// The main query is only built when a project list is given; "NULL" as text
					// counts as no project.
					if (!((sProjectID.Equals(string.Empty)) || (sProjectID.Equals("NULL"))))
					{
						if (bShowAllRevision == true)
						{
							// All-revisions source: rows come from VENDOR_DOC_ALL_REV with
							// CUSTOMREPORTS_VIEW matched on order and document. VHM_SYS, reached
							// through the structure's vendor, is joined so the vendor filter below
							// can use it. REFW adds the document number, client number and name of
							// one task linked through WBS_OBJECTS.
							sSQLs[0] = "*," +
									   "SELECT DISTINCT OM.ORDER_NO,OM.ORDER_DESCRIPTION,VAV.TASK_ID,VAV.TASK_NAME, VAV.ORDER_ID, VAV.INT_REV_NO, VAV.VENDOR_NAME," +
											"VAV.VENDOR_CODE, VAV.IDOC_ID, CASE ISNULL (VAV.TASK_DOC_NO,'') WHEN '' THEN VAV.DOC_NO  ELSE VAV.TASK_DOC_NO END AS DOC_NO," +
											" VAV.DOC_DESCRIPTION, VAV.REV_NO_VALUE, VAV.VENDOR_DOC_NO, VAV.SYSTEM_ID, VAV.SHEET_SIZE," +
											" VAV.LIFE_STATUS_DESC, VAV.EXT_AGENCY_TRN_NO, VAV.EXT_AGENCY_TRN_RCPT_DATE, VAV.EXT_AGENCY_TRN_RCPT_DATE_DF," +
											" VAV.EXPECTED_RCPT_DATE, VAV.EXPECTED_RCPT_DATE_DF, VAV.INT_APPR_STATUS_CODE, VAV.TRANS_REF_NUMBER," +
											" VAV.TRANS_DESC, VAV.TRANS_CATEGORY, VAV.RELEASED_ON, VAV.RETURN_TR_DATE, VAV.RETURN_TR_DATE_DF," +
											" VAV.FORECAST_START_DATE, VAV.SCH_START_DATE_DF, VAV.FORECAST_FINISH_DATE, VAV.SCH_FINISH_DATE_DF," +
											" VAV.PLAN_START_DATE, VAV.PLAN_START_DATE_DF, VAV.PLAN_FINISH_DATE, VAV.PLAN_FINISH_DATE_DF," +
											" VAV.USER_REV_NO_VALUE, VAV.ORGIN_NAME_CODE,VAV.DOC_ORGIN_CODE,VAV.LCS_CODE,VAV.STATUS_DESC,VAV.CLIENT_DOC_NO AS CLIENT_DOC_NO,  " +
										   "CV.SYSTEM_CODE, CV.SYSTEM_DESCRIPTION, CV.RECIVE_BACK_ON , CV.RECIVE_BACK_ON_DF ,  " +
										   "CV.APP_STATUS_CODE, VAV.APP_STAT_CODE, VAV.APP_STATUS_DESCRIPTION,CV.AREA_CODE, CV.AREA_DESCRIPTION, CV.LIFE_STATUS_DESC," +
										   "VAV.GENEALOGY_STRING_DOC,VAV.GENEALOGY_STRING_TASK, VAV.GENO_KEY AS GENO_KEY_DOC,VAV.GENO_KEY_TSK, " +
										   "CV.AGING_DAYS, CV.RECIVE_BACK_ON , CV.RECIVE_BACK_ON_DF, VAV.RECIVE_BACK_ON_DOC , VAV.RECIVE_BACK_ON_DOC_DF  " +
										   " ,VAV.TASK_REVNO  ,REFW.REFERDOCNO,REFW.REFERCLIENT_DOC_NO,REFW.REFERTASK_NAME " +
											" FROM VENDOR_DOC_ALL_REV VAV LEFT OUTER JOIN CUSTOMREPORTS_VIEW CV ON  CV.ORDER_ID = VAV.ORDER_ID AND CV.IDOC_ID = VAV.IDOC_ID" +
											" LEFT OUTER JOIN ORDER_MASTER OM ON  OM.ORDER_ID = VAV.ORDER_ID " +
											" LEFT OUTER JOIN   VENDOR_HDR_MST VHM1 ON  VAV.ORGIN_NAME_CODE = VHM1.VENDOR_CODE " +
											 "LEFT OUTER JOIN ORDER_SYSTEM_VENDORS AS OSVL ON OSVL.ORD_SYS_ID = VAV.SYSTEM_ID" +
											 " LEFT OUTER JOIN VENDOR_HDR_MST AS VHM_SYS ON OSVL.VENDOR_CODE = VHM_SYS.VENDOR_CODE " +
											" OUTER APPLY  (SELECT TOP 1 WD.DOC_NO AS REFERDOCNO,WD.CLIENT_DOC_NO REFERCLIENT_DOC_NO,WD.TASK_NAME REFERTASK_NAME" +
										 " FROM WBS_OBJECTS WO1 INNER JOIN WBS_OBJECTS WO2 " +
										 " ON WO1.TASK_ID = WO2.TASK_ID " +
										 " AND WO2.LINK_TYPE = 1 AND WO2.OBJECT_TYPE = 1 " +
										 " INNER JOIN WBS_DETAILS WD ON WO2.OBJECT_ID = WD.TASK_ID " +
										  " WHERE WO1.OBJECT_ID = VAV.TASK_ID AND WO1.OBJECT_TYPE = 1 AND WO1.LINK_TYPE = 0)REFW " +
											"WHERE VAV.ORDER_ID IN(" + sProjectID + ")";
						}
						else
						{
							// Latest-revision source, built from order to WBS header, task and
							// linked document (WBS_OBJECTS.OBJECT_TYPE 0). Transmittals are
							// matched on both document ID and internal revision. Vendor falls back
							// from the structure's vendor to the origin vendor. Document, vendor
							// and client numbers prefer the task's value when it is non-empty.
							// STATUS_DESC prefers the order-specific lifecycle text.
							sSQLs[0] = "*," +
									   "SELECT DISTINCT OM.ORDER_NO,OM.ORDER_DESCRIPTION, WD.TASK_ID,WD.TASK_NAME,ISNULL(VHM.VENDOR_NAME,VHM1.VENDOR_NAME) AS VENDOR_NAME,"
														  + "ISNULL(VHM.VENDOR_CODE,VHM1.VENDOR_CODE) AS VENDOR_CODE,  DI.IDOC_ID, "
														  + "CASE ISNULL (WD.DOC_NO,'') WHEN '' THEN DI.DOC_NO  ELSE WD.DOC_NO END AS DOC_NO,DI.DOC_DESCRIPTION ,DI.REV_NO_VALUE,"
														  + "DI.INT_REV_NO,DI.USER_REV_NO_VALUE, CASE ISNULL (WD.VENDOR_DOC_NO,'') WHEN '' THEN DI.VENDOR_DOC_NO  ELSE WD.VENDOR_DOC_NO END AS VENDOR_DOC_NO,"
														  + "CASE ISNULL (WD.CLIENT_DOC_NO,'') WHEN '' THEN DI.CLIENT_DOC_NO  ELSE WD.CLIENT_DOC_NO END AS CLIENT_DOC_NO,"
														  + "WD.SYSTEM_ID,DSM.SHT_DESC as SHEET_SIZE, LSM.STATUS_DESC as LIFE_STATUS_DESC,DI.EXT_AGENCY_TRN_NO, DI.EXT_AGENCY_TRN_RCPT_DATE,"
														  + "CONVERT(VARCHAR, DI.EXT_AGENCY_TRN_RCPT_DATE, 113) AS EXT_AGENCY_TRN_RCPT_DATE_DF,"
														  + "DI.EXPECTED_RCPT_DATE,CONVERT(VARCHAR, DI.EXPECTED_RCPT_DATE, 113) AS EXPECTED_RCPT_DATE_DF,DI.INT_APPR_STATUS_CODE,TMD.TRANS_REF_NO as TRANS_REF_NUMBER, TMD.TRANS_CATEGORY,"
														  + "TMD.RELEASED_ON,TMD.RELEASED_ON as RETURN_TR_DATE,CONVERT(VARCHAR, TMD.RELEASED_ON, 113) AS RETURN_TR_DATE_DF,CONVERT(VARCHAR, TMD.RELEASED_ON, 113) AS RELEASED_ON_TRANS, WD.FORECAST_START_DATE,"
														  + "CONVERT(VARCHAR, WD.FORECAST_START_DATE, 113) AS SCH_START_DATE_DF, WD.FORECAST_FINISH_DATE,CONVERT(VARCHAR, WD.FORECAST_FINISH_DATE, 113) AS SCH_FINISH_DATE_DF,"
														  + " WD.PLAN_START_DATE,CONVERT(VARCHAR, WD.PLAN_START_DATE, 113) AS PLAN_START_DATE_DF,WD.PLAN_FINISH_DATE,CONVERT(VARCHAR, WD.PLAN_FINISH_DATE, 113) AS PLAN_FINISH_DATE_DF,"
														  + " CUSTOMREPORTS_VIEW.SYSTEM_CODE, CUSTOMREPORTS_VIEW.SYSTEM_DESCRIPTION, CUSTOMREPORTS_VIEW.RECIVE_BACK_ON, CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DF, "
														  + " CUSTOMREPORTS_VIEW.APP_STATUS_CODE,CUSTOMREPORTS_VIEW.APP_STAT_CODE, CUSTOMREPORTS_VIEW.APP_STATUS_DESCRIPTION,CUSTOMREPORTS_VIEW.AREA_CODE, CUSTOMREPORTS_VIEW.AREA_DESCRIPTION, "
														  + " CASE isnull(TMD.REMARKS,'') when '' then TMD.TRANS_DESC else TMD.REMARKS END " + " AS TRANS_DESC, GENEALOGY_DOC.GENEALOGY_STRING as GENEALOGY_STRING_DOC,GENEALOGY_DOC.GENO_KEY AS GENO_KEY_DOC, GENEALOGY_TSK.GENEALOGY_STRING as GENEALOGY_STRING_TASK,GENEALOGY_TSK.GENO_KEY AS GENO_KEY_TSK, CUSTOMREPORTS_VIEW.AGING_DAYS, " +
														  " CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC, CUSTOMREPORTS_VIEW.RECIVE_BACK_ON_DOC_DF, " +
														  " WD.TASK_REVNO, LSM.STATUS_CODE AS LCS_CODE,LSM.STATUS_CODE AS ISSUEPURPOSE,CASE when isnull(ORDER_LCS.STATUS_DESC,'')='' THEN LSM.STATUS_DESC ELSE " +
														  " ORDER_LCS.STATUS_DESC END AS STATUS_DESC  ,REFW.REFERDOCNO,REFW.REFERCLIENT_DOC_NO,REFW.REFERTASK_NAME" +
														  " FROM ORDER_MASTER OM RIGHT OUTER JOIN WBS_HEADER WH ON WH.ORDER_ID=OM.ORDER_ID RIGHT OUTER JOIN WBS_DETAILS WD ON WD.WBS_ID=WH.WBS_ID" +
														  " LEFT OUTER JOIN WBS_OBJECTS WO ON WO.TASK_ID=WD.TASK_ID AND WO.OBJECT_TYPE = 0 LEFT OUTER JOIN DOC_INFO DI ON DI.IDOC_ID=WO.OBJECT_ID LEFT OUTER JOIN DOC_SIZE_MSTR DSM ON " +
														  " DI.SHEET_SIZE=DSM.SHT_SIZE LEFT OUTER JOIN WF_RUN WR ON DI.IDOC_ID = WR.OBJECT_ID AND WR.OBJECT_TYPE = 'DOC' LEFT OUTER JOIN WF_RUN WR_T ON WD.TASK_ID = WR_T.OBJECT_ID AND WR_T.OBJECT_TYPE = 'TSK' LEFT OUTER JOIN" +
														  " WF_RUN_STAGE_STATUS WRS ON WR.RUN_ID = WRS.RUN_ID AND WRS.STATUS = 0 LEFT OUTER JOIN WF_RUN_STAGE_STATUS WRS_T ON WR_T.RUN_ID = WRS_T.RUN_ID AND WRS_T.STATUS = 0 LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD ON (WRS.STAGE_ID = WRD.STAGE_ID AND WR.WF_TEAM_ID = WRD.WF_TEAM_ID) " +
														  " LEFT OUTER JOIN WF_TEAM_STAGE_DET WRD_T ON (WRS_T.STAGE_ID = WRD_T.STAGE_ID AND WR_T.WF_TEAM_ID = WRD_T.WF_TEAM_ID) " +
														  " LEFT OUTER JOIN ORDER_SYSTEM_VENDORS OSVL ON  OSVL.ORD_SYS_ID=WD.SYSTEM_ID LEFT OUTER JOIN   VENDOR_HDR_MST VHM ON  OSVL.VENDOR_CODE=VHM.VENDOR_CODE " +
														  " LEFT OUTER JOIN (SELECT T_1.TRANS_ID,T_1.TRANS_REF_NO,T_1.TRANS_CATEGORY,T_1.TRANS_TYPE_CODE,T_1.PROJECT_ID,T_1.TRANS_DESC,T_1.TRANS_STATUS," +
														  " T_1.CREATED_BY,T_1.CREATED_ON,T_1.RELEASED_BY,T_1.RELEASED_ON,T_1.SERVER_ID,T_1.LAST_EDITED_BY,T_1.LAST_EDITED_ON,T_1.ACKNOWLEDGE_BY,T_1.ACKNOWLEDGE_ON," +
														  " T_1.ACK_REMARKS,T_1.ACK_REF,T_1.ACK_BY_SYS,T_1.ACK_ON_SYS,T_1.LOCKED_BY,T_1.LOCKED_ON,T_1.LCS_CODE,T_1.RELEASED_ON_SYS,T_1.CREATED_ON_SYS,T_1.DISTRIBUTION_OPTION,T_1.REPORT_FILE_ID,T_1.FILE_ID,T_1.DISTRIBUTION_LIST_ID," +
														  " T_1.REMARKS ,T_2.IDOC_ID,T_2.INT_REV_NO,T_2.REMARKS DOC_REMARKS,T_2.USER_REV_NO_VALUE" +
														  " FROM TRANSMITTAL_MST T_1 INNER JOIN dbo.TRANS_DOC_DET T_2" +
														  " ON T_1.TRANS_ID = T_2.TRANS_ID" +
														  ")TMD ON TMD.IDOC_ID =  DI.IDOC_ID AND TMD.INT_REV_NO = DI.INT_REV_NO" +
														  " LEFT OUTER JOIN lifecycle_status_master lsm ON lsm.status_code = TMD.LCS_CODE" +
														  " LEFT OUTER JOIN ORDER_LCS ON TMD.LCS_CODE = ORDER_LCS.status_code AND ORDER_LCS.ORDER_ID = om.order_id" +
														  " LEFT OUTER JOIN CUSTOMREPORTS_VIEW ON CUSTOMREPORTS_VIEW.ORDER_ID = OM.ORDER_ID AND CUSTOMREPORTS_VIEW.IDOC_ID = DI.IDOC_ID" +
														  " LEFT OUTER JOIN   VENDOR_HDR_MST VHM1 ON  WD.ORGIN_NAME_CODE = VHM1.VENDOR_CODE " +
														  " FULL OUTER JOIN  GENEALOGY AS GENEALOGY_DOC on GENEALOGY_DOC.GENO_KEY = DI.GENO_KEY " +
														  " FULL OUTER JOIN  GENEALOGY AS GENEALOGY_TSK on GENEALOGY_TSK.GENO_KEY = WD.GENO_KEY";
							// The same REFW linked-task lookup as the all-revisions query, keyed
							// on WD.TASK_ID and using the alias WD1 so it does not clash with the
							// outer WD.
							sSQLs[0] = sSQLs[0] + " OUTER APPLY  (SELECT TOP 1 WD1.DOC_NO AS REFERDOCNO,WD1.CLIENT_DOC_NO REFERCLIENT_DOC_NO,WD1.TASK_NAME REFERTASK_NAME" +
										 " FROM WBS_OBJECTS WO1 INNER JOIN WBS_OBJECTS WO2 " +
										 " ON WO1.TASK_ID = WO2.TASK_ID " +
										 " AND WO2.LINK_TYPE = 1 AND WO2.OBJECT_TYPE = 1 " +
										 " INNER JOIN WBS_DETAILS WD1 ON WO2.OBJECT_ID = WD1.TASK_ID " +
										  " WHERE WO1.OBJECT_ID = WD.TASK_ID AND WO1.OBJECT_TYPE = 1 AND WO1.LINK_TYPE = 0)REFW ";

							// The WHERE clause must come before the filters below, since each of
							// them starts with AND.
							sSQLs[0] = sSQLs[0] + " WHERE OM.ORDER_ID IN(" + sProjectID + ")";
						}
						// Both branches keep only rows whose DOC_ORGIN_CODE is 1. Each branch uses
						// its own table alias, VAV for the view and WD or DI for the WBS query.
						if (bShowAllRevision == true)
						{
							sSQLs[0] = sSQLs[0] + "AND VAV.DOC_ORGIN_CODE = 1 ";
						}
						else
						{
							sSQLs[0] = sSQLs[0] + "AND WD.DOC_ORGIN_CODE = 1 ";
						}
						// Each optional filter below follows the same pattern: it is skipped when
						// its argument is empty and otherwise adds an AND ... IN (...) on the
						// alias that matches the chosen query. The vendor name is checked against
						// VHM_SYS in the view branch and VHM in the WBS branch.
						if (!sVendorName.Equals(string.Empty))
							if (bShowAllRevision == true)
							{
								sSQLs[0] = sSQLs[0] + "AND VHM_SYS.VENDOR_NAME IN (" + sVendorName + ")";
							}
							else
							{
								sSQLs[0] = sSQLs[0] + "AND VHM.VENDOR_NAME IN (" + sVendorName + ")";
							}

						//Input WBS
						if (!sInputTaskID.Equals(string.Empty))
							if (bShowAllRevision == true)
							{
								sSQLs[0] = sSQLs[0] + "AND VAV.TASK_ID IN (" + sInputTaskID + ")";
							}
							else
							{
								sSQLs[0] = sSQLs[0] + "AND WD.TASK_ID IN (" + sInputTaskID + ")";
							}

						// The origin filter matches vendor codes: VHM1 joins VAV.ORGIN_NAME_CODE
						// in the view branch, and WD.ORGIN_NAME_CODE is used directly in the WBS
						// branch.
						if (!sOriginName.Equals(string.Empty))
							if (bShowAllRevision == true)
							{
								sSQLs[0] = sSQLs[0] + "AND VHM1.VENDOR_CODE IN (" + sOriginName + ") AND VAV.DOC_ORGIN_CODE = 1 ";
							}
							else
							{
								sSQLs[0] = sSQLs[0] + "AND WD.ORGIN_NAME_CODE IN (" + sOriginName + ") AND WD.DOC_ORGIN_CODE = 1 ";
							}

						if (!sStructID.Equals(string.Empty))
							if (bShowAllRevision == true)
							{
								sSQLs[0] = sSQLs[0] + "AND VAV.SYSTEM_ID IN (" + sStructID + ") ";
							}
							else
							{
								sSQLs[0] = sSQLs[0] + "AND WD.SYSTEM_ID IN (" + sStructID + ") ";
							}
						// sGenoDocKey filters on the document's genealogy key and sGenoKey on the
						// task's, in either branch.
						if (!sGenoDocKey.Equals(string.Empty))
							if (bShowAllRevision == true)
							{
								sSQLs[0] = sSQLs[0] + "AND VAV.GENO_KEY IN (" + sGenoDocKey + ") ";
							}
							else
							{
								sSQLs[0] = sSQLs[0] + "AND DI.GENO_KEY IN (" + sGenoDocKey + ") ";
							}
						if (!sGenoKey.Equals(string.Empty))
							if (bShowAllRevision == true)
							{
								sSQLs[0] = sSQLs[0] + "AND VAV.GENO_KEY_TSK IN (" + sGenoKey + ") ";
							}
							else
							{
								sSQLs[0] = sSQLs[0] + "AND WD.GENO_KEY IN (" + sGenoKey + ") ";
							}
						// ORDER BY is appended last, after every AND filter, so no filter may be
						// added after this line.
						sSQLs[0] = sSQLs[0] + " ORDER BY VENDOR_NAME DESC";
					}

					// Runs the main query; a negative return aborts with the message in
					// sReturnValue.
					if (oTools.GetData(oTools.Native, sSQLs, ref oDsInput, ref sReturnValue) < 0)
						throw (new Exception(sReturnValue));


					// With no rows, control goes to the "Such data does not exist." message and
					// nothing is shown or exported.
					if ((oDsInput != null) && (oDsInput.Tables.Count > 0) && (oDsInput.Tables[0].Rows.Count > 0))
					{
						// These derived columns start empty and are filled by the per-row loop and
						// the previous-transmittal pass below.
						oDsInput.Tables[0].Columns.Add(new DataColumn("RETURN_TR_NO", typeof(string)));
						oDsInput.Tables[0].Columns.Add(new DataColumn("TRANS_REF_NO", typeof(string)));
						oDsInput.Tables[0].Columns.Add(new DataColumn("PREV_TRANS_REF_NO", typeof(string)));
						oDsInput.Tables[0].Columns.Add(new DataColumn("PREV_RELEASED_ON", typeof(DateTime)));
						oDsInput.Tables[0].Columns.Add(new DataColumn("PREV_RELEASED_ON_DF", typeof(string)));

						oDsInput.Tables[0].Columns.Add(new DataColumn("RELEASED_ON_TRANS_DF", typeof(string)));
						oDsInput.Tables[0].Columns.Add(new DataColumn("RESPONSE_DUE_DF", typeof(string)));
						oDsInput.Tables[0].Columns.Add(new DataColumn("PREVIOUS_RESPONSE_DUE_DF", typeof(string)));
						oDsFinalRes = oDsInput.Clone();
						DataRow dr = null;
						// Distinct document IDs go into a table whose columns match
						// REPORT_TEMP_IDS: the ID is renamed ID and LOGIN_ID is an expression
						// column built from oTools.SloginID, so every row carries the current
						// login.
						oDtIDOCList = new DataView(oDsInput.Tables[0]).ToTable(true, sIDOCField);
						oDtIDOCList.Columns["IDOC_ID"].ColumnName = "ID";
						oDtIDOCList.Columns.Add("LOGIN_ID", typeof(int), oTools.SloginID);
						DataSet oDsIDOCList = new DataSet();
						oDsIDOCList.Merge(oDtIDOCList);

						if ((oDsIDOCList != null) && (oDsIDOCList.Tables.Count > 0) && (oDsIDOCList.Tables[0].Rows.Count > 0))
						{
							// Rows for tasks with no linked document have a null ID. They are
							// removed from the end backwards so that removing one does not shift
							// the rows still to be removed.
							DataRow[] drRemovable = oDsIDOCList.Tables[0].Select("ID IS NULL ");
							if (drRemovable.Length > 0)
							{
								for (int iCtr = drRemovable.Length - 1; iCtr >= 0; iCtr--)
								{
									oDsIDOCList.Tables[0].Rows.Remove(drRemovable[iCtr]);
								}
								oDsIDOCList.Tables[0].AcceptChanges();
							}
						}

						
						//BulkCopy TEMP IDoc
						iReturnValue = oTools.BulkCopy(oDsIDOCList, new string[1] { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID }, sTable, "REPORT_TEMP_IDS", ref sReturnValue);
						// The delete statement clears this login's earlier rows before the copy.
						// Any result other than 1 stops the report: with an error message it is
						// thrown and shown by the outer catch, without one the method just
						// returns.
						if (iReturnValue != 1)
						{
							if (sReturnValue.Length > 0) throw (new Exception(sReturnValue));
							return;
						}
						// The ID column is renamed back so oDtIDOCList again uses the input
						// table's column name.
						oDtIDOCList.Columns["ID"].ColumnName = "IDOC_ID";

						// Distinct task IDs are shaped the same way and merged into oDsIDOCList,
						// so the second bulk copy loads the task IDs as well.
						oDtTASKList = new DataView(oDsInput.Tables[0]).ToTable(true, sTaskField);
						oDtTASKList.Columns["TASK_ID"].ColumnName = "ID";
						oDtTASKList.Columns.Add("LOGIN_ID", typeof(int), oTools.SloginID);
						oDsIDOCList.Merge(oDtTASKList);


						// A single pass over the input rows collects document IDs and genealogy
						// keys and writes all per-row derived fields.
						foreach (DataRow dr1 in oDsInput.Tables[0].Rows)
						{
							if (!dr1["IDOC_ID"].ToString().Equals(string.Empty))
							{
								// IDOClst keeps each document ID once, even when the document
								// appears on several rows or revisions.
								if (!IDOClst.Contains(dr1["IDOC_ID"].ToString()))
								{
									IDOClst.Add(dr1["IDOC_ID"].ToString());
								}
							}

							//IDOC GOENO KEY
							if (oDsInput.Tables[0].Columns.Contains("GENO_KEY_DOC"))
							{
								// Genealogy keys are passed through oTools.CompileSQL and appended
								// with a trailing comma. Duplicates are kept, and the final comma
								// is trimmed after the loop.
								if (!(oTools.CompileSQL(dr1["GENO_KEY_DOC"].ToString()).Equals(string.Empty)))
								{
									strGeneIDOCKeys = strGeneIDOCKeys + oTools.CompileSQL(dr1["GENO_KEY_DOC"].ToString()) + ",";
								}
							}

							//TASK GENO KEY
							if (oDsInput.Tables[0].Columns.Contains("GENO_KEY_TSK"))
							{
								if (!(oTools.CompileSQL(dr1["GENO_KEY_TSK"].ToString()).Equals(string.Empty)))
								{
									strGeneTASKKeys = strGeneTASKKeys + oTools.CompileSQL(dr1["GENO_KEY_TSK"].ToString()) + ",";
								}
							}


							// The genealogy path has "--" removed and is split on ">". The first
							// element is skipped and element i goes to LEVEL_0_(i-1); for example
							// "Root>Area>Unit" gives LEVEL_0_0 = "Area" and LEVEL_0_1 = "Unit".
							// Columns are added the first time any row needs them, so rows with
							// shorter paths leave the extra columns empty. Cells that already hold
							// a value are not overwritten.
							if (!dr1["GENEALOGY_STRING_DOC"].ToString().Equals(string.Empty) && !(dr1["GENEALOGY_STRING_DOC"] == System.DBNull.Value))
							{
								strGenealogy = dr1["GENEALOGY_STRING_DOC"].ToString();
								strGenealogy = strGenealogy.Replace("--", "");
								arrGenealogy = strGenealogy.Split(Delimiters, StringSplitOptions.None);
								if (arrGenealogy.Length != 0)
								{
									LengthArr = arrGenealogy.Length;
									for (int i = 1; i < LengthArr; i++)
									{
										if (!(oDsInput.Tables[0].Columns.Contains("LEVEL_0_" + (i - 1))))
										{
											oDsInput.Tables[0].Columns.Add(new DataColumn("LEVEL_0_" + (i - 1).ToString(), typeof(string)));
										}
										if (dr1["LEVEL_0_" + (i - 1)].ToString().Equals(string.Empty))
										{
											dr1["LEVEL_0_" + (i - 1)] = arrGenealogy[i].ToString();
										}
									}
									oDsInput.AcceptChanges();
								}
							}

							// The same split for the task's genealogy path, written to LEVEL_1_
							// columns so task levels and document levels never collide.
							if (!dr1["GENEALOGY_STRING_TASK"].ToString().Equals(string.Empty) && !(dr1["GENEALOGY_STRING_TASK"] == System.DBNull.Value))
							{
								strGenealogy = dr1["GENEALOGY_STRING_TASK"].ToString();
								strGenealogy = strGenealogy.Replace("--", "");
								arrGenealogy = strGenealogy.Split(Delimiters, StringSplitOptions.None);
								if (arrGenealogy.Length != 0)
								{
									LengthArr = arrGenealogy.Length;
									for (int i = 1; i < LengthArr; i++)
									{
										if (!(oDsInput.Tables[0].Columns.Contains("LEVEL_1_" + (i - 1))))
										{
											oDsInput.Tables[0].Columns.Add(new DataColumn("LEVEL_1_" + (i - 1).ToString(), typeof(string)));
										}
										if (dr1["LEVEL_1_" + (i - 1)].ToString().Equals(string.Empty))
										{
											dr1["LEVEL_1_" + (i - 1)] = arrGenealogy[i].ToString();
										}
									}
									oDsInput.AcceptChanges();
								}
							}

							// Response due is RELEASED_ON plus AGING_DAYS, computed only for
							// TRANS_CATEGORY 2 and only when both values are present. A release on
							// day 3 of a month with 14 aging days gives day 17. The result is
							// formatted with the local date-time format in en-US culture.
							if (!((dr1["AGING_DAYS"] == System.DBNull.Value) || (dr1["RELEASED_ON"] == System.DBNull.Value)))
							{
								if (Convert.ToInt32(dr1["TRANS_CATEGORY"].ToString()) == 2)
								{
									AgingDays = Convert.ToInt32(dr1["AGING_DAYS"].ToString());
									dt = Convert.ToDateTime(dr1["RELEASED_ON"].ToString());
									dt = dt.AddDays(AgingDays.Value);
									dr1["RESPONSE_DUE_DF"] = Convert.ToDateTime(dt.ToString()).ToString(oTools.sLocalDateTimeFormat, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
								}
							}

							if (dr1["RELEASED_ON"] != System.DBNull.Value && !dr1["RELEASED_ON"].ToString().Equals(string.Empty))
							{
								dr1["RELEASED_ON_TRANS_DF"] = Convert.ToDateTime(dr1["RELEASED_ON"].ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
							}

							// A blank user revision falls back to the system revision value so the
							// report always shows some revision.
							if ((dr1["USER_REV_NO_VALUE"] == System.DBNull.Value) || (dr1["USER_REV_NO_VALUE"].ToString().Equals(string.Empty)))
							{
								dr1["USER_REV_NO_VALUE"] = dr1["REV_NO_VALUE"].ToString();
							}

							// TRANS_CATEGORY 1 makes the row's transmittal number the return
							// number and clears the receive-back and approval fields. Any other
							// category clears the return date. Categories 2 and 3 copy the number
							// into TRANS_REF_NO. With no category, only the return date is
							// cleared.
							if (!(dr1["TRANS_CATEGORY"] == System.DBNull.Value) && !dr1["TRANS_CATEGORY"].ToString().Equals(string.Empty))
							{
								if (Convert.ToInt32(dr1["TRANS_CATEGORY"].ToString()) == 1)
								{
									dr1["RETURN_TR_NO"] = dr1["TRANS_REF_NUMBER"];
									dr1["RECIVE_BACK_ON_DOC_DF"] = System.DBNull.Value;
									dr1["RECIVE_BACK_ON_DOC"] = System.DBNull.Value;
									dr1["APP_STAT_CODE"] = string.Empty;
									dr1["APP_STATUS_DESCRIPTION"] = string.Empty;
								}
								else
								{
									dr1["RETURN_TR_DATE_DF"] = System.DBNull.Value;
									dr1["RETURN_TR_DATE"] = System.DBNull.Value;
								}
								if (Convert.ToInt32(dr1["TRANS_CATEGORY"].ToString()) == 2 || Convert.ToInt32(dr1["TRANS_CATEGORY"].ToString()) == 3)
								{
									dr1["TRANS_REF_NO"] = dr1["TRANS_REF_NUMBER"];
								}
								else
								{
									dr1["RELEASED_ON_TRANS_DF"] = System.DBNull.Value;
								}
							}
							else
							{
								dr1["RETURN_TR_DATE_DF"] = System.DBNull.Value;
								dr1["RETURN_TR_DATE"] = System.DBNull.Value;
							}

							// Each *_DF text loses its last four characters; for CONVERT style 113
							// text this removes the ":mmm" millisecond suffix.
							if (!(dr1["SCH_START_DATE_DF"] == System.DBNull.Value) && dr1["SCH_START_DATE_DF"].ToString().Length > 0)
								dr1["SCH_START_DATE_DF"] = dr1["SCH_START_DATE_DF"].ToString().Substring(0, (dr1["SCH_START_DATE_DF"].ToString().Length - 4));

							if (!(dr1["SCH_FINISH_DATE_DF"] == System.DBNull.Value) && dr1["SCH_FINISH_DATE_DF"].ToString().Length > 0)
								dr1["SCH_FINISH_DATE_DF"] = dr1["SCH_FINISH_DATE_DF"].ToString().Substring(0, (dr1["SCH_FINISH_DATE_DF"].ToString().Length - 4));

							if (!(dr1["PLAN_START_DATE_DF"] == System.DBNull.Value) && dr1["PLAN_START_DATE_DF"].ToString().Length > 0)
								dr1["PLAN_START_DATE_DF"] = dr1["PLAN_START_DATE_DF"].ToString().Substring(0, (dr1["PLAN_START_DATE_DF"].ToString().Length - 4));

							if (!(dr1["PLAN_FINISH_DATE_DF"] == System.DBNull.Value) && dr1["PLAN_FINISH_DATE_DF"].ToString().Length > 0)
								dr1["PLAN_FINISH_DATE_DF"] = dr1["PLAN_FINISH_DATE_DF"].ToString().Substring(0, (dr1["PLAN_FINISH_DATE_DF"].ToString().Length - 4));

							if (!(dr1["RETURN_TR_DATE_DF"] == System.DBNull.Value) && dr1["RETURN_TR_DATE_DF"].ToString().Length > 0)
								dr1["RETURN_TR_DATE_DF"] = dr1["RETURN_TR_DATE_DF"].ToString().Substring(0, (dr1["RETURN_TR_DATE_DF"].ToString().Length - 4));

							if (!(dr1["EXPECTED_RCPT_DATE_DF"] == System.DBNull.Value) && dr1["EXPECTED_RCPT_DATE_DF"].ToString().Length > 0)
								dr1["EXPECTED_RCPT_DATE_DF"] = dr1["EXPECTED_RCPT_DATE_DF"].ToString().Substring(0, (dr1["EXPECTED_RCPT_DATE_DF"].ToString().Length - 4));

							if (!(dr1["EXT_AGENCY_TRN_RCPT_DATE_DF"] == System.DBNull.Value) && dr1["EXT_AGENCY_TRN_RCPT_DATE_DF"].ToString().Length > 0)
								dr1["EXT_AGENCY_TRN_RCPT_DATE_DF"] = dr1["EXT_AGENCY_TRN_RCPT_DATE_DF"].ToString().Substring(0, (dr1["EXT_AGENCY_TRN_RCPT_DATE_DF"].ToString().Length - 4));

							if (!(dr1["RECIVE_BACK_ON_DOC_DF"] == System.DBNull.Value) && dr1["RECIVE_BACK_ON_DOC_DF"].ToString().Length > 0)
								dr1["RECIVE_BACK_ON_DOC_DF"] = dr1["RECIVE_BACK_ON_DOC_DF"].ToString().Substring(0, (dr1["RECIVE_BACK_ON_DOC_DF"].ToString().Length - 4));
						}


						string lstIDOclst = string.Empty;
						DataSet oDsPrevTRno = new DataSet();
						// The distinct document IDs are joined into a comma list for the IN clause
						// of the previous-transmittal query.
						if (IDOClst.Count > 0)
						{
							foreach (string lst in IDOClst)
							{
								lstIDOCIDs = lstIDOCIDs + lst + ",";
							}
							if (lstIDOCIDs.Length > 0)
							{
								lstIDOCIDs = lstIDOCIDs.Substring(0, lstIDOCIDs.Length - 1);
							}
						}

						// Drops the trailing comma left by the key loop, so "12,15," becomes
						// "12,15" before it is passed to CollectCustomProperty.
						if (strGeneIDOCKeys.Length > 0)
							if ((strGeneIDOCKeys.Substring(strGeneIDOCKeys.Length - 1, 1) == ","))
							{ strGeneIDOCKeys = strGeneIDOCKeys.Substring(0, strGeneIDOCKeys.Length - 1); }

						if (strGeneTASKKeys.Length > 0)
							if ((strGeneTASKKeys.Substring(strGeneTASKKeys.Length - 1, 1) == ","))
							{ strGeneTASKKeys = strGeneTASKKeys.Substring(0, strGeneTASKKeys.Length - 1); }



						//formed transmittal reference No status null
						if (lstIDOCIDs.Length > 0)
						{
							// Fetches every category-2 transmittal for the listed documents,
							// newest release first. This order is why the first match found below
							// is the latest transmittal for that revision.
							sIDOC_Target[0] = "*,SELECT TD.IDOC_ID ,TD.DOC_REV_NO,TD.TRANS_ID,TM.TRANS_REF_NO, TM.TRANS_CATEGORY,TM.TRANS_STATUS,TM.RELEASED_ON " +
											  "FROM TRANS_DOC_DET TD LEFT OUTER JOIN TRANSMITTAL_MST TM ON TM.TRANS_ID=TD.TRANS_ID WHERE TD.IDOC_ID IN(" + lstIDOCIDs + ") AND TM.TRANS_CATEGORY = 2 ORDER BY TM.RELEASED_ON DESC";

							// This block runs only when GetData returns a positive value;
							// otherwise the PREV_* columns stay empty.
							if (oTools.GetData(oTools.Native, sIDOC_Target, ref oDsPrevTRno, ref sReturnValue) > 0)
							{
								DataRow[] drPrev = null;
								if ((oDsPrevTRno != null) && (oDsPrevTRno.Tables.Count > 0) && (oDsPrevTRno.Tables[0].Rows.Count > 0))
								{
									foreach (DataRow dr1 in oDsInput.Tables[0].Rows)
									{
										if (!(dr1["IDOC_ID"].ToString().Equals(string.Empty)))
										{
											if (!(dr1["INT_REV_NO"].ToString().Equals(string.Empty)))
											{
												// The previous revision is the internal revision
												// minus one, so a row at INT_REV_NO 3 looks for
												// transmittal rows with DOC_REV_NO 2.
												int intValue = (Convert.ToInt32(dr1["INT_REV_NO"].ToString()) - 1);
												drPrev = oDsPrevTRno.Tables[0].Select("IDOC_ID=" + dr1["IDOC_ID"].ToString() + "AND DOC_REV_NO=" + intValue);
												if ((drPrev != null) && (drPrev.Length > 0))
												{
													dr1["PREV_TRANS_REF_NO"] = drPrev[0]["TRANS_REF_NO"];
													dr1["PREV_RELEASED_ON"] = drPrev[0]["RELEASED_ON"];
													if ((drPrev[0]["RELEASED_ON"] != null) && drPrev[0]["RELEASED_ON"].ToString().Length > 0)
													{
														// The previous release date uses a fixed en-US
														// pattern rather than oTools.sLocalDateTimeFormat.
														dr1["PREV_RELEASED_ON_DF"] = Convert.ToDateTime(drPrev[0]["RELEASED_ON"].ToString()).ToString("dd MMM yyyy HH mmm ss", CultureInfo.CreateSpecificCulture("en-US"));
													}
													// Previous response due is the previous revision's
													// release date plus this row's AGING_DAYS, using the
													// same arithmetic as RESPONSE_DUE_DF.
													if (!((dr1["AGING_DAYS"] == System.DBNull.Value) || (drPrev[0]["RELEASED_ON"] == System.DBNull.Value)))
													{
														AgingDays = Convert.ToInt32(dr1["AGING_DAYS"].ToString());
														dt = Convert.ToDateTime(drPrev[0]["RELEASED_ON"].ToString());
														dt = dt.AddDays(AgingDays.Value);
														dr1["PREVIOUS_RESPONSE_DUE_DF"] = Convert.ToDateTime(dt.ToString()).ToString(oTools.sLocalDateTimeFormat, CultureInfo.CreateSpecificCulture("en-US"));
													}
												}
											}
										}
									}
									oDsInput.AcceptChanges();
								}
							}
						}
						//Idoc
						int iRetVal = -1;

						DataSet propertiesDS = new DataSet();
						int iCategory = 0;
						// Document properties are collected while REPORT_TEMP_IDS holds this
						// login's document IDs. DiscIDOC receives the property column names used
						// below, and DicFilePATTASK is passed on later to the results dialog.
						iRetVal = CollectCustomProperty(0, ref propertiesDS, strGeneIDOCKeys, ref DiscIDOC, ref DicFilePATTASK);

						if ((propertiesDS != null) && (propertiesDS.Tables.Count > 0) && (propertiesDS.Tables[0].Rows.Count > 0))
						{
							// Every input row is compared with every property row, matching
							// document ID to OBJECT_ID and internal revision to OBJECT_REV_NO, so
							// the work grows with rows × properties.
							foreach (DataRow dr1 in oDsInput.Tables[0].Rows)
							{
								foreach (DataRow drProp in propertiesDS.Tables[0].Rows)
								{
									if (!(dr1["IDOC_ID"] == System.DBNull.Value) && !(dr1["IDOC_ID"] == null))
									{
										if (Convert.ToInt32(dr1["IDOC_ID"]) == Convert.ToInt32(drProp["OBJECT_ID"]))
										{
											if (dr1["INT_REV_NO"].ToString() == drProp["OBJECT_REV_NO"].ToString())
											{
												// Missing property columns are added as strings, and
												// only non-empty property values overwrite the row's
												// cell.
												if (DiscIDOC.Length > 0)
												{
													for (int i = 0; i < DiscIDOC.Length; i++)
													{
														if (!(oDsInput.Tables[0].Columns.Contains(DiscIDOC[i].ToString())))
														{
															oDsInput.Tables[0].Columns.Add(new DataColumn(DiscIDOC[i].ToString(), typeof(string)));
														}
														if (drProp[DiscIDOC[i].ToString()].ToString() != string.Empty)
															dr1[DiscIDOC[i].ToString()] = drProp[DiscIDOC[i].ToString()];

													}
												}
											}
										}
									}
								}
							}
							oDsInput.AcceptChanges();
						}

		
						//Task
						propertiesDS = new DataSet();
						iCategory = 1;

						// The null IDs removed here come from the task merge, for rows without a
						// task.
						if ((oDsIDOCList != null) && (oDsIDOCList.Tables.Count > 0) && (oDsIDOCList.Tables[0].Rows.Count > 0))
						{
							DataRow[] drRemovableTask = oDsIDOCList.Tables[0].Select("ID IS NULL");
							if (drRemovableTask.Length > 0)
							{
								for (int iCtr = drRemovableTask.Length - 1; iCtr >= 0; iCtr--)
								{
									oDsIDOCList.Tables[0].Rows.Remove(drRemovableTask[iCtr]);
								}
								oDsIDOCList.Tables[0].AcceptChanges();
							}
						}

						//BulkCopy TEMP IDoc
						iReturnValue = oTools.BulkCopy(oDsIDOCList, new string[1] { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID }, sTable, "REPORT_TEMP_IDS", ref sReturnValue);
						// The same reload of REPORT_TEMP_IDS for this login, now holding the
						// merged document and task IDs, with the same result handling as the first
						// copy.
						if (iReturnValue != 1)
						{
							if (sReturnValue.Length > 0) throw (new Exception(sReturnValue));
							return;
						}
						oDtTASKList.Columns["ID"].ColumnName = "TASK_ID";

						// Task properties are collected against category 1 and the task genealogy
						// keys. selColRPTIDOC receives the column names that are merged below.
						iRetVal = CollectCustomProperty(1, ref propertiesDS, strGeneTASKKeys, ref selColRPTIDOC, ref selColRPTTask);


						//Remove the entries in temp table
						string[] strSQL = new string[1] { "DELETE FROM REPORT_TEMP_IDS WHERE LOGIN_ID = " + oTools.SloginID };
						// This login's temp rows are deleted as soon as the task lookup has run. A
						// failure here stops the report before anything is shown.
						iReturnValue = oTools.ExecuteSQL(oTools.Native, strSQL, ref sTable, ref sReturnValue);
						if (iReturnValue != 1)
						{
							if (sReturnValue.Length > 0) throw (new Exception(sReturnValue));
							return;
						}

						if ((propertiesDS != null) && (propertiesDS.Tables.Count > 0) && (propertiesDS.Tables[0].Rows.Count > 0))
						{
							foreach (DataRow dr1 in oDsInput.Tables[0].Rows)
							{
								foreach (DataRow drProp in propertiesDS.Tables[0].Rows)
								{
									if (!(dr1["TASK_ID"] == System.DBNull.Value) && !(dr1["TASK_ID"] == null))
									{
										if (Convert.ToInt32(dr1["TASK_ID"]) == Convert.ToInt32(drProp["OBJECT_ID"]))
										{
											// Task properties match on TASK_ID and TASK_REVNO;
											// document properties used INT_REV_NO instead.
											if (dr1["TASK_REVNO"].ToString() == drProp["OBJECT_REV_NO"].ToString())
											{
												if (selColRPTIDOC.Length > 0)
												{
													for (int i = 0; i < selColRPTIDOC.Length; i++)
													{
														if (!(oDsInput.Tables[0].Columns.Contains(selColRPTIDOC[i].ToString())))
														{
															oDsInput.Tables[0].Columns.Add(new DataColumn(selColRPTIDOC[i].ToString(), typeof(string)));
														}
														if (drProp[selColRPTIDOC[i].ToString()].ToString() != string.Empty)
															dr1[selColRPTIDOC[i].ToString()] = drProp[selColRPTIDOC[i].ToString()];

													}
												}
											}
										}
									}
								}
							}
							oDsInput.AcceptChanges();
						}

					}
					else
					{
						// After this message the code still copies the empty input, but the row
						// check below then skips both sorting and output.
						MessageBox.Show("Such data does not exist.", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					// A copy of the enriched input becomes the result set, sorted, labelled and
					// sent to output below.
					oDsFinalRes = oDsInput.Copy();
					oDsFinalRes.AcceptChanges();
					if ((oDsFinalRes != null) && (oDsFinalRes.Tables.Count > 0) && (oDsFinalRes.Tables[0].Rows.Count > 0))
					{
						try
						{
							//sir added code for soring
							if (sSortOrder.Length > 0)
							{
								// Only names that exist as columns are kept, joined with commas
								// for DataView.Sort. Unknown names are dropped silently.
								string[] sSortOrderSplit = null;
								string strIndvSortorder = string.Empty;
								sSortOrderSplit = sSortOrder.Split(',');
								foreach (string x in sSortOrderSplit)
								{
									if (oDsFinalRes.Tables[0].Columns.Contains(x))
										strIndvSortorder = strIndvSortorder + x + ",";
								}
								// If no name matches, Substring gets length -1 and throws, and the
								// empty catch leaves the table unsorted.
								strIndvSortorder = strIndvSortorder.Substring(0, strIndvSortorder.Length - 1);

								// The sorted view is copied into a new table, which replaces the
								// result set so later row access follows the sorted order.
								oDsFinalRes.Tables[0].DefaultView.Sort = strIndvSortorder.ToString();
								DataTable dt1 = oDsFinalRes.Tables[0].DefaultView.ToTable();
								oDsFinalRes = new DataSet();
								oDsFinalRes.Tables.Add(dt1); 
							}
						}
						catch (Exception ex)
						{
						}
						// VIEW_NAME and REPORT_TYPE are written only on the first row, taken from
						// the first row of oDs.
						oDsFinalRes.Tables[0].Columns.Add(new DataColumn("VIEW_NAME", typeof(string)));
						oDsFinalRes.Tables[0].Columns.Add(new DataColumn("REPORT_TYPE", typeof(int)));
						if ((oDs.Tables[0].Columns.Contains("VIEW_NAME")))
						{
							oDsFinalRes.Tables[0].Rows[0]["VIEW_NAME"] = oDs.Tables[0].Rows[0]["VIEW_NAME"].ToString();
							oDsFinalRes.Tables[0].Rows[0]["REPORT_TYPE"] = 1;
						}
						// A template ID of zero or less records a recent item and opens the
						// search-results dialog. A positive ID fills the spreadsheet template from
						// the mapping loaded at the start.
						if (iTemplate_ID <= 0)
						{
							RecentItems(oDsFinalRes, 6, 1);
							// The dialog gets the property column arrays filled by both
							// CollectCustomProperty calls, so it can show the custom property
							// columns.
							frmSearchresults frmSearch = new frmSearchresults(oDsFinalRes, ref oTools, ref DiscIDOC, ref  selColRPTIDOC, ref DicFilePATTASK, ref selColRPTTask, 6);
							frmSearch.StartPosition = FormStartPosition.CenterScreen;
							frmSearch.ShowDialog();
							frmSearch.Dispose();
						}
						else
						{
							CustomReport oCustomReport = new CustomReport(ref oTools);
							// When the report was started through open-with, the PDF choice and
							// the open-with flag are passed on to the exporter.
							if (iComingFromOpenWith == 1)
							{
								oCustomReport.bIsPdf = bIsPdf;
								oCustomReport.bIsOpenWith = true;
							}
							// iTemplate_ID is passed by ref, so MappingToExecl may change the
							// caller-visible local.
							oCustomReport.MappingToExecl(oDsFinalRes, oDsReportTemplateDetails, ref iTemplate_ID);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors thrown by the data helpers, and any conversion failure in the row loops,
				// end here as an information message, and the method returns normally.
				MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				// The working data sets are released whether or not the report succeeded.
				sSQLs = null;
				oDsFinalRes = null;
				oDTFinalFlesRes = null;
			}
		}
		#endregion
	}
}
