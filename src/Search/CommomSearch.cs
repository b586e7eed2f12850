using System;
using System.Collections.Generic;
using System.Data;
using Shared;

namespace Search
{
    /// <summary>
    /// The program's search calls: each shows the pick list of one kind of object and hands the choice back in
    /// oDs.Tables[0] (the key and name columns below plus ROW_STATUS, see SelectionList). A table already in
    /// oDs is the earlier choice: its rows start checked and are merged with the new one. Every call returns
    /// 1 when it ran, also when the user cancelled (then oDs is left as it was), and -1 with the message in
    /// the error string when the database failed.
    /// </summary>
    public class CommomSearch
    {
        private Tools oTools;

        public CommomSearch(ref Tools oTools)
        {
            this.oTools = oTools;
        }

        /// <summary>True when the last project search ended with OK (its choice may be empty).</summary>
        public bool bIsProjectSelected { get; set; }

        #region Users and groups

        /// <summary>Active users (LOGIN_NAME, USER_NAME); with bMandatory OK needs at least one checked user.</summary>
        public int Get_SelectUsers(ref DataSet oDs, ref string sErr, bool bMandatory, bool bSingleUser)
        {
            return SelectUsers(ref oDs, ref sErr, bMandatory, bSingleUser, null);
        }

        /// <summary>As above; oDsUsers, when given, holds the users to choose from instead of all active users.</summary>
        public int Get_SelectUsers(ref DataSet oDs, ref string sErr, bool bMandatory, DataSet oDsUsers)
        {
            return SelectUsers(ref oDs, ref sErr, bMandatory, false, oDsUsers);
        }

        public int Get_SelectUsers(ref DataSet oDs, ref string sErr, bool bMandatory)
        {
            return SelectUsers(ref oDs, ref sErr, bMandatory, false, null);
        }

        /// <summary>The users that are resources of the projects in sProjectID (a list of ORDER_IDs); the report kinds only say who asks.</summary>
        public int Get_SelectUsers(ref DataSet oDs, int iReportType, int iTypeOfReport, string sProjectID, ref string sErr)
        {
            Dictionary<string, object> oParameters = new Dictionary<string, object>();
            string sSql = "SELECT DISTINCT UM.LOGIN_NAME, UM.USER_NAME FROM USER_MSTR UM INNER JOIN ORDER_RESOURCES ORS ON ORS.LOGIN_NAME = UM.LOGIN_NAME"
                + " WHERE ORS.ORDER_ID IN (" + SelectionList.InList(sProjectID, "project", oParameters) + ") AND ISNULL(UM.USERDISABLED, 0) = 0 ORDER BY UM.USER_NAME";
            return Run("Select Users", sSql, "LOGIN_NAME", new[] { "LOGIN_NAME", "USER_NAME" }, new[] { "Login Name", "User Name" },
                false, false, null, ref oDs, ref sErr, oParameters);
        }

        private int SelectUsers(ref DataSet oDs, ref string sErr, bool bMandatory, bool bSingleUser, DataSet oDsUsers)
        {
            try
            {
                string[] sColumns = { "LOGIN_NAME", "USER_NAME" };
                string[] sCaptions = { "Login Name", "User Name" };
                if (oDsUsers == null)
                    return Run("Select Users", "SELECT LOGIN_NAME, USER_NAME FROM USER_MSTR WHERE ISNULL(USERDISABLED, 0) = 0 ORDER BY USER_NAME",
                        "LOGIN_NAME", sColumns, sCaptions, bSingleUser, bMandatory, null, ref oDs, ref sErr);
                DataTable oDtList = oDsUsers.Tables[0].DefaultView.ToTable(true, sColumns);
                bool bOk = false, bAll = false;
                return SelectionList.Pick("Select Users", oDtList, "LOGIN_NAME", sColumns, sCaptions, bSingleUser, bMandatory, null, ref oDs, ref bOk, ref bAll);
            }
            catch (Exception ex)
            {
                return Failed(ex, "Get_SelectUsers", ref sErr);
            }
        }

        /// <summary>User groups (GROUP_CODE, GROUP_DESC).</summary>
        public int Get_SelectGroups(ref DataSet oDs, ref string sErr)
        {
            return Run("Select User Groups", "SELECT GROUP_CODE, GROUP_DESC FROM USER_GROUP_MSTR ORDER BY GROUP_DESC", "GROUP_CODE",
                new[] { "GROUP_CODE", "GROUP_DESC" }, new[] { "Group Code", "Group Description" }, false, false, null, ref oDs, ref sErr);
        }

