/*
 * Shows a checklist of custom class characteristics read from the database for one report category
 * and key list, and turns the ticked rows back into two delimited strings. The constructor stores
 * the tools object, the key list and any earlier selection; Load then queries the rows into
 * oDsCustomProperties and pre-ticks the rows named in that earlier selection. Moving or selecting
 * a grid row picks the editor for the LOV_VALUE column from that row's data type. OK rebuilds the
 * two strings from the shared DataSet and exposes them through sCHAR_ID_LOV_ID and sLOV_Values.
 * iRptType must be set before the form loads, because the query depends on it.
 */
#region Name Space

using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;


#endregion

namespace Reports.CustomReports
{
    /// <summary>
    /// Dialog that pairs a DevExpress grid of characteristic rows with select-all, OK and Cancel
    /// controls.
    /// </summary>
    public class frmCustomProperties : System.Windows.Forms.Form
    {
        private DevExpress.XtraGrid.GridControl grdCP;
        private DevExpress.XtraGrid.Views.Grid.GridView CPgridView;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPName;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riTextValueGC;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPDataType;
        private DevExpress.XtraGrid.Columns.GridColumn gcCPDataWidth;
        private DevExpress.XtraGrid.Columns.GridColumn gcDataTypeExternal;
        private DevExpress.XtraGrid.Columns.GridColumn gcClassID;
        private DevExpress.XtraGrid.Columns.GridColumn gcClassDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gcCharID;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit riNumberEditGC;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riTextEditGC;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit riDateEditGC;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ribtnLov;
        private DevExpress.XtraGrid.Columns.GridColumn gcLovId;
        private DevExpress.XtraGrid.Columns.GridColumn gcLovValue;
        private DevExpress.XtraGrid.Columns.GridColumn gcLOVDes;
        private DevExpress.XtraGrid.Columns.GridColumn gcICHK;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repICHKSELECT;
        private CheckBox chkSelectAll;
        private Button btnCancel;
        private Button btnOK;

        #region Declarations

        /// <summary>
        /// Selection string in the form "LOV_TYPE,CLASS_ID,CHAR_ID,LOV_ID" with entries joined by
        /// '+'. The LOV_ID part is "-" unless LOV_TYPE is 1. It is read in ShowCustomPropertyList
        /// and rebuilt in btnOK_Click.
        /// </summary>
        private string rsCHAR_ID_LOV_ID = string.Empty;
        /// <summary>
        /// Comma-joined values, one per entry of the selection string and in the same order. Entry
        /// n of one string pairs with item n of the other.
        /// </summary>
        private string rsLOV_Values = string.Empty;
        /// <summary>
        /// Comma-separated object type ids that filter the query unless the category is 5. If it is
        /// empty and the category is not 5, no query runs and the grid stays empty.
        /// </summary>
        private string sDocGenoKey = string.Empty;
        /// <summary>
        /// Single DataSet shared by loading, select-all and OK. Its first table backs the grid, so
        /// ticks and edits made in the grid land in it.
        /// </summary>
        private DataSet oDsCustomProperties = null;
        /// <summary>
        /// Must be assigned before Load whenever a query is to run. The parameterless constructor
        /// leaves it null.
        /// </summary>
        public Shared.Tools oTools = null;
        /// <summary>
        /// Report category that chooses the OBJ_TYPE filter: 2 gives 0, 1 gives 1, 5 gives 14.
        /// Category 5 also skips the key filter.
        /// </summary>
        public int iRptTypeCategory = -1;
        private System.ComponentModel.IContainer components = null;


        public string sCHAR_ID_LOV_ID
        {
            get { return rsCHAR_ID_LOV_ID; }
            set { rsCHAR_ID_LOV_ID = value; }
        }
        public string sLOV_Values
        {
            get { return rsLOV_Values; }
            set { rsLOV_Values = value; }
        }
        public int iRptType
        {
            get { return iRptTypeCategory; }
            set { iRptTypeCategory = value; }
        }

        #endregion

