/*
 * Lets the user pick the object an operation-log report is filtered by, branching on iObject to
 * fill the caller's DataSet from a search call or a selection dialog. Each branch also sets
 * sColumnName, and some set form fields such as sTaskID, sProjectID or sWbsIds. oCommonSearch is
 * created lazily on first use and then kept for later calls. The method returns 1 to go on and -1
 * to stop, and any exception becomes a message in sErr.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Shared;
using Microsoft.Reporting.WinForms;
using Document;
using DevExpress.XtraEditors;
using Search;
using SpreadsheetGear;
using System.Drawing.Imaging;
using DevExpress.XtraGrid.Views.Layout;
using Enumerators = Shared.Enumerators;


namespace Reports.CustomReports
{
    public partial class frmOperationLogReport : Form
    {

        /// <summary>
        /// oDsObject and sErr are passed by ref because the search helpers replace or fill them. A
        /// value of iObject that matches no case does nothing and still returns 1.
        /// </summary>
        private int SearchObject(ref DataSet oDsObject, ref string sErr)
        {
            try
            {
                // Passed only to Get_SelectUsers, so that call always gets true here.
                bool bUsersMandatory = true;

                if (oCommonSearch == null)
                    oCommonSearch = new Search.CommomSearch(ref oTools);

                switch (iObject)
                {
                    // Get Document
                    case (int)Shared.Enumerators.Objects.Documents:
                        sColumnName = "DOC_NO";
                        if (oDocumentTools == null)
                            oDocumentTools = new Document.DocumentTools(ref oTools);
                        // A failure is rethrown, so the catch below logs it and returns -1 with
                        // sErr set to the helper's message.
                        if (oDocumentTools.Get_Documents(ref oDsObject, true, false, ref sErr, 0) != 1)
                            throw new Exception(sErr);
                        break; 

                    case (int)Shared.Enumerators.Objects.TasksRegister:
                        // Throwing sends this message through the catch, so the caller gets -1 and
                        // can show sErr.
                        if (sProjectID.Length < 1)
                            throw new Exception("Please select a project from the list");
                        sColumnName = "TASK_NAME";
                        frmTaskName ofrmTaskName = new frmTaskName(ref oTools, ref sProjectID, sTaskID, (int)Shared.Enumerators.SearchModules.ActivityProgress, false);
                        ofrmTaskName.ShowDialog();
                        bOk = ofrmTaskName.bOk;
                        // If the dialog is cancelled, sTaskID, sDObjNo and sObjNo keep their
                        // earlier values and the method still returns 1.
                        if (bOk)
                        {
                            sTaskID = ofrmTaskName.sTaskID;
                            sDObjNo = ofrmTaskName.sTaskName;
                            sObjNo = ofrmTaskName.sDTaskName;
                        }
                        // Dispose is called because ShowDialog leaves the form undisposed once it
                        // closes.
                        ofrmTaskName.Dispose();
                        break;
                   
                    case (int)Shared.Enumerators.Objects.DCN:
                        sColumnName = "DCN_REF_NO";
                        if (oCommonSearch.Get_DCN(ref oDsObject, true, ref sErr) != 1)
                            return -1;
                        break;

                    case (int)Shared.Enumerators.Objects.DCR:
                        sColumnName = "CR_REF_NO";
                        if (oCommonSearch.Get_DCR(ref oDsObject, 0, ref sErr) != 1)
                            return 1;
                        break;

                    case (int)Shared.Enumerators.Objects.MOM:
                        sColumnName = "MOM_REF_NO";
                        if (oCommonSearch.Get_MOM(ref oDsObject, true, ref sErr) != 1)
                            return 1;
                        break;

                    case (int)Shared.Enumerators.Objects.Transmittal:
                        sColumnName = "TRANS_REF_NO";
                        if (oCommonSearch.Get_Transmittal(ref oDsObject, null, ref sErr) != 1)
                            return 1;
                        break;

                    case (int)Shared.Enumerators.Objects.Orders:
                        sColumnName = "ORDER_NO";
                        if (oCommonSearch.Get_Order(ref oDsObject, ref sProjectID, ref sErr, true) != 1)
                            return 1;
                        // sProjectID is cleared when the order search gives no DataSet or an empty
                        // first table. With a DataSet that has no tables at all, neither test
                        // holds and sProjectID is kept.
                        if (sProjectID.Length > 0 && oDsObject == null)
                            sProjectID = string.Empty;
                        else if (sProjectID.Length > 0 && oDsObject.Tables.Count > 0 && oDsObject.Tables[0].Rows.Count == 0)
                            sProjectID = string.Empty;

                        break;

                    case (int)Shared.Enumerators.Objects.WBS:
                        sColumnName = "WBS_REF_NO";
                        
                        if (oCommonSearch.Get_WBS(ref oDsObject, true, ref sWbsIds, ref sErr) != 1)
                            return 1;
                        break;

                    case (int)Shared.Enumerators.Objects.Users:
                        int iOk = -1;
                        sColumnName = "LOGIN_NAME";
                        
                        iOk = oCommonSearch.Get_SelectUsers(ref oDsObject, ref sErr, bUsersMandatory,false);
                        // A -1 with an empty sErr does not throw, so control falls through and the
                        // method returns 1.
                        if (iOk == -1)
                        {
                            if (sErr.Trim().Length > 0)
                                throw new Exception(sErr);
                        }

                       
                        break;
                        

                    case (int)Shared.Enumerators.Objects.GenealogyTree:
                        string sColumnValue = string.Empty, sGenNo = string.Empty;
                        // A DataSet with no tables gets a two-column string table. An existing
                        // table is reused, and its first row supplies the selection shown when the
                        // dialog opens.
                        if (oDsObject == null)
                            oDsObject = new DataSet();
                        if (oDsObject != null && oDsObject.Tables.Count == 0)
                        {
                            oDsObject.Tables.Add();
                            oDsObject.Tables[0].Columns.Add("GENO_KEY", System.Type.GetType("System.String"));
                            oDsObject.Tables[0].Columns.Add("GEN_STRING", System.Type.GetType("System.String"));
                        }
                        DataRow dr = oDsObject.Tables[0].NewRow();
                        
                        sColumnName = "GEN_STRING";
                        int iGenKey = -1;
                        // With no rows, iGenKey stays -1. If a row exists but GENO_KEY does not
                        // parse, TryParse sets iGenKey to 0.
                        if (oDsObject.Tables[0].Rows.Count > 0)
                            int.TryParse(oDsObject.Tables[0].Rows[0]["GENO_KEY"].ToString(), out iGenKey);
                        Search.frmGenealogySearch f = new frmGenealogySearch(false, ref oTools);
                        // set the selected genealogy for the showdialog action here itself by setting the properties
                        f.SelectedGenealogyID = iGenKey;
                        // Only iObjectType values 0, 1, 2 and 5 set eObject. Any other value
                        // leaves the dialog's own default.
                        if (iObjectType == 0)
                            f.eObject = Enumerators.Objects.Documents;
                        if (iObjectType == 1)
                            f.eObject = Enumerators.Objects.TasksRegister;
                        if (iObjectType == 2)
                            f.eObject = (Enumerators.Objects)iObjectType;
                        if (iObjectType == 5)
                            f.eObject = Enumerators.Objects.Orders;

                        f.ShowDialog();
                        // If the user closes the dialog without acting, -1 is returned and no row
                        // is added.
                        if (f.IsActionTaken == false)
                        {
                            f.Dispose();
                            return -1;
                        }
                        dr["GENO_KEY"] = f.SelectedGenealogyID.ToString();
                        dr["GEN_STRING"] = f.sSelectedGenoString.ToString();
                        f.Dispose();
                        // The new row is appended after any existing rows, so an earlier selection
                        // in row 0 stays first.
                        oDsObject.Tables[0].Rows.Add(dr);
                        break; 
                }
                return 1;
            }

            catch (Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    // This call is wrapped in its own empty catch, so a logging failure cannot
                    // escape. The caller still gets -1 and the original message in sErr.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "CollectOperationDetails ", "Reports", "Reports");
                }
                catch { }

                return -1;
            }
        }

    }
}