        #endregion

        #region Masters

        /// <summary>
        /// Disciplines (DISPLN_CODE, DISPLN_NAME); sDisCode is the earlier choice as a quoted code list. Every caller
        /// asks for type 1, the disciplines of DISCIPLINE_MSTR.
        /// </summary>
        public int Get_Discipline(ref DataSet oDs, int iDisciplineType, bool bMultiSelect, string sDisCode, ref string sErr)
        {
            return Run("Select Discipline", "SELECT DISPLN_CODE, DISPLN_NAME FROM DISCIPLINE_MSTR ORDER BY DISPLN_NAME", "DISPLN_CODE",
                new[] { "DISPLN_CODE", "DISPLN_NAME" }, new[] { "Code", "Discipline" }, !bMultiSelect, false,
                SelectionList.ParseList(sDisCode), ref oDs, ref sErr);
        }

        public int Get_Discipline(ref DataSet oDs, int iDisciplineType, ref string sErr)
        {
            return Get_Discipline(ref oDs, iDisciplineType, true, string.Empty, ref sErr);
        }

        /// <summary>One customer (CUSTOMER_CODE, NAME).</summary>
        public int Get_Customer(ref DataSet oDs, ref string sErr)
        {
            return Run("Select Customer", "SELECT CUSTOMER_CODE, NAME FROM CUSTOMER_MSTR ORDER BY NAME", "CUSTOMER_CODE",
                new[] { "CUSTOMER_CODE", "NAME" }, new[] { "Customer Code", "Customer Name" }, true, false, null, ref oDs, ref sErr);
        }

        /// <summary>Project types (ORDER_TYPE_ID, ORDER_TYPE_DESC); sProjectTypeID is the earlier choice.</summary>
        public int Get_OrderType(ref DataSet oDs, ref string sProjectTypeID, ref string sErr, bool bMultiSelect)
        {
            return Run("Select Project Type", "SELECT ORDER_TYPE_ID, ORDER_TYPE_DESC FROM ORDER_TYPE_MSTR ORDER BY ORDER_TYPE_DESC", "ORDER_TYPE_ID",
                new[] { "ORDER_TYPE_DESC" }, new[] { "Project Type" }, !bMultiSelect, false, SelectionList.ParseList(sProjectTypeID), ref oDs, ref sErr);
        }

        /// <summary>Transmittal types (TRANS_CODE, TRANS_DESC); sTransTypeID is the earlier choice. The types are the same for every project (sProjectId).</summary>
        public int Get_TransType(ref DataSet oDs, ref string sTransTypeID, ref string sErr, bool bIsSingleSelection, string sProjectId)
        {
            return Run("Select Transmittal Type", "SELECT TRANS_CODE, TRANS_DESC FROM TRANS_TYPE_MSTR ORDER BY TRANS_DESC", "TRANS_CODE",
                new[] { "TRANS_CODE", "TRANS_DESC" }, new[] { "Code", "Transmittal Type" }, bIsSingleSelection, false,
                SelectionList.ParseList(sTransTypeID), ref oDs, ref sErr);
        }

        #endregion

        #region Projects

        /// <summary>The projects (or enquiries) the login may see: with project security on, those it is a resource of.</summary>
        private string ProjectSql(bool bEnquiry, string sExtraColumns, IDictionary<string, object> oParameters)
        {
            string sSql = "SELECT DISTINCT OM.ORDER_ID, OM.ORDER_NO, OM.ORDER_DESCRIPTION" + sExtraColumns + " FROM ORDER_MASTER OM";
            if (oTools.ProjectSecurity == 1)
            {
                sSql += " INNER JOIN ORDER_RESOURCES ORS ON ORS.ORDER_ID = OM.ORDER_ID AND ORS.LOGIN_NAME = @login";
                oParameters["@login"] = oTools.LoginName;
            }
            return sSql + " WHERE ISNULL(OM.PROJECT_ENQUIRY, 0) " + (bEnquiry ? "= 1" : "<> 1") + " ORDER BY OM.ORDER_NO";
        }