        /// <summary>
        /// Copies the arguments into fields through the properties. The ref strings are only read
        /// here; later results go into the fields, not back through the parameters.
        /// </summary>
        public frmCustomProperties(ref Shared.Tools roTools, string rsDocGenoKey, ref string rsCHAR_ID_LOV_ID, ref string rsLOV_Values)
        {
            /// Required for Windows Form Designer support        
            InitializeComponent();

            oTools = roTools;
            sDocGenoKey = rsDocGenoKey;
            sCHAR_ID_LOV_ID = rsCHAR_ID_LOV_ID;
            sLOV_Values = rsLOV_Values;
        }

        /// <summary>
        /// Leaves oTools null and the key empty, so the caller has to set oTools and the category
        /// before showing the form.
        /// </summary>
        public frmCustomProperties()
        {
            /// Required for Windows Form Designer support        
            InitializeComponent();
        }

        private void frmCustomProperties_Load(object sender, System.EventArgs e)
        {
            ShowCustomPropertyList();
        }

        /// <summary>
        /// Builds and runs one SELECT, then restores the earlier selection onto the returned rows.
        /// Any failure, including a negative GetData result, is logged through ErrorLog and leaves
        /// the grid as it was.
        /// </summary>
        private void ShowCustomPropertyList()
        {
            int IRetval = -1;
            string[] sSelStat = new string[1];
            string sErrorString = string.Empty;
            StringBuilder sbCPQuery = new StringBuilder();

            try
            {
                // A fresh DataSet on each load, so btnOK_Click and SelectDelectAll see only the
                // latest query.
                oDsCustomProperties = new DataSet();

                if (sDocGenoKey != string.Empty || iRptTypeCategory == 5)
                {
                    // ICHK starts at 0 for every row, and CHAR_VALUE is DEFAULT_VALUE under a
                    // second name.
                    sbCPQuery.Append("*,SELECT  distinct CUSTOM_CLASS_CHAR_MSTR.CHAR_ID,0 as ICHK, CUSTOM_CLASS_CHAR_MSTR.IS_OBSOLETE,");
                    sbCPQuery.Append(" CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE, CUSTOM_OBJ_TYPE_CLASS_LINK.CLASS_ID,");
                    sbCPQuery.Append("  CUSTOM_CLASS_MSTR.CLASS_NAME, CUSTOM_CHAR_MSTR.CHAR_NAME,");
                    sbCPQuery.Append(" COT.FIELD_NAME, CUSTOM_CHAR_MSTR.DATA_TYPE, CUSTOM_CHAR_MSTR.FIELD_SIZE,");
                    sbCPQuery.Append(" CUSTOM_CHAR_MSTR.DECIMAL_SIZE, CUSTOM_CHAR_MSTR.IS_MANDATORY, CUSTOM_CHAR_MSTR.LOV_TYPE, ");
                    sbCPQuery.Append(" CUSTOM_CHAR_MSTR.DEFAULT_VALUE, CUSTOM_CHAR_MSTR.TABLE_ID,");
                    sbCPQuery.Append(" CUSTOM_CHAR_MSTR.DEFAULT_VALUE AS CHAR_VALUE,CLM.LOV_ID,CLM.LOV_VALUE,CLM.LOV_DESCRIPTION");
                    sbCPQuery.Append(" FROM CUSTOM_CHAR_MSTR INNER JOIN ");
                    sbCPQuery.Append(" CUSTOM_CLASS_CHAR_MSTR ON CUSTOM_CHAR_MSTR.CHAR_ID = CUSTOM_CLASS_CHAR_MSTR.CHAR_ID INNER JOIN");
                    sbCPQuery.Append(" CUSTOM_OBJ_TYPE_CLASS_LINK INNER JOIN");
                    sbCPQuery.Append(" CUSTOM_CLASS_MSTR ON CUSTOM_OBJ_TYPE_CLASS_LINK.CLASS_ID = CUSTOM_CLASS_MSTR.CLASS_ID ON ");
                    sbCPQuery.Append(" CUSTOM_CLASS_CHAR_MSTR.CLASS_ID = CUSTOM_CLASS_MSTR.CLASS_ID ");
                    sbCPQuery.Append(" INNER JOIN CUSTOM_OBJECT_TYPE_CHAR_LINK COT ON CUSTOM_CHAR_MSTR.CHAR_ID = COT.CHAR_ID AND COT.OBJECT_TYPE = CUSTOM_OBJ_TYPE_CLASS_LINK.FIELD_OBJECT_TYPE");
                    // LOV_ID, LOV_VALUE and LOV_DESCRIPTION come from this left join, so they are
                    // null for characteristics without list values. A characteristic with several
                    // list values yields several rows.
                    sbCPQuery.Append(" LEFT OUTER JOIN CUSTOM_LOV_MSTR CLM ON CLM.CLASS_ID = CUSTOM_OBJ_TYPE_CLASS_LINK.CLASS_ID");
                    sbCPQuery.Append(" AND CUSTOM_CLASS_CHAR_MSTR.CHAR_ID = CLM.CHAR_ID");

                    if (iRptTypeCategory == 2)
                    {
                        sbCPQuery.Append(" WHERE CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE = 0");
                    }
                    else if (iRptTypeCategory == 1)
                    {
                        sbCPQuery.Append(" WHERE CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE = 1");
                    }
                    else if (iRptTypeCategory == 5)
                    {
                        sbCPQuery.Append(" WHERE CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE = 14");
                    }

                    // Fetching the contents fulfilling the mentioned conditions. 
                    if (!(iRptTypeCategory == 5))
                    {
                        // Each key is trimmed and parsed as a long, and anything unparsable
                        // becomes the literal NULL. For example, "12, 34,abc" becomes
                        // "12,34,NULL".
                        string[] sKeys = sDocGenoKey.Split(',');
                        for (int iKey = 0; iKey < sKeys.Length; iKey++)
                        {
                            long lKey;
                            sKeys[iKey] = long.TryParse(sKeys[iKey].Trim(), out lKey) ? lKey.ToString() : "NULL";
                        }
                        sbCPQuery.Append(" AND CUSTOM_OBJ_TYPE_CLASS_LINK.OBJ_TYPE_ID IN (" + string.Join(",", sKeys) + ")");
                    }

                    // Executing the sql statements.
                    sSelStat[0] = sbCPQuery.ToString();

                    IRetval = oTools.GetData(oTools.Native, sSelStat, ref oDsCustomProperties, ref sErrorString);

                    if (IRetval < 0)
                        throw new Exception(sErrorString);

                    // The grid is bound only when rows come back. With zero rows it keeps its
                    // earlier source.
                    if (oDsCustomProperties != null && oDsCustomProperties.Tables.Count > 0 && oDsCustomProperties.Tables[0].Rows.Count > 0)
                    {
                        // Replays a selection built by btnOK_Click. For example,
                        // "0,7,12,-+1,7,15,3" with values "abc,X" ticks rows with CLASS_ID 7 and
                        // CHAR_ID 12 and sets their LOV_VALUE to "abc". It also ticks rows with
                        // CLASS_ID 7, CHAR_ID 15 and LOV_ID 3, which keep their queried LOV_VALUE.
                        if (rsCHAR_ID_LOV_ID != string.Empty && rsLOV_Values != string.Empty)
                        {
                            char[] charMetClassCharidLovid = { '+' };
                            char[] charMetLovValue = { ',' };
                            string[] sArraySplitClassCharidLovId = rsCHAR_ID_LOV_ID.Split(charMetClassCharidLovid);
                            string[] sArrayLovValues = rsLOV_Values.Split(charMetLovValue);

                            int iLovIndex = 0;
                            foreach (string sMetadataIDLOV in sArraySplitClassCharidLovId)
                            {
                                // Split always returns at least one element, so iLovIndex advances
                                // once per '+' entry and stays aligned with sArrayLovValues.
                                string[] sArrayPropertyValuesFields = sMetadataIDLOV.Split(charMetLovValue);
                                if (sArrayPropertyValuesFields.Length > 0)
                                {
                                    DataRow[] oDRCustomProperty = null;
                                    // Entries flagged 1 name one list value, so LOV_ID narrows the
                                    // match to that row. Other entries match every row of the
                                    // class and characteristic.
                                    if (sArrayPropertyValuesFields[0] == "1")
                                    {
                                        oDRCustomProperty = oDsCustomProperties.Tables[0].Select("CLASS_ID= " + sArrayPropertyValuesFields[1] + " AND CHAR_ID=" + sArrayPropertyValuesFields[2] + " AND LOV_ID= " + sArrayPropertyValuesFields[3]);
                                    }
                                    else
                                    {
                                        oDRCustomProperty = oDsCustomProperties.Tables[0].Select("CLASS_ID= " + sArrayPropertyValuesFields[1] + " AND CHAR_ID=" + sArrayPropertyValuesFields[2]);
                                    }

                                    if (oDRCustomProperty.Length > 0)
                                    {
                                        foreach (DataRow drRows in oDRCustomProperty)
                                        {
                                            drRows["ICHK"] = 1;
                                            // Only free-entry rows (LOV_TYPE 0) get the saved
                                            // value written back. List rows already carry their
                                            // value from the join.
                                            if (drRows["LOV_TYPE"].ToString() == "0")
                                            {
                                                drRows["LOV_VALUE"] = sArrayLovValues[iLovIndex];
                                            }

                                        }

                                    }
                                    iLovIndex++;
                                }
                            }
                        }
                        grdCP.DataSource = oDsCustomProperties.Tables[0].DefaultView;
                    }
                    // These settings run whenever the query runs, even when no rows were bound.
                    // They keep the value column pinned to the right edge and stop it from being
                    // grouped, merged, moved or hidden.
                    CPgridView.Columns["ICHK"].Caption = " ";
                    CPgridView.Columns["LOV_VALUE"].Fixed = FixedStyle.Right;
                    CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowGroup = DefaultBoolean.False;
                    CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowMerge = DefaultBoolean.False;
                    CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowMove = false;
                    CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowShowHide = false;
                }
            }
            catch (Exception oExcep)
            {
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, " ", this.Name, " Report"); }
                catch { }
            }
            finally
            {
            }

        }

        /// <summary>
        /// Chooses the repository editor for the LOV_VALUE column from the focused row. DATA_TYPE 1
        /// gets text, 0 gets a spin editor and 3 gets a date editor. LOV_TYPE 1 makes the column
        /// read-only. The editor items are shared by all cells in the column, so their limits
        /// follow whichever row is focused.
        /// </summary>
        private void SelectEditor()
        {

            int iCpType = 0;
            int iCpWidthSize = 0;
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView oGrid = grdCP.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;

                // Nothing changes when the view is empty or has no selected rows.
                if (oGrid.RowCount > 0 && oGrid.SelectedRowsCount > 0)
                {
                    DataRow dr = oGrid.GetDataRow(oGrid.FocusedRowHandle);
                    iCpType = Convert.ToInt32(dr["DATA_TYPE"].ToString());
                    iCpWidthSize = Convert.ToInt32(dr["FIELD_SIZE"].ToString());
                    // The editor is cleared first, so a data type other than 0, 1 or 3 with
                    // LOV_TYPE other than 1 leaves the default editor. AllowEdit then keeps the
                    // value set for the previously focused row.
                    CPgridView.Columns["LOV_VALUE"].ColumnEdit = null;

                    // Gives list rows a read-only text editor up front. For data types 0 and 1 the
                    // branches below replace or repeat this choice.
                    if (Convert.ToInt32(dr["LOV_TYPE"].ToString()) == 1 && iCpType != 3)
                    {
                        // FIELD_SIZE caps the typed length. For example, 20 allows at most 20
                        // characters.
                        riTextEditGC.MaxLength = iCpWidthSize;
                        CPgridView.Columns["LOV_VALUE"].ColumnEdit = riTextEditGC;
                        CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowEdit = false;
                    }

                    if (iCpType == 1)
                    {
                        riTextEditGC.MaxLength = iCpWidthSize;
                        CPgridView.Columns["LOV_VALUE"].ColumnEdit = riTextEditGC;

                        if (Convert.ToInt32(dr["LOV_TYPE"].ToString()) == 1)
                            CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowEdit = false;
                        else
                            CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowEdit = true;
                    }
                    else if (iCpType == 0)
                    {
                        // FIELD_SIZE sets the number range. For example, a size of 3 gives a
                        // maximum of 10^3 - 1 = 999 and a minimum of -(10^2 - 1) = -99, since one
                        // place is left for the sign.
                        riNumberEditGC.MaxValue = Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(iCpWidthSize)) - 1);
                        riNumberEditGC.MinValue = decimal.Zero - Convert.ToDecimal(Math.Pow(10, Convert.ToDouble(iCpWidthSize - 1)) - 1);


                        CPgridView.Columns["LOV_VALUE"].ColumnEdit = riNumberEditGC;

                        if (Convert.ToInt32(dr["LOV_TYPE"].ToString()) == 1)
                            CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowEdit = false;
                        else
                            CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowEdit = true;
                    }
                    else if (iCpType == 3)
                    {
                        CPgridView.Columns["LOV_VALUE"].ColumnEdit = riDateEditGC;
                        // Dates earlier than the first of January 1800 cannot be picked. The
                        // string is parsed with Convert.ToDateTime.
                        riDateEditGC.MinValue = Convert.ToDateTime("1/1/1800");

                        if (Convert.ToInt32(dr["LOV_TYPE"].ToString()) == 1)
                            CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowEdit = false;
                        else
                            CPgridView.Columns["LOV_VALUE"].OptionsColumn.AllowEdit = true;
                    }
                }
            }
            catch (Exception oExcep)
            {
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, " ", this.Name, " Report"); }
                catch { }
            }
        }

        /// <summary>
        /// Sets ICHK on every row to the state of the select-all box. AcceptChanges after each row
        /// commits the change, so no row is left marked as modified.
        /// </summary>
        private void SelectDelectAll()
        {

            try
            {
                if (oDsCustomProperties != null && oDsCustomProperties.Tables.Count > 0 && oDsCustomProperties.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in oDsCustomProperties.Tables[0].Rows)
                    {
                        if (chkSelectAll.Checked)
                        {
                            dr["ICHK"] = 1;

                        }
                        else
                        {
                            dr["ICHK"] = 0;
                        }
                        oDsCustomProperties.AcceptChanges();
                    }
                }
            }
            catch (Exception oExcep)
            {
                MessageBox.Show(oExcep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }



        }

        /// <summary>
        /// Rebuilds the value editor for the newly focused row, because editor type and limits
        /// depend on that row.
        /// </summary>
        private void CPgridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                SelectEditor();
            }
            catch (Exception oExcep)
            {
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "CPgridView_FocusedRowChanged", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Runs on each tick or untick of the select-all box. That overwrites any individual ticks
        /// made in the grid.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SelectDelectAll();
            }
            catch (Exception oExcep)
            {
                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "chkSelectAll_CheckedChanged", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Closes without touching the selection fields, so the properties still return what the
        /// constructor received.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception oExcep)
            {

                try { oTools.ErrorLog(oExcep.ToString(), oExcep.Message, "btnCancel_Click", this.Name, "Reports"); }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds both strings from scratch in the format that ShowCustomPropertyList reads. Only
        /// rows with ICHK 1 and a non-blank LOV_VALUE count.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            rsCHAR_ID_LOV_ID = string.Empty;
            rsLOV_Values = string.Empty;

            try
            {
                if (oDsCustomProperties != null && oDsCustomProperties.Tables.Count > 0)
                {
                    foreach (DataRow dr in oDsCustomProperties.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(dr["ICHK"].ToString()) == 1)
                        {
                            // "-" stands in for the list id of free-entry rows, so each entry
                            // keeps four comma-separated parts.
                            string sLovId = "-";
                            string slovValue = "-";

                            if (dr["LOV_VALUE"].ToString().Trim() != string.Empty)
                            {
                                if (dr["LOV_TYPE"].ToString() != string.Empty && Convert.ToInt32(dr["LOV_TYPE"].ToString()) == 1)
                                {
                                    sLovId = oTools.CompileSQL(dr["LOV_ID"].ToString());
                                }
                                // Each entry ends with '+' and each value with ','. For example,
                                // two rows give "0,7,12,-+1,7,15,3+" and "abc,X," before the trim
                                // below.
                                rsCHAR_ID_LOV_ID = rsCHAR_ID_LOV_ID + oTools.CompileSQL(dr["LOV_TYPE"].ToString()) + "," + oTools.CompileSQL(dr["CLASS_ID"].ToString()) + "," + oTools.CompileSQL(dr["CHAR_ID"].ToString()) + "," + sLovId + "+";
                                slovValue = dr["LOV_VALUE"].ToString();
                                rsLOV_Values = rsLOV_Values + slovValue + ",";
                            }
                        }
                    }

                    // Drops the trailing separator only when something was appended. An empty
                    // selection stays an empty string.
                    if (oTools.CompileSQL(rsCHAR_ID_LOV_ID) != "")
                    {
                        rsCHAR_ID_LOV_ID = rsCHAR_ID_LOV_ID.Substring(0, rsCHAR_ID_LOV_ID.Length - 1);
                    }
                    if (oTools.CompileSQL(rsLOV_Values) != "")
                    {
                        rsLOV_Values = rsLOV_Values.Substring(0, rsLOV_Values.Length - 1);
                    }

                }
            }
            catch (Exception oExcep)
            {
                MessageBox.Show(oExcep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
            }

            // Outside the try, so the form closes even after an error. In that case the strings
            // hold whatever was built before the failure.
            this.Close();
        }

        /// <summary>
        /// Selection changes also re-pick the editor, as focus changes do, so the editor matches
        /// the row in use.
        /// </summary>
        private void CPgridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectEditor();
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts. It is disposed only on an explicit Dispose,
            // then the base form cleans up its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomProperties));
            this.grdCP = new DevExpress.XtraGrid.GridControl();
            this.CPgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcICHK = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repICHKSELECT = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gcCPName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCPValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riTextValueGC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gcCPDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCPDataWidth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDataTypeExternal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcClassID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcClassDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCharID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLovId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLovValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcLOVDes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riNumberEditGC = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.riTextEditGC = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.riDateEditGC = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ribtnLov = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CPgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSELECT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextValueGC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNumberEditGC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEditGC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEditGC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEditGC.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribtnLov)).BeginInit();
            this.SuspendLayout();
            // 
            // grdCP
            // 
            resources.ApplyResources(this.grdCP, "grdCP");
            this.grdCP.MainView = this.CPgridView;
            this.grdCP.Name = "grdCP";
            this.grdCP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riTextValueGC,
            this.riNumberEditGC,
            this.riTextEditGC,
            this.riDateEditGC,
            this.ribtnLov,
            this.repICHKSELECT});
            this.grdCP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CPgridView});
            // 
            // CPgridView
            // 
            this.CPgridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcICHK,
            this.gcCPName,
            this.gcCPValue,
            this.gcCPDataType,
            this.gcCPDataWidth,
            this.gcDataTypeExternal,
            this.gcClassID,
            this.gcClassDesc,
            this.gcCharID,
            this.gcLovId,
            this.gcLovValue,
            this.gcLOVDes});
            this.CPgridView.GridControl = this.grdCP;
            this.CPgridView.GroupCount = 2;
            this.CPgridView.Name = "CPgridView";
            this.CPgridView.OptionsCustomization.AllowFilter = false;
            this.CPgridView.OptionsView.ShowGroupPanel = false;
            this.CPgridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcClassDesc, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gcCPName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.CPgridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.CPgridView_SelectionChanged);
            this.CPgridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.CPgridView_FocusedRowChanged);
            // 
            // gcICHK
            // 
            this.gcICHK.ColumnEdit = this.repICHKSELECT;
            this.gcICHK.FieldName = "ICHK";
            this.gcICHK.Name = "gcICHK";
            resources.ApplyResources(this.gcICHK, "gcICHK");
            // 
            // repICHKSELECT
            // 
            resources.ApplyResources(this.repICHKSELECT, "repICHKSELECT");
            this.repICHKSELECT.Name = "repICHKSELECT";
            this.repICHKSELECT.ValueChecked = 1;
            this.repICHKSELECT.ValueUnchecked = 0;
            // 
            // gcCPName
            // 
            resources.ApplyResources(this.gcCPName, "gcCPName");
            this.gcCPName.FieldName = "CHAR_NAME";
            this.gcCPName.Name = "gcCPName";
            this.gcCPName.OptionsColumn.AllowEdit = false;
            this.gcCPName.OptionsColumn.AllowFocus = false;
            this.gcCPName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcCPName.OptionsColumn.AllowIncrementalSearch = false;
            this.gcCPName.OptionsColumn.AllowMove = false;
            this.gcCPName.OptionsColumn.ReadOnly = true;
            this.gcCPName.OptionsColumn.ShowInCustomizationForm = false;
            this.gcCPName.OptionsFilter.AllowAutoFilter = false;
            this.gcCPName.OptionsFilter.AllowFilter = false;
            // 
            // gcCPValue
            // 
            resources.ApplyResources(this.gcCPValue, "gcCPValue");
            this.gcCPValue.ColumnEdit = this.riTextValueGC;
            this.gcCPValue.FieldName = "CHAR_VALUE";
            this.gcCPValue.Name = "gcCPValue";
            this.gcCPValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcCPValue.OptionsColumn.AllowIncrementalSearch = false;
            this.gcCPValue.OptionsColumn.AllowMove = false;
            this.gcCPValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gcCPValue.OptionsColumn.ShowInCustomizationForm = false;
            this.gcCPValue.OptionsFilter.AllowAutoFilter = false;
            this.gcCPValue.OptionsFilter.AllowFilter = false;
            // 
            // riTextValueGC
            // 
            resources.ApplyResources(this.riTextValueGC, "riTextValueGC");
            this.riTextValueGC.MaxLength = 1024;
            this.riTextValueGC.Name = "riTextValueGC";
            // 
            // gcCPDataType
            // 
            resources.ApplyResources(this.gcCPDataType, "gcCPDataType");
            this.gcCPDataType.FieldName = "DATA_TYPE";
            this.gcCPDataType.Name = "gcCPDataType";
            this.gcCPDataType.OptionsColumn.AllowEdit = false;
            this.gcCPDataType.OptionsColumn.AllowFocus = false;
            this.gcCPDataType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcCPDataType.OptionsColumn.AllowIncrementalSearch = false;
            this.gcCPDataType.OptionsColumn.AllowMove = false;
            this.gcCPDataType.OptionsColumn.ReadOnly = true;
            this.gcCPDataType.OptionsColumn.ShowInCustomizationForm = false;
            this.gcCPDataType.OptionsFilter.AllowAutoFilter = false;
            this.gcCPDataType.OptionsFilter.AllowFilter = false;
            // 
            // gcCPDataWidth
            // 
            resources.ApplyResources(this.gcCPDataWidth, "gcCPDataWidth");
            this.gcCPDataWidth.FieldName = "FIELD_SIZE";
            this.gcCPDataWidth.Name = "gcCPDataWidth";
            this.gcCPDataWidth.OptionsColumn.AllowEdit = false;
            this.gcCPDataWidth.OptionsColumn.AllowFocus = false;
            this.gcCPDataWidth.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcCPDataWidth.OptionsColumn.AllowIncrementalSearch = false;
            this.gcCPDataWidth.OptionsColumn.AllowMove = false;
            this.gcCPDataWidth.OptionsColumn.ReadOnly = true;
            this.gcCPDataWidth.OptionsColumn.ShowInCustomizationForm = false;
            this.gcCPDataWidth.OptionsFilter.AllowAutoFilter = false;
            this.gcCPDataWidth.OptionsFilter.AllowFilter = false;
            // 
            // gcDataTypeExternal
            // 
            resources.ApplyResources(this.gcDataTypeExternal, "gcDataTypeExternal");
            this.gcDataTypeExternal.FieldName = "DATA_TYPE_EXTERNAL";
            this.gcDataTypeExternal.Name = "gcDataTypeExternal";
            this.gcDataTypeExternal.OptionsColumn.AllowEdit = false;
            this.gcDataTypeExternal.OptionsColumn.AllowFocus = false;
            this.gcDataTypeExternal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcDataTypeExternal.OptionsColumn.AllowIncrementalSearch = false;
            this.gcDataTypeExternal.OptionsColumn.AllowMove = false;
            this.gcDataTypeExternal.OptionsColumn.ReadOnly = true;
            this.gcDataTypeExternal.OptionsColumn.ShowInCustomizationForm = false;
            this.gcDataTypeExternal.OptionsFilter.AllowAutoFilter = false;
            this.gcDataTypeExternal.OptionsFilter.AllowFilter = false;
            // 
            // gcClassID
            // 
            this.gcClassID.FieldName = "CLASS_ID";
            this.gcClassID.Name = "gcClassID";
            this.gcClassID.OptionsColumn.AllowEdit = false;
            this.gcClassID.OptionsColumn.AllowFocus = false;
            this.gcClassID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcClassID.OptionsColumn.AllowIncrementalSearch = false;
            this.gcClassID.OptionsColumn.AllowMove = false;
            this.gcClassID.OptionsColumn.ReadOnly = true;
            this.gcClassID.OptionsColumn.ShowInCustomizationForm = false;
            this.gcClassID.OptionsFilter.AllowAutoFilter = false;
            this.gcClassID.OptionsFilter.AllowFilter = false;
            // 
            // gcClassDesc
            // 
            resources.ApplyResources(this.gcClassDesc, "gcClassDesc");
            this.gcClassDesc.FieldName = "CLASS_NAME";
            this.gcClassDesc.Name = "gcClassDesc";
            this.gcClassDesc.OptionsColumn.AllowEdit = false;
            this.gcClassDesc.OptionsColumn.AllowFocus = false;
            this.gcClassDesc.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcClassDesc.OptionsColumn.AllowIncrementalSearch = false;
            this.gcClassDesc.OptionsColumn.AllowMove = false;
            this.gcClassDesc.OptionsColumn.ReadOnly = true;
            this.gcClassDesc.OptionsColumn.ShowInCustomizationForm = false;
            this.gcClassDesc.OptionsFilter.AllowAutoFilter = false;
            // 
            // gcCharID
            // 
            this.gcCharID.FieldName = "CHAR_ID";
            this.gcCharID.Name = "gcCharID";
            this.gcCharID.OptionsColumn.AllowEdit = false;
            this.gcCharID.OptionsColumn.AllowFocus = false;
            this.gcCharID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gcCharID.OptionsColumn.AllowIncrementalSearch = false;
            this.gcCharID.OptionsColumn.AllowMove = false;
            this.gcCharID.OptionsColumn.ReadOnly = true;
            this.gcCharID.OptionsColumn.ShowInCustomizationForm = false;
            this.gcCharID.OptionsFilter.AllowAutoFilter = false;
            this.gcCharID.OptionsFilter.AllowFilter = false;
            // 
            // gcLovId
            // 
            resources.ApplyResources(this.gcLovId, "gcLovId");
            this.gcLovId.FieldName = "LOV_ID";
            this.gcLovId.Name = "gcLovId";
            // 
            // gcLovValue
            // 
            resources.ApplyResources(this.gcLovValue, "gcLovValue");
            this.gcLovValue.FieldName = "LOV_VALUE";
            this.gcLovValue.Name = "gcLovValue";
            // 
            // gcLOVDes
            // 
            resources.ApplyResources(this.gcLOVDes, "gcLOVDes");
            this.gcLOVDes.FieldName = "LOV_DESCRIPTION";
            this.gcLOVDes.Name = "gcLOVDes";
            // 
            // riNumberEditGC
            // 
            resources.ApplyResources(this.riNumberEditGC, "riNumberEditGC");
            this.riNumberEditGC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riNumberEditGC.Name = "riNumberEditGC";
            // 
            // riTextEditGC
            // 
            resources.ApplyResources(this.riTextEditGC, "riTextEditGC");
            this.riTextEditGC.Name = "riTextEditGC";
            // 
            // riDateEditGC
            // 
            resources.ApplyResources(this.riDateEditGC, "riDateEditGC");
            this.riDateEditGC.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("riDateEditGC.Buttons"))))});
            this.riDateEditGC.Name = "riDateEditGC";
            this.riDateEditGC.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // ribtnLov
            // 
            resources.ApplyResources(this.ribtnLov, "ribtnLov");
            this.ribtnLov.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ribtnLov.Name = "ribtnLov";
            // 
            // chkSelectAll
            // 
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmCustomProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.grdCP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomProperties";
            this.Load += new System.EventHandler(this.frmCustomProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CPgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repICHKSELECT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextValueGC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riNumberEditGC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riTextEditGC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEditGC.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateEditGC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribtnLov)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
