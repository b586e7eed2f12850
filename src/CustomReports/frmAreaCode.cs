/*
 * Shows a checklist of ORDER_AREA rows for the orders listed in sProjectID and returns the chosen
 * area ids, descriptions and codes through public string fields. oTools and the project list must
 * be supplied before Load; with an empty project list no query runs and the list stays unbound.
 * Rows whose ORD_AREA_ID appears in the incoming sAreaCodeID are ticked on load. OK collects the
 * focused row in single mode or every ticked node in multi mode, sets bAreaSelected when anything
 * was gathered, and closes; select-all is handed to CustomReport.setCheckForTreeList.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Shared;

namespace Reports.CustomReports
{
    public partial class frmAreaCode : Form
    {
        #region Variables
        public Tools oTools = null;
        /// <summary>
        /// On input this is a comma-separated list of ORD_AREA_ID values used in an IN filter;
        /// after OK it holds the chosen ids joined by commas without quotes, such as 4,7.
        /// </summary>
        public string sAreaCodeID = string.Empty;
        /// <summary>
        /// Placed directly inside the query's IN clause on ORDER_ID; when empty, nothing is loaded.
        /// </summary>
        public string sProjectID = string.Empty;
        public string sAreaDes = string.Empty;
        /// <summary>
        /// The constructor never sets this; it is filled only by btnOK_Click.
        /// </summary>
        public string sAreaCode = string.Empty;
        DataSet oDsAreaTemplate = new DataSet();
        bool IsSingle = false;

        /// <summary>
        /// Becomes true only in btnOK_Click when an id or description was collected and is never
        /// reset, so callers can tell an OK with a selection from Cancel.
        /// </summary>
        private bool bIsSelected = false;
        public bool bAreaSelected
        {
            get { return bIsSelected; }
        }
        #endregion
        #region Constructors
        //START : CONSTRUCTOR
        public frmAreaCode()
        {
            InitializeComponent();
        }
        /// <summary>
        /// rsAreaCode is stored in sAreaCodeID, the id list, not in sAreaCode; all ref parameters
        /// are only read.
        /// </summary>
        public frmAreaCode(ref Tools roTools, ref string rsAreaCode, ref string rsAreaDes,ref string rsProjectID,bool rIsSingle)
        {
            InitializeComponent();
            oTools = roTools;
            sAreaCodeID = rsAreaCode;
            sProjectID = rsProjectID;
            sAreaDes = rsAreaDes;
            IsSingle = rIsSingle;
        }
        //END : CONSTRUCTOR

        #endregion

        #region Form Events
        private void frmAreaCode_Load(object sender, EventArgs e)
        {
            // Any failure during load is swallowed, so the user sees an empty list with no
            // message.
            try
            {
                if (IsSingle)
                {
                    // A VisibleIndex of -1 hides the tick column, leaving single mode to use the
                    // focused row.
                    treeListColumn2.VisibleIndex = -1;
                    chkSelectAll.Visible = false;
                }
                else
                {
                    treeListColumn2.VisibleIndex = 0;
                    chkSelectAll.Visible = true;
                }
                FillArea();
            }
            catch (Exception)
            { 
            }
        }
        #endregion

        #region User Defined Functions
        //START : FUNCTION TO FILLE AREA
        private void FillArea()
        {
            string[] sSQL = new string[2];
            string sErr = string.Empty;
            DataRow[] drArr = null;
            int iCheck = 1;
            try
            {
                // With no project ids, the query, the binding and the caption change are all
                // skipped.
                if (!sProjectID.Equals(string.Empty))
                {
                    sSQL[0]="*,SELECT 0 AS ICHK,ORD_AREA_ID,ORDER_ID, AREA_CODE,AREA_DESCRIPTION FROM  ORDER_AREA WHERE ORDER_AREA.ORDER_ID in (" + sProjectID + ")";
                    // A negative GetData result is raised as an exception so that the catch below
                    // logs it.
                    if (oTools.GetData(oTools.Native, sSQL, ref oDsAreaTemplate, ref sErr) < 0)
                        throw (new Exception(sErr));
                    if (oDsAreaTemplate != null && oDsAreaTemplate.Tables.Count > 0)
                    {
                        // The table is renamed to Area so that the binding below can look it up by
                        // that name.
                        oDsAreaTemplate.Tables[0].TableName = "Area";
                        if (!sAreaCodeID.Equals(string.Empty))
                        {
                            // Ticks rows whose ORD_AREA_ID is in the incoming list, so "4,7" ticks
                            // ids 4 and 7; AcceptChanges then commits the ticks.
                            drArr = oDsAreaTemplate.Tables[0].Select("ORD_AREA_ID IN (" + sAreaCodeID + ")");
                            if (drArr.Length > 0)
                            {
                                foreach (DataRow dr in drArr)
                                {
                                    dr["ICHK"]=iCheck;
                                }
                            }
                            oDsAreaTemplate.AcceptChanges();
                        }
                            xtlArea.DataSource = oDsAreaTemplate.Tables["Area"].DefaultView;
                            xtlArea.KeyFieldName = "ORD_AREA_Id";
                    }
                    xtlArea.Columns["ICHK"].Caption = " ";
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the dialog still opens with whatever was bound.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {                   
                }
            }
            finally
            {
                sSQL=null;
                drArr=null;
            }
        }
        //END : FUNCTION TO FILLE AREA
        #endregion

        #region Control Events
        private void chkSelectAllArea_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Select-all builds a CustomReport around the shared Tools and passes the checkbox
                // and tree list by ref; how the ticks are applied is decided inside
                // setCheckForTreeList.
                CustomReport oCustom = new CustomReport(ref oTools);
                oCustom.setCheckForTreeList(ref chkSelectAll, ref xtlArea);    

            }
            catch (Exception ex)            
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkSelectAllArea_CheckedChanged",
                        this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the id and description lists are cleared here; sAreaCode keeps any value it
            // already held before the loop appends to it.
            sAreaCodeID = string.Empty;
            sAreaDes = string.Empty;
            try
            {
                if (IsSingle)
                {
                    if (xtlArea.Selection.Count > 0)
                    {
                        // Single mode takes all three values, unquoted, from the focused row.
                        sAreaCodeID = xtlArea.Selection[0]["ORD_AREA_ID"].ToString();
                        sAreaDes = xtlArea.Selection[0]["AREA_DESCRIPTION"].ToString();
                        sAreaCode = xtlArea.Selection[0]["AREA_CODE"].ToString();
                    }
                }
                else
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode dr in xtlArea.Nodes)
                    {
                        // Each ticked node adds its id, description and code with a trailing
                        // comma, so ids 4 and 7 give "4,7," before trimming.
                        if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                        {
                            sAreaCodeID = sAreaCodeID + dr["ORD_AREA_ID"].ToString() + ",";
                            sAreaDes = sAreaDes + dr["AREA_DESCRIPTION"].ToString() + ",";
                            sAreaCode = sAreaCode + dr["AREA_CODE"].ToString() + ",";
                        }
                    }
                    // Each list is trimmed under a test on its own value, so one list can be
                    // trimmed while another is left unchanged.
                    if (!sAreaCodeID.Equals(string.Empty))
                    {
                        sAreaCodeID = sAreaCodeID.Substring(0, sAreaCodeID.Length - 1);
                    }
                    if (!sAreaDes.Equals(string.Empty))
                    {
                        sAreaDes = sAreaDes.Substring(0, sAreaDes.Length - 1);
                    }
                    if (!sAreaCode.Equals(string.Empty))
                    {
                        sAreaCode = sAreaCode.Substring(0, sAreaCode.Length - 1);
                    }
                }
                // A non-empty id or description marks the result as selected.
                if (sAreaCodeID.Length > 0 || sAreaDes.Length > 0) bIsSelected = true;

            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Reports");
                }
                catch
                {
                }
            }
            finally
            {
                // The form closes whether or not an error occurred.
                this.Close();
            }
        }

        private void repICHK_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Posting the editor writes the checkbox value into ICHK at once, so btnOK_Click
                // sees the tick.
                xtlArea.PostEditor();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "repICHK_CheckStateChanged",
                        this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Cancel leaves the fields and bAreaSelected unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "btnCancel_Click",
                        this.Name, "Reports");
                }
                catch
                {
                }
            }
        }

        #endregion
        #region Control Events
        /// <summary>
        /// Double-click copies the focused row's id and description but does not set sAreaCode or
        /// bAreaSelected and does not close the form.
        /// </summary>
        private void xtlArea_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (xtlArea.Selection.Count > 0)
                {
                    sAreaCodeID = xtlArea.Selection[0]["ORD_AREA_ID"].ToString();
                    sAreaDes = xtlArea.Selection[0]["AREA_DESCRIPTION"].ToString();
                }
            }
            catch (Exception)
            { }
        }


        #endregion Control Events

        
    }
}