        private int Projects(bool bEnquiry, bool bDates, ref DataSet oDs, ref string sProjectID, ref bool bAll, ref string sErr, bool bSingle)
        {
            bool bOk = false;
            try
            {
                string[] sColumns = bDates ? new[] { "ORDER_NO", "ORDER_DESCRIPTION", "START_DATE", "END_DATE" } : new[] { "ORDER_NO", "ORDER_DESCRIPTION" };
                string[] sCaptions = bDates ? new[] { "Project No", "Description", "Start Date", "End Date" } : new[] { "Project No", "Description" };
                Dictionary<string, object> oParameters = new Dictionary<string, object>();
                string sSql = ProjectSql(bEnquiry, bDates ? ", OM.START_DATE, OM.END_DATE" : "", oParameters);
                int iRet = SelectionList.Pick(oTools, bEnquiry ? "Select Enquiry" : "Select Project", sSql, oParameters, "ORDER_ID", sColumns, sCaptions, bSingle, false, SelectionList.ParseList(sProjectID), ref oDs, ref bOk, ref bAll, ref sErr);
                bIsProjectSelected = bOk;
                return iRet;
            }
            catch (Exception ex)
            {
                return Failed(ex, "Get_Order", ref sErr);
            }
        }

        /// <summary>
        /// Projects (ORDER_ID, ORDER_NO, ORDER_DESCRIPTION); projectSelected lists the ORDER_IDs chosen before.
        /// Projects have no levels of their own, so bLowestLevelOnly lists them all.
        /// </summary>
        public int Get_Order(ref DataSet oDs, bool bLowestLevelOnly, ref string sErr, string projectSelected, bool bMultiSelect)
        {
            bool bAll = false;
            return Projects(false, false, ref oDs, ref projectSelected, ref bAll, ref sErr, !bMultiSelect);
        }

        /// <summary>Projects; bSelectAll comes back true when every project was checked; bSetStartEndDate adds START_DATE and END_DATE.</summary>
        public int Get_Order(ref DataSet oDs, ref string sProjectID, ref bool bSelectAll, ref string sErr, bool bMultiSelect, bool bSetStartEndDate)
        {
            return Projects(false, bSetStartEndDate, ref oDs, ref sProjectID, ref bSelectAll, ref sErr, !bMultiSelect);
        }

        public int Get_Order(ref DataSet oDs, ref string sProjectID, ref string sErr, bool bMultiSelect)
        {
            bool bAll = false;
            return Projects(false, false, ref oDs, ref sProjectID, ref bAll, ref sErr, !bMultiSelect);
        }

        /// <summary>Enquiries: the projects marked PROJECT_ENQUIRY = 1.</summary>
        public int Get_Enquiry(ref DataSet oDs, ref string sProjectID, ref bool bSelectAll, ref string sErr, bool bMultiSelect)
        {
            return Projects(true, false, ref oDs, ref sProjectID, ref bSelectAll, ref sErr, !bMultiSelect);
        }

        /// <summary>Work breakdown structures of the projects (WBS_ID, ORDER_ID, WBS_REF_NO, WBS_NAME); sWbsIds in and out as "1,2".</summary>
        public int Get_WBS(ref DataSet oDs, bool bMultiSelect, ref string sWbsIds, ref string sErr)
        {
            string sSql = "SELECT WH.WBS_ID, OM.ORDER_ID, OM.ORDER_NO AS WBS_REF_NO, OM.ORDER_DESCRIPTION AS WBS_NAME FROM WBS_HEADER WH"
                + " INNER JOIN ORDER_MASTER OM ON OM.ORDER_ID = WH.ORDER_ID ORDER BY OM.ORDER_NO";
            DataSet oDsBefore = oDs;
            int iRet = Run("Select WBS", sSql, "WBS_ID", new[] { "WBS_REF_NO", "WBS_NAME" }, new[] { "WBS", "Description" }, !bMultiSelect, false,
                SelectionList.ParseList(sWbsIds), ref oDs, ref sErr);
            if (iRet == 1 && oDs != oDsBefore)
            {
                List<string> oIds = new List<string>();
                foreach (DataRow oDr in oDs.Tables[0].Rows)
                    if (oDr[SelectionList.ROW_STATUS].ToString() != "D") oIds.Add(oDr["WBS_ID"].ToString());
                sWbsIds = string.Join(",", oIds.ToArray());
            }
            return iRet;
        }

        #endregion

        #region Change objects

        /// <summary>Document change notes (DCN_ID, DCN_REF_NO).</summary>
        public int Get_DCN(ref DataSet oDs, bool bMultiSelect, ref string sErr)
        {
            return Run("Select DCN", "SELECT DCN_ID, DCN_REF_NO FROM DCN_MST ORDER BY DCN_REF_NO", "DCN_ID",
                new[] { "DCN_REF_NO" }, new[] { "DCN No" }, !bMultiSelect, false, null, ref oDs, ref sErr);
        }

