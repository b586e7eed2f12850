/*
 * Handles part of the custom-report flow: finding the project IDs a user may report on, and
 * choosing which report to build from a parameter DataSet. Get_All_Projects reads the user's
 * ENABLE_PROJ_SECURITY flag and returns either every non-enquiry project or only the projects
 * where the user is listed as a resource, as a comma-separated ID string. ShowReport checks the
 * View right on Reports and then dispatches on the REPORT_TYPE of the first parameter row to a
 * type-specific builder. For ADDITIONAL reports it first recalculates the project's WBS percentage
 * and stops if that fails. The overload with sReportNames follows the same steps and passes the
 * names on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Reports.CustomReports
{
  public partial class cCustomReports
  {
    #region "Module Cleaup"
    /// <summary>
    /// Shared helper used for every query, for the login name and for message box captions; both
    /// constructors set it.
    /// </summary>
    Shared.Tools oTools;
    DataSet oDs = new DataSet();
    AppLink.WrenchExcelLink oExcel = null;
    object moExcelApp = null, moActiveBook = null, moActiveSheet = null;
    string sReport = string.Empty;
    string[] ssql = new string[1];
    string serr = string.Empty;
    int iviewright;
    /// <summary>
    /// Set to 1 when the security check in ShowReport fails; while it is 1, the REPORT_TYPE
    /// dispatch there is skipped.
    /// </summary>
    int iflag = 0;
    DataSet oDsTemp = new DataSet();
    DataSet oDsWBS = new DataSet();
    DataSet odsql = new DataSet();
    /// <summary>
    /// Stays -1 until a caller sets it; ShowReport takes its own iTemplate_ID parameter, which
    /// hides this field inside those methods.
    /// </summary>
    public int iTemplate_ID = -1;
    public int iTskLevelCount = -1;
    public int iDocLevelCount = -1;
    public DataTable oDtHierarchy = new DataTable();
    public DataSet oDsTempTest = new DataSet();
    /// <summary>
    /// Fixed at 21 slots when the instance is created.
    /// </summary>
    string[] sSubmission = new string[21];
    int iParentlevel = 1;
    public int iComingFromOpenWith = 0;

    public List<string> sFilterColumns = null;
    private Shared.CDateTimeFormatter oFormatter;
    public bool bIsOpenWith = false;
    public bool bIsPdf = false;
    public int iReportType = -1;
    public bool bSubActivity = false;
    /// <summary>
    /// Wraps iReportType, so setting either one changes the other.
    /// </summary>
    public int ReportType { get { return iReportType; } set { iReportType = value; } }
    /// <summary>
    /// Wraps bSubActivity in the same way.
    /// </summary>
    public bool SubActivity { get { return bSubActivity; } set{ bSubActivity = value; } }  
    private bool CustomerSch = false;
    private bool PendCustApp = false;
    private bool DocPendingForReSub = false;
    private bool chkDocNDBS = false;
    private bool IsDelayed = false;
    private bool CustomProperty = false;
    private bool WFDetails = false;
    private bool ShowOldRevision = false;
    private bool ShowAllRev = false;
    private bool AgeingDays = false;
    private bool bDPRBasedOnTransCreatedOn = false;
    private bool ShowAllPrevTransRevisions = false;
    private bool ShowEntireWBS = false;
    private bool ShowAfterAgeingDays = false;
    private bool ShowBasedonNoofDaysAfterRelease = false;
    private bool ElapsedDaysBasedOn = false;
    /// <summary>
    /// The only option flag here that starts as true; the others start as false.
    /// </summary>
    private bool ElapsedDaysBasedOnTransmitalRelease = true;
    private string sNoofDaysAftrRelease = string.Empty;
    private bool bShowSquadChechPending = false;
    private bool bShowWorkflowDetails = false;  

    public cCustomReports(ref Shared.Tools roTools)
    {
      oTools = roTools;
    }

    /// <summary>
    /// Keeps the caller's DataSet as oDs instead of the empty one created at the field.
    /// </summary>
    public cCustomReports(ref Shared.Tools roTools, ref DataSet roDs)
    {
      oTools = roTools;
      oDs = roDs;
    }
    #endregion
    /// <summary>
    /// Appends each accessible ORDER_ID to SprojectID, separated by commas, and returns the GetData
    /// result code, or -1 with sErr set if an exception is thrown. For example, if SprojectID
    /// starts empty and the rows hold 5 and 7, the result is "5,7". If SprojectID already holds
    /// "3", the result is "3,5,7".
    /// </summary>
    public int Get_All_Projects(ref string SprojectID,ref string sErr)
    {
      string[] sSql = new string[1];
      DataSet ods = new DataSet();
      int ires=-1;

      try
      {
        // Single quotes in the login name are doubled so that the name stays inside the N''
        // literal. A null login name becomes an empty string.
        sSql[0] = "*, SELECT LOGIN_NAME, PASSWORD, USER_NAME, VALID_FROM, VALID_TO, USERDISABLED,ENABLE_PROJ_SECURITY FROM USER_MSTR WHERE LOGIN_NAME =  N'" + (oTools.LoginName ?? string.Empty).Replace("'", "''") + "'";
        ires = oTools.GetData(oTools.Native, sSql, ref ods, ref sErr);
        // Any result other than 1 ends the method before row 0 is read, so that row is only read
        // after a successful lookup.
        if (ires != 1)
        {
          return ires;
        }
        // A value of "0" means project security is off, so every project is listed apart from
        // ORDER_ID -999 and rows with PROJECT_ENQUIRY set to 1. Any other value limits the list to
        // projects that have an ORDER_RESOURCES row for this login.
        if (ods.Tables[0].Rows[0]["ENABLE_PROJ_SECURITY"].ToString().Equals("0"))
        {
          sSql[0] = "*, SELECT DISTINCT (ORDER_MASTER.ORDER_ID) AS ORDER_ID FROM CUSTOMER_MSTR INNER JOIN  ORDER_MASTER ON CUSTOMER_MSTR.CUSTOMER_CODE = ORDER_MASTER.CUSTOMER  LEFT OUTER JOIN ORDER_TYPE_MSTR INNER JOIN ORDER_TYPE ON ORDER_TYPE_MSTR.ORDER_TYPE_ID = ORDER_TYPE.ORDER_TYPE_ID ON ORDER_MASTER.ORDER_ID = ORDER_TYPE.ORDER_ID LEFT OUTER JOIN WBS_HEADER ON ORDER_MASTER.ORDER_ID = WBS_HEADER.ORDER_ID   WHERE ORDER_MASTER.ORDER_ID <> -999 AND PROJECT_ENQUIRY<>1 ";
        }
        else
        {
          sSql[0] = "*,SELECT DISTINCT (ORDER_MASTER.ORDER_ID) AS ORDER_ID FROM CUSTOMER_MSTR INNER JOIN  ORDER_MASTER ON CUSTOMER_MSTR.CUSTOMER_CODE = ORDER_MASTER.CUSTOMER INNER JOIN ORDER_RESOURCES RES ON ORDER_MASTER.ORDER_ID=RES.ORDER_ID LEFT OUTER JOIN ORDER_TYPE_MSTR INNER JOIN ORDER_TYPE ON ORDER_TYPE_MSTR.ORDER_TYPE_ID = ORDER_TYPE.ORDER_TYPE_ID ON ORDER_MASTER.ORDER_ID = ORDER_TYPE.ORDER_ID LEFT OUTER JOIN WBS_HEADER ON ORDER_MASTER.ORDER_ID = WBS_HEADER.ORDER_ID   WHERE ORDER_MASTER.ORDER_ID <> -999 AND PROJECT_ENQUIRY<>1 AND RES.LOGIN_NAME=  N'" + (oTools.LoginName ?? string.Empty).Replace("'", "''") + " '";
        }

        // The same ods is filled again, so the code below reads the project query's result rather
        // than the user row.
        ires = oTools.GetData(oTools.Native, sSql, ref ods, ref sErr);

        // IDs are collected before the result code is checked, so SprojectID may already be
        // extended when a non-1 code is returned below.
        if (ods != null && ods.Tables.Count > 0 && ods.Tables[0].Rows.Count > 0)
        {
          foreach (DataRow r in ods.Tables[0].Rows)
          {
            if (SprojectID != "")
              SprojectID = SprojectID + "," + r["ORDER_ID"].ToString();
            else
              SprojectID = r["ORDER_ID"].ToString();
          }
        }

        if (ires != 1)
        {
          return ires;
        }

      }
      catch (Exception ex)
      {
        ires = -1;
        sErr = ex.Message;
      }
      return ires;
    }

    #region "RAS Version"
    /// <summary>
    /// The oDs and iTemplate_ID parameters hide the fields of the same name, so dispatch reads only
    /// the arguments. The local serr also hides the serr field.
    /// </summary>
    public void ShowReport(DataSet oDs, int iTemplate_ID)
    {
      WSecurity.CSecurity oSecurity = null;
      string serr = string.Empty;
      try
      {
        oSecurity = new WSecurity.CSecurity(ref oTools);
        // A failed View check shows the message from SM_CheckSecurity and blocks the report.
        if (oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Reports, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.View, ref serr) == false)
        {
          MessageBox.Show(serr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          iflag = 1;
        }
        // A null, table-less or empty DataSet shows nothing and raises no error.
        if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0 && iflag != 1)
        {
          // Each REPORT_TYPE comparison is a separate if, and every one reads the first row. A
          // type that matches no enum value produces no report.
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.PROJECT)
          {
            ShowProjectReport(oDs, iTemplate_ID);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.RESOURCE)
          {
            ResourcesBasedReport(oDs, iTemplate_ID);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.DOCUMENT)
          {
            DocumentBasedReport(oDs, iTemplate_ID);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.ADDITIONAL)
          {
            // The row with PARM_ID 1 carries the project in SELECTED_ID. If there is no such row,
            // the WBS update is skipped and the report still runs.
            DataRow[] odr = oDs.Tables[0].Select("PARM_ID=1");
            if (odr != null && odr.Length > 0)
            {
              int iprojid = 0;
              // A SELECTED_ID that does not parse leaves iprojid at 0, and that value is still
              // used in the WBS query.
              int.TryParse(odr[0]["SELECTED_ID"].ToString(),out iprojid);
              string[] ssql = new string[1];
              DataSet ds = new DataSet();
              serr = String.Empty;
              int iwbsid = 0;
              ssql[0] = "*,select WBS_ID from WBS_HEADER where ORDER_ID=" + iprojid + "";
              int ires = oTools.GetData(oTools.Native, ssql, ref ds, ref serr);
              // If the project has no WBS_HEADER row, no percentage update runs and the report is
              // still built. If there are several rows, only the first WBS_ID is used.
              if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
              {
                int.TryParse(ds.Tables[0].Rows[0]["WBS_ID"].ToString(),out iwbsid);
                string serr1 = string.Empty;
                Nucleus_GateWay.cWorkBreakdownStructure wbs = new Nucleus_GateWay.cWorkBreakdownStructure(ref oTools);
                Shared.NucleusEnumerators.ReturnCode_Nucleus Rrtr = wbs.UpdateWBSPercentage(iwbsid, ref serr1);
                if (Rrtr != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                {
                  // string.Join with a single string returns serr1 unchanged. Returning here means
                  // no report is built when the update fails.
                  MessageBox.Show("Failed to update percentage.\r\n" + string.Join("\r\n", serr1), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                  return;
                }
              }
            }
            AdditionalReport(oDs, iTemplate_ID);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.TASK)
          {
            TaskBasedReport(oDs, iTemplate_ID);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.TIMESHEET)
          {
            TimeSheetReport(oDs, iTemplate_ID);
          }
        }
      }
      catch (Exception ex)
      {
        // An exception thrown by any builder or query is shown to the user and not passed on to
        // the caller.
        MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

      }
      finally
      {
        oSecurity = null;
      }


    }

    /// <summary>
    /// Follows the same checks, WBS update and dispatch as the two-argument overload, and passes
    /// sReportNames to each report builder.
    /// </summary>
    public void ShowReport(DataSet oDs, int iTemplate_ID,string sReportNames)
    {
      WSecurity.CSecurity oSecurity = null;
      string serr = string.Empty;
      try
      {
        oSecurity = new WSecurity.CSecurity(ref oTools);
        if (oSecurity.SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.Reports, -1, oTools.LoginName, WSecurity.CSecurity.SecurityAccess.View, ref serr) == false)
        {
          MessageBox.Show(serr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
          iflag = 1;
        }
        // Once iflag is 1, for example after a failed security check just above, no report type is
        // dispatched.
        if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0 && iflag != 1)
        {
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.PROJECT)
          {
            ShowProjectReport(oDs, iTemplate_ID, sReportNames);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.RESOURCE)
          {
            ResourcesBasedReport(oDs, iTemplate_ID, sReportNames);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.DOCUMENT)
          {
            DocumentBasedReport(oDs, iTemplate_ID, sReportNames);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.ADDITIONAL)
          {
            // As in the other overload, the WBS percentage for the project in PARM_ID 1 must
            // update successfully before AdditionalReport runs.
            DataRow[] odr = oDs.Tables[0].Select("PARM_ID=1");
            if (odr != null && odr.Length > 0)
            {
              int iprojid = 0;
              int.TryParse(odr[0]["SELECTED_ID"].ToString(),out iprojid);
              string[] ssql = new string[1];
              DataSet ds = new DataSet();
              serr = String.Empty;
              int iwbsid = 0;
              ssql[0] = "*,select WBS_ID from WBS_HEADER where ORDER_ID=" + iprojid + "";
              int ires = oTools.GetData(oTools.Native, ssql, ref ds, ref serr);
              if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
              {
                int.TryParse(ds.Tables[0].Rows[0]["WBS_ID"].ToString(),out iwbsid);
                string serr1 = string.Empty;
                Nucleus_GateWay.cWorkBreakdownStructure wbs = new Nucleus_GateWay.cWorkBreakdownStructure(ref oTools);
                Shared.NucleusEnumerators.ReturnCode_Nucleus Rrtr = wbs.UpdateWBSPercentage(iwbsid, ref serr1);
                if (Rrtr != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                {
                  MessageBox.Show("Failed to update percentage.\r\n" + string.Join("\r\n", serr1), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                  return;
                }
              }
            }
            AdditionalReport(oDs, iTemplate_ID,sReportNames);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.TASK)
          {
            TaskBasedReport(oDs, iTemplate_ID, sReportNames);
          }
          if (Convert.ToInt32(oDs.Tables[0].Rows[0]["REPORT_TYPE"]) == (int)enumRptCat.TIMESHEET)
          {
            TimeSheetReport(oDs, iTemplate_ID, sReportNames);
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are reported in a message box and the method returns normally.
        MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

      }
      finally
      {
        oSecurity = null;
      }


    }
    #endregion
  }
}