        /// <summary>Change requests (CR_ID, CR_REF_NO); iSelection 0 allows several, 1 one.</summary>
        public int Get_DCR(ref DataSet oDs, int iSelection, ref string sErr)
        {
            return Run("Select DCR", "SELECT CR_ID, CR_REF_NO FROM CR_MST ORDER BY CR_REF_NO", "CR_ID",
                new[] { "CR_REF_NO" }, new[] { "DCR No" }, iSelection == 1, false, null, ref oDs, ref sErr);
        }

        /// <summary>Minutes of meeting (MOM_ID, MOM_REF_NO).</summary>
        public int Get_MOM(ref DataSet oDs, bool bMultiSelect, ref string sErr)
        {
            return Run("Select MOM", "SELECT MOM_ID, MOM_REF_NO FROM MOM_MASTER ORDER BY MOM_REF_NO", "MOM_ID",
                new[] { "MOM_REF_NO" }, new[] { "MOM No" }, !bMultiSelect, false, null, ref oDs, ref sErr);
        }

        /// <summary>Transmittals (TRANS_ID, TRANS_REF_NO, TRANS_DESC, ORDER_ID their project); oProjectIds, when a list, keeps those of the projects.</summary>
        public int Get_Transmittal(ref DataSet oDs, object oProjectIds, ref string sErr)
        {
            Dictionary<string, object> oParameters = new Dictionary<string, object>();
            string sWhere = oProjectIds == null || oProjectIds.ToString().Trim().Length == 0 ? ""
                : " WHERE PROJECT_ID IN (" + SelectionList.InList(oProjectIds.ToString(), "project", oParameters) + ")";
            return Run("Select Transmittal", "SELECT TRANS_ID, TRANS_REF_NO, TRANS_DESC, PROJECT_ID AS ORDER_ID FROM TRANSMITTAL_MST" + sWhere + " ORDER BY TRANS_REF_NO", "TRANS_ID",
                new[] { "TRANS_REF_NO", "TRANS_DESC" }, new[] { "Transmittal No", "Description" }, false, false, null, ref oDs, ref sErr, oParameters);
        }

        #endregion

        #region Genealogy

        /// <summary>
        /// Lets the user pick a genealogy level of eObject. On OK returns 1 with iGenoKey the chosen GENO_KEY and
        /// oDtGeno the chosen level and the levels under it (GENO_KEY, PARENT_GENO_KEY, LEVEL_CODE,
        /// LEVEL_DESCRIPTION, GENEALOGY_STRING), the chosen one first; 0 when cancelled; -1 on failure.
        /// </summary>
        public int Get_Genealogy(Shared.Enumerators.Objects eObject, ref int iGenoKey, ref DataTable oDtGeno, ref string sErr, bool bMultiSelect)
        {
            try
            {
                using (frmGenealogySearch oFrm = new frmGenealogySearch(bMultiSelect, ref oTools))
                {
                    oFrm.eObject = eObject;
                    oFrm.SelectedGenealogyID = iGenoKey;
                    oFrm.ShowDialog();
                    if (!oFrm.IsActionTaken) return 0;
                    iGenoKey = oFrm.SelectedGenealogyID;
                    oDtGeno = frmGenealogySearch.SubTree(oFrm.Genealogy, iGenoKey);
                }
                return 1;
            }
            catch (Exception ex)
            {
                return Failed(ex, "Get_Genealogy", ref sErr);
            }
        }

        #endregion

        private int Run(string sTitle, string sSql, string sKey, string[] sColumns, string[] sCaptions, bool bSingle, bool bMandatory,
            ICollection<string> oPreSelected, ref DataSet oDs, ref string sErr, IDictionary<string, object> oParameters = null)
        {
            try
            {
                bool bOk = false, bAll = false;
                return SelectionList.Pick(oTools, sTitle, sSql, oParameters, sKey, sColumns, sCaptions, bSingle, bMandatory, oPreSelected, ref oDs, ref bOk, ref bAll, ref sErr);
            }
            catch (Exception ex)
            {
                return Failed(ex, sTitle, ref sErr);
            }
        }

        private int Failed(Exception ex, string sMethod, ref string sErr)
        {
            sErr = ex.Message;
            try { oTools.ErrorLog(ex.ToString(), ex.Message, sMethod, "CommomSearch", "Search"); }
            catch { }
            return -1;
        }
    }
}
